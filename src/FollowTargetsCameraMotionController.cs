using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides a <see cref="PixelCameraBehaviour"/> that follows a set of targets.
	/// </summary>
	[AddComponentMenu("Rotorz/Pixel Camera Kit/Motion/Follow Targets")]
	[DisallowMultipleComponent]
	public sealed class FollowTargetsCameraMotionController : CameraBehaviour, ICameraMotionController
	{
		#region Fields

		[SerializeField]
		private bool _interrupt = true;

		[SerializeField]
		private List<Transform> _targets = new List<Transform>();

		#endregion

		#region Internal Methods

		private void RemoveMissingTargets()
		{
			// Unity's overloaded == is used here, so destroyed transforms are removed as well as
			// plain null entries.
			_targets.RemoveAll(target => target == null);
		}

		private static Vector3 CalculateAverageTargetPosition(List<Transform> targets)
		{
			if (targets == null) {
				throw new ArgumentNullException("targets");
			}

			// Callers must check for an empty list first, because an average of no targets has no
			// value.
			if (targets.Count == 0) {
				throw new ArgumentException("No targets specified.", "targets");
			}

			Vector3 averagePosition = Vector3.zero;
			int numberOfTargets = targets.Count;
			for (int i = 0; i < numberOfTargets; ++i) {
				averagePosition += targets[i].position;
			}

			// This is an unweighted mean: targets at (0,0,0) and (4,2,0) give (2,1,0).
			return averagePosition / numberOfTargets;
		}

		#endregion

		/// <summary>
		/// Gets or sets whether camera motion should interrupt other camera motions.
		/// </summary>
		public bool Interrupt {
			get { return _interrupt; }
			set { _interrupt = value; }
		}

		/// <summary>
		/// Gets collection of targets that the camera should follow.
		/// </summary>
		public List<Transform> Targets {
			get {
				// Reading Targets prunes destroyed entries, so the average never reads a missing
				// transform.
				RemoveMissingTargets();
				return _targets;
			}
		}

		/// <summary>
		/// Gets or sets the first target that the camera should follow.
		/// </summary>
		public Transform Target {
			// Convenience property for most common use case.
			get { return _targets.FirstOrDefault(); }
			set {
				_targets.Clear();
				// Setting Target replaces every existing target with this one. A null value is
				// pruned on the next Targets read.
				_targets.Add(value);
			}
		}

		#region ICameraMotionController Members

		/// <summary>
		/// Each call creates a new motion bound to this controller. Nothing is cached.
		/// </summary>
		public CameraMotion CreateMotion(PixelCamera camera)
		{
			return new CameraMotion(camera, this);
		}

		public void PrepareForSample(CameraMotion motion)
		{
		}

		public void Sample(CameraMotion motion)
		{
			CameraPlacement delta = CameraPlacement.Zero;

			// Use the average position of the target(s).
			List<Transform> targets = this.Targets;
			// With no targets the delta stays zero, so HasDelta is false and this motion does not
			// win the update.
			if (targets.Count != 0) {
				Vector3 targetPosition = CalculateAverageTargetPosition(targets);
				// The delta covers the whole distance to the average, and no smoothing is applied
				// here.
				delta.Position = targetPosition - Camera.Position;
			}

			motion.Delta = delta;
			motion.Interrupt = Interrupt;
		}

		#endregion
	}
}

using System;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Represents a motion placements for a camera.
	/// </summary>
	/// <seealso cref="PixelCamera"/>
	public class CameraMotion
	{
		#region Fields

		/// <summary>
		/// Set by the motion processor around each Sample call. While it is true, Additive cannot
		/// change, because Additive decides which sampling pass owns the motion.
		/// </summary>
		internal bool IsSampling = false;

		private bool _additive;
		private CameraPlacement _delta;
		private CameraPlacement _offset;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="CameraMotion"/>.
		/// </summary>
		/// <param name="camera">The camera.</param>
		/// <param name="controller">The controller that will sample this motion.</param>
		public CameraMotion(PixelCamera camera, ICameraMotionController controller)
		{
			if (camera == null) throw new ArgumentNullException("camera");
			// The controller may be a destroyed Unity object, which a plain reference check would
			// not catch.
			if (PixelCameraUtility.IsNull(controller)) throw new ArgumentNullException("controller");

			Camera = camera;
			Controller = controller;
		}

		#endregion

		/// <summary>
		/// Gets reference to at which the camera is operating.
		/// </summary>
		public PixelCamera Camera { get; private set; }

		/// <summary>
		/// Gets the controller that will sample this motion.
		/// </summary>
		public ICameraMotionController Controller { get; private set; }

		/// <summary>
		/// <para>Gets whether the motion has a motion delta definition.</para>
		/// <para>Deltas are not influenced by motion offsets and are accumulated whilst sampling
		/// motion controllers.</para>
		/// </summary>
		public bool HasDelta { get; private set; }

		/// <summary>
		/// <para>Gets or sets the motion delta.</para>
		/// <para>Deltas are not influenced by motion offsets and are accumulated whilst sampling
		/// motion controllers.</para>
		/// </summary>
		public CameraPlacement Delta {
			get { return _delta; }
			set {
				_delta = value;
				// HasDelta is derived on every set, so assigning CameraPlacement.Zero clears it
				// and can make HasMotion false.
				HasDelta = (value != CameraPlacement.Zero);
			}
		}

		/// <summary>
		/// <para>Gets whether the motion has an offset definition.</para>
		/// <para>Offsets are used to nudge the camera's final placement whilst motion is
		/// active.</para>
		/// <para>Unlike deltas, offsets are not accumulated together.</para>
		/// </summary>
		public bool HasOffset { get; private set; }

		/// <summary>
		/// <para>Gets or sets the motion offset.</para>
		/// <para>Offsets are used to nudge the camera's final placement whilst motion is
		/// active.</para>
		/// <para>Unlike deltas, offsets are not accumulated together.</para>
		/// </summary>
		public CameraPlacement Offset {
			get { return _offset; }
			set {
				_offset = value;
				// As with Delta, assigning Zero clears HasOffset.
				HasOffset = (value != CameraPlacement.Zero);
			}
		}

		/// <summary>
		/// Gets or sets whether the motion should track the camera's <see cref="PixelCamera.Placement"/>.
		/// </summary>
		/// <remarks>
		/// <para>The tracking mode is indifferent to any changes made by other motion events between
		/// this motion and the camera placement. This means that the motion is not accomplished by 
		/// interpolating.</para>
		/// <para>Provided no other motion is in effect, setting the <see cref="Delta"/> to zero will 
		/// have the effect of tracking the placement.</para>
		/// </remarks>
		public bool Tracking { get; set; }

		/// <summary>
		/// Gets whether the motion provides a motion effect, this is equal to <see cref="Tracking"/>
		/// or <see cref="HasDelta"/> or <see cref="HasOffset"/>.
		/// </summary>
		public bool HasMotion { get { return Tracking || HasDelta || HasOffset; } }

		/// <summary>
		/// Gets or sets whether the motion delta should be applied additively.
		/// </summary>
		/// <exception cref="System.InvalidOperationException">
		/// Cannot set property <strong>Additive</strong> whilst motion is being sampled.</exception>
		public bool Additive {
			get { return _additive; }
			set {
				// Changing Additive during Sample would move the motion between the normal and
				// additive passes in the middle of an update.
				if (IsSampling)
					throw new InvalidOperationException("Cannot set property 'Additive' whilst motion is being sampled.");
				_additive = value;
			}
		}

		/// <summary>
		/// <para>Gets or sets whether motion is interruptable.</para>
		/// <para>This refers to whether this motion can be overridden by other motions which provide 
		/// an <see cref="Interrupt"/> signal.</para>
		/// </summary>
		public bool Interruptable { get; set; }

		/// <summary>
		/// <para>Gets or sets the interruption signal.</para>
		/// <para>This indicates whether this motion should interrupt other motions which are
		/// <see cref="Interruptable"/>.</para>
		/// </summary>
		public bool Interrupt { get; set; }

		#region Methods

		/// <summary>
		/// Restore motion to its default values; the motion is not removed.
		/// </summary>
		public void Reset()
		{
			// Additive goes through its setter, so Reset throws if it is called while this motion
			// is being sampled.
			Additive = false;
			// Backing fields are written directly and the flags cleared together, leaving
			// HasMotion false.
			_delta = CameraPlacement.Zero;
			HasDelta = false;
			_offset = CameraPlacement.Zero;
			HasOffset = false;
			Tracking = false;
			Interruptable = false;
			Interrupt = false;
			// OnReset runs last so subclasses see the default state when resetting their own
			// fields.
			OnReset();
		}

		/// <summary>
		/// <para>Called when <see cref="Reset"/> is invoked.</para>
		/// </summary>
		protected virtual void OnReset()
		{
		}

		#endregion
	}
}

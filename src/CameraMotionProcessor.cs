using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Processes camera motions.
	/// </summary>
	internal sealed class CameraMotionProcessor : ICameraMotionProcessor
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="CameraMotionProcessor"/>.
		/// </summary>
		/// <param name="camera">The camera.</param>
		public CameraMotionProcessor(PixelCamera camera)
		{
			Camera = camera;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets reference to the camera.
		/// </summary>
		public PixelCamera Camera { get; private set; }

		/// <summary>
		/// Gets the camera placement at start of motion update.
		/// </summary>
		public CameraPlacement InitialPlacement { get; private set; }

		/// <summary>
		/// Gets the target camera placement.
		/// </summary>
		public CameraPlacement TargetPlacement { get; private set; }

		private CameraMotion _activeMotion;
		/// <summary>
		/// Gets the active camera motion.
		/// </summary>
		public CameraMotion ActiveMotion
		{
			get {
				// A motion whose controller has been destroyed is reported as no active motion.
				if (_activeMotion == null || PixelCameraUtility.IsNull(_activeMotion.Controller))
					return null;
				return _activeMotion;
			}
		}

		/// <summary>
		/// Gets the active motion controller.
		/// </summary>
		public ICameraMotionController ActiveMotionController {
			get {
				CameraMotion cameraMotion = ActiveMotion;
				return cameraMotion != null ? cameraMotion.Controller : null;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Update motion for camera.
		/// </summary>
		public void Update()
		{
			// Order matters. Last update's offsets are removed, the single winning non-additive
			// delta is applied, additive deltas are added on top, offsets are re-applied, and
			// constraints run last on the final placement.
			PrepareMotionControllers();
			SampleMotionControllers();
			SampleAdditiveMotionControllers();
			ApplyMotionControllerOffsets();
			Camera.Placement = ApplyConstraints(TargetPlacement);
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Occurs when motion is being processed.
		/// </summary>
		public event MotionOccurredEventHandler MotionOccurred;

		private void OnMotionEvent()
		{
			MotionOccurredEventHandler handler = MotionOccurred;
			if (handler != null) {
				handler(this);
			}
		}
		#endregion

		/// <summary>
		/// Camera.Placement still includes the offsets applied last update. Subtracting them gives
		/// the base placement that deltas are added to.
		/// </summary>
		private void PrepareMotionControllers()
		{
			// Subtract all of the existing offsets because target will be updated.
			CameraPlacement placement = Camera.Placement;

			ICameraMotionManager motions = Camera.Motions;
			int motionCount = motions.Count;
			for (int i = 0; i < motionCount; ++i) {
				CameraMotion motion = motions[i];
				ICameraMotionController controller = motion.Controller;
				// Disabled controllers are skipped here just as in ApplyMotionControllerOffsets,
				// so offsets are removed and re-added for the same set.
				if (!controller.Enabled) continue;

				placement -= motion.Offset;

				// Prepare controller for sampling.
				controller.PrepareForSample(motion);
			}

			InitialPlacement = placement;
			TargetPlacement = placement;
			// ActiveMotion reads null until sampling picks a winner.
			_activeMotion = null;
		}

		private void SampleMotionControllers()
		{
			// Sample all motions to get a new camera placement.
			CameraMotion activeMotion = null;
			// Mirrors activeMotion.Interruptable. While it is false, later non-additive motions
			// are reset without being sampled.
			bool interruptable = false;
			ICameraMotionManager motions = Camera.Motions;
			int motionCount = motions.Count;
			for (int i = 0; i < motionCount; ++i) {
				CameraMotion motion = motions[i];
				ICameraMotionController controller = motion.Controller;
				if (!controller.Enabled)
					continue;
				if (motion.Additive)
					continue;

				// No sampling required.
				if (activeMotion != null && !interruptable) {
					// Once an uninterruptable motion has won, later motions are reset so stale
					// deltas or offsets do not linger.
					motion.Reset();
					continue;
				}

				// IsSampling is cleared in finally so Additive stays settable even if Sample
				// throws.
				try {
					motion.IsSampling = true;
					controller.Sample(motion);

					// If no significant delta then ignore motion.
					if (!motion.HasMotion) continue;

					// First delta if not already interrupted.
					if (activeMotion == null) {
						// The first motion in list order with any motion effect wins.
						activeMotion = motion;
						interruptable = motion.Interruptable;
						continue;
					}

					// A later motion takes over only if the winner is interruptable (checked
					// above) and it raises Interrupt. The old winner is reset, so its delta and
					// offset are dropped.
					if (motion.Interrupt) {
						// Must update interruptable and active motion because interrupt is indicated.
						activeMotion.Reset();
						activeMotion = motion;
						interruptable = motion.Interruptable;
					}
				}
				finally {
					motion.IsSampling = false;
				}
			}

			_activeMotion = activeMotion;
			// Update target placement with new camera motion.
			if (activeMotion != null) {
				// Only the winner's delta is applied, and MotionOccurred is raised only when there
				// is a winner.
				TargetPlacement += activeMotion.Delta;
				OnMotionEvent();
			}
		}

		private void SampleAdditiveMotionControllers()
		{
			ICameraMotionManager motions = Camera.Motions;
			int motionCount = motions.Count;
			for (int i = 0; i < motionCount; ++i) {
				CameraMotion motion = motions[i];
				ICameraMotionController controller = motion.Controller;
				if (!controller.Enabled)
					continue;
				if (!motion.Additive)
					continue;

				// Additive motions are sampled regardless of which motion won, and every one with
				// motion adds its delta.
				try {
					motion.IsSampling = true;
					controller.Sample(motion);

					// If no significant delta then ignore motion.
					if (!motion.HasMotion) continue;

					// Additive deltas are accumulated together.
					TargetPlacement += motion.Delta;
				}
				finally {
					motion.IsSampling = false;
				}
			}
		}

		private void ApplyMotionControllerOffsets()
		{
			CameraPlacement placement = TargetPlacement;

			ICameraMotionManager motions = Camera.Motions;
			int motionCount = motions.Count;
			for (int i = 0; i < motionCount; ++i) {
				CameraMotion motion = motions[i];
				if (!motion.Controller.Enabled) continue;

				// Account for motion offset!
				placement += motion.Offset;
			}

			TargetPlacement = placement;
		}

		/// <summary>
		/// Constraints see the placement after offsets are re-added, so offsets cannot push the
		/// camera outside them.
		/// </summary>
		private CameraPlacement ApplyConstraints(CameraPlacement newPlacement)
		{
			// Constrain new zoom amount if constraint is present.
			ICameraZoomConstraint zoomConstraint = Camera.ZoomConstraint;
			if (zoomConstraint != null && zoomConstraint.Enabled) {
				newPlacement.Zoom = zoomConstraint.ConstrainZoom(newPlacement.Zoom);
			}

			// Constrain new camera position if constraint is present.
			ICameraPositionConstraint positionConstraint = Camera.PositionConstraint;
			if (positionConstraint != null && positionConstraint.Enabled) {
				newPlacement.Position = positionConstraint.ConstrainPosition(newPlacement.Position);
			}
			return newPlacement;
		}
	}
}

namespace Rotorz.PixelCameraKit
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// Processes a collection of camera motion controllers to determine new target placement.
    /// </summary>
    internal sealed class PixelCameraMotionProcessor : ICameraMotionContext
    {
        /// <inheritdoc/>
        public PixelCamera Camera { get; set; }

        /// <inheritdoc/>
        public CameraPlacement InitialPlacement { get; set; }

        /// <inheritdoc/>
        public CameraPlacement TargetPlacement { get; set; }

        /// <summary>
        /// List of motion components to be processed.
        /// </summary>
        private IList<ICameraMotionController> _motionControllers;

        /// <summary>
        /// Notified when a motion controller mutates target placement.
        /// </summary>
        public event Action<ICameraMotionController> MotionEvent;

        // ----------------------------------------------------------------------- //

        /// <summary>
        /// Processes camera motion components to determine new placement to pursue.
        /// </summary>
        /// <param name="camera">Camera component.</param>
        public void ProcessCameraComponents(PixelCamera camera)
        {
            // Camera must be set before the steps below, because they read the controller list,
            // placement and constraints through it.
            this.Camera = camera;
            _motionControllers = camera.MotionControllers;

            // The order matters. Offsets are removed first, then the primary delta is added, then
            // the additive deltas, and the offsets are restored last. This keeps last frame's
            // offsets from piling up. For example, a placement x of 10 with an offset of 2 gives a
            // base of 8; a delta of 1 gives 9; a new offset of 3 gives 12.
            this.PrepareMotionControllers();
            this.SampleMotionControllers();
            this.SampleAdditiveMotionControllers();
            this.ApplyMotionControllerOffsets();

            // Constraints apply to the final sum, offsets included, so an offset can never push
            // the camera past its zoom or position limits.
            camera.Placement = this.ApplyConstraints(this.TargetPlacement);
        }

        /// <summary>
        /// Prepare each controller for delta sampling.
        /// </summary>
        private void PrepareMotionControllers()
        {
            CameraPlacement newPlacement = this.Camera.Placement;

            for (int i = 0, count = _motionControllers.Count; i < count; ++i) {

                var mc = _motionControllers[i];
                if (mc.Enabled) {

                    // This removes the offset that was added last frame, so InitialPlacement
                    // excludes every enabled offset.
                    newPlacement -= mc.Offset;
                    mc.PrepareForSample ();
                }
            }

            this.InitialPlacement = newPlacement;
            this.TargetPlacement = newPlacement;
        }

        /// <summary>
        /// Step all controllers and then step the first incomplete controller.
        /// </summary>
        private void SampleMotionControllers()
        {
            ICameraMotionController primaryController = null;
            bool primaryControllerInterruptable = false;

            // Perform delta sampling in two passes: first pass samples motion controllers
            // allowing conditional processing of motion controllers to be implemented
            // on basis of their current completeness.
            for (int i = 0, count = _motionControllers.Count; i < count; ++i)
            {
                ICameraMotionController mc = _motionControllers[i];
                if (mc.Enabled && !mc.IsAdditive) {

                    // Already have controller that determines delta?
                    if (primaryController != null && !primaryControllerInterruptable) {

                        // No choice but to reset motion controller now in order to prevent camera
                        // from overshooting; so it can start afresh when appropriate
                        mc.Reset();
                        // The remaining controllers are still visited so that each one gets reset.
                        continue;
                    }

                    var sampleResult = mc.Sample(this);
                    if (sampleResult.IsTrackingMotion) {

                        if (primaryController == null) {

                            // It is tracking motion and it is the first such controller
                            primaryController = mc;
                            // Only the first tracking controller sets the primary. A later one
                            // replaces it only if its own result asks to interrupt.
                            primaryControllerInterruptable = sampleResult.IsInterruptable;
                            continue;
                        }

                        // Determine if current primary controller should be replaced
                        // by motion delta from this controller
                        if (sampleResult.Interrupt) {

                            // Primary controller is interrupted and must first be reset;
                            // so it can start afresh when appropriate
                            primaryController.Reset();
                            // The replaced controller is reset so that it starts afresh the next
                            // time it is sampled.
                            primaryController = mc;
                            primaryControllerInterruptable = sampleResult.IsInterruptable;
                        }
                    }
                }
            }

            if (primaryController != null) {

                // Only the chosen primary controller's delta is applied. Deltas from non-additive
                // controllers that lost the contest are dropped. If no controller tracks motion,
                // the target placement is left unchanged and no event is raised.
                this.TargetPlacement += primaryController.Delta;
                this.OnMotionEvent(primaryController);
            }
        }

        /// <summary>
        /// Notifies interested listeners of camera motion event.
        /// </summary>
        /// <param name="controller">Motion controller.</param>
        private void OnMotionEvent(ICameraMotionController controller)
        {
            // The handler is copied first so that a listener removed between the null check and
            // the call cannot cause a null reference.
            var handler = this.MotionEvent;
            if (handler != null)
                handler(controller);
        }

        /// <summary>
        /// Step each additive motion controller finally.
        /// </summary>
        private void SampleAdditiveMotionControllers()
        {
            // Additive motion controllers are evaluated lastly in second pass and are
            // not separated by completion / incompletion so as to allow multiple such
            // motion controllers to determine sampling delta.
            for (int i = 0, count = _motionControllers.Count; i < count; ++i)
            {
                var mc = _motionControllers[i];
                if (mc.Enabled && mc.IsAdditive) {

                    var sampleResult = mc.Sample(this);

                    if (sampleResult.IsTrackingMotion) {

                        // Additive deltas are all summed, with no primary selection. They run
                        // after the primary pass, so their Sample sees a TargetPlacement that
                        // already includes the primary delta.
                        this.TargetPlacement += mc.Delta;
                    }
                }
            }
        }

        /// <summary>
        /// Apply offsets of all controllers now sampling is complete.
        /// </summary>
        private void ApplyMotionControllerOffsets()
        {
            CameraPlacement newPlacement = this.TargetPlacement;

            for (var i = 0; i < _motionControllers.Count; ++i) {

                var mc = _motionControllers[i];
                if (mc.Enabled) {

                    // This adds the offset each enabled controller holds after sampling, which
                    // pairs with the subtraction in PrepareMotionControllers.
                    newPlacement += mc.Offset;
                }
            }

            this.TargetPlacement = newPlacement;
        }

        /// <summary>
        /// Apply restrictions by constraint components.
        /// </summary>
        /// <param name="newPlacement">Untested camera placement.</param>
        /// <returns>Constrained placement.</returns>
        private CameraPlacement ApplyConstraints(CameraPlacement newPlacement)
        {
            var zoomConstraint = this.Camera.ZoomConstraint;

            // Zoom is constrained before position, so the position constraint sees the clamped
            // zoom in newPlacement.
            if (zoomConstraint != null && zoomConstraint.Enabled) {

                // Apply constraint to 'zoom' property of placement structure
                newPlacement.Zoom = zoomConstraint.ConstrainZoom(newPlacement.Zoom);
            }

            var positionConstraint = this.Camera.PositionConstraint;

            if (positionConstraint != null && positionConstraint.Enabled) {

                // Apply constraint to 'x' and 'y' properties of placement structure
                newPlacement.Position = positionConstraint.ConstrainPosition(newPlacement.Position);
            }

            return newPlacement;
        }
    }
}

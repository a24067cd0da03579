namespace Rotorz.PixelCameraKit
{
    using System;

    /// <summary>
    /// Represents the result of sampling camera motion.
    /// </summary>
    public struct MotionSampleResult
    {
        /// <summary>
        /// Not tracking camera motion.
        /// </summary>
        public static readonly MotionSampleResult None = default(MotionSampleResult);

        /// <summary>
        /// Current delta represents camera motion.
        /// </summary>
        public static readonly MotionSampleResult TrackingMotion = new MotionSampleResult(true, true);

        /// <summary>
        /// Current delta represents camera motion but doesn't require interruption
        /// of existing motion that was registered less importantly.
        /// </summary>
        public static readonly MotionSampleResult TrackingMotionButDontInterrupt = new MotionSampleResult(true, false);

        /// <summary>
        /// Gets a value indicating whether current motion delta represents camera motion
        /// that should be integrated into <see cref="PixelCamera.Placement"/>.
        /// </summary>
        public bool IsTrackingMotion;

        /// <summary>
        /// Gets a value indicating whether this is an interruptable motion track.
        /// </summary>
        public bool IsInterruptable;

        /// <summary>
        /// Gets a value indicating whether this is a new track of camera motion that
        /// should cause any existing, but uninterruptable, track of motion to be
        /// forcefully interrupted (e.g. to reset any state).
        /// </summary>
        public bool Interrupt;

        /// <summary>
        /// Checks whether or not camera motion is being tracked based upon whether the
        /// <see cref="ICameraMotionController.Delta"/> or <see cref="ICameraMotionController.Offset"/>
        /// contained any value.
        /// </summary>
        /// <param name="controller">Camera motion controller.</param>
        /// <returns>
        /// Non-zero motion result represents motion that is more important than existing
        /// tracked motion.
        /// </returns>
        public static MotionSampleResult CheckDeltaAndOffset(ICameraMotionController controller)
        {
            if (controller == null)
                throw new ArgumentNullException("controller");

            // Motion counts as tracked when either the delta or the offset is non-zero, and the
            // result always asks to interrupt. IsInterruptable stays false, so a controller using
            // this check holds primary control for the rest of the frame.
            return new MotionSampleResult(controller.Delta != CameraPlacement.Zero || controller.Offset != CameraPlacement.Zero, true);
        }
        
        /// <summary>
        /// Initializes new instance of <see cref="MotionSampleResult"/> structure.
        /// </summary>
        /// <param name="trackingMotion">True, if current delta represents camera motion.</param>
        public MotionSampleResult(bool trackingMotion)
        {
            // This overload always sets Interrupt to true, so a tracked result here replaces an
            // earlier primary controller that allows interruption.
            this.IsTrackingMotion = trackingMotion;
            // Neither constructor sets IsInterruptable, and none of the static results do either.
            // Only a caller assigning the field afterwards can make a track interruptable.
            this.IsInterruptable = false;
            this.Interrupt = true;
        }
        
        /// <summary>
        /// Initializes new instance of <see cref="MotionSampleResult"/> structure.
        /// </summary>
        /// <param name="trackingMotion">True, if current delta represents camera motion.</param>
        /// <param name="interrupt">True, if an existing and interruptable track of motion should be interrupted.</param>
        public MotionSampleResult(bool trackingMotion, bool interrupt)
        {
            // The static None result is all false. Its Interrupt is false too, but that does not
            // matter because untracked results never reach the interrupt check.
            this.IsTrackingMotion = trackingMotion;
            this.IsInterruptable = false;
            this.Interrupt = interrupt;
        }
    }
}

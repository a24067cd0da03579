namespace Rotorz.PixelCameraKit
{
    using UnityEngine;

    /// <summary>
    /// Context in which a camera motion controller is processed.
    /// </summary>
    public interface ICameraMotionContext
    {
        /// <summary>
        /// Gets the camera component that this processor is activated for.
        /// </summary>
        PixelCamera Camera { get; }

        /// <summary>
        /// Gets the initial placement at beginning of an update. This excludes
        /// the offsets of motion controllers.
        /// </summary>
        CameraPlacement InitialPlacement { get; }

        /// <summary>
        /// Gets the target camera placement.
        /// </summary>
        CameraPlacement TargetPlacement { get; }
    }
}

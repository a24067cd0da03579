namespace Rotorz.PixelCameraKit
{
    using System;
    using UnityEngine.Events;

    /// <summary>
    /// Event with no parameters that is notified for camera motion.
    /// </summary>
    [Serializable]
    public sealed class CameraMotionEvent : UnityEvent
    {
    }
}

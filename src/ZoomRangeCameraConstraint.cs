using System;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// A constraint for <see cref="PixelCameraBehaviour"/> that constrains zoom amount to a
	/// specific range.
	/// </summary>
	[AddComponentMenu("Rotorz/Pixel Camera Kit/Motion/Zoom Range Constraint")]
	public sealed class ZoomRangeCameraConstraint : CameraBehaviour, ICameraZoomConstraint
	{
		#region Properties

		[SerializeField]
		private float _minimumZoomAmount = 1.0f;
		/// <summary>
		/// Gets or sets the minimum zoom amount.
		/// </summary>
		/// <remarks>
		/// <para>This is an abstract zoom amount where lowwer value means zoomed out; not the
		/// <see cref="PixelCameraSettings.Zoom"/> property value.</para>
		/// </remarks>
		public float MinimumZoomAmount {
			get { return _minimumZoomAmount; }
			set {
				// The minimum is kept at or above 0.0001 when set through this property, so it
				// never reaches zero or goes negative.
				_minimumZoomAmount = Mathf.Max(0.0001f, value);
			}
		}

		[SerializeField]
		private float _maximumZoomAmount = 10.0f;
		/// <summary>
		/// Gets or sets the maximum zoom amount.
		/// </summary>
		/// <remarks>
		/// <para>This is an abstract zoom amount where lowwer value means zoomed out; not the
		/// <see cref="PixelCameraSettings.Zoom"/> property value.</para>
		/// </remarks>
		public float MaximumZoomAmount {
			get { return _maximumZoomAmount; }
			set { _maximumZoomAmount = value; }
		}

		#endregion

		#region ICameraZoomConstraint Members

		/// <summary>
		/// Constrains the specified zoom amount to the minimum and maximum range.
		/// </summary>
		/// <param name="zoom">Source zoom amount.</param>
		/// <returns>
		/// Zoom amount constrained to the minimum and maximum range.
		/// </returns>
		public float ConstrainZoom(float zoom)
		{
			// Values outside the range snap to the nearer limit. With the defaults 1..10, a zoom
			// of 0.5 becomes 1 and 12 becomes 10.
			return Mathf.Clamp(zoom, MinimumZoomAmount, MaximumZoomAmount);
		}

		#endregion
	}
}

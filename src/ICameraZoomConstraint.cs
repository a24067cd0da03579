namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Implemented by <see cref="PixelCameraBehaviour"/> components that need to constrain
	/// camera zoom amount.
	/// </summary>
	public interface ICameraZoomConstraint : ICameraComponent
	{
		/// <summary>
		/// Constrains the specified zoom amount.
		/// </summary>
		/// <param name="zoom">Source zoom amount.</param>
		/// <returns>
		/// The constrained zoom amount.
		/// </returns>
		float ConstrainZoom(float zoom);
	}
}

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Interface for components that manage camera motion.
	/// </summary>
	/// <seealso cref="CameraMotion"/>
	public interface ICameraMotionController : ICameraComponent
	{
		/// <summary>
		/// Allocates a camera motion for this controller.
		/// </summary>
		/// <returns>A <see cref="CameraMotion"/> instance.</returns>
		CameraMotion CreateMotion(PixelCamera camera);

		/// <summary>
		/// <para>Prepare to sample camera motion.</para>
		/// <para>This method will be invoked before <see cref="Sample"/>.</para>
		/// </summary>
		/// <param name="motion">Camera motion.</param>
		void PrepareForSample(CameraMotion motion);

		/// <summary>
		/// <para>Sample camera motion.</para>
		/// <para>This provides an opportunity for motion controllers to modify state of
		/// camera motion as required.</para>
		/// </summary>
		/// <param name="motion">Camera motion.</param>
		void Sample(CameraMotion motion);
	}
}

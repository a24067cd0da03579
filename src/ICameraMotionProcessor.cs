namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Method that is used to handle <see cref="ICameraMotionProcessor.MotionOccurred"/>.
	/// </summary>
	/// <param name="processor">The motion processor.</param>
	public delegate void MotionOccurredEventHandler(ICameraMotionProcessor processor);

	/// <summary>
	/// Provides ability to process camera motions.
	/// </summary>
	public interface ICameraMotionProcessor
	{
		/// <summary>
		/// Gets reference to the camera.
		/// </summary>
		PixelCamera Camera { get; }

		/// <summary>
		/// Runs one full motion pass and writes the result to Camera.Placement. Each call samples
		/// every enabled controller again.
		/// </summary>
		void Update();

		/// <summary>
		/// Gets the camera placement at start of motion update.
		/// </summary>
		CameraPlacement InitialPlacement { get; }

		/// <summary>
		/// Gets the target camera placement.
		/// </summary>
		CameraPlacement TargetPlacement { get; }

		/// <summary>
		/// Gets the active camera motion.
		/// </summary>
		CameraMotion ActiveMotion { get; }

		/// <summary>
		/// Gets the active motion controller.
		/// </summary>
		ICameraMotionController ActiveMotionController { get; }

		/// <summary>
		/// Occurs when motion is being processed.
		/// </summary>
		event MotionOccurredEventHandler MotionOccurred;
	}
}

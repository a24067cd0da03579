namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Describes the ways in which a camera position can be aligned to pixels.
	/// </summary>
	public enum PixelCameraAlignPosition
	{
		/// <summary>
		/// No alignment is applied which means that position can be snapped to sub-pixel
		/// points.
		/// </summary>
		None,

		/// <summary>
		/// Align position to exact pixel. <c>(0,0)</c> means the center of the camera.
		/// </summary>
		ToPixels,

		/// <summary>
		/// Align position to exact viewport pixel. <c>(0,0)</c> means the corner of the camera.
		/// </summary>
		ToViewportPixels,
	}
}

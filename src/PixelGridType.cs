namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Describes the different types of debug-view pixel grids that can be produced by
	/// <see cref="PixelCamera"/>.
	/// </summary>
	public enum PixelGridType
	{
		/// <summary>
		/// The grid is disabled.
		/// </summary>
		None,

		/// <summary>
		/// The grid is rendered as a file of borders between pixels.
		/// </summary>
		Line,

		/// <summary>
		/// The grid is rendered as a series of regularly spaced dots. These are rendered in the
		/// four corners of each pixel.
		/// </summary>
		Dotted,
	}
}

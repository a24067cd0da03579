namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Describes the ways in which the viewport of a camera can be dynamically resized.
	/// </summary>
	public enum PixelCameraSizingMethod
	{
		/// <summary>
		/// <para>Always use the standard pixels-per-unit / zoom size.</para>
		/// </summary>
		Standard,

		/// <summary>
		/// <para>Scale to target resolution without cropping nor stretching the pixels.</para>
		/// <para>This provides equivalent behaviour to <see cref="PixelCameraSizingMethod.Crop"/>
		/// and <see cref="PixelCameraSizingMethod.CropAndSquash"/> on a device with either 
		/// width or height matching/exceeding the target resolution.</para>
		/// </summary>
		FitInside,

		/// <summary>
		/// <para>Scale to target resolution and crop pixels so that the entire space of the target
		/// resolution is filled.</para>
		/// <para>This is equivalent to <see cref="PixelCameraSizingMethod.FitInside"/> but on a
		/// device with either width or height exceeding the aspect of the target resolution.</para>
		/// </summary>
		Crop,

		/// <summary>
		/// <para>Scale to target resolution and squash pixels so that the entire space of the target
		/// resolution is filled.</para>
		/// <para>This is equivalent to <see cref="PixelCameraSizingMethod.FitInside"/> but on a
		/// device with either width or height exceeding the aspect of the target resolution.</para>
		/// </summary>
		CropAndSquash,

		/// <summary>
		/// <para>Always use a fixed pixel height.</para>
		/// <para>Position and size properties in terms of pixels will still scale nicely.</para>
		/// <para>Use trick of motion offset with <see cref="PixelCameraAlignPosition.ToViewportPixels"/>
		/// to achieve a fixed position.</para>
		/// </summary>
		FixedHeight,

		/// <summary>
		/// <para>Always use a fixed pixel width.</para>
		/// <para>Position and size properties in terms of pixels will still scale nicely.</para>
		/// <para>Use trick of motion offset with <see cref="PixelCameraAlignPosition.ToViewportPixels"/>
		/// to achieve a fixed position.</para>
		/// </summary>
		FixedWidth,
	}
}

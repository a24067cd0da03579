using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// <para>Utility methods to create and update pixel grid material.</para>
	/// </summary>
	public static class PixelGridUtility
	{
		/// <summary>
		/// <para>Sets properties on grid material to describe metrics of pixel camera.
		/// </para>
		/// </summary>
		/// <remarks>
		/// <para>The grid material must designed with
		/// <c>Grid-Pixel-Material-Template</c> as its root ancestor.</para>
		/// </remarks>
		/// <param name="renderingCamera">Camera that is rendering grid overlay.</param>
		/// <param name="material">Grid material using <c>Grid-Pixel-Material-Template</c>
		/// as its root ancestor.</param>
		/// <param name="pixelsPerUnit">Pixels per world unit as set on pixel camera.</param>
		/// <param name="cellSize">Number of pixels per grid cell.</param>
		/// <returns>
		/// Calculated value of texel size.
		/// </returns>
		public static float UpdateMaterialMetrics(Camera renderingCamera, Material material, float pixelsPerUnit, int cellSize = 1)
		{
			// 1 Texel per pixel on screen.
			var texelSize = (renderingCamera.orthographicSize * 2) / renderingCamera.pixelHeight * pixelsPerUnit;

			material.SetFloat(s_PixelsPerUnitPropertyID, pixelsPerUnit / cellSize);
			material.SetFloat(s_TexelSizePropertyID, texelSize / cellSize);

			return texelSize;
		}

		private readonly static int s_PixelsPerUnitPropertyID = Shader.PropertyToID("_PPU");
		private readonly static int s_TexelSizePropertyID = Shader.PropertyToID("_TexelSize");

		/// <summary>
		/// <para>Sets properties and keywords on grid material to suit the desired grid
		/// type.</para>
		/// </summary>
		/// <param name="material">Grid material using <c>Grid-Pixel-Material-Template</c>
		/// as its root ancestor.</param>
		/// <param name="gridType">The desired grid type.</param>
		public static void UpdateMaterialGridType(Material material, PixelGridType gridType)
		{
			// The None type changes no keywords and leaves the previous keyword state in place.
			switch (gridType)
			{
				case PixelGridType.Line:
					material.EnableKeyword("GRIDLINES_ON");
					break;

				case PixelGridType.Dotted:
					material.DisableKeyword("GRIDLINES_ON");
					break;
			}
		}

		/// <summary>
		/// <para>Draws a type of pixel grid as an overlay using OpenGL drawing API.
		/// </para>
		/// </summary>
		/// <remarks>
		/// <para>Grid material must have been setup correctly such that <paramref name="gridType"/>
		/// is correctly reflected and the material is setup using
		/// <c>Grid-Pixel-Material-Template</c> as its root ancestor.</para>
		/// </remarks>
		/// <param name="renderingCamera">Camera that is rendering grid overlay.</param>
		/// <param name="material">Grid material using <c>Grid-Pixel-Material-Template</c> as its
		/// root ancestor.</param>
		/// <param name="gridType">The desired grid type.</param>
		public static void DrawWithGL(Camera renderingCamera, Material material, PixelGridType gridType)
		{
			if (gridType == PixelGridType.None) { return; }

			var v0 = renderingCamera.ScreenToWorldPoint(Vector3.zero);
			v0.z = 0;
			// Four pixels are added past the top-right corner so the quad fully covers the screen
			// edge.
			var v1 = renderingCamera.ScreenToWorldPoint(new Vector3(
				renderingCamera.pixelWidth + 4,
				renderingCamera.pixelHeight + 4,
				0
				));
			v1.z = 0; 

			// Render a quad that fills the viewport.
			GL.PushMatrix();
			// The pass has to be set before GL.Begin for the material to be used in the draw.
			material.SetPass(0);
			GL.modelview = renderingCamera.worldToCameraMatrix;
			GL.LoadProjectionMatrix(renderingCamera.projectionMatrix);
			GL.Begin(GL.QUADS);
			GL.Vertex3(v0.x, v0.y, 0);
			GL.Vertex3(v0.x, v1.y, 0);
			GL.Vertex3(v1.x, v1.y, 0);
			GL.Vertex3(v1.x, v0.y, 0);
			GL.End();
			GL.PopMatrix();
		}
	}
}

/*
 * Checks the pixel grid renderer by sending OnPreCull then OnPostRender and reading the last quad
 * and material that GL kept. It covers the shader values, the colour and line keyword, the quad's
 * corners, a cell size of zero, and the errors for a camera without a pixel camera or without the
 * template file.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class GridTests : SceneTest
	{
		[Fact]
		public void GridIsDrawnOverTheViewWithTheCameraMetrics()
		{
			var camera = CreatePixelCamera(1f, 2f);
			var grid = camera.gameObject.AddComponent<PixelGridRenderer>();
			grid.GridColor = new Color(1f, 0f, 0f, 1f);

			camera.gameObject.SendMessage("OnPreCull");
			camera.gameObject.SendMessage("OnPostRender");

			Material material = GL.LastQuadMaterial;
			Assert.Equal(100f, material.GetFloat("_PPU"));
			Assert.Equal(1f, material.GetFloat("_TexelSize"), 4);
			Assert.True(material.IsKeywordEnabled("GRIDLINES_ON"));
			Assert.Equal(1f, material.color.r);
			// The view is 12.8 by 9.6 around (1, 2), and the quad reaches 4 pixels past its top right.
			Assert.Equal(new Vector3(-5.4f, -2.8f, 0f), GL.LastQuad[0]);
			// The view is centred on (1, 2), so its corner is at 1 − 6.4 = -5.4 and 2 − 4.8 =
			// -2.8. At 100 per unit, 4 pixels add 0.04, giving 7.44 and 6.84.
			Assert.Equal(new Vector3(7.44f, 6.84f, 0f), GL.LastQuad[2]);

			grid.GridType = PixelGridType.Dotted;
			camera.gameObject.SendMessage("OnPostRender");
			Assert.False(GL.LastQuadMaterial.IsKeywordEnabled("GRIDLINES_ON"));
		}

		[Fact]
		public void CellSizeOfZeroKeepsGridMetricsFinite()
		{
			var camera = CreatePixelCamera();
			var grid = camera.gameObject.AddComponent<PixelGridRenderer>();
			grid.CellSize = 0;

			camera.gameObject.SendMessage("OnPreCull");
			camera.gameObject.SendMessage("OnPostRender");

			// A cell size of 0 is raised to 1, so _PPU stays at 100.
			Assert.Equal(1, grid.CellSize);
			Assert.Equal(100f, GL.LastQuadMaterial.GetFloat("_PPU"));
		}

		[Fact]
		public void ErrorsAreLoggedOffAPixelCameraAndWithoutTheTemplate()
		{
			var plain = Create("Plain");
			plain.AddComponent<Camera>();
			plain.AddComponent<PixelGridRenderer>();
			Assert.Contains("must be attached to a pixel camera", CaptureLog(() => plain.SendMessage("OnPostRender")));

			var camera = CreatePixelCamera();
			camera.gameObject.AddComponent<PixelGridRenderer>();
			string template = Path.Combine(System.AppContext.BaseDirectory, "Resources", "Grid-Pixel-Material-Template.mat");
			// Resources.Load gives null once the file is moved; the finally block puts it back so
			// other tests still find the template.
			File.Move(template, template + ".moved");
			try {
				Assert.Contains("unable to load the template", CaptureLog(() => camera.gameObject.SendMessage("OnPostRender")));
			}
			finally {
				File.Move(template + ".moved", template);
			}
		}
	}
}

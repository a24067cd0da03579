using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class GridTests : SceneTest
	{
		[Fact]
		public void CellSizeOfZeroKeepsGridMetricsFinite()
		{
			var camera = CreatePixelCamera();
			var grid = camera.gameObject.AddComponent<PixelGridRenderer>();
			grid.CellSize = 0;

			camera.gameObject.SendMessage("OnPostRender");

			Assert.Equal(1, grid.CellSize);
			Assert.Equal(100f, GL.LastQuadMaterial.GetFloat("_PPU"));
		}
	}
}

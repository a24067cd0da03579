using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class SizingTests : SceneTest
	{
		[Fact]
		public void ViewportRectsPairOffsetAndSizeInOneUnit()
		{
			var camera = CreatePixelCamera();
			camera.SizingMethod = PixelCameraSizingMethod.FitInside;

			camera.UpdateCamera();

			AssertRect(new Rect(-3.2f, -2.4f, 6.4f, 4.8f), camera.ViewportRectInWorld);
			AssertRect(new Rect(-640f, -480f, 1280f, 960f), camera.ViewportRectInPixels);
			AssertRect(new Rect(-320f, -240f, 640f, 480f), camera.ViewportRect);
		}
	}
}

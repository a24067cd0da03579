/*
 * Checks how a pixel camera sizes itself against the screen. It covers the centred viewport rects
 * in world units, screen pixels and target pixels, and the pixels per unit and orthographic size
 * each sizing method produces. It also checks that an odd-sized screen gets an even pixel rect
 * only between pre-cull and post-render.
 */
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

			// At 1280x960, FitInside scales the 640x480 target by 2, so 200 pixels per unit gives
			// a 6.4 by 4.8 world view, and each rect starts at minus half its size.
			AssertRect(new Rect(-3.2f, -2.4f, 6.4f, 4.8f), camera.ViewportRectInWorld);
			AssertRect(new Rect(-640f, -480f, 1280f, 960f), camera.ViewportRectInPixels);
			AssertRect(new Rect(-320f, -240f, 640f, 480f), camera.ViewportRect);
		}

		// A 1600x1000 screen against the 640x480 target: 2.5 times as wide, 2.08 times as high.
		[Theory]
		[InlineData(PixelCameraSizingMethod.Standard, 100f, 5f)]
		[InlineData(PixelCameraSizingMethod.FitInside, 200f, 2.5f)]
		[InlineData(PixelCameraSizingMethod.Crop, 300f, 1.6667f)]
		[InlineData(PixelCameraSizingMethod.CropAndSquash, 250f, 2f)]
		[InlineData(PixelCameraSizingMethod.FixedHeight, 100f, 2.4f)]
		[InlineData(PixelCameraSizingMethod.FixedWidth, 100f, 2f)]
		public void EachSizingMethodScalesItsOwnWay(PixelCameraSizingMethod method, float pixelsPerUnit, float orthographicSize)
		{
			Screen.width = 1600;
			Screen.height = 1000;
			var camera = CreatePixelCamera();
			camera.SizingMethod = method;

			camera.UpdateCamera();

			Assert.Equal(pixelsPerUnit, camera.ViewportPixelsPerUnit, 3);
			// For Standard, FitInside, Crop and CropAndSquash the size is half the screen height
			// in units: 1000 / 2 / 200 = 2.5 for FitInside, and 1000 / 2 / 300 = 1.667 for Crop.
			Assert.Equal(orthographicSize, camera.Camera.orthographicSize, 3);
		}

		[Fact]
		public void UnevenScreenIsPaddedWhileRenderingAndRestoredAfter()
		{
			Screen.width = 1281;
			Screen.height = 961;
			var camera = CreatePixelCamera();

			// OnPreCull trims the rect to 1280x960 and makes this camera current, and OnPostRender
			// puts back 1281x961 and clears it.
			camera.gameObject.SendMessage("OnPreCull");
			Assert.Equal(new Rect(0f, 0f, 1280f, 960f), camera.Camera.pixelRect);
			Assert.Same(camera, PixelCamera.CurrentInstance);

			camera.gameObject.SendMessage("OnPostRender");
			Assert.Equal(new Rect(0f, 0f, 1281f, 961f), camera.Camera.pixelRect);
			Assert.Null(PixelCamera.CurrentInstance);

			// With padding off, PixelRect keeps the odd width.
			camera.PadUnevenScreenSize = false;
			Assert.Equal(1281f, camera.PixelRect.width);
		}
	}
}

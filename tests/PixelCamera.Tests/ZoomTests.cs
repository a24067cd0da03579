/*
 * Checks that zoom amount scales pixels per unit and orthographic size, that a zoom range
 * constraint caps zoom motion, and that zero zoom is clamped to a small positive value.
 */
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class ZoomTests : SceneTest
	{
		[Fact]
		public void ZoomAmountScalesTheViewAndRangeConstraintClampsMotion()
		{
			var camera = CreatePixelCamera();

			camera.ZoomAmount = 2f;
			Assert.Equal(200f, camera.ViewportPixelsPerUnit);
			// Zoom 2 doubles the default 100 pixels per unit to 200 and halves the orthographic
			// size from 4.8 to 2.4.
			Assert.Equal(2.4f, camera.Camera.orthographicSize);

			var zoomIn = camera.gameObject.AddComponent<ScriptedController>();
			zoomIn.OnSample = motion => motion.Delta = new CameraPlacement(0f, 0f, 20f);
			camera.gameObject.AddComponent<ZoomRangeCameraConstraint>().MaximumZoomAmount = 4f;
			camera.DetectCameraComponents();
			camera.gameObject.SendMessage("LateUpdate");

			Assert.Equal(4f, camera.ZoomAmount);
		}

		[Fact]
		public void ZoomAmountStaysPositive()
		{
			var camera = CreatePixelCamera();

			camera.ZoomAmount = 0f;

			// The 0.0001 floor keeps the orthographic size derived from zoom finite.
			Assert.Equal(0.0001f, camera.ZoomAmount);
			Assert.False(float.IsInfinity(camera.Camera.orthographicSize));
		}
	}
}

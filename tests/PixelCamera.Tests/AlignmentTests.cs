/*
 * Checks that position alignment rounds only the transform's position while Position keeps the
 * exact value set, and that moving the transform directly moves Position to the aligned value.
 */
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class AlignmentTests : SceneTest
	{
		// FitInside on 1280x960 gives 200 viewport pixels a unit against the 100 of the art.
		[Theory]
		[InlineData(PixelCameraAlignPosition.None, 1.2345f, 0.5678f)]
		[InlineData(PixelCameraAlignPosition.ToPixels, 1.23f, 0.57f)]
		[InlineData(PixelCameraAlignPosition.ToViewportPixels, 1.235f, 0.57f)]
		public void PositionIsAlignedOnTheTransformOnly(PixelCameraAlignPosition alignPosition, float x, float y)
		{
			var camera = CreatePixelCamera();
			camera.SizingMethod = PixelCameraSizingMethod.FitInside;
			camera.AlignPosition = alignPosition;
			camera.UpdateCamera();

			// At 100 per unit, 1.2345 rounds to 1.23; at 200, 246.9 viewport pixels round to 247,
			// giving 1.235. Vector3 equality allows an error of 1e-5.
			camera.Position = new Vector3(1.2345f, 0.5678f, 0f);

			Assert.Equal(new Vector3(x, y, 0f), camera.transform.position);
			Assert.Equal(new Vector3(1.2345f, 0.5678f, 0f), camera.Position);
		}

		[Fact]
		public void OutsideMoveOfTheTransformMovesThePositionByTheAlignedStep()
		{
			var camera = CreatePixelCamera();
			camera.AlignPosition = PixelCameraAlignPosition.ToPixels;

			camera.transform.position = new Vector3(3.0012f, 1f, 0f);

			Assert.Equal(new Vector3(3f, 1f, 0f), camera.Position);
			Assert.Equal(new Vector3(3f, 1f, 0f), camera.transform.position);
		}
	}
}

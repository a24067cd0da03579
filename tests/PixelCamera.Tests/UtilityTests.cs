/*
 * Checks helpers that treat destroyed engine objects as null, enforce positive pixels per unit,
 * and add, subtract and compare camera placements with a tolerance.
 */
using System;
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class UtilityTests : SceneTest
	{
		[Fact]
		public void DestroyedObjectIsNull()
		{
			var go = Create("Object");
			Assert.False(PixelCameraUtility.IsNull(go));
			Assert.False(PixelCameraUtility.IsNull(new object()));

			UnityEngine.Object.Destroy(go);

			Assert.True(PixelCameraUtility.IsNull(go));
			Assert.True(PixelCameraUtility.IsNull(null));
		}

		[Fact]
		public void PixelsPerUnitMustBePositive()
		{
			var camera = CreatePixelCamera();

			Assert.Throws<InvalidOperationException>(() => PixelCameraUtility.CheckPixelsPerUnit(0f));
			// The rejected value leaves the previous 100 in place.
			Assert.Throws<InvalidOperationException>(() => camera.PixelsPerUnit = -1f);
			Assert.Equal(100f, camera.PixelsPerUnit);
		}

		[Fact]
		public void PlacementsAddSubtractAndCompareWithTolerance()
		{
			var a = new CameraPlacement(3f, 4f, 1f);
			var b = new CameraPlacement(1f, 1f, 1f);

			Assert.Equal(new CameraPlacement(2f, 3f, 0f), a - b);
			Assert.Equal(new CameraPlacement(4f, 5f, 2f), a + b);
			Assert.Equal(CameraPlacement.Zero, a + -a);
			// 0.1 + 0.2 is not exactly 0.3 in floating point, so this passes only because equality
			// allows a tolerance.
			Assert.True(new CameraPlacement(0.1f + 0.2f, 0f, 1f) == new CameraPlacement(0.3f, 0f, 1f));
			Assert.True(a != b);
			Assert.False(a.Equals((object)"(3, 4) x 1"));
		}
	}
}

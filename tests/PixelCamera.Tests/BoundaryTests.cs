using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	/// <summary>
	/// Checks the box boundary. A camera following a far target stops where its view meets the box
	/// edge. The box constraint clamps points, circles and rects inside it and centres any shape
	/// larger than it. Scale enlarges the box's world bounds.
	/// </summary>
	public class BoundaryTests : SceneTest
	{
		private BoxBoundaryComponent CreateBox(float x, float y, float width, float height)
		{
			var box = Create("Box", x, y);
			box.AddComponent<RectTransform>().sizeDelta = new Vector2(width, height);
			return box.AddComponent<BoxBoundaryComponent>();
		}

		[Fact]
		public void CameraViewStaysInsideTheBox()
		{
			var camera = CreatePixelCamera();
			camera.gameObject.AddComponent<FollowTargetsCameraMotionController>().Target = Create("Far", 100f, 100f).transform;
			camera.gameObject.AddComponent<BoundaryCameraConstraint>().Boundary = CreateBox(5f, 5f, 20f, 12f);
			camera.DetectCameraComponents();

			camera.gameObject.SendMessage("LateUpdate");

			// Bounds -5..15 and -1..11 with a view 12.8 by 9.6.
			Assert.Equal(new Vector3(8.6f, 6.2f, 0f), camera.transform.position);
		}

		[Fact]
		public void BoxConstraintPushesShapesInsideAndCentresLargerOnes()
		{
			// Bounds -5..5 and -10..10.
			IBoundaryConstraint constraint = CreateBox(0f, 0f, 10f, 20f).Constraint;

			Assert.Equal(new Vector2(5f, -10f), constraint.ConstrainPoint(new Vector2(7f, -12f)));

			// A circle of radius 6 is wider than the 10-wide box, so it is centred at x 0, while y
			// rises from -9 to -10 + 6 = -4. Likewise, the 20-wide rect below is centred at x -10.
			Assert.Equal(new Vector2(0f, -4f), constraint.ConstrainCircle(new Vector2(-4f, -9f), 6f));
			Assert.Equal(new Vector2(3f, 8f), constraint.ConstrainCircle(new Vector2(4.5f, 9.5f), 2f));

			AssertRect(new Rect(-10f, -10f, 20f, 4f), constraint.ConstrainRect(new Rect(2f, -12f, 20f, 4f)));
			AssertRect(new Rect(1f, 6f, 4f, 4f), constraint.ConstrainRect(new Rect(3f, 8f, 4f, 4f)));
			AssertRect(new Rect(-5f, 3f, 4f, 4f), constraint.ConstrainRect(new Rect(-6f, 3f, 4f, 4f)));
		}

		[Fact]
		public void ScaledBoxKeepsTheCameraInsideItsWorldSize()
		{
			// A 10 by 20 box at (1, 2) scaled by 2: bounds -9..11 and -18..22.
			var box = CreateBox(1f, 2f, 10f, 20f);
			box.transform.localScale = new Vector3(2f, 2f, 1f);

			AssertRect(new Rect(-9f, -18f, 20f, 40f), box.Bounds);
			Assert.Equal(new Vector2(11f, -18f), box.Constraint.ConstrainPoint(new Vector2(30f, -30f)));
		}
	}
}

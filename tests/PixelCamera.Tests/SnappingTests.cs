/*
 * Checks that a visual pixel snapper rounds a sprite to the rendering camera's pixel grid only
 * between OnWillRenderObject and OnRenderObject. It also checks that the sprite stays put when no
 * pixel camera is rendering.
 */
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class SnappingTests : SceneTest
	{
		[Fact]
		public void SpriteIsSnappedWhileRenderingAndRestoredAfter()
		{
			var camera = CreatePixelCamera();
			var sprite = Create("Sprite", 1.234f, 0.567f);
			sprite.AddComponent<VisualPixelSnapper>();
			sprite.transform.hasChanged = false;

			sprite.SendMessage("LateUpdate");
			camera.gameObject.SendMessage("OnPreCull");
			sprite.SendMessage("OnWillRenderObject");
			// At 100 pixels per unit, 1.234 and 0.567 round to 1.23 and 0.57, and hasChanged stays
			// false, so the temporary move isn't reported as a transform change.
			Assert.Equal(new Vector3(1.23f, 0.57f, 0f), sprite.transform.position);
			Assert.False(sprite.transform.hasChanged);

			sprite.SendMessage("OnRenderObject");
			Assert.Equal(new Vector3(1.234f, 0.567f, 0f), sprite.transform.position);
		}

		[Fact]
		public void SpriteIsLeftAloneWhenNoPixelCameraIsRendering()
		{
			var sprite = Create("Sprite", 1.234f, 0.567f);
			sprite.AddComponent<VisualPixelSnapper>();

			sprite.SendMessage("LateUpdate");
			sprite.SendMessage("OnWillRenderObject");

			Assert.Equal(new Vector3(1.234f, 0.567f, 0f), sprite.transform.position);
		}
	}
}

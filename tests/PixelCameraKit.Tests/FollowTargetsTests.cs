using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class FollowTargetsTests : SceneTest
	{
		[Fact]
		public void CameraMovesToAverageOfTargetsInLateUpdate()
		{
			var camera = CreatePixelCamera();
			var follow = camera.gameObject.AddComponent<FollowTargetsCameraMotionController>();
			camera.DetectCameraComponents();
			follow.Targets.Add(Create("A", 0f, 0f).transform);
			follow.Targets.Add(Create("B", 4f, 2f).transform);

			camera.gameObject.SendMessage("LateUpdate");

			Assert.Equal(new Vector3(2f, 1f, 0f), camera.transform.position);
		}
	}
}

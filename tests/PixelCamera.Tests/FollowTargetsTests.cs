/*
 * Checks the follow controller through LateUpdate. The camera moves to the mean of its targets and
 * the processor reports the motion. A destroyed target drops out, and nothing moves when not in
 * play mode.
 */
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
			ICameraMotionProcessor reported = null;
			camera.MotionProcessor.MotionOccurred += processor => reported = processor;

			camera.gameObject.SendMessage("LateUpdate");

			// With targets at (0, 0) and (4, 2), the mean is (2, 1).
			Assert.Equal(new Vector3(2f, 1f, 0f), camera.transform.position);
			Assert.Same(camera.MotionProcessor, reported);
			Assert.Same(follow, camera.MotionProcessor.ActiveMotionController);
		}

		[Fact]
		public void DestroyedTargetIsNoLongerFollowed()
		{
			var camera = CreatePixelCamera();
			var follow = camera.gameObject.AddComponent<FollowTargetsCameraMotionController>();
			camera.DetectCameraComponents();
			follow.Targets.Add(Create("A", 2f, 2f).transform);
			var b = Create("B", 4f, 2f);
			follow.Targets.Add(b.transform);

			// Destroying the object also destroys its transform, which then compares equal to
			// null, so only A at (2, 2) is followed.
			Object.Destroy(b);
			camera.gameObject.SendMessage("LateUpdate");

			Assert.Equal(new Vector3(2f, 2f, 0f), camera.transform.position);
		}

		[Fact]
		public void MotionsDoNotRunInEditMode()
		{
			Application.isPlaying = false;
			var camera = CreatePixelCamera();
			camera.gameObject.AddComponent<FollowTargetsCameraMotionController>().Target = Create("A", 4f, 2f).transform;
			camera.DetectCameraComponents();

			camera.gameObject.SendMessage("LateUpdate");

			Assert.Equal(Vector3.zero, camera.transform.position);
			Assert.Null(camera.MotionProcessor.ActiveMotion);
		}
	}
}

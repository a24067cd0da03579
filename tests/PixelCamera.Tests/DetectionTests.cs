/*
 * Checks component detection. Motion controllers are listed in component order, with disabled ones
 * included and constraints left out. The main instance goes when its object is deactivated. Among
 * several zoom constraints, the first enabled one wins, with a warning only in play mode.
 */
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class DetectionTests : SceneTest
	{
		[Fact]
		public void MotionsAreFoundInComponentOrderAndMainInstanceIsTheTaggedCamera()
		{
			var camera = CreatePixelCamera();
			var first = camera.gameObject.AddComponent<ScriptedController>();
			camera.gameObject.AddComponent<ZoomRangeCameraConstraint>();
			var second = camera.gameObject.AddComponent<FollowTargetsCameraMotionController>();
			second.enabled = false;

			camera.DetectCameraComponents();

			Assert.Equal(2, camera.Motions.Count);
			Assert.Same(first, camera.Motions[0].Controller);
			Assert.Same(second, camera.Motions[1].Controller);
			Assert.Same(camera, PixelCamera.MainInstance);
			camera.gameObject.SetActive(false);
			Assert.Null(PixelCamera.MainInstance);
		}

		[Fact]
		public void FirstEnabledConstraintWinsWithAWarningInPlayMode()
		{
			var camera = CreatePixelCamera();
			var disabled = camera.gameObject.AddComponent<ZoomRangeCameraConstraint>();
			disabled.enabled = false;
			var first = camera.gameObject.AddComponent<ZoomRangeCameraConstraint>();
			camera.gameObject.AddComponent<ZoomRangeCameraConstraint>();

			// The disabled constraint is skipped, so the second component is taken, and the third
			// one prompts the warning.
			string log = CaptureLog(camera.DetectCameraComponents);
			Assert.Same(first, camera.ZoomConstraint);
			Assert.Contains("Multiple active zoom constraints", log);

			Application.isPlaying = false;
			Assert.Empty(CaptureLog(camera.DetectCameraComponents));
			Assert.Same(first, camera.ZoomConstraint);
		}
	}
}

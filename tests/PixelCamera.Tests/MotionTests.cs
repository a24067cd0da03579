/*
 * Runs a pixel camera's motion pipeline one frame at a time, using scripted controllers that count
 * their samples and run a callback supplied by the test. The tests settle which motion wins when
 * motions interrupt, how additive deltas and offsets stack, and whether constraints see the offset
 * position. They also cover whether a reset clears motion state and whether the motion manager
 * keeps one motion per controller.
 */
using System;
using UnityEngine;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class MotionTests : SceneTest
	{
		private PixelCamera _camera;

		public MotionTests()
		{
			_camera = CreatePixelCamera();
		}

		/// <summary>
		/// DetectCameraComponents must follow AddComponent, or the motion manager holds no motion
		/// for the new controller.
		/// </summary>
		private ScriptedController AddController(Action<CameraMotion> onSample)
		{
			var controller = _camera.gameObject.AddComponent<ScriptedController>();
			controller.OnSample = onSample;
			_camera.DetectCameraComponents();
			return controller;
		}

		/// <summary>
		/// One call runs one frame's motion, invoking LateUpdate as the engine would.
		/// </summary>
		private void Frame()
		{
			_camera.gameObject.SendMessage("LateUpdate");
		}

		[Fact]
		public void UninterruptableWinnerResetsLaterMotionsUnsampled()
		{
			var first = AddController(motion => motion.Delta = new CameraPlacement(1f, 0f, 0f));
			var second = AddController(motion => {
				motion.Delta = new CameraPlacement(0f, 1f, 0f);
				motion.Interrupt = true;
			});
			// Tracking gives the second motion state before the frame, so the HasMotion check
			// afterwards shows a reset rather than an untouched default.
			_camera.Motions.GetForController(second).Tracking = true;

			Frame();

			// Only the first delta of (1,0,0) lands: its motion is not interruptable, so the
			// second controller never takes over and is never sampled.
			Assert.Equal(new Vector3(1f, 0f, 0f), _camera.transform.position);
			Assert.Same(first, _camera.MotionProcessor.ActiveMotionController);
			Assert.Equal(0, second.SampleCount);
			Assert.False(_camera.Motions.GetForController(second).HasMotion);
		}

		[Fact]
		public void InterruptTakesOverAnInterruptableWinner()
		{
			var first = AddController(motion => {
				motion.Delta = new CameraPlacement(1f, 0f, 0f);
				motion.Interruptable = true;
			});
			var second = AddController(motion => {
				motion.Delta = new CameraPlacement(0f, 1f, 0f);
				motion.Interrupt = true;
			});

			Frame();

			// The first motion is interruptable, so the second one replaces it: the result is
			// (0,1,0), not the sum (1,1,0), and the first motion is cleared.
			Assert.Equal(new Vector3(0f, 1f, 0f), _camera.transform.position);
			Assert.Same(second, _camera.MotionProcessor.ActiveMotionController);
			Assert.False(_camera.Motions.GetForController(first).HasMotion);
		}

		[Fact]
		public void AdditiveDeltasAreSummedOnTopOfTheWinner()
		{
			Exception changedWhileSampling = null;
			AddController(motion => motion.Delta = new CameraPlacement(1f, 0f, 0f));
			var additive1 = AddController(motion => {
				motion.Delta = new CameraPlacement(0f, 1f, 0f);
				// The exception is captured here rather than thrown, so the frame completes and
				// the assertion below can check its type.
				changedWhileSampling = Record.Exception(() => motion.Additive = false);
			});
			var additive2 = AddController(motion => motion.Delta = new CameraPlacement(0f, 2f, 0f));
			_camera.Motions.GetForController(additive1).Additive = true;
			_camera.Motions.GetForController(additive2).Additive = true;

			Frame();

			// The winner (1,0,0) plus the additive deltas (0,1,0) and (0,2,0) gives (1,3,0).
			Assert.Equal(new Vector3(1f, 3f, 0f), _camera.transform.position);
			Assert.IsType<InvalidOperationException>(changedWhileSampling);
		}

		[Fact]
		public void OffsetsAreRemovedAndReappliedEachFrame()
		{
			AddController(motion => motion.Offset = new CameraPlacement(1f, 0f, 0f));

			// Two frames show that the offset does not pile up; applying it twice would leave x at
			// 2.
			Frame();
			Frame();

			Assert.Equal(new Vector3(1f, 0f, 0f), _camera.transform.position);
			// The initial placement stays (0,0,1), so the offset sits on top of it and never
			// becomes part of it.
			Assert.Equal(new CameraPlacement(0f, 0f, 1f), _camera.MotionProcessor.InitialPlacement);
		}

		[Fact]
		public void ConstraintsApplyAfterOffsets()
		{
			var box = Create("Box");
			box.AddComponent<RectTransform>().sizeDelta = new Vector2(14f, 10f);
			// The constraint takes the box as its boundary, and the 5-unit offset would carry the
			// view well past that box.
			_camera.gameObject.AddComponent<BoundaryCameraConstraint>().Boundary = box.AddComponent<BoxBoundaryComponent>();
			AddController(motion => motion.Offset = new CameraPlacement(5f, 0f, 0f));

			Frame();

			// The view is 12.8 wide, so the box 14 wide leaves the centre at most 0.6 from its own.
			Assert.Equal(0.6f, _camera.transform.position.x, 4);
		}

		[Fact]
		public void ResetMotionClearsEveryMotion()
		{
			// The offset and tracking are set during the frame and Additive after it, so the reset
			// must clear both kinds of state.
			var controller = AddController(motion => {
				motion.Offset = new CameraPlacement(1f, 0f, 0f);
				motion.Tracking = true;
			});
			Frame();
			CameraMotion cameraMotion = _camera.Motions.GetForController(controller);
			cameraMotion.Additive = true;

			_camera.ResetMotion();

			Assert.False(cameraMotion.HasMotion);
			Assert.False(cameraMotion.Additive);
			Assert.Equal(CameraPlacement.Zero, cameraMotion.Offset);
		}

		[Fact]
		public void ManagerKeepsOneMotionForEachController()
		{
			var first = AddController(motion => { });
			// Added without DetectCameraComponents, so the manager has no motion for this
			// controller until one is inserted by hand.
			var second = _camera.gameObject.AddComponent<ScriptedController>();
			ICameraMotionManager motions = _camera.Motions;

			// A controller that already owns a motion can't gain another one, whether through Add
			// or by inserting a freshly created motion.
			Assert.Throws<InvalidOperationException>(() => motions.Add(first));
			Assert.Throws<InvalidOperationException>(() => motions.Insert(0, first.CreateMotion(_camera)));
			CameraMotion secondMotion = second.CreateMotion(_camera);
			motions.Insert(0, secondMotion);
			Assert.Equal(0, motions.IndexOf(secondMotion));
			Assert.Same(secondMotion, motions.GetForController(second));

			// Valid indices run from 0 to Count - 1.
			Assert.Throws<ArgumentOutOfRangeException>(() => motions.RemoveAt(motions.Count));
			motions.RemoveAt(0);
			Assert.Null(motions.GetForController(second));
			Assert.True(motions.Remove(motions.GetForController(first)));
			// This motion was already removed at index 0, so Remove returns false instead of
			// throwing.
			Assert.False(motions.Remove(secondMotion));
			Assert.Empty(motions);
		}
	}
}

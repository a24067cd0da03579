/*
 * Builds a scene by hand and drives it through three frames of the engine's messages, printing
 * what the pixel camera computed at each step. Each frame first sends LateUpdate to every object
 * in the scene array. It then sends OnPreCull to the camera, OnWillRenderObject to the sprite,
 * OnRenderObject to the scene and OnPostRender to the camera, printing between these steps so that
 * values during rendering can be compared with values after it. Target B moves by (6, 3) after
 * each frame, so the average of the followed targets shifts from frame to frame.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Rotorz.PixelCameraKit.Example
{
	/// <summary>
	/// Plays the host's part: builds a scene, runs a few frames in the engine's order and prints
	/// what the library computed.
	/// </summary>
	internal static class Program
	{
		private static void Main()
		{
			// An odd screen size, so that the padding to an even size shows.
			Screen.width = 1921;
			Screen.height = 1081;
			// Play mode has to be on before the first LateUpdate; the follow tests expect a camera
			// in edit mode not to move.
			Application.isPlaying = true;

			var boundaryObject = new GameObject("Boundary");
			// The rect transform must come before the boundary component. With the default centred
			// pivot, this 20 by 12 box spans -10..10 and -6..6 around the origin.
			boundaryObject.AddComponent<RectTransform>().sizeDelta = new Vector2(20f, 12f);
			var boundary = boundaryObject.AddComponent<BoxBoundaryComponent>();

			var targetA = new GameObject("Target A").transform;
			var targetB = new GameObject("Target B").transform;
			targetB.position = new Vector3(4f, 2f, 0f);

			var cameraObject = new GameObject("Main Camera");
			// The detection tests expect the main instance to be the camera on the object with
			// this tag.
			cameraObject.tag = "MainCamera";
			cameraObject.AddComponent<Camera>();
			var pixelCamera = cameraObject.AddComponent<PixelCamera>();
			pixelCamera.SizingMethod = PixelCameraSizingMethod.FitInside;
			pixelCamera.TargetViewportWidth = 640f;
			pixelCamera.TargetViewportHeight = 480f;
			pixelCamera.PixelsPerUnit = 100f;
			var follow = cameraObject.AddComponent<FollowTargetsCameraMotionController>();
			follow.Targets.Add(targetA);
			follow.Targets.Add(targetB);
			cameraObject.AddComponent<ZoomRangeCameraConstraint>();
			cameraObject.AddComponent<BoundaryCameraConstraint>().Boundary = boundary;
			cameraObject.AddComponent<PixelGridRenderer>();
			// The library's own call for a change to the object's components.
			pixelCamera.DetectCameraComponents();

			var sprite = new GameObject("Sprite");
			// This position is off the 1/100 grid at 100 pixels per unit, so any snapping shows in
			// the render print.
			sprite.transform.position = new Vector3(1.234f, 0.567f, 0f);
			sprite.AddComponent<VisualPixelSnapper>();

			var eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
			new GameObject("Pointer Checker").AddComponent<UIInteractivePointChecker>();
			var button = new GameObject("Button");

			GameObject[] scene = { boundaryObject, targetA.gameObject, targetB.gameObject, cameraObject, sprite, eventSystem.gameObject };
			for (int frame = 0; frame < 3; ++frame) {
				Console.WriteLine("Frame {0}: target B at {1}", frame, targetB.position);
				// The pointer is over a UI object in the second frame.
				eventSystem.objectUnderPointer = frame == 1 ? button : null;

				Send(scene, "LateUpdate");
				Console.WriteLine("  placement           {0}", pixelCamera.Placement);
				Console.WriteLine("  orthographic size   {0}", pixelCamera.Camera.orthographicSize);
				Console.WriteLine("  viewport in world   {0}", pixelCamera.ViewportRectInWorld);
				Console.WriteLine("  viewport in pixels  {0}", pixelCamera.ViewportRectInPixels);
				Console.WriteLine("  viewport            {0}", pixelCamera.ViewportRect);

				cameraObject.SendMessage("OnPreCull");
				Console.WriteLine("  pixel rect (render) {0}", pixelCamera.Camera.pixelRect);
				sprite.SendMessage("OnWillRenderObject");
				Console.WriteLine("  sprite (render)     {0}", sprite.transform.position);
				Send(scene, "OnRenderObject");
				cameraObject.SendMessage("OnPostRender");
				Console.WriteLine("  pixel rect (after)  {0}", pixelCamera.Camera.pixelRect);
				Console.WriteLine("  sprite (after)      {0}", sprite.transform.position);

				Material grid = GL.LastQuadMaterial;
				Console.WriteLine("  grid _PPU {0}, _TexelSize {1}, quad {2} {3}", grid.GetFloat("_PPU"), grid.GetFloat("_TexelSize"), GL.LastQuad[0], GL.LastQuad[2]);
				Console.WriteLine("  can interact at (100, 100): {0}", InteractivePointChecker.CanInteractWithScreenPoint(new Vector2(100f, 100f)));

				targetB.position += new Vector3(6f, 3f, 0f);
			}
		}

		private static void Send(GameObject[] scene, string message)
		{
			foreach (var go in scene)
				go.SendMessage(message);
		}
	}
}

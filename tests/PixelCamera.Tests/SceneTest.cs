using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's statics (screen, play mode, current instances) are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rotorz.PixelCameraKit.Tests
{
	/// <summary>
	/// Plays the host's part for a test: builds game objects and destroys them afterwards.
	/// </summary>
	public abstract class SceneTest : IDisposable
	{
		private readonly List<GameObject> _objects = new List<GameObject>();

		protected SceneTest()
		{
			Screen.width = 1280;
			Screen.height = 960;
			Application.isPlaying = true;
		}

		protected GameObject Create(string name, float x = 0f, float y = 0f)
		{
			var go = new GameObject(name);
			go.transform.position = new Vector3(x, y, 0f);
			_objects.Add(go);
			return go;
		}

		/// <summary>
		/// A camera object tagged "MainCamera" with a camera and a pixel camera.
		/// </summary>
		protected PixelCamera CreatePixelCamera(float x = 0f, float y = 0f)
		{
			var go = Create("Camera", x, y);
			go.tag = "MainCamera";
			go.AddComponent<Camera>();
			return go.AddComponent<PixelCamera>();
		}

		protected static void AssertRect(Rect expected, Rect actual)
		{
			Assert.Equal(expected.x, actual.x, 3);
			Assert.Equal(expected.y, actual.y, 3);
			Assert.Equal(expected.width, actual.width, 3);
			Assert.Equal(expected.height, actual.height, 3);
		}

		/// <summary>
		/// Runs the action and returns what the engine logged to standard error meanwhile.
		/// </summary>
		protected static string CaptureLog(Action action)
		{
			var log = new StringWriter();
			TextWriter previous = Console.Error;
			Console.SetError(log);
			try {
				action();
			}
			finally {
				Console.SetError(previous);
			}
			return log.ToString();
		}

		public void Dispose()
		{
			foreach (var go in _objects)
				UnityEngine.Object.Destroy(go);
		}
	}

	/// <summary>
	/// A caller's own motion controller whose sampling each test scripts.
	/// </summary>
	public sealed class ScriptedController : CameraBehaviour, ICameraMotionController
	{
		public Action<CameraMotion> OnSample = motion => { };
		public int SampleCount;

		public CameraMotion CreateMotion(PixelCamera camera) { return new CameraMotion(camera, this); }

		public void PrepareForSample(CameraMotion motion) { }

		public void Sample(CameraMotion motion)
		{
			++SampleCount;
			OnSample(motion);
		}
	}
}

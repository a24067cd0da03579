// Stand-in for the Unity engine: an orthographic camera with its viewport on the screen, and the
// screen size and play mode that the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1024;

		public static int height { get; set; } = 768;
	}

	public static class Application
	{
		public static bool isPlaying { get; set; }
	}

	public sealed class Camera : Behaviour
	{
		private static readonly List<Camera> s_Cameras = new List<Camera>();

		public Camera()
		{
			orthographicSize = 5f;
			rect = new Rect(0f, 0f, 1f, 1f);
			s_Cameras.Add(this);
		}

		/// <summary>
		/// The first enabled camera on an active object tagged "MainCamera".
		/// </summary>
		public static Camera main {
			get {
				s_Cameras.RemoveAll(camera => camera == null);
				return s_Cameras.Find(camera => camera.enabled && camera.gameObject.activeInHierarchy && camera.gameObject.tag == "MainCamera");
			}
		}

		public bool orthographic { get; set; }

		public float orthographicSize { get; set; }

		/// <summary>
		/// Viewport normalised to the screen.
		/// </summary>
		public Rect rect { get; set; }

		/// <summary>
		/// Viewport in whole screen pixels.
		/// </summary>
		public Rect pixelRect {
			get {
				return new Rect(
					Mathf.Round(rect.x * Screen.width),
					Mathf.Round(rect.y * Screen.height),
					Mathf.Round(rect.width * Screen.width),
					Mathf.Round(rect.height * Screen.height)
				);
			}
			set {
				rect = new Rect(
					value.x / Screen.width,
					value.y / Screen.height,
					value.width / Screen.width,
					value.height / Screen.height
				);
			}
		}

		public int pixelWidth { get { return (int)pixelRect.width; } }

		public int pixelHeight { get { return (int)pixelRect.height; } }

		private float HalfWidth { get { return orthographicSize * pixelRect.width / pixelRect.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect viewport = pixelRect;
			Vector3 origin = transform.position;
			return new Vector3(
				origin.x + ((position.x - viewport.x) / viewport.width * 2f - 1f) * HalfWidth,
				origin.y + ((position.y - viewport.y) / viewport.height * 2f - 1f) * orthographicSize,
				origin.z + position.z
			);
		}

		/// <summary>
		/// Moves the world so that the camera is at the origin, looking down the negative z axis.
		/// </summary>
		public Matrix4x4 worldToCameraMatrix {
			get {
				Vector3 origin = transform.position;
				return new Matrix4x4(new Vector3(1f, 1f, -1f), new Vector3(-origin.x, -origin.y, origin.z));
			}
		}

		/// <summary>
		/// Orthographic projection of the camera's view onto -1..1; the stand-in has no clip planes.
		/// </summary>
		public Matrix4x4 projectionMatrix {
			get { return new Matrix4x4(new Vector3(1f / HalfWidth, 1f / orthographicSize, 1f), Vector3.zero); }
		}
	}
}

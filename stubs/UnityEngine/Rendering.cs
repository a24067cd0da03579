// Stand-in for the Unity engine: materials and resources, and a plain renderer in place of GL that
// keeps what was last drawn.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>
		/// Loads the material in the file Resources/&lt;path&gt;.mat beside the running program;
		/// null where there is none.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".mat");
			if (typeof(T) != typeof(Material) || !File.Exists(file))
				return null;
			return (T)(Object)new Material { name = path };
		}

		public static void UnloadAsset(Object assetToUnload)
		{
			// The stand-in keeps no loaded asset in memory, so there is nothing to release.
		}
	}

	public static class Shader
	{
		private static readonly Dictionary<string, int> s_PropertyIDs = new Dictionary<string, int>();

		public static int PropertyToID(string name)
		{
			int id;
			if (!s_PropertyIDs.TryGetValue(name, out id)) {
				id = s_PropertyIDs.Count + 1;
				s_PropertyIDs[name] = id;
			}
			return id;
		}
	}

	public sealed class Material : Object
	{
		private Dictionary<int, float> _floats = new Dictionary<int, float>();
		private HashSet<string> _keywords = new HashSet<string>();

		public Color color { get; set; }

		public void SetFloat(int nameID, float value) { _floats[nameID] = value; }

		public float GetFloat(string name)
		{
			float value;
			_floats.TryGetValue(Shader.PropertyToID(name), out value);
			return value;
		}

		public void EnableKeyword(string keyword) { _keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { _keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return _keywords.Contains(keyword); }

		public bool SetPass(int pass)
		{
			GL.Material = this;
			return true;
		}

		internal override Object Copy()
		{
			var copy = (Material)base.Copy();
			copy._floats = new Dictionary<int, float>(_floats);
			copy._keywords = new HashSet<string>(_keywords);
			return copy;
		}
	}

	/// <summary>
	/// A plain stand-in of the renderer: nothing is drawn; the vertices of the last quad are kept.
	/// </summary>
	public static class GL
	{
		public const int QUADS = 7;

		private static readonly List<Vector3> s_Vertices = new List<Vector3>();

		public static Matrix4x4 modelview { get; set; }

		// The material whose pass is set, which the next quad is drawn with.
		internal static Material Material;

		/// <summary>
		/// Gets the vertices of the last quad drawn, in the order given.
		/// </summary>
		public static Vector3[] LastQuad { get; private set; }

		/// <summary>
		/// Gets the material that the last quad was drawn with.
		/// </summary>
		public static Material LastQuadMaterial { get; private set; }

		// Nothing is drawn, so the matrices are not applied.
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadProjectionMatrix(Matrix4x4 mat) { }

		public static void Begin(int mode) { s_Vertices.Clear(); }

		public static void Vertex3(float x, float y, float z) { s_Vertices.Add(new Vector3(x, y, z)); }

		public static void End()
		{
			LastQuad = s_Vertices.ToArray();
			LastQuadMaterial = Material;
		}
	}
}

// Stand-in for the Unity engine: components, behaviours and transforms. The stand-in has no
// hierarchy or rotation: a transform is a position and a scale.
namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		internal virtual bool IsEnabled { get { return true; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}

		internal override void OnDestroying()
		{
			// A destroyed component leaves its game object.
			if (gameObject.activeInHierarchy && IsEnabled)
				CallMessage("OnDisable");
			CallMessage("OnDestroy");
			gameObject.RemoveComponent(this);
		}
	}

	public class Behaviour : Component
	{
		private bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				if (gameObject.activeInHierarchy)
					CallMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		internal override bool IsEnabled { get { return _enabled; } }
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		private Vector3 _position;

		public Vector3 position {
			get { return _position; }
			set {
				_position = value;
				hasChanged = true;
			}
		}

		/// <summary>
		/// This is a plain field, so a change of scale does not set hasChanged here, unlike Unity,
		/// where it does.
		/// </summary>
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public bool hasChanged { get; set; }

		/// <summary>
		/// Applies only scale and position, unlike Unity, which also applies rotation and the
		/// parent's transform.
		/// </summary>
		public Vector3 TransformPoint(float x, float y, float z)
		{
			return _position + new Vector3(x * localScale.x, y * localScale.y, z * localScale.z);
		}
	}

	public sealed class RectTransform : Transform
	{
		public RectTransform()
		{
			pivot = new Vector2(0.5f, 0.5f);
		}

		public Vector2 sizeDelta { get; set; }

		public Vector2 pivot { get; set; }

		public Rect rect {
			get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); }
		}
	}
}

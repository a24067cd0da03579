// Stand-in for the Unity engine: objects and game objects, with the engine's null test for a
// destroyed object and its messages (Awake, OnEnable, ...) called by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		private bool _destroyed;

		public string name { get; set; }

		private static bool IsAlive(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj._destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			// A destroyed object compares equal to null, as in the engine.
			if (!IsAlive(a) || !IsAlive(b))
				return !IsAlive(a) && !IsAlive(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == (other as Object);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Makes a shallow member copy, unlike Unity, which builds a new game object with new
		/// copies of its components.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)original.Copy();
		}

		internal virtual Object Copy()
		{
			return (Object)MemberwiseClone();
		}

		public static void Destroy(Object obj)
		{
			// Destroys at once, unlike Unity, which waits until the end of the current frame.
			DestroyImmediate(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (!IsAlive(obj))
				return;
			obj.OnDestroying();
			obj._destroyed = true;
		}

		internal virtual void OnDestroying()
		{
		}

		/// <summary>
		/// Calls a message method of the object, private or inherited, when it has one.
		/// </summary>
		internal bool CallMessage(string methodName)
		{
			for (Type type = GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, Type.EmptyTypes, null);
				if (method != null) {
					try {
						method.Invoke(this, null);
					}
					catch (TargetInvocationException ex) {
						System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
					}
					return true;
				}
			}
			return false;
		}
	}

	public sealed class GameObject : Object
	{
		private readonly List<Component> _components = new List<Component>();
		private bool _active = true;

		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			Attach(new Transform());
		}

		public Transform transform { get; private set; }

		public string tag { get; set; }

		public bool activeInHierarchy { get { return _active; } }

		private void Attach(Component component)
		{
			component.gameObject = this;
			_components.Add(component);
			if (component is Transform)
				transform = (Transform)component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.name = name;
			if (component is RectTransform) {
				// A rect transform takes the place of the plain transform.
				((Transform)(object)component).position = transform.position;
				_components.Remove(transform);
			}
			Attach(component);

			component.CallMessage("Awake");
			if (_active && component.IsEnabled)
				component.CallMessage("OnEnable");
			return component;
		}

		internal void RemoveComponent(Component component)
		{
			_components.Remove(component);
		}

		public T GetComponent<T>()
		{
			foreach (var component in _components) {
				if (component is T)
					return (T)(object)component;
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			var found = new List<T>();
			foreach (var component in _components) {
				if (component is T)
					found.Add((T)(object)component);
			}
			return found.ToArray();
		}

		public void SetActive(bool value)
		{
			if (_active == value)
				return;
			_active = value;
			foreach (var component in _components.ToArray()) {
				if (component.IsEnabled)
					component.CallMessage(value ? "OnEnable" : "OnDisable");
			}
		}

		/// <summary>
		/// Calls the named message on each enabled component that has it.
		/// </summary>
		public void SendMessage(string methodName)
		{
			// Sends even to an inactive object, and ignores a message that no component takes.
			// Unity sends nothing to an inactive object and by default logs an error when a
			// message finds no receiver.
			foreach (var component in _components.ToArray()) {
				if (component != null && component.IsEnabled)
					component.CallMessage(methodName);
			}
		}

		internal override void OnDestroying()
		{
			foreach (var component in _components.ToArray())
				DestroyImmediate(component);
		}
	}
}

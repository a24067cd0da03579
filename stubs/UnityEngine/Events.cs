// Stand-in for the Unity engine: the base of serializable events, and the event system that knows
// whether the pointer is over a UI object.
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent
	{
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		public static EventSystem current { get; set; }

		/// <summary>
		/// Gets or sets the UI object that the host has put under the pointer, or null.
		/// </summary>
		public GameObject objectUnderPointer { get; set; }

		public bool IsPointerOverGameObject()
		{
			return objectUnderPointer != null;
		}

		private void OnEnable()
		{
			current = this;
		}

		private void OnDisable()
		{
			if (current == this)
				current = null;
		}
	}
}

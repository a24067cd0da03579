using UnityEngine;
using UnityEngine.EventSystems;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides a UI Toolkit based implementation of <see cref="IInteractivePointChecker"/>.
	/// </summary>
	/// <remarks>
	/// <para>In order to use this implementation the Unity game engine version needs to be 4.6
	/// or 5.x and the UI Toolkit (Unity UI) framework needs to be installed and activated.</para>
	/// </remarks>
	public sealed class EventSystemsInteractivePointChecker : MonoBehaviour, IInteractivePointChecker
	{
		#region Fields

		/// <summary>
		/// When false, this component must be assigned to InteractivePointChecker.Current by hand
		/// to be used through it.
		/// </summary>
		[SerializeField]
		private bool _makeCurrentWhenEnabled = true;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets whether this component should automatically take the role of
		/// <see cref="InteractivePointChecker.Current"/> whilst enabled.
		/// </summary>
		public bool MakeCurrentWhenEnabled {
			get { return _makeCurrentWhenEnabled; }
			set { _makeCurrentWhenEnabled = value; }
		}

		#endregion

		#region Unity Events

		private void OnEnable()
		{
			if (MakeCurrentWhenEnabled) {
				// The most recently enabled instance with this flag becomes current.
				InteractivePointChecker.Current = this;
			}
		}

		private void OnDisable()
		{
			// The flag is read again on disable, so changing it while enabled decides whether
			// Current is cleared. Another instance that has since become current stays current.
			if (MakeCurrentWhenEnabled && ReferenceEquals(InteractivePointChecker.Current, this)) {
				// After this, Current falls back to the always-allow checker on its next read.
				InteractivePointChecker.Current = null;
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// <para>Determines whether pixel camera should respond to any interactions that are
		/// positioned over a specific screen point.</para>
		/// <para>UI Toolkit does not provide event position information so use of this method is
		/// somewhat limited for this type of Unity game engine.</para>
		/// <para>The current implementation relies on <c>EventSystem.current.IsPointerOverGameObject()</c>
		/// so it is not possible to determine whether interaction should occur over any specific
		/// object nor is it possible to determine at which screen position the pointer is located.</para>
		/// </summary>
		/// <param name="screenPoint">
		/// A screen point to be tested.</param>
		/// <returns>
		/// <strong>true</strong> if interaction occurs at the specified screen point;
		/// otherwise <strong>false</strong> when interaction should be disabled.
		/// </returns>
		public bool CanInteractWithScreenPoint(Vector2 screenPoint)
		{
			// Use `EventSystem.current` to determine whether mouse is over canvas graphics.
			return !EventSystem.current.IsPointerOverGameObject();
		}

		#endregion
	}
}

using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides logic to conditionally enable pixel camera interaction.
	/// </summary>
	public sealed class InteractivePointChecker
	{
		#region Properties

		private static IInteractivePointChecker s_CurrentInstance;

		/// <summary>
		/// Gets or sets the current interactive point checker provider.
		/// </summary>
		public static IInteractivePointChecker Current {
			get {
				// A null or destroyed provider is replaced with the always-allow checker, so
				// Current never returns null.
				if (PixelCameraUtility.IsNull(s_CurrentInstance)) {
					s_CurrentInstance = NullInteractivePointChecker.Instance;
				}
				return s_CurrentInstance;
			}
			// Assigning null is allowed, and the next read substitutes the fallback.
			set { s_CurrentInstance = value; }
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Determines whether pixel camera should respond to any interactions that are
		/// positioned over a specific screen point.
		/// </summary>
		/// <param name="screenPoint">
		/// A screen point to be tested.</param>
		/// <returns>
		/// <strong>true</strong> if interaction occurs at the specified screen point;
		/// otherwise <strong>false</strong> when interaction should be disabled.
		/// </returns>
		public static bool CanInteractWithScreenPoint(Vector2 screenPoint)
		{
			return Current.CanInteractWithScreenPoint(screenPoint);
		}

		#endregion

		#region Internal Class

		private sealed class NullInteractivePointChecker : IInteractivePointChecker
		{
			public static readonly IInteractivePointChecker Instance = new NullInteractivePointChecker();

			public bool CanInteractWithScreenPoint(Vector2 screenPoint)
			{
				// By default interaction is never blocked, whatever the point.
				return true;
			}
		}

		#endregion
	}
}

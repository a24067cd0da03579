using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides functionality to help enable and disable interaction with a pixel camera.
	/// </summary>
	public interface IInteractivePointChecker
	{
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
		bool CanInteractWithScreenPoint(Vector2 screenPoint);
	}
}

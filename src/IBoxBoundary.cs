using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Interface for an object that can provide rectangular bounds.
	/// </summary>
	public interface IBoxBoundary
	{
		/// <summary>
		/// Gets the rectangular bounds.
		/// </summary>
		Rect Bounds { get; }
	}
}

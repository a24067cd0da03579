using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Interface for pixel camera behaviour.
	/// </summary>
	public interface ICameraComponent
	{
		/// <summary>
		/// Gets reference to pixel camera.
		/// </summary>
		PixelCamera Camera { get; }

		/// <summary>
		/// Gets or sets whether this component is enabled.
		/// </summary>
		bool Enabled { get; set; }
	}
}

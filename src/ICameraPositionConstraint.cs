using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Implemented by <see cref="PixelCameraBehaviour"/> components that need to constrain
	/// camera positioning.
	/// </summary>
	public interface ICameraPositionConstraint : ICameraComponent
	{
		/// <summary>
		/// Constrains the specified camera position.
		/// </summary>
		/// <param name="position">The position to be constrained.</param>
		/// <returns>
		/// The constrained camera position.
		/// </returns>
		Vector3 ConstrainPosition(Vector3 position);
	}
}

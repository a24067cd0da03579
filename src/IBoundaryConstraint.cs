using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Interface for an object that can provide boundary constraints.
	/// </summary>
	public interface IBoundaryConstraint
	{
		/// <summary>
		/// Constrain a point to remain inside the boundary.
		/// </summary>
		/// <param name="point">Source point to be constrained.</param>
		/// <returns>
		/// The new constrained point.
		/// </returns>
		Vector2 ConstrainPoint(Vector2 point);

		/// <summary>
		/// Constrain a circular location to remain within the boundary.
		/// </summary>
		/// <param name="point">The source center of the circle to be constrained.</param>
		/// <param name="radius">Radius of circle to be constrained.</param>
		/// <returns>
		/// The new constrained center point.
		/// </returns>
		Vector2 ConstrainCircle(Vector2 point, float radius);

		/// <summary>
		/// Constrain a rectangle so that it remains entirely inside the boundary.
		/// </summary>
		/// <param name="rect">The source rectangle to be constrained.</param>
		/// <returns>
		/// The new constrained rectangle.
		/// </returns>
		Rect ConstrainRect(Rect rect);
	}
}

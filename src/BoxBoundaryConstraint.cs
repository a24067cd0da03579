using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides a source for camera position boundary contraints.
	/// </summary>
	public sealed class BoxBoundaryConstraint : IBoundaryConstraint
	{
		#region Properties

		/// <summary>
		/// Gets or sets the box boundary.
		/// </summary>
		public IBoxBoundary Boundary { get; set; }

		#endregion

		#region IBoundaryConstraint Members

		/// <summary>
		/// Constrain a point to remain inside the boundary.
		/// </summary>
		/// <param name="point">Source point to be constrained.</param>
		/// <returns>
		/// The new constrained point.
		/// </returns>
		public Vector2 ConstrainPoint(Vector2 point)
		{
			// Boundary must be set before any constrain method is called, and Bounds is read fresh
			// each time.
			Rect bounds = Boundary.Bounds;
			Vector2 minPoint = bounds.min;
			Vector2 maxPoint = bounds.max;

			point.x = Mathf.Clamp(point.x, minPoint.x, maxPoint.x);
			point.y = Mathf.Clamp(point.y, minPoint.y, maxPoint.y);

			return point;
		}

		/// <summary>
		/// Constrain a circular location to remain within the boundary.
		/// </summary>
		/// <param name="point">The source center of the circle to be constrained.</param>
		/// <param name="radius">Radius of circle to be constrained.</param>
		/// <returns>
		/// The new constrained center point.
		/// </returns>
		public Vector2 ConstrainCircle(Vector2 point, float radius)
		{
			Rect bounds = Boundary.Bounds;

			// Each axis is handled on its own. A circle wider than the bounds cannot fit, so it is
			// centred instead: radius 6 in bounds 10 wide puts x at the bounds centre.
			if (radius * 2 > bounds.width) {
				point.x = bounds.center.x;
			}
			else if (point.x - radius < bounds.xMin) {
				// Push the circle in until its edge touches the near side: bounds x 0 with radius
				// 2 gives x = 2.
				point.x = bounds.x + radius;
			}
			else if (point.x + radius > bounds.xMax) {
				point.x = bounds.xMax - radius;
			}

			if (radius * 2 > bounds.height) {
				point.y = bounds.center.y;
			}
			else if (point.y - radius < bounds.yMin) {
				point.y = bounds.y + radius;
			}
			else if (point.y + radius > bounds.yMax) {
				point.y = bounds.yMax - radius;
			}

			return point;
		}

		/// <summary>
		/// Constrain a rectangle so that it remains entirely inside the boundary.
		/// </summary>
		/// <param name="rect">The source rectangle to be constrained.</param>
		/// <returns>
		/// The new constrained rectangle.
		/// </returns>
		public Rect ConstrainRect(Rect rect)
		{
			Vector2 size = rect.size;
			Rect bounds = Boundary.Bounds;

			// A rect larger than the bounds is centred so it overhangs both sides equally: width
			// 20 in bounds 0..10 gives x = -5.
			if (rect.width > bounds.width) {
				rect.x = bounds.center.x - size.x / 2;
			}
			else if (rect.x < bounds.x && rect.xMax < bounds.xMax) {
				rect.x = bounds.x;
			}
			else if (rect.xMax > bounds.xMax) {
				// Align the far edge: bounds xMax 10 with width 4 gives x = 6.
				rect.x = bounds.xMax - size.x;
			}

			if (rect.height > bounds.height) {
				rect.y = bounds.center.y - size.y / 2;
			}
			else if (rect.y < bounds.y && rect.yMax < bounds.yMax) {
				rect.y = bounds.y;
			}
			else if (rect.yMax > bounds.yMax) {
				rect.y = bounds.yMax - size.y;
			}

			return rect;
		}

		#endregion
	}
}

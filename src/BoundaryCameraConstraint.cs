using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// A constraint for <see cref="PixelCameraBehaviour"/> that constrains camera movement
	/// to a boundary.
	/// </summary>
	[AddComponentMenu("Rotorz/Pixel Camera Kit/Motion/Boundary Constraint")]
	public sealed class BoundaryCameraConstraint : CameraBehaviour, ICameraPositionConstraint
	{
		#region Properties

		[SerializeField]
		private BoundaryComponent _boundary;
		/// <summary>
		/// Gets or sets the boundary that is used to constrain the camera.
		/// </summary>
		public BoundaryComponent Boundary {
			get { return _boundary; }
			set { _boundary = value; }
		}

		#endregion

		#region ICameraPositionConstraint Members

		/// <summary>
		/// Constrains the specified camera position so that the entire camera view remains
		/// inside the boundary.
		/// </summary>
		/// <param name="position">The position to be constrained.</param>
		/// <returns>
		/// The constrained position.
		/// </returns>
		public Vector3 ConstrainPosition(Vector3 position)
		{
			// Anything to do?
			IBoundaryConstraint boundaryConstraint = Boundary != null ? Boundary.Constraint : null;
			// With no boundary, or a constraint that is null or a destroyed Unity object, the
			// position passes through unchanged.
			if (PixelCameraUtility.IsNull(boundaryConstraint))
				return position;

			// Constrain the boundary.
			Vector3 size = Camera.ViewportSizeInWorld;
			// The view rect is centred on the position. For example, position (10,5) with a 16x9
			// view gives a rect at (2,0.5) of size 16x9.
			Rect visibleRect = new Rect(
				position.x - size.x / 2,
				position.y - size.y / 2,
				size.x,
				size.y
			);
			visibleRect = boundaryConstraint.ConstrainRect(visibleRect);

			// Update camera position with constrained boundary.
			Vector2 newCenter = visibleRect.center;
			// Only x and y come from the constrained rect, so the camera's z is kept as passed in.
			position.x = newCenter.x;
			position.y = newCenter.y;

			return position;
		}

		#endregion
	}
}

using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Represents a rectangular boundary that can be used to constrain a camera to remain
	/// inside the boundary.
	/// </summary>
	[AddComponentMenu("Rotorz/Pixel Camera Kit/Box Boundary")]
	[RequireComponent(typeof(RectTransform))]
	[DisallowMultipleComponent]
	public sealed class BoxBoundaryComponent : BoundaryComponent, IBoxBoundary
	{
		#region Unity Events

		private void Awake()
		{
			// The constraint reads Bounds from this component on every call, so moving or resizing
			// the RectTransform takes effect without rebuilding it. Constraint is null until Awake
			// runs.
			var boundaryProxy = new BoxBoundaryConstraint();
			boundaryProxy.Boundary = this;

			Constraint = boundaryProxy;
		}

		#endregion

		#region IBoxBoundary Members

		/// <summary>
		/// Gets the rectangular bounds.
		/// </summary>
		public Rect Bounds {
			get {
				var rectTransform = (RectTransform)transform;

				// Source rectangle.
				var rect = rectTransform.rect;

				// Transform to world space.
				var worldMinPoint = rectTransform.TransformPoint(rect.x, rect.y, 0);
				var worldMaxPoint = rectTransform.TransformPoint(rect.xMax, rect.yMax, 0);
				rect.x = worldMinPoint.x;
				rect.y = worldMinPoint.y;
				rect.width = worldMaxPoint.x - worldMinPoint.x;
				rect.height = worldMaxPoint.y - worldMinPoint.y;

				return rect;
			}
		}
		#endregion
	}
}

using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Base class for all components that provide a boundary of <see cref="PixelCameraBehaviour"/>.
	/// </summary>
	public abstract class BoundaryComponent : MonoBehaviour
	{
		#region Properties

		/// <summary>
		/// Only affects the scene view gizmo. Constraint stays null until a subclass assigns it.
		/// </summary>
		[SerializeField]
		private Color _gizmoColor = Color.yellow;
		/// <summary>
		/// Gets or sets color of scene view gizmo.
		/// </summary>
		public Color GizmoColor {
			get { return _gizmoColor; }
			set { _gizmoColor = value; }
		}

		/// <summary>
		/// Gets the boundary constraint provider.
		/// </summary>
		public IBoundaryConstraint Constraint { get; protected set; }

		#endregion
	}
}

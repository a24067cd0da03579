using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Base class for components that snap the position of an object to the pixels of the pixel
	/// camera that is rendering.
	/// </summary>
	public abstract class PixelSnapperBase : MonoBehaviour
	{
		#region Fields

		/// <summary>
		/// Transform of the object that is snapped; set when the component is enabled.
		/// </summary>
		protected Transform _transform;

		#endregion

		#region Unity Events

		/// <summary>
		/// <para>Event propagated to respond to enable event.</para>
		/// </summary>
		protected virtual void OnEnable()
		{
			_transform = this.transform;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets the position of the object aligned to the pixels of the pixel camera that is
		/// rendering now.
		/// </summary>
		/// <returns>
		/// The snapped position; or the position unchanged when no pixel camera is rendering.
		/// </returns>
		protected Vector3 SnapPosition()
		{
			PixelCamera camera = PixelCamera.CurrentInstance;
			if (camera == null)
				return _transform.position;
			return camera.AlignWorldPointToPixel(_transform.position);
		}

		#endregion
	}
}

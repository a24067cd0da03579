using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// <para>Base class for camera extensions that attach to same object as pixel camera
	/// component.</para>
	/// </summary>
	/// <remarks>
	/// <para>Pretty much all implementations of <see cref="ICameraComponent"/> should be
	/// deriving from this class.</para>
	/// </remarks>
	/// <seealso cref="PixelCamera"/>
	/// <seealso cref="ICameraComponent"/>
	[RequireComponent(typeof(PixelCamera))]
	public abstract class CameraBehaviour : MonoBehaviour, ICameraComponent
	{
		private PixelCamera _camera;

		/// <summary>
		/// <para>Event propagated to respond to enable event.</para>
		/// </summary>
		protected virtual void OnEnable() { }

		/// <summary>
		/// <para>Event propagated to respond to disable event.</para>
		/// </summary>
		protected virtual void OnDisable() { }

		// --- ICameraComponent : Implementation ---

		/// <inheritdoc/>
		public PixelCamera Camera
		{
			get
			{
				// Unity's overloaded null check also treats a destroyed component as null, so a
				// stale cached reference is looked up again.
				if (_camera == null)
				{
					// The cache is filled lazily because subclasses may read Camera before their
					// own OnEnable runs; RequireComponent ensures a PixelCamera is present.
					_camera = GetComponent<PixelCamera>();
				}
				return _camera;
			}
		}

		/// <inheritdoc/>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}
	}
}

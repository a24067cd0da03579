using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides a component that snaps the visual position of an object to pixels.
	/// </summary>
	[AddComponentMenu("Rotorz/Pixel Camera Kit/Visual Pixel Snapper")]
	[ExecuteInEditMode]
	public sealed class VisualPixelSnapper : PixelSnapperBase
	{
		#region Fields

		// Real position of the destination; not to be confused with snapped visual position.
		private Vector3 _position;

		#endregion

		#region Unity Events

		/// <summary>
		/// LateUpdate runs after gameplay code has moved the object, so this captures the real
		/// position before rendering snaps it.
		/// </summary>
		private void LateUpdate()
		{
			// Store unsnapped position of the destination.
			_position = _transform.position;
		}

		private void OnWillRenderObject()
		{
			// The position from SnapPosition is set only for drawing and is undone in
			// OnRenderObject or OnBecameInvisible.
			Vector3 position = SnapPosition();
			if (position != _position) {
				bool originalHasChanged = _transform.hasChanged;
				_transform.position = position;
				// No need to restore position of object to original value in
				// 'OnBecameInvisible', but restore original 'hasChanged' value
				// so that object is not redrawn unnecessarily.
				_transform.hasChanged = originalHasChanged;
			}
		}

		private void OnBecameInvisible()
		{
			RestorePosition();
		}

		private void OnRenderObject()
		{
			RestorePosition();
		}

		private void RestorePosition()
		{
			if (_transform.position != _position) {
				// hasChanged is preserved so this temporary move does not look like a transform
				// change.
				bool originalHasChanged = _transform.hasChanged;
				_transform.position = _position;
				_transform.hasChanged = originalHasChanged;
			}
		}

		#endregion
	}
}

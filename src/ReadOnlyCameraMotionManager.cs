/*
 * Wraps another motion manager, forwarding every read (indexer, count, contains, controller
 * lookup, index search, enumeration and copying) to it, while each member that would change the
 * collection throws InvalidOperationException. Those changing members are implemented explicitly
 * through the interfaces, so they are reached only through an interface reference, and IsReadOnly
 * reports true. Since only a reference to the wrapped manager is kept, later changes to it show
 * through this wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// <para>Decorator for <see cref="CameraMotionManager"/> that prevents addition,
	/// insertion and removal of motion components.</para>
	/// </summary>
	internal sealed class ReadOnlyCameraMotionManager : ICameraMotionManager
	{
		/// <summary>
		/// Target of every forwarded read; set once by the constructor.
		/// </summary>
		private readonly ICameraMotionManager _decoratedInstance;

		/// <summary>
		/// Always throws, so the return statements after its calls are never reached.
		/// </summary>
		private static void ThrowReadOnly()
		{ throw new InvalidOperationException("Manager is read-only!"); }

		public ReadOnlyCameraMotionManager(ICameraMotionManager decoratedInstance)
		{ _decoratedInstance = decoratedInstance; }

		// --- IList<CameraMotion> ---

		/// <inheritdoc/>
		public CameraMotion this[int index] { get { return _decoratedInstance[index]; } }
		/// <inheritdoc/>
		public int Count { get { return _decoratedInstance.Count; } }
		/// <inheritdoc/>
		void ICollection<CameraMotion>.Add(CameraMotion item) { ThrowReadOnly(); }
		/// <inheritdoc/>
		CameraMotion ICameraMotionManager.Add(ICameraMotionController controller) { ThrowReadOnly(); return null; }
		/// <inheritdoc/>
		void ICollection<CameraMotion>.Clear() { ThrowReadOnly(); }
		/// <inheritdoc/>
		public bool Contains(CameraMotion item) { return _decoratedInstance.Contains(item); }
		/// <inheritdoc/>
		public IEnumerator<CameraMotion> GetEnumerator() { return _decoratedInstance.GetEnumerator(); }
		/// <inheritdoc/>
		public CameraMotion GetForController(ICameraMotionController controller) { return _decoratedInstance.GetForController(controller); }
		/// <inheritdoc/>
		public int IndexOf(CameraMotion item) { return _decoratedInstance.IndexOf(item); }
		/// <inheritdoc/>
		void ICameraMotionManager.Insert(int index, CameraMotion item) { ThrowReadOnly(); }
		/// <inheritdoc/>
		bool ICollection<CameraMotion>.Remove(CameraMotion item) { ThrowReadOnly(); return false; }
		/// <inheritdoc/>
		void ICameraMotionManager.RemoveAt(int index) { ThrowReadOnly(); }

		// --- ICollection<CameraMotion> ---

		/// <inheritdoc/>
		bool ICollection<CameraMotion>.IsReadOnly { get { return true; } }
		/// <inheritdoc/>
		void ICollection<CameraMotion>.CopyTo(CameraMotion[] array, int arrayIndex) { _decoratedInstance.CopyTo(array, arrayIndex); }
		/// <inheritdoc/>
		IEnumerator IEnumerable.GetEnumerator() { return _decoratedInstance.GetEnumerator(); }
	}
}

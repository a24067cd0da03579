/*
 * Keeps an ordered list of camera motions for one camera, paired with a dictionary keyed by each
 * motion's controller, so that a controller has at most one motion and can be looked up directly.
 * Every addition goes through Insert, which checks the index, null and the motion's references,
 * and refuses a second motion for the same controller. The controller overload of Add first has
 * the controller create its motion for the owning camera. Clear and both removal paths update the
 * list and the map together so they stay in step, while reads come from the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// <para>Default implementation of <see cref="ICameraMotionManager"/> which adds
	/// no special behaviour.</para>
	/// </summary>
	internal sealed class CameraMotionManager : ICameraMotionManager
	{
		/// <summary>
		/// Passed to each controller's CreateMotion; set once in the constructor.
		/// </summary>
		private readonly PixelCamera _camera;

		private readonly List<CameraMotion> _motions = new List<CameraMotion>();
		/// <summary>
		/// Holds the same motions as the list, keyed by controller, which is what lets Insert
		/// refuse duplicates.
		/// </summary>
		private readonly Dictionary<ICameraMotionController, CameraMotion> _map = new Dictionary<ICameraMotionController, CameraMotion>();

		/// <summary>
		/// <para>Construct camera motion manager.</para>
		/// </summary>
		/// <param name="camera">Camera.</param>
		public CameraMotionManager(PixelCamera camera)
		{
			_camera = camera;
		}

		// --- IList<CameraMotion> ---

		/// <inheritdoc/>
		public CameraMotion this[int index] { get { return _motions[index]; } }
		/// <inheritdoc/>
		public int Count { get { return _motions.Count; } }

		/// <inheritdoc/>
		public void Add(CameraMotion item)
		{ this.Insert(this.Count, item); }
		/// <inheritdoc/>
		public CameraMotion Add(ICameraMotionController controller)
		{
			if (controller == null) { throw new ArgumentNullException("controller"); }
			// The new motion is then validated by Insert, so a controller that already has a
			// motion here makes this call throw after the motion was created.
			var motion = controller.CreateMotion(_camera);
			this.Add(motion);
			return motion;
		}
		/// <inheritdoc/>
		public void Clear()
		{
			_motions.Clear();
			_map.Clear();
		}
		/// <inheritdoc/>
		public bool Contains(CameraMotion item)
		{
			// Null is never stored, so the list need not be searched.
			if (item == null) { return false; }
			return _motions.Contains(item);
		}
		/// <inheritdoc/>
		public IEnumerator<CameraMotion> GetEnumerator()
		{ return _motions.GetEnumerator(); }
		/// <inheritdoc/>
		public CameraMotion GetForController(ICameraMotionController controller)
		{
			if (controller == null) { throw new ArgumentNullException("controller"); }
			CameraMotion motion;
			// TryGetValue leaves motion null for an unknown controller, so the lookup returns null
			// instead of throwing.
			_map.TryGetValue(controller, out motion);
			return motion;
		}
		/// <inheritdoc/>
		public int IndexOf(CameraMotion item)
		{
			if (item == null) { return -1; }
			return _motions.IndexOf(item);
		}
		/// <inheritdoc/>
		public void Insert(int index, CameraMotion item)
		{
			// The uint cast turns a negative index into a huge value, so one comparison rejects
			// negatives and anything above Count; Count itself appends. With 3 motions, index 3
			// appends while 4 or -1 throw.
			if ((uint)index > _motions.Count) { throw new ArgumentOutOfRangeException("index"); }
			if (item == null) { throw new ArgumentNullException("item"); }
			if (item.Camera == null || item.Controller == null)
			{ throw new ArgumentException("Missing reference to the associated camera or controller.", "item"); }
			// Duplicates are judged by controller, not by motion instance, and all checks run
			// before either collection changes.
			if (_map.ContainsKey(item.Controller)) { throw new InvalidOperationException("Motion has already been added to manager."); }
			_motions.Insert(index, item);
			_map[item.Controller] = item;
		}
		/// <inheritdoc/>
		public bool Remove(CameraMotion item)
		{
			if (item == null) { throw new ArgumentNullException("item"); }
			// Removal is decided by the list, then the controller's entry leaves the map.
			if (_motions.Remove(item))
			{
				_map.Remove(item.Controller);
				return true;
			}
			return false;
		}
		/// <inheritdoc/>
		public void RemoveAt(int index)
		{
			// Unlike Insert, an index equal to Count is out of range here.
			if ((uint)index >= _motions.Count) { throw new ArgumentOutOfRangeException("index"); }
			var motion = _motions[index];
			// The motion is read first so its controller key can leave the map before the list
			// entry goes.
			_map.Remove(motion.Controller);
			_motions.RemoveAt(index);
		}

		// --- ICollection<CameraMotion> ---

		/// <inheritdoc/>
		bool ICollection<CameraMotion>.IsReadOnly { get { return false; } }

		void ICollection<CameraMotion>.CopyTo(CameraMotion[] array, int arrayIndex)
		{ _motions.CopyTo(array, arrayIndex); }

		IEnumerator IEnumerable.GetEnumerator()
		{ return _motions.GetEnumerator(); }
	}
}

using System;
using System.Collections.Generic;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides management of camera motions.
	/// </summary>
	public interface ICameraMotionManager : ICollection<CameraMotion>
	{
		/// <summary>
		/// Gets motion at the specified index.
		/// </summary>
		/// <param name="index">Index indexed from zero.</param>
		/// <returns>The camera motion.</returns>
		CameraMotion this[int index] { get; }

		/// <summary>
		/// Gets the index at which motion lives.
		/// </summary>
		/// <param name="motion">The motion to search.</param>
		/// <returns>Index of motion; otherwise -1 when not found.</returns>
		int IndexOf(CameraMotion motion);

		/// <summary>
		/// Inserts a motion as the specified index.
		/// </summary>
		/// <param name="index">Zero based index at which to insert motion.</param>
		/// <param name="motion">Camera motion.</param>
		void Insert(int index, CameraMotion motion);

		/// <summary>
		/// Removes the motion at the specified index.
		/// </summary>
		/// <param name="index">Zero based index of motion to remove.</param>
		void RemoveAt(int index);

		/// <summary>
		/// Adds a new motion controller and add associated motion to collection.
		/// </summary>
		/// <param name="controller">Motion controller to add.</param>
		/// <returns>
		/// The <see cref="CameraMotion"/> instance that was created and added to collection.
		/// </returns>
		CameraMotion Add(ICameraMotionController controller);

		/// <summary>
		/// Gets the motion associated with a specific controller.
		/// </summary>
		/// <param name="controller">Motion controller to retrieve the associated motion of.</param>
		/// <returns>The <see cref="CameraMotion"/> which belongs to the given controller.</returns>
		CameraMotion GetForController(ICameraMotionController controller);
	}
}

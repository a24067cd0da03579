using System;
using System.Diagnostics;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// Provides a collection of utility methods pertaining to pixel cameras.
	/// </summary>
	public static class PixelCameraUtility
	{
		#region Methods

		/// <summary>
		/// Determines whether the specified instance is null.
		/// </summary>
		/// <param name="instance">
		/// The instance to test; can be native C# null or destroyed <see cref="UnityEngine.Object"/>.
		/// </param>
		/// <returns>
		/// <strong>true</strong> if the specified value is <c>null</c> or actually a 'fake null'
		/// where <c>instance == null</c> is actually true, otherwise <strong>false</strong>.
		/// </returns>
		/// <remarks>
		/// <para>This method will handle destroyed <see cref="UnityEngine.Object"/> references
		/// (i.e. references which are 'fake null' in that <c>instance == null</c> evaluates
		/// to true).</para>
		/// </remarks>
		/// <example>
		/// <code language="cs"><![CDATA[
		/// if (PixelCameraUtility.IsNull(reference))
		///     // This component reference is either native C# null or destroyed object.
		/// ]]></code>
		/// </example>
		public static bool IsNull(object instance)
		{
			// Handle 'fake null' objects!
			if (instance is UnityEngine.Object)
				return (instance as UnityEngine.Object) == null;

			// Any other object, such as a non-Unity interface implementation, is null only by
			// reference.
			return instance == null;
		}

		/// <summary>
		/// Check that pixels-per-unit is acceptable for pixel camera.
		/// </summary>
		/// <param name="pixelsPerUnit">The number of pixels per unit.</param>
		/// <exception cref="System.InvalidOperationException">
		/// <strong>Pixels Per Unit</strong> must be positive non-zero value.</exception>
		public static void CheckPixelsPerUnit(float pixelsPerUnit)
		{
			// Values very close to zero are rejected as well, since IsPixelsPerUnitValid treats
			// them as zero.
			if (!IsPixelsPerUnitValid(pixelsPerUnit)) {
				throw new InvalidOperationException("'Pixels Per Unit' must be positive non-zero value.");
			}
		}

		/// <summary>
		/// Determine whether specified pixels per unit is valid for a pixel camera.
		/// </summary>
		/// <param name="pixelsPerUnit">The number of pixels per unit.</param>
		/// <returns>
		/// <strong>true</strong> if value is positive non-zero.
		/// </returns>
		public static bool IsPixelsPerUnitValid(float pixelsPerUnit)
		{
			// Use `Approximately` test to detect when pixels per unit is _really close_ to zero.
			return pixelsPerUnit > 0.0f && !Mathf.Approximately(pixelsPerUnit, 0.0f);
		}

		#region Conditional Checks

		/// <summary>
		/// Check that the method is being invoked in play mode.
		/// </summary>
		/// <param name="errorMessage">The exception error message.</param>
		/// <exception cref="System.InvalidOperationException">
		/// Method cannot be invoked in edit mode.</exception>
		[Conditional("UNITY_4")]
		[Conditional("UNITY_EDITOR")]
		public static void CheckIsPlaying(string errorMessage)
		{
			// The Conditional attributes remove calls to this method unless UNITY_4 or
			// UNITY_EDITOR is defined, so outside those builds the check never runs.
			if (!Application.isPlaying) {
				// A null or empty message falls back to default text, and the parameterless
				// overload relies on this.
				if (string.IsNullOrEmpty(errorMessage)) {
					errorMessage = "Cannot invoke method in edit mode.";
				}
				throw new InvalidOperationException(errorMessage);
			}
		}

		/// <summary>
		/// Check that the method is being invoked in play mode.
		/// </summary>
		[Conditional("UNITY_4")]
		[Conditional("UNITY_EDITOR")]
		public static void CheckIsPlaying()
		{
			// This overload is also conditional, so calls to it disappear along with the inner
			// call.
			CheckIsPlaying(null);
		}

		#endregion

		#endregion
	}
}

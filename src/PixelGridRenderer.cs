using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// <para>Debug component that overlays a pixel art grid on top of the screen.</para>
	/// </summary>
	/// <remarks>
	/// <para>This script adds an image effects material that overlays a virtual pixel grid
	/// on top of the screen. Used for debugging pixel art such that it can be verified that
	/// art has been drawn at origin resolution and nothing is really blended or interpolated
	/// due to pixel rounding error.</para>
	/// <para>Attach this script to the same game-object as the pixel camera.</para>
	/// </remarks>
	public sealed class PixelGridRenderer : MonoBehaviour
	{
		[SerializeField]
		private int _cellSize = 1;

		[SerializeField]
		private Color _gridColor = new Color(1, 1, 1, 0.5f);

		[SerializeField]
		private PixelGridType _gridType = PixelGridType.Line;

		/// <summary>
		/// <para>Get/set number of pixels per grid line.</para>
		/// </summary>
		public int CellSize
		{
			get { return _cellSize; }
			set { _cellSize = Mathf.Max(1, value); }
		}

		/// <summary>
		/// <para>Get/set color of grid overlay.</para>
		/// </summary>
		public Color GridColor
		{
			get { return _gridColor; }
			set { _gridColor = value; }
		}

		/// <summary>
		/// <para>Get/set type of grid displayed as an overlay.</para>
		/// </summary>
		public PixelGridType GridType
		{
			get { return _gridType; }
			set { _gridType = value; }
		}

		private void Start()
		{
		}

		private Camera _camera;
		private PixelCamera _pixelCamera;

		private void OnDestroy()
		{
			CleanupGridMaterial();
		}

		private void OnPostRender()
		{
			if (GridType == PixelGridType.None)
			{
				return;
			}

			// Components are looked up lazily on the first render and again only while the lookup
			// fails.
			if (_camera == null || _pixelCamera == null)
			{
				_camera = GetComponent<Camera>();
				_pixelCamera = GetComponent<PixelCamera>();
				if (_camera == null || _pixelCamera == null)
				{
					Debug.LogError("The 'PixelGridRenderer' component must be attached to a pixel camera!", gameObject);
					return;
				}
			}

			if (UpdateGridMaterial())
			{
				// Render the grid as an image effect.
				PixelGridUtility.DrawWithGL(_camera, _gridMaterial, GridType);
			}
		}

		private PixelGridType _currentGridType;

		/// <summary>
		/// <para>Updates grid image effects material for pixel camera.</para>
		/// </summary>
		/// <returns>
		/// False when unable to delegate resources required to create material.
		/// </returns>
		private bool UpdateGridMaterial()
		{
			if (_gridMaterial == null)
			{
				if (!InitializeGridMaterial()) { return false; }
			}

			// Material should only be updated when the grid type is changed.
			if (_currentGridType != GridType)
			{
				PixelGridUtility.UpdateMaterialGridType(_gridMaterial, GridType);
				_currentGridType = GridType;
			}

			PixelGridUtility.UpdateMaterialMetrics(_camera, _gridMaterial, _pixelCamera.PixelsPerUnit, this.CellSize);
			_gridMaterial.color = GridColor;

			return true;
		}

		private Material _gridMaterial;

		/// <summary>
		/// <para>Initializes material for rendering pixel grid.</para>
		/// </summary>
		/// <returns>
		/// True when resources could be located; otherwise <c>false</c>.
		/// </returns>
		private bool InitializeGridMaterial()
		{
			var templateMaterial = Resources.Load<Material>("Grid-Pixel-Material-Template");
			if (templateMaterial == null)
			{
				Debug.LogError("Was unable to load the template resource 'Grid-Pixel-Material-Template'.");
				return false;
			}

			// Grid material is instantiated from template.
			_gridMaterial = Object.Instantiate<Material>(templateMaterial);
			// Once the copy exists the template is no longer needed.
			Resources.UnloadAsset(templateMaterial);

			return true;
		}

		/// <summary>
		/// <para>Cleans up pixel grid material.</para>
		/// </summary>
		private void CleanupGridMaterial()
		{
			// A field that was never assigned needs no work; a destroyed material still gets its
			// field cleared below.
			if (ReferenceEquals(_gridMaterial, null)) { return; }

			if (_gridMaterial != null)
			{
				// Destroy cannot be used outside play mode, so the editor uses DestroyImmediate.
				if (Application.isPlaying)
				{
					Destroy(_gridMaterial);
				}
				else
				{
					DestroyImmediate(_gridMaterial);
				}
			}
			_gridMaterial = null;
		}
	}
}

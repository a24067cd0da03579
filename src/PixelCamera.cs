using System;
using System.Linq;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
	/// <summary>
	/// <para>Provides pixel-perfect scaling for an orthographic camera.</para>
	/// </summary>
	[AddComponentMenu("Rotorz/Pixel Camera Kit/Pixel Camera")]
	[DisallowMultipleComponent]
	[ExecuteInEditMode]
	[RequireComponent(typeof(Camera))]
	public sealed class PixelCamera : MonoBehaviour
	{
		// --- Important Statics ---

		private static PixelCamera s_MainInstance;

		/// <summary>
		/// <para>Get enabled instance of main pixel camera component.</para>
		/// </summary>
		public static PixelCamera MainInstance { get {
			// The lookup is cached and only repeated once the cached instance is destroyed or
			// cleared by OnDisable.
			if (s_MainInstance == null)
			{
				Camera camera = Camera.main;
				if (camera != null)
				{
					s_MainInstance = camera.GetComponent<PixelCamera>();
				}
			}

			// A cached camera that is disabled or inactive is kept in the cache but reported as
			// null, so callers only ever see a live camera.
			if (s_MainInstance == null || !(s_MainInstance.enabled && s_MainInstance.gameObject.activeInHierarchy))
			{
				return null;
			}

			return s_MainInstance;
		} }

		/// <summary>
		/// <para>Get enabled instance of main pixel camera component that is currently
		/// undergoing preincull transforming.</para>
		/// </summary>
		public static PixelCamera CurrentInstance { get; private set; }

		// --- Private ---

		private Transform _transform;
		private Camera _camera;
		// Viewable area of camera in world space.
		private Rect _viewportRect;

		// Motion stack.
		private ICameraMotionManager _motions;
		// Constraint components.
		private ICameraPositionConstraint _positionConstraint;
		private ICameraZoomConstraint _zoomConstraint;

		private ICameraMotionProcessor _motionProcessor;

		// --- Exposed Settings ---

		[SerializeField]
		private PixelCameraSizingMethod _sizingMethod;

		[SerializeField]
		private float _targetViewportWidth = 640f;

		[SerializeField]
		private float _targetViewportHeight = 480f;

		[SerializeField]
		private float _pixelsPerUnit = 100;

		[SerializeField]
		private float _zoomAmount = 1f;

		[SerializeField]
		private PixelCameraAlignPosition _alignPosition = PixelCameraAlignPosition.ToViewportPixels;

		[SerializeField]
		private bool _padUnevenScreenSize = true;

		// --- Construct ---

		/// <summary>
		/// <para>Initializes a new instance of the <see cref="PixelCamera"/> class.</para>
		/// </summary>
		public PixelCamera()
		{
			// These are created in the constructor instead of in Awake so Motions and
			// MotionProcessor are never null, even before OnEnable runs.
			_motions = new CameraMotionManager(this);
			_motionProcessor = new CameraMotionProcessor(this);
		}

		// --- Settings ---

		/// <summary>
		/// <para>Gets or sets method to use when calculating pixel scaling.</para>
		/// </summary>
		public PixelCameraSizingMethod SizingMethod {
			get { return _sizingMethod; }
			set { _sizingMethod = value; }
		}
		/// <summary>
		/// <para>The desired width of the viewport (used by sizing method).</para>
		/// </summary>
		public float TargetViewportWidth {
			get { return _targetViewportWidth; }
			set { _targetViewportWidth = value; }
		}

		/// <summary>
		/// <para>The desired height of the viewport (used by sizing method).</para>
		/// </summary>
		public float TargetViewportHeight {
			get { return _targetViewportHeight; }
			set { _targetViewportHeight = value; }
		}

		/// <summary>
		/// <para>The number of pixels per unit (PPU) to use when rendering. This must be a
		/// positive number.</para>
		/// </summary>
		public float PixelsPerUnit {
			get { return _pixelsPerUnit; }
			set
			{
				PixelCameraUtility.CheckPixelsPerUnit(value);
				_pixelsPerUnit = value;
			}
		}

		/// <summary>
		/// <para>The number of units per screen pixel. This is just an alternative way of
		/// expressing <see cref="PixelsPerUnit"/>.</para>
		/// </summary>
		public float UnitsPerPixel {
			get { return 1f / _pixelsPerUnit; }
			// A value of zero gives an infinite PixelsPerUnit, which is then passed to
			// CheckPixelsPerUnit.
			set { this.PixelsPerUnit = 1f / value; }
		}

		/// <summary>
		/// <para>The zoom amount for camera. Semantically this is a multiplier of
		/// <see cref="PixelsPerUnit"/> and it must be a positive number.</para>
		/// </summary>
		public float ZoomAmount {
			get { return _zoomAmount; }
			set
			{
				if (_zoomAmount == value)
				{
					return;
				}
				// The zoom is clamped to a small positive value so the divisions by pixelsPerUnit
				// in UpdateCamera never divide by zero or flip sign.
				_zoomAmount = Mathf.Max(0.0001f, value);
				UpdateCamera();
			}
		}

		/// <summary>
		/// <para>Gets or sets method to use when aligning camera position.</para>
		/// </summary>
		public PixelCameraAlignPosition AlignPosition {
			get { return _alignPosition; }
			set { _alignPosition = value; }
		}

		/// <summary>
		/// <para>When enabled, pad uneven pixels in camera to force an even camera size.</para>
		/// </summary>
		public bool PadUnevenScreenSize {
			get { return _padUnevenScreenSize; }
			set { _padUnevenScreenSize = value; }
		}

		// --- Unity Events ---

		private void OnEnable()
		{
			_transform = this.transform;
			_camera = this.GetComponent<Camera>();
			// Pixel-perfect sizing depends on orthographicSize, so a perspective camera is forced
			// to orthographic.
			_camera.orthographic = true;

			// Motions and constraints are rescanned on every enable, so components added while
			// disabled are picked up.
			DetectCameraComponents();
			// The tracking position must be seeded from the transform before UpdateCamera, which
			// calls AdjustTransformPosition.
			StartAdjustingTransformPosition();
			UpdateCamera();
		}

		private void OnDisable()
		{
			if (s_MainInstance == this)
			{
				s_MainInstance = null;
			}

			StopAdjustingTransformPosition();
		}

		private void LateUpdate()
		{
			UpdateCamera();
			if (Application.isPlaying)
			{
				// Motions only run in play mode; in edit mode the camera is only resized and
				// aligned.
				_motionProcessor.Update();
			}
		}

		private void OnPreCull()
		{
			// CurrentInstance is set only between OnPreCull and OnPostRender, so other code can
			// tell which pixel camera is rendering.
			CurrentInstance = this;

			UpdateCamera();

			var pixelRect = this.PixelRect;

			// The user's normalised viewport rect is saved here so OnPostRender can restore it
			// after the even-sized pixel rect overrides it.
			_viewportRect = _camera.rect;
			if (_camera.pixelRect != pixelRect)
			{
				_camera.pixelRect = pixelRect;
			}
		}

		private void OnPostRender()
		{
			CurrentInstance = null;

			// Restoring the rect afterwards means the padding does not build up: each frame starts
			// again from the user's rect.
			if (_camera.rect != _viewportRect)
			{
				_camera.rect = _viewportRect;
			}
		}

		// --- Metrics ---

		/// <summary>
		/// <para>Gets rectangular area in screen pixel space that the camera is rendering
		/// new content to.</para>
		/// <para>Take note that this viewport overrides the current viewport rectangle during
		/// pre-cull and that the viewport rectangle can be changed from the user-desired
		/// default during post-render.</para>
		/// </summary>
		public Rect PixelRect
		{
			get
			{
				var viewportRect = _camera.pixelRect;
				if (PadUnevenScreenSize)
				{
					// Make viewport width and height even.
					if ((int)viewportRect.width % 2 == 1) { viewportRect.width -= 1f; }
					if ((int)viewportRect.height % 2 == 1) { viewportRect.height -= 1f; }
				}
				return viewportRect;
			}
			private set { _camera.pixelRect = value; }
		}

		/// <summary>
		/// <para>Gets number of pixels per unit in viewport. This is the result of the sizing
		/// method.</para>
		/// </summary>
		public float ViewportPixelsPerUnit {
			get;
			private set;
		}

		/// <summary>
		/// <para>Gets number of units per pixel (currently stretched as large as possible)
		/// in viewport. This is the result of the sizing method.</para>
		/// </summary>
		public float ViewportUnitsPerPixel {
			get;
			private set;
		}

		/// <summary>
		/// <para>Get size of clipped viewport in world units.</para>
		/// <para>The result stretches the viewport pixel size to be as large as possible
		/// and transforms the value back into world space using the current pixel scale.</para>
		/// </summary>
		public Vector2 ViewportSizeInWorld {
			get;
			private set;
		}

		/// <summary>
		/// <para>Get size of clipped viewport in screen pixels as rectangle.</para>
		/// </summary>
		public Vector2 ViewportSizeInPixels {
			get;
			private set;
		}

		/// <summary>
		/// <para>Gets the clipped viewport size in pixels as it appears within the desired
		/// viewport.</para>
		/// <para>Takes the world-scaled viewport size and transforms it back into viewport
		/// pixel dimensions. In other words this is the size of the viewport as it will appear
		/// in the desired viewport dimensions.</para>
		/// </summary>
		public Vector2 ViewportSize {
			get;
			private set;
		}

		/// <summary>
		/// <para>Get offset of clipped viewport in world units.</para>
		/// </summary>
		public Vector2 ViewportOffsetInWorld {
			get;
			private set;
		}

		/// <summary>
		/// <para>Get offset of clipped viewport in screen pixels.</para>
		/// </summary>
		public Vector2 ViewportOffsetInPixels {
			get;
			private set;
		}

		/// <summary>
		/// <para>Gets the offset of the clipped viewport as it appears within the desired
		/// viewport.</para>
		/// <para>Takes the world-scaled viewport offset and transforms it back into viewport
		/// pixel dimensions. In other words this is the offset of the viewport as it will
		/// appear within the desired viewport dimensions.</para>
		/// </summary>
		public Vector2 ViewportOffset {
			get;
			private set;
		}

		/// <summary>
		/// <para>Get area of clipped viewport in world units as rectangle.</para>
		/// </summary>
		public Rect ViewportRectInWorld {
			get;
			private set;
		}

		/// <summary>
		/// <para>Get area of clipped viewport in screen pixels as rectangle.</para>
		/// </summary>
		public Rect ViewportRectInPixels {
			get;
			private set;
		}

		/// <summary>
		/// <para>Gets the viewport area in pixels as it appears within the desired viewport.
		/// </para>
		/// <para>Takes the world-scaled viewport rect and transforms it back into viewport
		/// pixel dimensions. In other words this is the area of the viewport as it will appear
		/// within the desired viewport dimensions.</para>
		/// </summary>
		public Rect ViewportRect {
			get;
			private set;
		}

		/// <summary>
		/// <para>Calculate metrics for camera viewport.</para>
		/// </summary>
		private void CalculateMetrics()
		{
			var transform_position = _transform.position;

			this.ViewportSizeInPixels = this.PixelRect.size;
			// World size uses the viewport scale (base PPU times zoom times the sizing factor),
			// and ViewportSize then converts it back at base PPU. For example, 1280 px at 1/200
			// units per pixel is 6.4 units, and 6.4 units at 100 PPU is 640.
			this.ViewportSizeInWorld = this.ViewportSizeInPixels * this.ViewportUnitsPerPixel;
			this.ViewportSize = this.ViewportSizeInWorld * this.PixelsPerUnit;

			// The offset is the bottom-left corner, because the camera position is the centre of
			// the view.
			this.ViewportOffsetInWorld = (Vector2)transform_position - (this.ViewportSizeInWorld / 2f);
			this.ViewportOffsetInPixels = this.ViewportOffsetInWorld * this.ViewportPixelsPerUnit;
			this.ViewportOffset = this.ViewportOffsetInWorld * this.PixelsPerUnit;

			this.ViewportRectInWorld = new Rect(
				this.ViewportOffsetInWorld.x,
				this.ViewportOffsetInWorld.y,
				this.ViewportSizeInWorld.x,
				this.ViewportSizeInWorld.y
			);
			this.ViewportRectInPixels = new Rect(
				this.ViewportOffsetInPixels.x,
				this.ViewportOffsetInPixels.y,
				this.ViewportSizeInPixels.x,
				this.ViewportSizeInPixels.y
			);
			this.ViewportRect = new Rect(
				this.ViewportOffset.x,
				this.ViewportOffset.y,
				this.ViewportSize.x,
				this.ViewportSize.y
			);
		}

		// --- Transforming Position ---

		/// <summary>
		/// <para>Aligns world point to the closest pixel.</para>
		/// <para>Helps to ensure that world point has same alignment as actual pixels in
		/// final viewable area.</para>
		/// </summary>
		/// <param name="position">Camera position.</param>
		/// <returns>
		/// Snapped position.
		/// </returns>
		public Vector3 AlignWorldPointToPixel(Vector3 position)
		{
			float pixelsPerUnit = this.PixelsPerUnit;
			// Rounding PPU times x snaps x to multiples of 1/PPU. For example, at 100 PPU, 1.234
			// becomes 1.23.
			position.x = Mathf.Round(pixelsPerUnit * position.x) / pixelsPerUnit;
			position.y = Mathf.Round(pixelsPerUnit * position.y) / pixelsPerUnit;

			return position;
		}

		/// <summary>
		/// <para>Aligns world point to the closest pixel.</para>
		/// <para>Helps to ensure that world point has same alignment as actual pixels in
		/// final viewable area.</para>
		/// </summary>
		/// <param name="x">X-component.</param>
		/// <param name="y">Y-component.</param>
		/// <returns>
		/// Snapped position.
		/// </returns>
		public Vector3 AlignWorldPointToPixel(float x, float y)
		{
			Vector3 position;
			position.x = x;
			position.y = y;
			position.z = 0f;
			return this.AlignWorldPointToPixel(position);
		}

		/// <summary>
		/// <para>Aligns world point to closest pixel in the viewport.</para>
		/// <para>Helps to ensure that world point has same alignment as actual pixels in
		/// final viewable area.</para>
		/// </summary>
		/// <param name="position">Camera position.</param>
		/// <returns>
		/// Snapped position.
		/// </returns>
		public Vector3 AlignWorldPointToViewportPixel(Vector3 position)
		{
			// Viewport PPU includes zoom and scale, so this snap is finer than the art pixel grid
			// when the scale is above 1.
			float pixelsPerUnit = this.ViewportPixelsPerUnit;
			position.x = Mathf.Round(pixelsPerUnit * position.x) / pixelsPerUnit;
			position.y = Mathf.Round(pixelsPerUnit * position.y) / pixelsPerUnit;

			return position;
		}

		/// <summary>
		/// <para>Aligns world point to the closest pixel in the viewport.</para>
		/// <para>Helps to ensure that world point has same alignment as actual pixels in
		/// final viewable area.</para>
		/// </summary>
		/// <param name="x">X-component.</param>
		/// <param name="y">Y-component.</param>
		/// <returns>
		/// Snapped position.
		/// </returns>
		public Vector3 AlignWorldPointToViewportPixel(float x, float y)
		{
			Vector3 position;
			position.x = x;
			position.y = y;
			position.z = 0f;
			return this.AlignWorldPointToViewportPixel(position);
		}

		// --- Transform Alignment ---

		/// <summary>
		/// <para>Gets or sets the unaligned position of the camera where components such as
		/// animators and scripts have control.</para>
		/// </summary>
		public Vector3 Position {
			get
			{
				CheckTransformPosition();
				return _position;
			}
			set
			{
				// A repeated assignment of the same value is skipped so the tracking delta is not
				// applied twice.
				if (_position == value)
				{
					return;
				}
				_position = value;
				AdjustTransformPosition();
				this.CalculateMetrics();
			}
		}

		// Used to auto-detect explicit camera movements.
		private Vector3 _previousAlignedPosition;
		private Vector3 _position;

		/// <summary>
		/// <para>Starts adjusting camera position relative to alignment settings.</para>
		/// </summary>
		private void StartAdjustingTransformPosition()
		{
			// Both values start equal so the first adjustment sees no delta and keeps the current
			// position.
			_previousAlignedPosition = _position = _transform.position;
		}

		/// <summary>
		/// <para>Stops adjusting camera position relative to alignment settings.</para>
		/// </summary>
		private void StopAdjustingTransformPosition()
		{ }

		/// <summary>
		/// <para>Check for explicit camera movements and update camera tracking position.</para>
		/// </summary>
		private void CheckTransformPosition()
		{
			// Only an outside change to the transform (from an animator or script) moves it away
			// from the last aligned value.
			if (base.transform.position != _previousAlignedPosition)
			{
				AdjustTransformPosition();
			}
		}

		/// <summary>
		/// <para>Adjusts the camera position relative to alignment settings and updates
		/// tracking position.</para>
		/// </summary>
		private void AdjustTransformPosition()
		{
			var transformPosition = base.transform.position;

			// Start with previous aligned position.
			var aligned = this.AlignTransformPosition(transformPosition);
			// Then add delta that represents position changes that the camera is already
			// aware of.
			_position += (aligned - _previousAlignedPosition);

			// Tracking position might be different to position that is already in use, so
			// we need to re-apply alignment rules here.
			var aligned2 = this.AlignTransformPosition(_position);
			// The transform is only written when it changes, so a redundant transform change is
			// avoided.
			if (transformPosition != aligned2)
			{
				base.transform.position = aligned2;
			}

			// This must be stored after the write, or the next check would treat the camera's own
			// snap as an outside move.
			_previousAlignedPosition = aligned2;
		}

		/// <summary>
		/// <para>Aligns position to pixels depending on value of <see cref="AlignPosition"/>
		/// setting.</para>
		/// </summary>
		/// <param name="position">Camera position.</param>
		/// <returns>
		/// Aligned position.
		/// </returns>
		private Vector3 AlignTransformPosition(Vector3 position)
		{
			switch (this.AlignPosition)
			{
				case PixelCameraAlignPosition.ToPixels:
					return this.AlignWorldPointToPixel(position);

				case PixelCameraAlignPosition.ToViewportPixels:
					return this.AlignWorldPointToViewportPixel(position);

				default:
					return position;
			}
		}

		// --- Camera Components ---

		/// <summary>
		/// <para>Gets reference to underlying camera component.</para>
		/// </summary>
		public Camera Camera { get { return _camera; } }

		/// <summary>
		/// <para>Motion components that are attached to this camera.</para>
		/// </summary>
		public ICameraMotionManager Motions { get { return _motions; } }

		/// <summary>
		/// <para>Processor that actually changes camera position and zoom using motion
		/// components that are attached.</para>
		/// </summary>
		public ICameraMotionProcessor MotionProcessor { get { return _motionProcessor; } }

		/// <summary>
		/// <para>Optional camera position constraint component that is attached to this
		/// camera or null.</para>
		/// </summary>
		public ICameraPositionConstraint PositionConstraint {
			get
			{
				if (PixelCameraUtility.IsNull(_positionConstraint))
				{
					return null;
				}
				return _positionConstraint;
			}
			set { SetPositionConstraintHelper(value); }
		}

		/// <summary>
		/// <para>Optional camera zoom constraint component that is attached to this
		/// camera or null.</para>
		/// </summary>
		public ICameraZoomConstraint ZoomConstraint {
			get
			{
				if (PixelCameraUtility.IsNull(_zoomConstraint))
				{
					return null;
				}
				return _zoomConstraint;
			}
			set { SetZoomConstraintHelper(value); }
		}

		private void SetPositionConstraintHelper(ICameraPositionConstraint value)
		{
			// The two constraint fields can point to one component that implements both
			// interfaces; this helper keeps that sharing consistent.
			if (value == _positionConstraint)
			{
				return;
			}
			else if (value is ICameraZoomConstraint)
			{
				// A component that implements both interfaces also becomes the zoom constraint.
				_zoomConstraint = (ICameraZoomConstraint)value;
			}
			else if (_zoomConstraint == _positionConstraint)
			{
				// Replacing a combined constraint with a position-only one also drops its zoom
				// role, so no stale half remains.
				_zoomConstraint = null;
			}
			_positionConstraint = value;
		}

		private void SetZoomConstraintHelper(ICameraZoomConstraint value)
		{
			if (value == _zoomConstraint)
			{
				return;
			}
			else if (value is ICameraPositionConstraint)
			{
				_positionConstraint = (ICameraPositionConstraint)value;
			}
			else if (_positionConstraint == _zoomConstraint)
			{
				_positionConstraint = null;
			}
			_zoomConstraint = value;
		}

		/// <summary>
		/// <para>Detects camera motion and constraint components that are attached to
		/// this camera object.</para>
		/// <para>This method should be called only when a direct change to the object's
		/// components has been made.</para>
		/// </summary>
		public void DetectCameraComponents()
		{
			// Everything is cleared first, so repeated calls rebuild the state instead of adding
			// duplicates.
			_motions.Clear();
			_positionConstraint = null;
			_zoomConstraint = null;

			// Get all associated components.
			var components = base.GetComponents<MonoBehaviour>();

			bool isEditorMode = !Application.isPlaying;

			// Pull out all motion components.
			foreach (var behaviour in components)
			{
				// A missing script shows up as a null entry in the component array.
				if (behaviour == null)
				{
					// ### Missing script!
					continue;
				}

				var controller = behaviour as ICameraMotionController;
				if (controller != null)
				{
					// Motions are added whether or not the controller is enabled, in component
					// order; the continue means a motion controller is never also taken as a
					// constraint.
					_motions.Add(controller);
					continue;
				}
			}

			// Reverse search order to emulate order of component's listing.
			Array.Reverse(components);

			// First constraint component always takes priority.
			foreach (var behaviour in components)
			{
				if (behaviour == null || !behaviour.enabled)
				{
					continue;
				}
				if (behaviour is ICameraPositionConstraint)
				{
					// Duplicate warnings are only logged in play mode, so edit-mode rescans stay
					// quiet.
					if (!isEditorMode && this.PositionConstraint != null)
					{
						Debug.LogWarning("Multiple active position constraints were encountered; using first!", gameObject);
					}
					SetPositionConstraintHelper((ICameraPositionConstraint)behaviour);
				}
				else if (behaviour is ICameraZoomConstraint)
				{
					if (!isEditorMode && this.ZoomConstraint != null)
					{
						Debug.LogWarning("Multiple active zoom constraints were encountered; using first!", gameObject);
					}
					SetZoomConstraintHelper((ICameraZoomConstraint)behaviour);
				}
			}

			// Use first available script as constraint as last resort.
			if (this.ZoomConstraint == null)
			{
				// This fallback skips the enabled check, so a disabled constraint is used when no
				// enabled one exists.
				SetZoomConstraintHelper(components.FirstOrDefault(c => c is ICameraZoomConstraint) as ICameraZoomConstraint);
			}
			if (this.PositionConstraint == null)
			{
				SetPositionConstraintHelper(components.FirstOrDefault(c => c is ICameraPositionConstraint) as ICameraPositionConstraint);
			}
		}

		// --- Placement Utility ---

		/// <summary>
		/// <para>Gets or sets placement of camera.</para>
		/// </summary>
		public CameraPlacement Placement
		{
			get
			{
				CameraPlacement placement;
				placement.Position = this.Position;
				placement.Zoom = this.ZoomAmount;
				return placement;
			}
			set
			{
				// Keep z position constant.
				Vector3 position = value.Position;
				// Only x and y come from the placement; z is kept so the camera's depth is never
				// changed.
				position.z = this.transform.position.z;

				this.Position = position;
				this.ZoomAmount = value.Zoom;
			}
		}

		// --- Camera Update ---

		/// <summary>
		/// <para>Updates camera based upon its current settings.</para>
		/// </summary>
		public void UpdateCamera()
		{
			Rect viewportRect = this.PixelRect;
			float viewportWidth = viewportRect.width;
			float viewportHeight = viewportRect.height;

			// Number of pixels per unit (PPU).
			float pixelsPerUnit = PixelsPerUnit * ZoomAmount;
			// Orthographic size of camera.
			float orthographicSize;

			switch (SizingMethod)
			{
				case PixelCameraSizingMethod.FitInside:
				case PixelCameraSizingMethod.Crop:
					var scaleW = viewportWidth / TargetViewportWidth;
					var scaleH = viewportHeight / TargetViewportHeight;
					float scale;
					if (SizingMethod == PixelCameraSizingMethod.FitInside)
					{
						// FitInside uses the largest whole scale that fits. For example, 1920x1080
						// against 640x480 gives min(3, 2.25), which floors to 2.
						scale = Mathf.Floor( Mathf.Min(scaleW, scaleH) );
					}
					else
					{
						// Crop uses the smallest whole scale that fills the screen: max(3, 2.25)
						// rounds up to 3.
						scale = Mathf.Ceil( Mathf.Max(scaleW, scaleH) );
					}
					// The scale is at least 1, so a screen smaller than the target is never shrunk
					// below base PPU.
					pixelsPerUnit *= Mathf.Max(1, scale);
					break;

				case PixelCameraSizingMethod.CropAndSquash:
					var scaleW1 = viewportWidth / TargetViewportWidth;
					var scaleH1 = viewportHeight / TargetViewportHeight;

					// A fractional scale fills the screen exactly but gives up whole-pixel
					// scaling.
					pixelsPerUnit *= Mathf.Max(scaleW1, scaleH1);
					break;

				case PixelCameraSizingMethod.FixedHeight:
					viewportHeight = TargetViewportHeight;
					break;

				case PixelCameraSizingMethod.FixedWidth:
					// With a 640 target on a 1280x720 screen, the height becomes 360, so the
					// visible width is the target at this PPU.
					viewportHeight = TargetViewportWidth / viewportWidth * viewportHeight;
					break;
			}

			// To fit within 'maximum units per visible pixel', we need to make the viewport
			// larger.
			ViewportPixelsPerUnit = pixelsPerUnit;
			ViewportUnitsPerPixel = 1f / pixelsPerUnit;

			// Height of the camera is always 'full height'
			orthographicSize = viewportHeight / (2f * pixelsPerUnit);

			// The size is only written when it really changes, which avoids setting the camera
			// every frame.
			if (!Mathf.Approximately(orthographicSize, _camera.orthographicSize))
			{
				_camera.orthographicSize = orthographicSize;
			}

			// A new PPU changes the viewport snap step, so the position is aligned again before
			// the metrics are computed.
			AdjustTransformPosition();
			this.CalculateMetrics();
		}

		/// <summary>
		/// <para>Causes camera transformation to be set explicitly on next update.</para>
		/// <para>Causes each motion component to be reset. This effectively removes all
		/// motion interpolation that is being actively applied and changes the starting
		/// point of all motions to come in the future.</para>
		/// </summary>
		public void ResetMotion()
		{
			foreach (var motion in _motions)
			{
				motion.Reset();
			}
		}
	}
}

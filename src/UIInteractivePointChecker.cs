namespace Rotorz.PixelCameraKit
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    /// <summary>
    /// Implementation of <see cref="IInteractivePointChecker"/> that doesn't permit user
    /// interaction over Unity UI elements (e.g. did a button get clicked).
    /// </summary>
    public sealed class UIInteractivePointChecker : MonoBehaviour, IInteractivePointChecker
    {
        /// <summary>
        /// Should this implementation make itself current when the associated <c>GameObject</c>
        /// becomes enabled?
        /// </summary>
        [SerializeField]
        private bool _makeCurrentWhenEnabled = true;

        /// <inheritdoc/>
        public bool MakeCurrentWhenEnabled
        {
            get { return _makeCurrentWhenEnabled; }
            set { _makeCurrentWhenEnabled = value; }
        }

        /// <summary>
        /// Gets invoked when <c>GameObject</c> becomes enabled.
        /// </summary>
        private void OnEnable()
        {
            if (this.MakeCurrentWhenEnabled)
                InteractivePointChecker.Current = this;
        }

        /// <summary>
        /// Gets invoked when <c>GameObject</c> becomes disabled.
        /// </summary>
        private void OnDisable()
        {
            // Another checker that took over after this one was enabled stays current.
            if (this.MakeCurrentWhenEnabled && ReferenceEquals(InteractivePointChecker.Current, this))
                InteractivePointChecker.Current = null;
        }

        /// <inheritdoc/>
        public bool CanInteractWithScreenPoint(Vector2 screenPoint)
        {
            // The screenPoint argument is ignored, and only the EventSystem's current pointer
            // state is checked. This needs an active EventSystem in the scene, because
            // EventSystem.current is null otherwise.
            return EventSystem.current.IsPointerOverGameObject() == false;
        }
    }
}

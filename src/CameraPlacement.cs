using System;
using UnityEngine;

namespace Rotorz.PixelCameraKit
{
    /// <summary>
    /// Defines the placement and size of a <see cref="PixelCamera"/>.
    /// </summary>
    [Serializable]
    public struct CameraPlacement : IEquatable<CameraPlacement>
    {
        /// <summary>
        /// Zero placement.
        /// </summary>
        public static readonly CameraPlacement Zero;

        /// <summary>
        /// Position of camera in world space.
        /// </summary>
        public Vector2 Position;

        /// <summary>
        /// Scale factor with which <c>1</c> is default.
        /// </summary>
        public float Zoom;

        /// <summary>
        /// Initializes a new <see cref="CameraPlacement"/>.
        /// </summary>
        /// <param name="position">Position in world space.</param>
        /// <param name="zoom">Scale factor.</param>
        public CameraPlacement(Vector2 position, float zoom)
        {
            this.Position = position;
            this.Zoom = zoom;
        }

        /// <summary>
        /// Initializes a new <see cref="CameraPlacement"/>.
        /// </summary>
        /// <param name="x">X co-ordinate in world space.</param>
        /// <param name="y">Y co-ordinate in world space.</param>
        /// <param name="zoom">Scale factor.</param>
        public CameraPlacement(float x, float y, float zoom)
        {
            // Setting both components definitely assigns Position, as a struct constructor
            // requires.
            this.Position.x = x;
            this.Position.y = y;
            this.Zoom = zoom;
        }
        
        public override string ToString()
        {
            // string.Format uses the current culture, so decimal separators vary, e.g. "(1.5, 2) x
            // 1".
            return string.Format("({0}, {1}) x {2}", Position.x, Position.y, Zoom);
        }
        
        /// <summary>
        /// Determines whether value is considered to be equal to this instance.
        /// </summary>
        /// <param name="other">The struct to compare with this instance.</param>
        /// <returns>True if structs are equal.</returns>
        public bool Equals(CameraPlacement other)
        {
            // Mathf.Approximately allows a small relative tolerance, so float drift from chained
            // additions and subtractions still compares equal. The tolerance is not transitive: a
            // == b and b == c do not imply a == c.
            return Mathf.Approximately(Position.x, other.Position.x) && Mathf.Approximately(Position.y, other.Position.y) && Mathf.Approximately(Zoom, other.Zoom);
        }

        /// <summary>
        /// Determines whether value is considered to be equal to this instance.
        /// </summary>
        /// <param name="other">The struct to compare with this instance.</param>
        /// <returns>True if structs are equal.</returns>
        public override bool Equals(object other)
        {
            // A null or any other boxed type returns false here.
            if (!(other is CameraPlacement)) return false;

            CameraPlacement that = (CameraPlacement)other;
            return Mathf.Approximately(Position.x, that.Position.x) && Mathf.Approximately(Position.y, that.Position.y) && Mathf.Approximately(Zoom, that.Zoom);
        }

        /// <summary>
        /// Computes hash code of struct.
        /// </summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCode()
        {
            // This mixes the exact hash of each float with a 17/23 multiply-add. Int arithmetic
            // wraps on overflow in the default unchecked context.
            return (((17 * 23) + Position.x.GetHashCode()) * 23 + Position.y.GetHashCode()) * 23 + Zoom.GetHashCode();
        }

        /// <summary>
        /// Determines whether a instance of <see cref="CameraPlacement"/> is considered
        /// to equal another.
        /// </summary>
        /// <param name="a">First value to compare.</param>
        /// <param name="b">Second value to compare.</param>
        /// <returns>True if values are equal.</returns>
        public static bool operator ==(CameraPlacement a, CameraPlacement b)
        {
            // Routing through Equals gives == the same per-component tolerance.
            return a.Equals(b);
        }

        /// <summary>
        /// Determines whether a instance of <see cref="CameraPlacement"/> is considered
        /// to not equal another.
        /// </summary>
        /// <param name="a">First value to compare.</param>
        /// <param name="b">Second value to compare.</param>
        /// <returns>True if values do not equal.</returns>
        public static bool operator !=(CameraPlacement a, CameraPlacement b)
        {
            return !a.Equals(b);
        }

        /// <summary>
        /// Negates placement (position is negated as well as zoom).
        /// </summary>
        /// <param name="value">Placement to be negated.</param>
        /// <returns>Negated placement.</returns>
        public static CameraPlacement operator -(CameraPlacement value)
        {
            // The parameter is a copy, so the caller's placement is left unchanged. Zoom is
            // negated too, so p + (-p) yields Zero.
            value.Position.x = -value.Position.x;
            value.Position.y = -value.Position.y;
            value.Zoom = -value.Zoom;
            return value;
        }

        /// <summary>
        /// Subtracts a placement from another (zoom parameters are combined by subtraction
        /// operator as well).
        /// </summary>
        /// <param name="a">First placement.</param>
        /// <param name="b">Second placement.</param>
        /// <returns>Resultant placement.</returns>
        public static CameraPlacement operator -(CameraPlacement a, CameraPlacement b)
        {
            // This works on a copy of a. The zoom is also subtracted, so (3, 4) x 1 minus (1, 1) x
            // 1 gives (2, 3) x 0. That is an offset to add back, not a placement to render with.
            a.Position.x -= b.Position.x;
            a.Position.y -= b.Position.y;

            a.Zoom -= b.Zoom;
            return a;
        }

        /// <summary>
        /// Adds two placements together (zoom parameters are combined by addition
        /// operator as well).
        /// </summary>
        /// <param name="a">First placement.</param>
        /// <param name="b">Second placement.</param>
        /// <returns>Resultant placement.</returns>
        public static CameraPlacement operator +(CameraPlacement a, CameraPlacement b)
        {
            a.Position.x += b.Position.x;
            a.Position.y += b.Position.y;

            // Zooms add too, so an offset with zoom 0 leaves the zoom as it was.
            a.Zoom += b.Zoom;
            return a;
        }
    }
}

/*
 * Builds single-axis vectors, turns an angle into a 2D offset through Math.Calcf, gives a unit
 * direction between two points, and adds or subtracts one scalar from every component.
 */
using UnityEngine;

namespace Tools
{
    public static class Vector // 3D & 2D Vectors
    {
        // Value Changers
        public static Vector3 x(float xVal) { return new Vector3(xVal, 0, 0); }
        public static Vector3 y(float yVal) { return new Vector3(0, yVal, 0); }
        public static Vector3 z(float zVal) { return new Vector3(0, 0, zVal); }
        public static Vector2 x2D(float xVal) { return new Vector2(xVal, 0); }
        public static Vector2 y2D(float yVal) { return new Vector2(0, yVal); }

        // Angle Translators
        public static Vector2 Angle(float degrees) { return new Vector2(Math.Calcf.LengthdirX(1, degrees + 90), Math.Calcf.LengthdirY(1, degrees + 90)); }
        public static Vector2 Angle(float degrees, float distance) { return new Vector2(Math.Calcf.LengthdirX(distance, degrees + 90), Math.Calcf.LengthdirY(distance, degrees + 90)); }
        /// <summary>
        /// Points from targetVector toward hostVector; equal inputs give a zero vector, since
        /// Unity's normalized returns zero for near-zero lengths.
        /// </summary>
        public static Vector3 Direction(Vector3 hostVector, Vector3 targetVector) { return (hostVector - targetVector).normalized; }

        // Basic Algebraic Functions
        public static Vector2 Add(Vector2 vector, float value) { return new Vector2((vector.x + value), (vector.y + value)); }
        public static Vector3 Add(Vector3 vector, float value) { return new Vector3((vector.x + value), (vector.y + value), (vector.z + value)); }
        public static Vector2 Subtract(Vector2 vector, float value) { return new Vector2((vector.x - value), (vector.y - value)); }
        public static Vector3 Subtract(Vector3 vector, float value) { return new Vector3((vector.x - value), (vector.y - value), (vector.z - value)); }
    }
}

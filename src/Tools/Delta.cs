/*
 * Scales floats and vectors by the last frame's duration, so per-second rates become per-frame
 * amounts; each method reads UnityEngine.Time.deltaTime at the moment it is called.
 */
using UnityEngine;

namespace Tools
{
    public static class Delta // Delta Time Delivery
    {
        public static float Time()
        {
            return 1 * (UnityEngine.Time.deltaTime);
        }
        public static float Value(float deltaValue)
        {
            // At 50 frames per second deltaTime is 0.02, so a rate of 5 returns 0.1 for that
            // frame.
            return deltaValue * (UnityEngine.Time.deltaTime);
        }
        public static Vector3 Vector(Vector3 deltaVector)
        {
            return new Vector3((deltaVector.x * UnityEngine.Time.deltaTime), (deltaVector.y * UnityEngine.Time.deltaTime), (deltaVector.z * UnityEngine.Time.deltaTime));
        }
        public static Vector2 Vector2(Vector2 deltaVector)
        {
            return new Vector2((deltaVector.x * UnityEngine.Time.deltaTime), (deltaVector.y * UnityEngine.Time.deltaTime));
        }
    }
}

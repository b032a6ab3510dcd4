using UnityEngine;

namespace Tools.Math
{
    /// <summary>
    /// Angle helpers take and return degrees. AngleToPosition gives -180 to 180 with 0 along +x,
    /// counter-clockwise positive.
    /// </summary>
    public static class Calcf
    {
        /// <summary>
        /// len * cos(Degrees)
        /// </summary>
        /// <param name="len">the length (or distance)</param>
        /// <param name="dir">direction in DEGREES</param>
        public static float LengthdirX(float len, float dir)
        {
            return len * Mathf.Cos(dir * Mathf.Deg2Rad);
        }

        /// <summary>
        /// len * sin(Degrees)
        /// </summary>
        /// <param name="len">the length (or distance)</param>
        /// <param name="dir">direction in DEGREES</param>
        public static float LengthdirY(float len, float dir)
        {
            return len * Mathf.Sin(dir * Mathf.Deg2Rad);
        }

        /// <summary>
        /// The angle in Degrees
        /// </summary>
        public static float AngleToPosition(Vector3 hostPosition, Vector3 targetPosition)
        {
            var difference = targetPosition - hostPosition;
            return (Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg);
        }

        public static float AngleToPositionShifted(Vector3 hostPosition, Vector3 targetPosition, float shiftAmount)
        {
            // The shift is reduced modulo 360 first, so the sum stays within -540 to 540 and one
            // wrap on each side brings it back into -180 to 180. With angle 170 and shift 30, 200
            // becomes -160.
            var angle = AngleToPosition(hostPosition, targetPosition) + (shiftAmount % 360);

            if (angle > 180)
                angle = angle - 360;

            if (angle < -180)
                angle = angle + 360;

            return angle;
        }

        public static float AngleToPosition360(Vector3 hostPosition, Vector3 targetPosition)
        {
            var result = AngleToPosition(hostPosition, targetPosition);

            if (result < 0)
            {
                // Maps a negative atan2 result into 180 to 360. For -90 the result is 180 + 90 =
                // 270, so the range becomes 0 to 360.
                result = 180 + ((180 - Mathf.Abs(result)));
            }

            return result;
        }

        public static float ReverseAngle(float currentAngle)
        {
            // Assumes an input in 0 to 360. For 200 it gives 20, for 90 it gives 270.
            return currentAngle >= 180 ? (currentAngle - 180) : (currentAngle + 180);
        }

        public static float ShiftAngle(float currentAngle, float shiftAmount)
        {
            // C# % keeps the sign of the dividend, so a negative sum stays negative. For -30 plus
            // 10 the result is -20, not 340.
            return ((currentAngle + shiftAmount) % 360);
        }

        /// <summary>
        /// Get sinus from a value in degrees
        /// </summary>
        public static float Sin(float degrees)
        {
            return Mathf.Sin(degrees * Mathf.Deg2Rad);
        }

        public static float Cos(float degrees)
        {
            return Mathf.Cos(degrees * Mathf.Deg2Rad);
        }

        public static float Tan(float degrees)
        {
            return Mathf.Tan(degrees * Mathf.Deg2Rad);
        }

        public static float Asin(float ratio)
        {
            // The argument is a ratio and the angle comes back in degrees; Acos and Atan below
            // follow the same pattern.
            return Mathf.Asin(ratio) * Mathf.Rad2Deg;
        }

        public static float Acos(float ratio)
        {
            return Mathf.Acos(ratio) * Mathf.Rad2Deg;
        }

        public static float Atan(float ratio)
        {
            return Mathf.Atan(ratio) * Mathf.Rad2Deg;
        }

        private static float Distance(Vector2 diff)
        {
            return diff.magnitude;
        }

        public static float DistanceToPosition(Vector3 hostPosition, Vector3 targetPosition)
        {
            return Distance(targetPosition - hostPosition);
        }

        public static float DistanceToPoint(Vector3 hostPosition, float xPos, float yPos)
        {
            // Compares in 2D only; the host z is dropped by the Vector2 cast.
            return Distance(new Vector2(xPos, yPos) - (Vector2)hostPosition);
        }

        public static float DistanceToVector(Vector3 hostPosition, Vector3 targetPosition)
        {
            return Vector2.Distance(hostPosition, targetPosition);
        }


        /// <summary>
        /// Get a value that represents distance from a certain position through clamp
        /// </summary>
        /// <param name="targetDist">The target distance</param>
        /// <param name="minDist">The value which is the minimum possible range</param>
        /// <param name="maxDist">The value which is the maximum possible range</param>
        /// <param name="maxClamp">The value that clamps everything up to that range (MaxDist is multiplied by this value)</param>
        /// <param name="minVal">Minimum value for the lerp</param>
        /// <param name="maxVal">Maximum value for the lerp</param>
        public static float DistanceMult(float targetDist, float minDist, float maxDist, float maxClamp, float minVal, float maxVal, float rate)
        {
            maxClamp = maxDist * maxClamp; // multiply the filled value by total value
            // The clamped value is the room left, maxDist minus targetDist, bounded to minDist up
            // to maxDist times maxClamp. With maxDist 10, maxClamp 0.5 and minDist 0, a target at
            // 3 gives 7, clamped to 5, so the ratio is 1.
            var distanceCalc = Mathf.Clamp((maxDist - (targetDist)), minDist, maxClamp);

            float ratio;

            if (minDist != 0)
                ratio = (distanceCalc - minDist) / (maxClamp - minDist);
            else
                ratio = distanceCalc / maxClamp;

            if (rate != 0)
                ratio -= (1 - ratio) * (ratio * rate);

            if (minVal != 0 || maxVal != 1)
                ratio = ((maxVal - minVal) * ratio) + minVal;

            return ratio;
        }

        public static float DistanceMultPosition(Vector3 hostPosition, Vector3 sourcePosition, float minDist, float maxDist, float maxClamp, float minVal, float maxVal, float rate)
        {
            return DistanceMult(DistanceToPosition(hostPosition, sourcePosition), minDist, maxDist, maxClamp, minVal, maxVal, rate);
        }

        public static float DistanceMultVector(Vector3 hostPosition, Vector3 sourcePosition, float minDist, float maxDist, float maxClamp, float minVal, float maxVal, float rate)
        {
            return DistanceMult(DistanceToVector(hostPosition, sourcePosition), minDist, maxDist, maxClamp, minVal, maxVal, rate);
        }

        public static float DistanceMultDefault(float targetDist, float minDist, float maxDist, float maxClamp)
        {
            maxClamp = maxDist * maxClamp; // multiply the filled value by total value
            var distanceCalc = Mathf.Clamp((maxDist - (targetDist)), minDist, maxClamp);

            float ratio;

            if (minDist != 0)
                ratio = (distanceCalc - minDist) / (maxClamp - minDist);

            else
                ratio = distanceCalc / maxClamp;

            return ratio;
        }

        public static float PercentInRange(float value, float min, float max)
        {
            // Not clamped, so values outside min to max give results below 0 or above 1. Equal min
            // and max divide by zero.
            var percentOfDistance = (value - min) / (max - min);
            return percentOfDistance;
        }

        /// <summary>
        /// Gets a clean value from an ugly value! (factor parameter dictates the different states of clean values)
        /// </summary>
        public static float RoundToFactor(float value, float factor)
        {
            // With factor 5, 12 gives 10 and 13 gives 15. A factor of zero divides by zero.
            return Mathf.Round(value / factor) * factor;
        }

        public static float CeilToFactor(float value, float factor)
        {
            return Mathf.Ceil(value / factor) * factor;
        }

        public static float FloorToFactor(float value, float factor)
        {
            return Mathf.Floor(value / factor) * factor;
        }
    }
}

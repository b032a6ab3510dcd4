/*
 * Pairs a GameObject with a float duration in one value type, filled in by its constructor.
 */
using UnityEngine;

namespace Tools.Actor
{
    internal struct FearData
    {
        public GameObject fearObject;
        public float fearDuration;

        public FearData(GameObject fearObject, float fearDuration)
        {
            this.fearObject = fearObject;
            this.fearDuration = fearDuration;
        }
    }
}

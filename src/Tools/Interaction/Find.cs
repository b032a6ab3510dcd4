/*
 * Searches for 2D game objects around a point. Most queries gather colliders with
 * Physics2D.OverlapCircleAll on one layer, then keep those whose tag matches, whose transform
 * position lies within the range and which pass an optional caller condition. A query then returns
 * all of them, reports whether any (or a given one) exists, or picks one by distance or by a
 * caller-supplied number. Single-exclusion and no-exclusion overloads wrap the value in an array
 * and forward to the array overload, and the no-range overloads forward with infinite range, so
 * each family's real work happens in its array overload. Priority and PriorityExcluded dispatch on
 * TargetPriority to the near, far, weak or strong search.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using Tools.Math;

namespace Tools.Interaction
{
    static class Condition
    {
        public static void ValidateException(string interactionCondition, Func<string, GameObject, bool> ConditionValid = null)
        {
        }
    }

    public static class Find
    {
        /// <summary>
        /// Takes a Vector2, which converts to the Vector3 parameter of the overload it calls with z
        /// set to 0; the one-element array holding null means no real object is excluded.
        /// </summary>
        public static GameObject Priority(Vector2 position, float range, string targetTag, int layerMask,
            TargetPriority targetPriority, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null, Func<GameObject, float> GetVariable = null)
        {
            return PriorityExcluded(position, range, targetTag, layerMask, targetPriority, new GameObject[]{null}, interactCondition, ConditionValid, GetVariable);
        }

        /// <summary>
        /// Wraps the single excluded object in an array so the array overload does the work;
        /// passing null excludes nothing real.
        /// </summary>
        public static GameObject PriorityExcluded(Vector3 position, float range, string targetTag, int layerMask,
            TargetPriority targetPriority, GameObject targetExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null, Func<GameObject, float> GetVariable = null)
        {
            return PriorityExcluded(position, range, targetTag, layerMask, targetPriority, new GameObject[]{targetExcluded}, interactCondition, ConditionValid, GetVariable);
        }

        public static GameObject PriorityExcluded(Vector3 position, float range, string targetTag, int layerMask,
            TargetPriority targetPriority, GameObject[] targetsExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null, Func<GameObject, float> GetVariable = null)
        {
            // Near and Far ignore GetVariable, while Weak and Strong need it and throw when it is
            // null; a TargetPriority value matching none of the four cases falls through to the
            // null return below.
            switch (targetPriority)
            {
                case TargetPriority.Near:
                    return NearExcluded(position, range, targetTag, layerMask, targetsExcluded, interactCondition, ConditionValid);
                case TargetPriority.Far:
                    return FarExcluded(position, range, targetTag, layerMask, targetsExcluded, interactCondition, ConditionValid);
                case TargetPriority.Weak:
                    if(GetVariable != null)
                        return WeakExcluded(position, range, targetTag, layerMask, GetVariable, targetsExcluded, interactCondition, ConditionValid);
                    else
                        throw new Exception("You attempted to find the weakest actor without defining a way to get the actor's variable! Fix this.");
                case TargetPriority.Strong:
                    if (GetVariable != null)
                        return StrongExcluded(position, range, targetTag, layerMask, GetVariable, targetsExcluded, interactCondition, ConditionValid);
                    else
                        throw new Exception("You attempted to find the strongest actor without defining a way to get the actor's variable! Fix this.");
            }
            return default(GameObject);
        }

        /// <summary>
        /// Get all GameObjects in range based on condition and layer
        /// </summary>
        public static GameObject[] Inrange(Vector3 position, float range, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            // The layerMask parameter is a layer index, not a mask: shifting builds a one-bit
            // mask, so layer 8 becomes 256 and only colliders on layer 8 come back.
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);

            var gameObjectTargets = new List<GameObject>();

            foreach (var colliderFound in inrange)
            {
                // Distance is measured to the object's transform position with z dropped by Calcf,
                // so a collider whose shape reaches into the circle but whose pivot lies beyond
                // range fails the range test below.
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.gameObject.transform.position);
                // ConditionValid runs on every collider the overlap returns, before the tag is
                // checked, so it must accept objects of any tag on that layer; a null delegate
                // lets every object pass.
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                if (colliderFound.tag == targetTag && distanceToFound <= range && conditionIsValid)
                {
                    gameObjectTargets.Add(colliderFound.gameObject);
                }
            }
            // Results keep the order the overlap query produced; with no match the array is empty
            // rather than null.
            return gameObjectTargets.ToArray();
        }

        /// <summary>
        /// optimized way of getting all in range before a match
        /// </summary>
        public static GameObject FirstInrange(Vector3 position, float range, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            // Stops at the first collider that passes, in overlap order, so the result is not
            // necessarily the nearest one; null when nothing matches.
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.gameObject.transform.position);
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                if (colliderFound.tag == targetTag && distanceToFound <= range && conditionIsValid)
                {
                    return colliderFound.gameObject;
                }
            }
            return null;
        }

        public static bool IsInrange(Vector3 position, float range, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            // Applies the same filter as Inrange but returns true at the first passing collider;
            // an empty overlap gives false.
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.gameObject.transform.position);
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                if (colliderFound.tag == targetTag && distanceToFound <= range && conditionIsValid)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool IsTargetInrange(Vector3 position, float range, string targetTag, int layerMask, GameObject target,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            // The target itself must carry targetTag and pass the condition, so a target on
            // another layer or with another tag gives false even when it stands within range.
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.gameObject.transform.position);
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                if (colliderFound.tag == targetTag && distanceToFound <= range && conditionIsValid &&
                    colliderFound.gameObject == target)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Get single nearest GameObject in range based on condition and layer
        /// </summary>
        public static GameObject Near(Vector3 position, float range, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return NearExcluded(position, range, targetTag, layerMask, new GameObject[] { null }, interactCondition, ConditionValid);
        }

        public static GameObject NearExcluded(Vector3 position, float range, string targetTag, int layerMask,
            GameObject targetExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return NearExcluded(position, range, targetTag, layerMask, new GameObject[] {targetExcluded}, interactCondition, ConditionValid);
        }

        public static GameObject NearExcluded(Vector3 position, float range, string targetTag, int layerMask,
            GameObject[] targetsExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            GameObject target = null;
            // curRange starts at range and shrinks to each accepted distance, so later candidates
            // must be strictly nearer. With range 5 and candidates at 3, 2 and 2 in that order,
            // the first one at 2 is returned. Because the test is strict, an object exactly at
            // range is never chosen.
            var curRange = range;
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.gameObject.transform.position);
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then we found our target!
                if (colliderFound.tag == targetTag && distanceToFound < curRange && conditionIsValid
                    && !targetsExcluded.Contains(colliderFound.gameObject))
                {
                    target = colliderFound.gameObject;
                    curRange = distanceToFound; // if distance is less than
                }
            }
            return target;
        }

        /// <summary>
        /// Skips tag, layer and condition filtering and measures every array element; a null
        /// element throws when its transform is read, and an empty array returns null.
        /// </summary>
        public static GameObject NearSpecific(Vector3 position, float range, GameObject[] targetObjects)
        {
            GameObject target = null;
            var curRange = range;
            for (int i = 0; i < targetObjects.Length; i++)
            {
                var gameObject = targetObjects[i];
                var distance = Calcf.DistanceToPosition(position, gameObject.transform.position);
                // The <= test lets a later element win a tie in distance, whereas NearExcluded
                // keeps the earlier one.
                if(distance <= curRange)
                {
                    target = gameObject;
                    curRange = distance;
                }
            }
            return target;
        }

        public static GameObject NearNoRange(Vector3 position, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            // Passes infinity as both the overlap radius and the distance bound, so only tag,
            // layer and condition limit the search.
            return Near(position, Mathf.Infinity, targetTag, layerMask, interactCondition, ConditionValid);
        }

        public static GameObject NearSpecificNoRange(Vector3 position, GameObject[] targetObjects)
        {
            return NearSpecific(position, Mathf.Infinity, targetObjects);
        }

        /// <summary>
        /// Get single FARTHEST GameObject in range based on condition and layer
        /// </summary>
        public static GameObject Far(Vector3 position, float range, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return FarExcluded(position, range, targetTag, layerMask, new GameObject[] { null }, interactCondition, ConditionValid);
        }

        public static GameObject FarExcluded(Vector3 position, float range, string targetTag, int layerMask,
            GameObject targetExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return FarExcluded(position, range, targetTag, layerMask, new GameObject[] { targetExcluded }, interactCondition, ConditionValid);
        }

        public static GameObject FarExcluded(Vector3 position, float range, string targetTag, int layerMask,
            GameObject[] targetsExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            GameObject target = null;
            // curRange starts at 0 and grows to each accepted distance. The strict > keeps the
            // first of equally distant candidates and never picks an object sitting exactly at the
            // search position, while <= range still admits one on the edge. With range 5 and
            // candidates at 2, 4 and 4, the first at 4 wins.
            float curRange = 0;
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.gameObject.transform.position);
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                if (colliderFound.tag == targetTag && distanceToFound > curRange && distanceToFound <= range
                    && conditionIsValid && !targetsExcluded.Contains(colliderFound.gameObject))
                {
                    target = colliderFound.gameObject;
                    curRange = distanceToFound; // current distance becomes the further distance away
                }
            }
            return target;
        }

        /// <summary>
        /// Like NearSpecific, it skips tag, layer and condition filtering; a null element throws,
        /// and an element at distance 0 is never chosen because of the strict &gt; test.
        /// </summary>
        public static GameObject FarSpecific(Vector3 position, float range, GameObject[] targetObjects)
        {
            GameObject target = null;
            float curRange = 0;
            for (int i = 0; i < targetObjects.Length; i++)
            {
                var gameObject = targetObjects[i];
                var distance = Calcf.DistanceToPosition(position, gameObject.transform.position);
                if (distance > curRange && distance <= range)
                {
                    target = gameObject;
                    curRange = distance;
                }
            }
            return target;
        }

        public static GameObject FarNoRange(Vector3 position, string targetTag, int layerMask,
            string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            // Infinite range removes the upper distance bound, so the farthest matching object
            // found by the overlap is returned.
            return Far(position, Mathf.Infinity, targetTag, layerMask, interactCondition, ConditionValid);
        }

        public static GameObject FarSpecificNoRange(Vector3 position, GameObject[] targetObjects)
        {
            return FarSpecific(position, Mathf.Infinity, targetObjects);
        }

        public static GameObject Weak(Vector3 position, float range, string targetTag, int layerMask, 
            Func<GameObject, float> GetVariable, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return WeakExcluded(position, range, targetTag, layerMask, GetVariable, new GameObject[] { null }, interactCondition, ConditionValid);
        }

        public static GameObject WeakExcluded(Vector3 position, float range, string targetTag, int layerMask, Func<GameObject, float> GetVariable, GameObject targetExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return WeakExcluded(position, range, targetTag, layerMask, GetVariable, new GameObject[]{ targetExcluded }, interactCondition, ConditionValid);
        }

        public static GameObject WeakExcluded(Vector3 position, float range, string targetTag, int layerMask,
            Func<GameObject, float> GetVariable, GameObject[] targetsExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            GameObject target = null;
            // curRange is never updated, so it stays a fixed bound equal to range. curVariable
            // starts at positive infinity so the first passing candidate with a finite value is
            // taken, and curDistance starting at 0 matters only for the tie check.
            float curRange = range;
            float curDistance = 0;
            float curVariable = Mathf.Infinity;
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.transform.position);
                // GetVariable reads the value of the candidate being tested.
                var variableValue = GetVariable(colliderFound.gameObject);
                // This runs, like GetVariable above, before the tag and exclusion tests, so both
                // delegates see every collider on the layer, not only tagged ones.
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                // If variable is lower than the current lowest, we found our target!
                // If variable is equal to the current lowest and distance is not greater than the current distance we found our target!
                if (colliderFound.tag == targetTag && distanceToFound <= curRange && variableValue <= curVariable
                    && conditionIsValid && !targetsExcluded.Contains(colliderFound.gameObject) 
                    && NearestOfIdenticalVariable(variableValue, curVariable, distanceToFound, curDistance))
                {
                    // Trace: values 10 at distance 3, then 10 at 4, then 10 at 2, then 7 at 5
                    // select the first, reject the second, select the third, then select the
                    // fourth, since a lower value wins at any distance within range. A candidate
                    // whose value is positive infinity is taken only at distance 0, because it
                    // ties the starting value and any positive distance fails the tie check.
                    target = colliderFound.gameObject;
                    curVariable = variableValue;
                    curDistance = distanceToFound;
                }
            }
            return target;
        }

        public static GameObject WeakNoRange(Vector3 position, string targetTag, int layerMask,
            Func<GameObject, float> GetVariable, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            // Forwards through Weak with infinite range, so the fixed distance bound never rejects
            // a candidate.
            return Weak(position, Mathf.Infinity, targetTag, layerMask, GetVariable, interactCondition, ConditionValid);
        }

        public static GameObject Strong(Vector3 position, float range, string targetTag, int layerMask,
            Func<GameObject, float> GetVariable, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return StrongExcluded(position, range, targetTag, layerMask, GetVariable, new GameObject[]{null}, interactCondition, ConditionValid);
        }

        public static GameObject StrongExcluded(Vector3 position, float range, string targetTag, int layerMask, Func<GameObject, float> GetVariable, GameObject targetExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return StrongExcluded(position, range, targetTag, layerMask, GetVariable, new GameObject[]{ targetExcluded }, interactCondition, ConditionValid);
        }

        public static GameObject StrongExcluded(Vector3 position, float range, string targetTag, int layerMask,
            Func<GameObject, float> GetVariable, GameObject[] targetsExcluded, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            GameObject target = null;
            float curRange = range;
            float curDistance = 0;
            // Mirrors WeakExcluded: starting at negative infinity with the >= test keeps the
            // largest value, with the same nearer-wins tie rule, and a candidate whose value is
            // negative infinity is taken only at distance 0.
            float curVariable = Mathf.NegativeInfinity;
            var inrange = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (var colliderFound in inrange)
            {
                var distanceToFound = Calcf.DistanceToPosition(position, colliderFound.transform.position);
                var variableValue = GetVariable(colliderFound.gameObject);
                var conditionIsValid = ConditionValid == null || ConditionValid(interactCondition, colliderFound.gameObject);
                // If tag check passes and distance check passes and condition is valid then it is within range!
                // If variable is greater than the current greatest, we found our target!
                // If variable is equal to the current greatest and distance is not greater than the current distance we found our target!
                if (colliderFound.tag == targetTag && distanceToFound <= curRange && variableValue >= curVariable
                    && conditionIsValid && !targetsExcluded.Contains(colliderFound.gameObject)
                    && NearestOfIdenticalVariable(variableValue, curVariable, distanceToFound, curDistance))
                {
                    // With values 4 at distance 1 and then 9 at distance 6, the second replaces
                    // the first, since a higher value wins regardless of distance within range.
                    target = colliderFound.gameObject;
                    curVariable = variableValue;
                    curDistance = distanceToFound;
                }
            }
            return target;
        }

        public static GameObject StrongNoRange(Vector3 position, string targetTag, int layerMask,
            Func<GameObject, float> GetVariable, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            return Strong(position, Mathf.Infinity, targetTag, layerMask, GetVariable, interactCondition, ConditionValid);
        }

        /// <summary>
        /// Compares with exact float equality, so values differing by any rounding amount are not a
        /// tie and distance is not consulted.
        /// </summary>
        private static bool NearestOfIdenticalVariable(float targetVariable, float curVariable, float targetDistance, float curDistance)
        {
            // Fails only an equal value that lies farther away, so on a tie the nearer object
            // wins.
            if (targetVariable == curVariable && targetDistance > curDistance)
                return false;
            else
                return true;
        }
    }
}

/*
 * Finds tagged GameObjects around a 2D point and runs a caller's delegate on each one. Private
 * InrangeInvoker methods do the physics query. Each first passes the condition string and
 * predicate to Condition.ValidateException, then queries Physics2D.OverlapCircleAll on one layer.
 * It filters by tag, an optional predicate and, in some variants, a distance test or an excluded
 * object, and returns a list. The public Inrange families each wrap one invoker, passing up to
 * three extra arguments plus any recorded distance or position to the delegate, while the With
 * overloads just call a delegate with the given arguments at once.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Tools.Math;

namespace Tools.Interaction
{
    public static class Interact
    {
        /// <summary>
        /// Collects, in the order OverlapCircleAll returns them, the objects whose collider
        /// overlaps the circle, whose tag equals targetTag and which pass ConditionValid. Unlike
        /// the other invokers it has no separate distance test, so an object counts whenever its
        /// collider touches the circle, even if its transform lies outside the range.
        /// </summary>
        static List<GameObject> InrangeInvoker(Vector3 position, float range, string targetTag, int layerMask, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            // Runs before any physics query, so whatever it does with the condition and predicate
            // happens even when nothing is in range.
            Condition.ValidateException(interactCondition, ConditionValid);

            List<GameObject> objectsInvoked = new List<GameObject>();
            // layerMask is used as a layer index: the shift builds a mask with only that bit set,
            // so layer 8 gives 1 << 8 = 256. Only one layer can be searched per call.
            Collider2D[] hitColliders = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (Collider2D hitCollider in hitColliders)
            {
                // The predicate receives the condition string and the candidate object. Without a
                // predicate every tagged object passes and the condition string is ignored.
                bool conditionIsValid = ConditionValid != null ? ConditionValid(interactCondition, hitCollider.gameObject) : true;
                // Tag matching is a plain string comparison with the collider's tag. An object
                // with several colliders inside the circle is added once per collider.
                if (hitCollider.tag == targetTag && conditionIsValid)
                {
                    objectsInvoked.Add(hitCollider.gameObject);
                }
            }
            return objectsInvoked;
        }

        /// <summary>
        /// Filters like InrangeInvoker but also applies a distance test, and pairs each kept object
        /// with the distance that was measured for it.
        /// </summary>
        static List<Tuple<GameObject, float>> InrangeInvoker_UseDistance(Vector3 position, float range, string targetTag, int layerMask, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            List<Tuple<GameObject, float>> objectsInvoked = new List<Tuple<GameObject, float>>();
            Collider2D[] hitColliders = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (Collider2D hitCollider in hitColliders)
            {
                // Measured to the object's transform position, not its collider, so a large
                // collider can overlap the circle while its transform is farther away than range.
                float distanceFrom = Calcf.DistanceToPosition(position, hitCollider.gameObject.transform.position);
                // Strict less-than: with range 5, an object whose transform is exactly 5 away is
                // dropped, even though its collider was returned by the overlap query.
                if(distanceFrom < range)
                {
                    bool conditionIsValid = ConditionValid != null ? ConditionValid(interactCondition, hitCollider.gameObject) : true;
                    if (hitCollider.tag == targetTag && conditionIsValid)
                    {
                        objectsInvoked.Add(new Tuple<GameObject, float>(hitCollider.gameObject, distanceFrom));
                    }
                }
                
            }
            return objectsInvoked;
        }

        /// <summary>
        /// Applies the same distance, tag and predicate filters as the distance variant and returns
        /// objects only. It also drops excludedObject, compared with UnityEngine.Object equality.
        /// </summary>
        static List<GameObject> InrangeInvoker_Excluded(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            List<GameObject> objectsInvoked = new List<GameObject>();
            Collider2D[] hitColliders = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (Collider2D hitCollider in hitColliders)
            {
                if (Calcf.DistanceToPosition(position, hitCollider.gameObject.transform.position) < range)
                {
                    bool conditionIsValid = ConditionValid != null ? ConditionValid(interactCondition, hitCollider.gameObject) : true;
                    if (hitCollider.tag == targetTag && conditionIsValid && hitCollider.gameObject != excludedObject)
                    {
                        objectsInvoked.Add(hitCollider.gameObject);
                    }
                }
            }
            return objectsInvoked;
        }

        /// <summary>
        /// Combines the distance test with the exclusion and returns (object, distance) tuples,
        /// where the distance is the one used in the range test.
        /// </summary>
        static List<Tuple<GameObject, float>> InrangeInvoker_UseDistance_Excluded(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            List<Tuple<GameObject, float>> objectsInvoked = new List<Tuple<GameObject, float>>();
            Collider2D[] hitColliders = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (Collider2D hitCollider in hitColliders)
            {
                float distanceFrom = Calcf.DistanceToPosition(position, hitCollider.gameObject.transform.position);
                if (distanceFrom < range)
                {
                    bool conditionIsValid = ConditionValid != null ? ConditionValid(interactCondition, hitCollider.gameObject) : true;
                    if (hitCollider.tag == targetTag && conditionIsValid && hitCollider.gameObject != excludedObject)
                    {
                        objectsInvoked.Add(new Tuple<GameObject, float>(hitCollider.gameObject, distanceFrom));
                    }
                }
            }
            return objectsInvoked;
        }

        /// <summary>
        /// Filters like the distance variant, but every tuple stores the query center, not the
        /// object's position. Each entry's Vector3 therefore equals the position argument.
        /// </summary>
        static List<Tuple<GameObject, Vector3>> InrangeInvoker_UsePosition(Vector3 position, float range, string targetTag, int layerMask, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            Condition.ValidateException(interactCondition, ConditionValid);

            List<Tuple<GameObject, Vector3>> objectsInvoked = new List<Tuple<GameObject, Vector3>>();
            Collider2D[] hitColliders = Physics2D.OverlapCircleAll(position, range, 1 << layerMask);
            foreach (Collider2D hitCollider in hitColliders)
            {
                if (Calcf.DistanceToPosition(position, hitCollider.gameObject.transform.position) < range)
                {

                    bool conditionIsValid = ConditionValid != null ? ConditionValid(interactCondition, hitCollider.gameObject) : true;
                    if (hitCollider.tag == targetTag && conditionIsValid)
                    {
                        objectsInvoked.Add(new Tuple<GameObject, Vector3>(hitCollider.gameObject,position));
                    }
                }
            }
            return objectsInvoked;
        }

        /// <summary>
        /// The whole list is built before the loop runs. Objects that the script moves, spawns or
        /// destroys do not change which objects this call visits. With an empty list the script is
        /// never called.
        /// </summary>
        public static void Inrange(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject> script, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i]);
            }
        }

        /// <summary>
        /// This and the following generic overloads differ only in arity. The same parameter values
        /// go unchanged to every call, so a reference-type argument is shared by all targets.
        /// </summary>
        public static void Inrange<T>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, T> script, T param_1, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i], param_1);
            }
        }

        public static void Inrange<T, U>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, T, U> script, T param_1, U param_2, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i], param_1, param_2);
            }
        }

        /// <summary>
        /// Three extra arguments is the most this family forwards; they follow the object in the
        /// delegate's parameters.
        /// </summary>
        public static void Inrange<T, U,V>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, T, U,V> script, T param_1, U param_2, V param_3, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i], param_1, param_2, param_3);
            }
        }





        /// <summary>
        /// Each call receives the object and the distance measured while the list was built, not a
        /// fresh measurement taken after earlier script calls.
        /// </summary>
        public static void Inrange_UseDistance(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, float> script, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2);
            }
        }

        /// <summary>
        /// Extra arguments come after the distance in the delegate's parameter list.
        /// </summary>
        public static void Inrange_UseDistance<T>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, float, T> script, T param_1, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1);
            }
        }

        public static void Inrange_UseDistance<T, U>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, float, T, U> script, T param_1, U param_2, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1, param_2);
            }
        }

        /// <summary>
        /// Supports at most three extra arguments after the object and distance.
        /// </summary>
        public static void Inrange_UseDistance<T, U,V>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, float, T, U,V> script, T param_1, U param_2, V param_3, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1, param_2, param_3);
            }
        }






        /// <summary>
        /// Runs script on every matching object except excludedObject. The exclusion happens while
        /// the list is built, so the script never sees that object.
        /// </summary>
        public static void Inrange_Excluded(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject> script, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker_Excluded(position, range, targetTag, layerMask, excludedObject, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i]);
            }
        }

        /// <summary>
        /// Same as Inrange_Excluded, with the extra argument passed after the object. Note that
        /// excludedObject comes before the script in the parameter list.
        /// </summary>
        public static void Inrange_Excluded<T>(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, T> script, T param_1, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker_Excluded(position, range, targetTag, layerMask, excludedObject, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i], param_1);
            }
        }

        public static void Inrange_Excluded<T, U>(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, T, U> script, T param_1, U param_2, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker_Excluded(position, range, targetTag, layerMask, excludedObject,  interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i], param_1, param_2);
            }
        }

        /// <summary>
        /// Three extra arguments is the limit; all are passed unchanged to each call.
        /// </summary>
        public static void Inrange_Excluded<T, U,V>(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, T, U, V> script, T param_1, U param_2, V param_3, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<GameObject> inrangeList = InrangeInvoker_Excluded(position, range, targetTag, layerMask, excludedObject, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i], param_1, param_2, param_3);
            }
        }





        /// <summary>
        /// The delegate gets the object, then its measured distance. The excluded object is
        /// filtered out before any call is made.
        /// </summary>
        public static void Inrange_UseDistance_Excluded(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, float> script, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance_Excluded(position, range, targetTag, layerMask, excludedObject,interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2);
            }
        }

        /// <summary>
        /// Extra arguments follow the distance, matching the non-excluded distance overloads.
        /// </summary>
        public static void Inrange_UseDistance_Excluded<T>(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, float, T> script, T param_1, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance_Excluded(position, range, targetTag, layerMask, excludedObject,interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1);
            }
        }

        public static void Inrange_UseDistance_Excluded<T, U>(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, float, T, U> script, T param_1, U param_2, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance_Excluded(position, range, targetTag, layerMask, excludedObject, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1, param_2);
            }
        }

        public static void Inrange_UseDistance_Excluded<T, U,V>(Vector3 position, float range, string targetTag, int layerMask, GameObject excludedObject, Action<GameObject, float, T, U,V> script, T param_1, U param_2, V param_3, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, float>> inrangeList = InrangeInvoker_UseDistance_Excluded(position, range, targetTag, layerMask, excludedObject, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1, param_2, param_3);
            }
        }





        /// <summary>
        /// The Vector3 passed to script is the search center for every object. To get a direction
        /// from the center to an object, the script has to read the object's own transform.
        /// </summary>
        public static void Inrange_UsePosition(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, Vector3> script, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, Vector3>> inrangeList = InrangeInvoker_UsePosition(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2);
            }
        }

        /// <summary>
        /// Extra arguments follow the Vector3 in the delegate's parameter list.
        /// </summary>
        public static void Inrange_UsePosition<T>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, Vector3, T> script, T param_1, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, Vector3>> inrangeList = InrangeInvoker_UsePosition(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1);
            }
        }

        public static void Inrange_UsePosition<T, U>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, Vector3, T, U> script, T param_1, U param_2, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, Vector3>> inrangeList = InrangeInvoker_UsePosition(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1,param_2);
            }
        }

        public static void Inrange_UsePosition<T, U,V>(Vector3 position, float range, string targetTag, int layerMask, Action<GameObject, Vector3, T, U, V> script, T param_1, U param_2, V param_3, string interactCondition = "", Func<string, GameObject, bool> ConditionValid = null)
        {
            List<Tuple<GameObject, Vector3>> inrangeList = InrangeInvoker_UsePosition(position, range, targetTag, layerMask, interactCondition, ConditionValid);
            for (int i = 0; i < inrangeList.Count; i++)
            {
                script(inrangeList[i].Item1, inrangeList[i].Item2, param_1, param_2, param_3);
            }
        }






        /// <summary>
        /// Calls the delegate immediately and synchronously, so any exception it throws reaches the
        /// caller.
        /// </summary>
        public static void With(Action interactMethod)
        {
            interactMethod();
        }



        /// <summary>
        /// Passes interactCondition as the delegate's only argument.
        /// </summary>
        public static void With(string interactCondition, Action<string> interactMethod)
        {
            interactMethod(interactCondition);
        }

        /// <summary>
        /// These generic forms forward up to four arguments, in the order given.
        /// </summary>
        public static void With<T>(Action<T> interactMethod, T param_1)
        {
            interactMethod(param_1);
        }

        public static void With<T, U>(Action<T, U> interactMethod, T param_1, U param_2)
        {
            interactMethod(param_1, param_2);
        }

        public static void With<T, U,V>(Action<T, U,V> interactMethod, T param_1, U param_2, V param_3)
        {
            interactMethod(param_1, param_2, param_3);
        }

        public static void With<T, U,V,W>(Action<T, U, V,W> interactMethod, T param_1, U param_2, V param_3, W param_4)
        {
            interactMethod(param_1, param_2, param_3,param_4);
        }
    }


}

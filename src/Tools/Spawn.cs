/*
 * Creates copies of a template GameObject, or an empty GameObject when the template is null, then
 * places them at a given point with z 0, at the mouse position, or leaves them where the copy
 * lands, optionally renaming them. The named overloads call the unnamed ones and set the name
 * afterwards, so positioning is shared.
 */
using UnityEngine;

namespace Tools
{
    /// <summary>
    /// Deriving from MonoBehaviour lets the static methods call Instantiate without qualifying it
    /// through Object.
    /// </summary>
    public class Spawn : MonoBehaviour // GameObject Spawner
    {
        // Private Instantiation Function
        private static GameObject InstantiateInstance(GameObject inst)
        {
            // A null template gives a new empty GameObject, with no template left behind, so
            // callers get a non-null object.
            if (inst == null)
            {
                return new GameObject();
            }
            inst = Instantiate(inst);
            return inst;
        }

        // Public Spawning Functions
        public static GameObject Instance(Vector2 vectorPos, GameObject inst)
        {
            inst = InstantiateInstance(inst);
            inst.transform.position = new Vector3(vectorPos.x, vectorPos.y, 0);

            return inst;
        }
        public static GameObject InstanceAtPosition(float x, float y, GameObject inst)
        {
            inst = InstantiateInstance(inst);
            inst.transform.position = new Vector3(x, y, 0);

            return inst;
        }
        public static GameObject InstanceAtMouse(GameObject inst)
        {
            inst = InstantiateInstance(inst);

            // Whatever Vector2 Tools.PlayerInput.Mouse.Position returns is used directly as the
            // world x and y.
            Vector2 mPos = Tools.PlayerInput.Mouse.Position();
            inst.transform.position = new Vector3(mPos.x, mPos.y, 0);

            return inst;
        }

        // Public Named Spawning Functions
        public static GameObject InstanceAtNone(GameObject inst, string name)
        {
            // With no position set, the copy keeps the template's position, or the origin when a
            // new empty GameObject is made.
            inst = InstantiateInstance(inst);
            // Replaces the name Instantiate gives the copy, which is the template's name with
            // "(Clone)" appended.
            inst.name = name;
            return inst;
        }
        public static GameObject Instance(Vector2 vectorPos, GameObject inst, string name)
        {
            inst = Instance(vectorPos, inst);
            inst.name = name;
            return inst;
        }
        public static GameObject InstanceAtPosition(float x, float y, GameObject inst, string name)
        {
            inst = InstanceAtPosition(x, y, inst);
            inst.name = name;
            return inst;
        }
        public static GameObject InstanceAtMouse(GameObject inst, string name)
        {
            inst = InstanceAtMouse(inst);
            inst.name = name;
            return inst;
        }
    }
}

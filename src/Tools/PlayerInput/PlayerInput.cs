/*
 * Thin wrappers over Unity's legacy Input class for the mouse buttons, the space key and the mouse
 * position.
 */
using UnityEngine;

namespace Tools.PlayerInput
{
    public static class PlayerInput
    {
        /// <summary>
        /// Button 0 is left, 1 right, 2 middle; Up and Down report only the frame of change.
        /// </summary>
        public static bool MouseLeft() => Input.GetMouseButton(0);
        public static bool MouseLeftUp() => Input.GetMouseButtonUp(0);
        public static bool MouseLeftDown() => Input.GetMouseButtonDown(0);

        public static bool MouseRight() => Input.GetMouseButton(1);

        public static bool MouseMiddle() => Input.GetMouseButton(2);

        public static bool Space() => Input.GetKey(KeyCode.Space);

        public static bool Space_Up() => Input.GetKeyUp(KeyCode.Space);

        public static bool Space_Down() => Input.GetKeyDown(KeyCode.Space);
    }

    public static class Mouse
    {
        /// <summary>
        /// Get the mouse position
        /// </summary>
        public static Vector2 Position()
        {
            // Needs a camera tagged MainCamera; z is dropped converting to Vector2.
            return Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        /// <summary>
        /// A special position which is used by Unity ImGui
        /// </summary>
        public static Vector2 PositionGUI()
        {
            // Raw screen pixels, not converted through a camera.
            return Input.mousePosition;
        }
    }
}

/*
 * Builds a status bar object at a parent object's position and passes its settings to
 * StatusBarBehavior. Every public overload ends in the Create that takes a StatusBarTextType. That
 * call makes the object, picks a pivoted sprite, stores the value references, shifts the offset by
 * direction and finally runs the behavior's own InitializeStatusBar. Two static fields carry the
 * most recently built bar between these calls, and wrappers read them afterwards to set extra
 * fields, so builds must not interleave.
 */
using System.Linq.Expressions;
using UnityEngine;

namespace Tools.StatusBar
{
    public class StatusBarBuilder
    {
        /// <summary>
        /// Set in InitializeStatusBar and read by every wrapper after the core Create returns.
        /// </summary>
        private static StatusBarBehavior statusBarBehavior;

        private static GameObject statusBarInst;
        // Create the StatusBar and necessary components
        private static void InitializeStatusBar(GameObject parentObject)
        {
            // The bar is placed at the parent's position but not parented to it. The reference
            // reads the parent's position as a Vector2, dropping z, and its setter writes z 0.
            Vector2 parentPos = parentObject.transform.position;
            statusBarInst = new GameObject(parentObject.name + "\'s StatusBar");
            statusBarInst.AddComponent<SpriteRenderer>();
            statusBarInst.AddComponent<StatusBarBehavior>();
            statusBarInst.transform.position = parentPos;
            statusBarBehavior = statusBarInst.GetComponent<StatusBarBehavior>();

            statusBarBehavior.statusBarParentPosition = new VariableRef<Vector2>(() => parentObject.transform.position,
                                                         value => { parentObject.transform.position = value; }
                                                     );
        }

        /// <summary>
        /// Only Rectangle yields a sprite; other types log and return null, which Create stores as
        /// the behavior's sprite.
        /// </summary>
        private static Sprite GetStatusBarSprite(StatusBarType statusBarType, StatusBarDir statusBarDir, Vector2 size, Vector2 positionOffset)
        {
            Vector2 pivot = Vector2.zero;

            // The pivot sets which edge stays fixed when the bar is scaled: zero keeps the left
            // edge, right keeps the right edge, centre keeps the middle. Up and Down keep the zero
            // pivot.
            switch (statusBarDir)
            {
                case StatusBarDir.Left:
                    break;
                case StatusBarDir.Right:
                    // Sprite.Create reads the pivot as a fraction of the rect, so (1, 0) is the
                    // bottom-right corner.
                    pivot = Vector2.right;
                    break;
                case StatusBarDir.Up:
                    Debug.Log("Not implemented, try curving statusBar 90 degrees");
                    break;
                case StatusBarDir.Down:
                    Debug.Log("Not implemented, try curving statusBar 90 degrees");
                    break;
                case StatusBarDir.Center:
                    pivot = new Vector2(0.5f, 0.5f);
                    break;
            }


            switch (statusBarType)
            {
                case StatusBarType.Rectangle:
                    Texture2D square = Resources.Load<Texture2D>("UnityTools/Sprites/Unity/spr_Square");
                    // Builds a new Sprite over the whole texture on each call; if the texture
                    // fails to load, square.width throws.
                    return Sprite.Create(square, new Rect(0, 0, square.width, square.height), pivot);
                case StatusBarType.Ellipse:
                    Debug.Log("StatusBarType Ellipse has not yet been implemented");
                    return null;
                case StatusBarType.Diamond:
                    Debug.Log("StatusBarType Diamond has not yet been implemented");
                    return null;
            }
            // Reached by Outer, Core, InverseCore and Radial, which also keep the zero pivot.
            Debug.Log("StatusBarType " + statusBarType + " has not yet been implemented");
            return null;
        }

        /// <summary>
        /// Ignores the core call's return value and uses the static fields it set.
        /// statusEffectType, like backColor and minVal below, is set after the behavior's
        /// InitializeStatusBar has run.
        /// </summary>
        public static GameObject Create(
            GameObject parentObject, StatusBarType statusBarType, StatusBarDir statusBarDir,
            string statusEffectType, VariableRef<float> currentVal, VariableRef<float> maxVal,
            Vector2 size, Vector3 positionOffset, Color frontColor
        )
        {
            Create(parentObject, statusBarType, statusBarDir, StatusBarTextType.Empty, currentVal, maxVal, size, positionOffset, frontColor);
            statusBarBehavior.statusEffectType = statusEffectType;
            return statusBarInst;
        }

        public static GameObject Create(
            GameObject parentObject, StatusBarType statusBarType, StatusBarDir statusBarDir,
            VariableRef<float> currentVal, VariableRef<float> maxVal,
            Vector2 size, Vector3 positionOffset, Color frontColor, Color backColor
        )
        {
            statusBarInst = Create(parentObject, statusBarType, statusBarDir, StatusBarTextType.Empty, currentVal, maxVal, size, positionOffset, frontColor);
            statusBarBehavior.backColor = backColor;
            return statusBarInst;
        }

        public static GameObject Create(
            GameObject parentObject, StatusBarType statusBarType, StatusBarDir statusBarDir,
            VariableRef<float> currentVal, VariableRef<float> maxVal,
            Vector2 size, Vector3 positionOffset, Color frontColor
        )
        {
            statusBarInst = Create(parentObject, statusBarType, statusBarDir, StatusBarTextType.Empty, currentVal, maxVal, size, positionOffset, frontColor);
            return statusBarInst;
        }

        /// <summary>
        /// valueRange needs at least two entries: index 1 is the maximum and index 0 the minimum.
        /// </summary>
        public static GameObject Create(
            GameObject parentObject, StatusBarType statusBarType, StatusBarDir statusBarDir,
            VariableRef<float> currentVal, VariableRef<float>[] valueRange,
            Vector2 size, Vector3 positionOffset, Color frontColor
        )
        {
            statusBarInst = Create(
                parentObject, statusBarType, statusBarDir, StatusBarTextType.Empty,
                currentVal, valueRange[1], size, positionOffset, frontColor
            );
            statusBarBehavior.minVal = valueRange[0];
            return statusBarInst;
        }

        public static GameObject Create(
            GameObject parentObject, StatusBarType statusBarType, StatusBarDir statusBarDir,
            StatusBarTextType textType, VariableRef<float> currentVal, VariableRef<float> maxVal,
            Vector2 size, Vector3 positionOffset, Color frontColor)
        {
            InitializeStatusBar(parentObject);
            statusBarBehavior.sprite = GetStatusBarSprite(statusBarType, statusBarDir, size, positionOffset);
            statusBarBehavior.textType = textType;
            statusBarBehavior.frontColor = frontColor;
            statusBarBehavior.currentVal = currentVal;
            statusBarBehavior.maxVal = maxVal;
            // Taken once here: 30 of 120 gives 0.25, while a maximum of 0 gives Infinity, or NaN
            // when the current value is 0 too.
            statusBarBehavior.currentPercent = currentVal.Get() / maxVal.Get();

            // Offsets the StatusBar based on which direction it goes
            switch (statusBarDir)
            {
                // Left moves the offset back by the width: size (2, 0.3) with offset (0, 1, 0)
                // gives (-2, 1, 0).
                case StatusBarDir.Left:
                    positionOffset = new Vector2(positionOffset.x - size.x, positionOffset.y);
                    break;
                case StatusBarDir.Right:
                    positionOffset = new Vector2(positionOffset.x + size.x, positionOffset.y);
                    break;
                case StatusBarDir.Up:
                    // Up and Down shift y by size.x, the same width that Left and Right use.
                    positionOffset = new Vector2(positionOffset.x, positionOffset.y - size.x);
                    break;
                case StatusBarDir.Down:
                    positionOffset = new Vector2(positionOffset.x, positionOffset.y + size.x);
                    break;
                // Center and the directions with no case keep the offset as given, z included; the
                // four cases above rebuild it from a Vector2, so z becomes 0.
                case StatusBarDir.Center:
                    break;
            }
            statusBarBehavior.size = size;
            statusBarBehavior.positionOffset = positionOffset;
            statusBarBehavior.InitializeStatusBar();
            return statusBarInst;
        }

        /// <summary>
        /// Builds a bar of size one growing from the left over the given values, in the last
        /// colour of the range.
        /// </summary>
        public static GameObject CreateGradient(GameObject parentObject, StatusBarType statusBarType, float currentVal, float maxVal, Color[] colorRange)
        {
            // The references wrap copies of the parameters captured here, so the bar never sees
            // the caller's later changes. Left with size one moves the offset to (-1, 0, 0), and
            // an empty colorRange throws on index -1.
            return Create(parentObject, statusBarType, StatusBarDir.Left, StatusBarTextType.Empty,
                new VariableRef<float>(() => currentVal, value => currentVal = value), new VariableRef<float>(() => maxVal, value => maxVal = value),
                Vector2.one, Vector3.zero, colorRange[colorRange.Length - 1]);
        }

        /// <summary>
        /// Passes maxColor last, which makes it the front colour.
        /// </summary>
        public static GameObject CreateGUI(GameObject parentObject, StatusBarType statusBarType, float currentVal, float maxVal, Color minColor, Color maxColor)
        {
            CreateGradient(parentObject, statusBarType, currentVal, maxVal, new[] { minColor, maxColor });
            // Detaches the bar from any parent, through the static field set during the nested
            // build.
            statusBarInst.transform.parent = null;
            return statusBarInst;
        }
    }
}

/*
 * Draws a sprite status bar that follows a parent position and scales its width to a value within
 * a range, and also defines a plain settings holder for such bars. LateUpdate reads the values
 * through VariableRef objects every frame. It repositions the bar and redraws it only when the
 * current value differs from the previous frame's. InitializeStatusBar must run before the first
 * redraw, since it sets up the renderer and the stored scale that each redraw changes.
 */
using UnityEngine;
using UnityEngine.Events;
using Tools.Actor;
using Tools.Math;

namespace Tools.StatusBar
{
    public class StatusBarBehavior : MonoBehaviour
    {
        public string textVal;

        // Not a number at first, so the first LateUpdate always draws the bar, even at zero.
        public float currentValLastFrame = float.NaN;
        public VariableRef<float> currentVal;
        public VariableRef<float> minVal;
        public VariableRef<float> maxVal;

        /// <summary>
        /// Read every frame and added to positionOffset; the offset's z is discarded by the cast to
        /// Vector2.
        /// </summary>
        public VariableRef<Vector2> statusBarParentPosition;
        public float currentPercent;
        public Vector3 positionOffset;

        Quaternion baseRotation;

        public Vector3 size;
        public Sprite sprite;
        public Color frontColor;
        public Color backColor;
        public StatusBarTextType textType;
        public StatusBarType statusBarType;
        public string statusEffectType;

        Vector2 localScale;
        SpriteRenderer spriteRenderer;



        void Awake()
        {
          baseRotation = transform.rotation;
        }


        /// <summary>
        /// Copies size into localScale so that later redraws change only x and keep the y set here.
        /// Without this call localScale stays at zero and a redraw would give the bar zero height.
        /// </summary>
        public void InitializeStatusBar()
        {
            spriteRenderer = GetComponent<SpriteRenderer>();

            spriteRenderer.sprite = sprite;
            spriteRenderer.color = frontColor;
            transform.localScale = size;

            localScale = transform.localScale;
        }

        void LateUpdate()
        {
            try
            {
                // Any exception while reading the parent position destroys this bar. Destroy takes
                // effect after the frame, so the value check below still runs this time.
                transform.position = statusBarParentPosition.Get() + (Vector2)positionOffset;
            }
            catch { Destroy(gameObject); }

            // Redraws only when the value changed since the previous frame, so a value that stays
            // the same costs only the reads.
            if (currentVal.Get() != currentValLastFrame)
            {
                UpdateStatusBar(currentVal.Get());
            }

            // Recorded after the check, so next frame's comparison is against this frame's value.
            currentValLastFrame = currentVal.Get();
        }

        void UpdateStatusBar(float newVal)
        {
            // Only Rectangle changes the bar. Every other type logs a message and leaves the scale
            // as it was.
            switch (statusBarType)
            {
                case StatusBarType.Rectangle:
                    // Guarding against an empty range keeps the scale at 0 rather than infinite or
                    // NaN. Example: 30 of 120 gives 0.25, so the x scale becomes 0.25 of the
                    // configured width; a minVal, where set, is the empty end.
                    float min = minVal != null ? minVal.Get() : 0;
                    currentPercent = maxVal.Get() != min ? Calcf.PercentInRange(newVal, min, maxVal.Get()) : 0;
                    localScale.x = currentPercent * size.x;
                    transform.localScale = localScale;
                    break;
                case StatusBarType.Ellipse:
                    Debug.Log("StatusBarType.Ellipse has not been implemented yet");
                    break;
                case StatusBarType.Diamond:
                    Debug.Log("StatusBarType.Diamond has not been implemented yet");
                    break;
                default: Debug.Log("StatusBarType." + statusBarType + " has not been implemented yet"); break;
            }
        }


        /// <summary>
        /// Swaps the current and max sources but keeps minVal and currentValLastFrame. The bar
        /// redraws only once the new current value differs from the last value read from the old
        /// source.
        /// </summary>
        public void ChangeVarRef(VariableRef<float> currentVal, VariableRef<float> maxVal)
        {
            this.currentVal = currentVal;
            this.maxVal = maxVal;
        }

    }

    /// <summary>
    /// Settings holder. The current and max sources default to null, and type, text type and
    /// direction default to Rectangle, Empty and Left.
    /// </summary>
    public class StatusBarData
    {
        public Vector2 positionOffset;
        public Vector2 size;
        public Color color;

        public VariableRef<float> currentVal;
        public VariableRef<float> maxVal;

        public StatusBarType statusBarType;
        public StatusBarTextType statusBarTextType;
        public StatusBarDir statusBarDir;

        public StatusBarData(Vector2 positionOffset, Vector2 size, Color color, VariableRef<float> currentVal = null, VariableRef<float> maxVal = null, StatusBarType statusBarType = StatusBarType.Rectangle, StatusBarTextType statusBarTextType = StatusBarTextType.Empty, StatusBarDir statusBarDir = StatusBarDir.Left)
        {
            this.positionOffset = positionOffset;
            this.size = size;
            this.color = color;
            this.currentVal = currentVal;
            this.maxVal = maxVal;
            this.statusBarType = statusBarType;
            this.statusBarTextType = statusBarTextType;
            this.statusBarDir = statusBarDir;
        }

    }
}
//Tools.StatusBar

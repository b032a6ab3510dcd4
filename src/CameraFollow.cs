/*
 * Moves a camera to follow the Controller2D on parentObject, using a focus box that shifts only
 * when the followed position leaves it. Start builds the box from the collider's bounds. Each
 * LateUpdate drags the box along, eases the camera height toward the box, and shifts the camera
 * horizontally by a smoothed amount driven by the mouse x position. The box is drawn as a
 * translucent red gizmo.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public GameObject parentObject;
    public Transform parentTransform;
    public Controller2D target;
    public float verticalOffset;
    public float lookAheadDstX;
    public float lookSmoothTimeX;
    public float verticalSmoothTime;
    public Vector2 focusAreaSize;

    FocusArea focusArea;

    float currentLookAheadX;
    float targetLookAheadX;
    float lookAheadDirX;
    float smoothLookVelocityX;
    float smoothVelocityY;

    bool lookAheadStopped;

    void Start()
    {
        target = parentObject.GetComponent<Controller2D>();
        parentTransform = parentObject.transform;
        focusArea = new FocusArea(target.collider.bounds, focusAreaSize);
    }

    void LateUpdate()
    {
        focusArea.Update(parentTransform);

        Vector2 focusPosition = focusArea.centre + Vector2.up * verticalOffset;

        // Dividing by half the screen width and subtracting 1 maps 0 to -1, half the width to 0,
        // and the full width to 1. For example, 1440 on a 1920-wide screen gives 1440/960 - 1 =
        // 0.5, which is then clamped to ±lookAheadDstX.
        targetLookAheadX = Mathf.Clamp((Tools.PlayerInput.Mouse.PositionGUI().x / (Screen.width - Screen.width/2)) - 1,-lookAheadDstX,lookAheadDstX);
        currentLookAheadX = Mathf.SmoothDamp(currentLookAheadX, targetLookAheadX, ref smoothLookVelocityX, lookSmoothTimeX);
        // Smoothing starts from the camera's own height and aims at the box centre plus
        // verticalOffset plus a fixed 5 units.
        focusPosition.y = Mathf.SmoothDamp(transform.position.y,focusPosition.y+5, ref smoothVelocityY, verticalSmoothTime);
        focusPosition += Vector2.right * currentLookAheadX;
        transform.position = (Vector3)focusPosition + Vector3.forward * -10;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = new Color(1, 0, 0, .5f);
        Gizmos.DrawCube(focusArea.centre, focusAreaSize);
    }

    struct FocusArea
    {
        public Vector2 centre;
        public Vector2 velocity;
        float left, right;
        float top, bottom;


        public FocusArea(Bounds targetBounds, Vector2 size)
        {
            // The box is centred horizontally on the bounds but rests on their bottom edge. For
            // example, centre x 0, min y 0 and size (3, 5) give left -1.5, right 1.5, bottom 0 and
            // top 5.
            left = targetBounds.center.x - size.x / 2;
            right = targetBounds.center.x + size.x / 2;
            bottom = targetBounds.min.y;
            top = targetBounds.min.y + size.y;

            velocity = Vector2.zero;
            centre = new Vector2((left + right) / 2, (top + bottom) / 2);
        }

        /// <summary>
        /// The box moves only by how far the position has passed an edge. For example, right 1.5
        /// and x 2 give shiftX 0.5, so right becomes 2.
        /// </summary>
        public void Update(Transform parentTransform)
        {
            float shiftX = 0;
            if (parentTransform.position.x < left)
            {
                shiftX = parentTransform.position.x - left;
            }
            else if(parentTransform.position.x > right)
            {
                shiftX = parentTransform.position.x - right;
            }
            left += shiftX;
            right += shiftX;

            float shiftY = 0;
            if (parentTransform.position.y < bottom)
            {
                shiftY = parentTransform.position.y - bottom;
            }
            else if (parentTransform.position.y > top)
            {
                shiftY = parentTransform.position.y - top;
            }
            top += shiftY;
            bottom += shiftY;

            centre = new Vector2((left + right) / 2, (top + bottom) / 2);
            velocity = new Vector2(shiftX, shiftY);
        }
        /// <summary>
        /// The bounds must pass an edge by more than 0.9 before the box moves, and the box then
        /// shifts until that edge meets the bounds.
        /// </summary>
        public void Update(Bounds targetBounds)
        {
            float shiftX = 0;
            float borderOffset = 0.9f;
            if (targetBounds.min.x < left - borderOffset)
            {
                shiftX = targetBounds.min.x - left;
            }
            else if (targetBounds.max.x > right + borderOffset)
            {
                shiftX = targetBounds.max.x - right;
            }
            left += shiftX;
            right += shiftX;

            float shiftY = 0;
            if (targetBounds.min.y < bottom - borderOffset)
            {
                shiftY = targetBounds.min.y - bottom;
            }
            else if (targetBounds.max.y > top + borderOffset)
            {
                shiftY = targetBounds.max.y - top;
            }
            top += shiftY;
            bottom += shiftY;

            centre = new Vector2((left + right) / 2, (top + bottom) / 2);
            velocity = new Vector2(shiftX, shiftY);
        }
    }
}

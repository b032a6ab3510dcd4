/*
 * Extension methods that write scale, world or anchored position, rotation and sprite color on
 * Unity components, each building a new vector or quaternion from the given values plus the
 * current ones it keeps. The collider-taking SetScale overloads set the scale first and then
 * resize the collider from the updated scale. Single-axis setters read the current value, replace
 * one component and write the whole value back.
 */
using UnityEngine;

namespace Tools
{
    public static class Set // Sets Value(s) in GameObject's Components
    {
        // SCALE Functions
        public static void SetScale(this Transform transform, float scale)
        {
            // Vector2 converts to Vector3 with z set to 0, so localScale.z becomes 0 after this
            // call; the same holds for every SetScale overload.
            transform.localScale = new Vector2(scale, scale);
        }
        public static void SetScale(this Transform transform, float scale, BoxCollider2D collider)
        {
            transform.localScale = new Vector2(scale, scale);
            // Runs after the scale is written because the resize reads lossyScale and the sprite's
            // bounds, which must already reflect the new scale.
            ScaleBoxCollider2DToSprite(collider);
        }
        public static void SetScale(this Transform transform, float xScale, float yScale)
        {
            transform.localScale = new Vector2(xScale, yScale);
        }
        public static void SetScale(this Transform transform, float xScale, float yScale, BoxCollider2D collider)
        {
            transform.localScale = new Vector2(xScale, yScale);
            ScaleBoxCollider2DToSprite(collider);
        }

        // SCALE Public Functions
        public static void ScaleBoxCollider2DToSprite(this BoxCollider2D collider)
        {
            Transform objectTransform = collider.transform;

            // Box Colliders
            collider = objectTransform.gameObject.GetComponent<BoxCollider2D>();
            Vector3 spriteSize = objectTransform.gameObject.GetComponent<SpriteRenderer>().bounds.size;
            Vector3 lossyScale = objectTransform.lossyScale;

            // Sets Size & Offset of Collider
            collider.offset = new Vector2(0.0f, 0.0f);
            // Sprite bounds are in world units and dividing by lossyScale turns them into local
            // units: a sprite 4 units wide under a lossy x scale of 2 gives size 2, which the
            // transform scales back to 4. The z part is dropped when assigned to the Vector2 size.
            collider.size = new Vector3((spriteSize.x / lossyScale.x), (spriteSize.y / lossyScale.y), (spriteSize.z / lossyScale.z));
        }

        // POSITION Functions
        public static void SetPosition(this Transform transform, float x, float y)
        {
            // Keeps the current world z, so a 2D move leaves depth untouched.
            transform.position = new Vector3(x, y, transform.position.z);
        }
        public static void SetPosition(this Transform transform, float x, float y, float z)
        {
            transform.position = new Vector3(x, y, z);
        }
        public static void SetPosition(this Transform transform, Vector2 position)
        {
            transform.position = new Vector3(position.x, position.y, transform.position.z);
        }

        // POSITION Public Functions
        public static void SetPositionX(this Transform transform, float x)
        {
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }
        public static void SetPositionY(this Transform transform, float y)
        {
            transform.position = new Vector3(transform.position.x, y, transform.position.z);
        }
        public static void SetPositionZ(this Transform transform, float z)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, z);
        }
        public static void SetRectPosition(this RectTransform rect, float x, float y)
        {
            // anchoredPosition is measured from the RectTransform's anchors, not in world space
            // like the Transform setters above.
            rect.anchoredPosition = new Vector2(x, y);
        }
        public static void SetRectPositionX(this RectTransform rect, float x)
        {
            rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y);
        }
        public static void SetRectPositionY(this RectTransform rect, float y)
        {
            rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);
        }
        public static void SetRectPosition3D(this RectTransform rect, float x, float y, float z)
        {
            rect.anchoredPosition3D = new Vector3(x, y, z);
        }

        // ANGLE Functions
        public static void SetAngle(this Transform transform, float x, float y, float z)
        {
            transform.rotation = Quaternion.Euler(new Vector3(x, y, z));
        }
        public static void SetAngle(this Transform transform, float z)
        {
            // Resets x and y rotation to 0 rather than keeping them, unlike SetAngleZ.
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, z));
        }
        public static void SetAngleX(this Transform transform, float x)
        {
            // eulerAngles is derived from the stored quaternion and comes back in the 0–360 range,
            // possibly as a different but equivalent triple, so kept axes may read differently
            // from what was set; a stored -90 reads as 270.
            Vector3 rot = transform.eulerAngles;
            transform.rotation = Quaternion.Euler(new Vector3(x, rot.y, rot.z));
        }
        public static void SetAngleY(this Transform transform, float y)
        {
            Vector3 rot = transform.eulerAngles;
            transform.rotation = Quaternion.Euler(new Vector3(rot.x, y, rot.z));
        }
        public static void SetAngleZ(this Transform transform, float z)
        {
            Vector3 rot = transform.eulerAngles;
            transform.rotation = Quaternion.Euler(new Vector3(rot.x, rot.y, z));
        }

        // SPRITE RENDERER Functions
        public static void SetColor(this SpriteRenderer renderer, ColorType colorType)
        {
            renderer.color = Tools.Get.Color(colorType);
        }
    }
}

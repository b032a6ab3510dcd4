/*
 * Creates and reshapes simple shapes in the scene: lines and ellipse outlines drawn by a
 * LineRenderer, circles and squares drawn by a SpriteRenderer. Line, Ellipse and Circle also
 * attach a DrawBehavior. The lifeSpan overloads set its countdown and fade, and the
 * reference-based Line overloads give it points to re-read each frame so the line follows them.
 * Shorter overloads fill in defaults and delegate to fuller ones, and every sprite helper ends in
 * the one ModifySprite that sets sprite, colour, sorting order and scale.
 */
using Tools.Math;
using UnityEngine;

namespace Tools.Draw
{
    /// <summary>
    /// Chooses which Resources sprite ModifySprite loads.
    /// </summary>
    public enum SpriteType { Square, Circle }

    /// <summary>
    /// Holds no state: each call builds or edits the object it is given and loads its material or
    /// sprite through Resources.Load anew.
    /// </summary>
    public static class Draw
    {
        /// <summary>
        /// Builds a line through positions in array order, with one colour at both ends. Left at
        /// the default life span of zero, the attached DrawBehavior destroys the object on its
        /// first Update; to keep it, a caller sets drawLifeSpan, to Mathf.Infinity for no limit,
        /// before that component's Start runs.
        /// </summary>
        public static GameObject Line(Vector3[] positions, float width, Color col, float alpha)
        {
            GameObject lineObj = new GameObject("DrawObj_Line");
            LineRenderer lineRenderer = lineObj.AddComponent<LineRenderer>();

            DrawBehavior drawBehavior = lineObj.AddComponent<DrawBehavior>();
            // Makes DrawBehavior.Start fetch the LineRenderer rather than a SpriteRenderer, and
            // makes OnDestroy destroy the line's material.
            drawBehavior.usingLineRenderer = true;

            string matPath = "UnityTools/Materials/Particles/mat_StandardSurface";
            lineRenderer.material = Resources.Load<Material>(matPath);
            // The count comes first because SetPositions writes only as many points as
            // positionCount allows.
            lineRenderer.positionCount = positions.Length;
            lineRenderer.SetPositions(positions);
            lineRenderer.startWidth = width;
            // col is a struct copy, so replacing its alpha leaves the caller's colour untouched.
            col.a = alpha;
            lineRenderer.startColor = col;
            lineRenderer.endColor = col;
            return lineObj;
        }
        public static GameObject Line(Vector3[] positions, float width, Color col, float alpha, int sortingOrder)
        {
            GameObject lineObj = Line(positions, width, col, alpha);
            lineObj.GetComponent<LineRenderer>().sortingOrder = sortingOrder;
            return lineObj;
        }
        /// <summary>
        /// The one-entry alpha array is what DrawBehavior requires before it fades, and it holds
        /// the alpha the fade starts from.
        /// </summary>
        public static GameObject Line(Vector3[] positions, float width, Color col, float alpha, float lifeSpan, bool fade)
        {
            GameObject lineObj = Line(positions, width, col, alpha);
            DrawBehavior drawBehavior = lineObj.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            return lineObj;
        }

        /// <summary>
        /// Reads every reference once for the starting points, then gives the references to
        /// DrawBehavior, which re-reads them each Update so the line follows their values.
        /// </summary>
        public static GameObject Line(VariableRef<Vector3>[] positions, float width, Color col, float alpha, float lifeSpan, bool fade)
        {
            Vector3[] resolvedPositions = new Vector3[positions.Length];
            for (int i = 0; i < positions.Length; i++)
                resolvedPositions[i] = positions[i].Get();

            GameObject lineObj = Line(resolvedPositions, width, col, alpha);
            DrawBehavior drawBehavior = lineObj.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            drawBehavior.refPositions = positions;
            return lineObj;
        }

        public static GameObject Line(Transform[] targetTransforms, float width, Color col, float alpha, float lifeSpan, bool fade)
        {
            Vector3[] resolvedPositions = new Vector3[targetTransforms.Length];
            VariableRef<Vector3>[] refPositions = new VariableRef<Vector3>[targetTransforms.Length];
            for (int i = 0; i < targetTransforms.Length; i++)
            {
                // Declared inside the loop so each closure captures its own transform; a closure
                // over i would read the one shared counter, which equals the array length after
                // the loop.
                Transform nextTransform = targetTransforms[i];
                resolvedPositions[i] = nextTransform.position;
                // DrawBehavior only calls Get on these references.
                refPositions[i] = new VariableRef<Vector3>(() => nextTransform.position, (Vector3 value) => { nextTransform.position = value; });
            }

            GameObject lineObj = Line(resolvedPositions, width, col, alpha);
            DrawBehavior drawBehavior = lineObj.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            drawBehavior.refPositions = refPositions;
            return lineObj;
        }

        /// <summary>
        /// Traces an ellipse outline as segments + 1 points. Each point is the centre offset by
        /// Calcf.LengthdirX of xRadius and Calcf.LengthdirY of yRadius at the current angle, all at
        /// z 0. With segments 0 the loop runs once and sets one point.
        /// </summary>
        public static GameObject Ellipse(Vector2 centerPosition, int segments, float segmentWidth,
            float xRadius, float yRadius, Color col, float alpha, bool outline)
        {
            GameObject ellipse = new GameObject("DrawObj_Ellipse");
            LineRenderer lineRenderer = ellipse.AddComponent<LineRenderer>();
            DrawBehavior drawBehavior = ellipse.AddComponent<DrawBehavior>();
            drawBehavior.usingLineRenderer = true;

            string matPath = "UnityTools/Materials/Particles/mat_StandardSurface";
            lineRenderer.material = Resources.Load<Material>(matPath);
            lineRenderer.startWidth = segmentWidth;
            col.a = alpha;
            lineRenderer.startColor = col;
            lineRenderer.endColor = col;
            lineRenderer.positionCount = segments + 1;

            float x, y; float angle = 20;
            for (int i = 0; i < (segments + 1); i++)
            {
                x = centerPosition.x + Calcf.LengthdirX(xRadius, angle);
                y = centerPosition.y + Calcf.LengthdirY(yRadius, angle);

                lineRenderer.SetPosition(i, new Vector3(x, y, 0));
                // Steps from 20 by 360 / segments, so the last point is 360 past the first: 4
                // segments give angles 20, 110, 200, 290 and 380.
                angle += (360f / segments);
            }

            return ellipse;
        }

        /// <summary>
        /// Circular case: the one radius serves as both radii.
        /// </summary>
        public static GameObject Ellipse(Vector2 centerPosition, int segments, float segmentWidth,
            float radius, Color col, float alpha, bool outline)
        {
            return Ellipse(centerPosition, segments, segmentWidth, radius, radius, col, alpha, outline);
        }

        /// <summary>
        /// Adds the DrawBehavior countdown and fade settings to a fresh ellipse.
        /// </summary>
        public static GameObject Ellipse(Vector2 centerPosition, int segments, float segmentWidth,
            float xRadius, float yRadius, Color col, float alpha, bool outline, float lifeSpan, bool fade)
        {
            GameObject ellipse = Ellipse(centerPosition, segments, segmentWidth, xRadius, yRadius, col, alpha, outline);
            DrawBehavior drawBehavior = ellipse.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            return ellipse;
        }

        public static GameObject Ellipse(Vector2 centerPosition, int segments, float segmentWidth,
            float radius, Color col, float alpha, bool outline, float lifeSpan, bool fade)
        {
            return Ellipse(centerPosition, segments, segmentWidth, radius, radius, col, alpha, outline, lifeSpan, fade);
        }

        /// <summary>
        /// Redraws an ellipse on an object that already has a LineRenderer and a DrawBehavior, such
        /// as one from Ellipse, reloading the material and rebuilding every point. Its layout loop
        /// is the same as the one in Ellipse, so both must change together for the two to agree.
        /// </summary>
        public static GameObject SetEllipse(GameObject ellipse, Vector2 centerPosition, int segments, float segmentWidth,
            float xRadius, float yRadius, Color col, float alpha, bool outline)
        {
            LineRenderer lineRenderer = ellipse.GetComponent<LineRenderer>();
            DrawBehavior drawBehavior = ellipse.GetComponent<DrawBehavior>();
            drawBehavior.usingLineRenderer = true;

            string matPath = "UnityTools/Materials/Particles/mat_StandardSurface";
            lineRenderer.material = Resources.Load<Material>(matPath);
            lineRenderer.startWidth = segmentWidth;
            col.a = alpha;
            lineRenderer.startColor = col;
            lineRenderer.endColor = col;
            // Resetting the count to segments + 1 drops any points left from a larger earlier
            // count.
            lineRenderer.positionCount = segments + 1;

            float x, y; float angle = 20;
            for (int i = 0; i < (segments + 1); i++)
            {
                x = centerPosition.x + Calcf.LengthdirX(xRadius, angle);
                y = centerPosition.y + Calcf.LengthdirY(yRadius, angle);

                lineRenderer.SetPosition(i, new Vector3(x, y, 0));
                angle += (360f / segments);
            }

            return ellipse;
        }

        public static GameObject SetEllipse(GameObject ellipse, Vector2 centerPosition, int segments, float segmentWidth,
            float radius, Color col, float alpha, bool outline)
        {
            return SetEllipse(ellipse, centerPosition, segments, segmentWidth, radius, radius, col, alpha, outline);
        }

        /// <summary>
        /// If the object's DrawBehavior has already started, drawLifeSpanMax keeps its earlier
        /// value. Fading divides by that value, and if it was Mathf.Infinity the new life span
        /// never counts down.
        /// </summary>
        public static GameObject SetEllipse(GameObject ellipse, Vector2 centerPosition, int segments, float segmentWidth,
            float xRadius, float yRadius, Color col, float alpha, bool outline, float lifeSpan, bool fade)
        {
            ellipse = SetEllipse(ellipse, centerPosition, segments, segmentWidth, xRadius, yRadius, col, alpha, outline);
            DrawBehavior drawBehavior = ellipse.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            return ellipse;
        }

        public static GameObject SetEllipse(GameObject ellipse, Vector2 centerPosition, int segments, float segmentWidth,
            float radius, Color col, float alpha, bool outline, float lifeSpan, bool fade)
        {
            return SetEllipse(ellipse, centerPosition, segments, segmentWidth, radius, radius, col, alpha, outline, lifeSpan, fade);
        }

        /// <summary>
        /// Shows a circle sprite centred at the position with z 0. Its scale is radius on x and y
        /// and 0 on z through Vector2's conversion, so the drawn size is the sprite's own size
        /// times radius.
        /// </summary>
        public static GameObject Circle(Vector2 centerPosition, float radius,
            Color col, float alpha, bool outline, int sortingOrder)
        {
            GameObject circle = new GameObject("DrawObj_Circle");
            // Added before the SpriteRenderer, which works because Start, where DrawBehavior looks
            // the renderer up, runs later; usingLineRenderer stays false for the sprite path.
            DrawBehavior drawBehavior = circle.AddComponent<DrawBehavior>();
            SpriteRenderer spriteRenderer = circle.AddComponent<SpriteRenderer>();

            string circlePath = "UnityTools/Sprites/Unity/spr_Circle";
            spriteRenderer.sprite = Resources.Load<Sprite>(circlePath);
            col.a = alpha;
            spriteRenderer.color = col;
            spriteRenderer.sortingOrder = sortingOrder;
            circle.transform.position = centerPosition;
            circle.transform.localScale = new Vector2(radius, radius);
            return circle;
        }

        /// <summary>
        /// Sorting order 0 by default.
        /// </summary>
        public static GameObject Circle(Vector2 centerPosition, float radius, Color col, float alpha, bool outline)
        {
            return Circle(centerPosition, radius, col, alpha, outline, 0);
        }

        /// <summary>
        /// Always uses sorting order 0; the overload below takes one.
        /// </summary>
        public static GameObject Circle(Vector2 centerPosition, float radius,
            Color col, float alpha, bool outline, float lifeSpan, bool fade)
        {
            GameObject circle = Circle(centerPosition, radius, col, alpha, outline, 0);
            DrawBehavior drawBehavior = circle.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            return circle;
        }

        public static GameObject Circle(Vector2 centerPosition, float radius,
            Color col, float alpha, bool outline, int sortingOrder, float lifeSpan, bool fade)
        {
            GameObject circle = Circle(centerPosition, radius, col, alpha, outline, sortingOrder);
            DrawBehavior drawBehavior = circle.GetComponent<DrawBehavior>();
            drawBehavior.alpha = new float[] { alpha };
            drawBehavior.drawLifeSpan = lifeSpan;
            drawBehavior.drawFade = fade;
            return circle;
        }

        /// <summary>
        /// Adds a SpriteRenderer to the host and styles it; the host's localScale becomes size on x
        /// and y.
        /// </summary>
        public static void AddSprite(this GameObject hostObject, SpriteType spriteType, float size, Color col, float alpha)
        {
            SpriteRenderer spriteRenderer = hostObject.AddComponent<SpriteRenderer>();
            spriteRenderer.ModifySprite(hostObject, spriteType, size, col, alpha);
        }
        public static void AddSprite(this GameObject hostObject, SpriteType spriteType, float size, Color col, float alpha, int sortingOrder)
        {
            SpriteRenderer spriteRenderer = hostObject.AddComponent<SpriteRenderer>();
            spriteRenderer.ModifySprite(hostObject, spriteType, size, col, alpha, sortingOrder);
        }
        /// <summary>
        /// Needs a SpriteRenderer already on the host, unlike AddSprite, which adds one.
        /// </summary>
        public static void SetSprite(this GameObject hostObject, SpriteType spriteType, float size, Color col, float alpha)
        {
            SpriteRenderer spriteRenderer = hostObject.GetComponent<SpriteRenderer>();
            spriteRenderer.ModifySprite(hostObject, spriteType, size, col, alpha);
        }
        public static void SetSprite(this GameObject hostObject, SpriteType spriteType, float size, Color col, float alpha, int sortingOrder)
        {
            SpriteRenderer spriteRenderer = hostObject.GetComponent<SpriteRenderer>();
            spriteRenderer.ModifySprite(hostObject, spriteType, size, col, alpha, sortingOrder);
        }

        /// <summary>
        /// Styles the renderer and scales the GameObject it sits on.
        /// </summary>
        public static void SetSprite(this SpriteRenderer hostRenderer, SpriteType spriteType, float size, Color col, float alpha)
        {
            hostRenderer.ModifySprite(hostRenderer.gameObject, spriteType, size, col, alpha);
        }
        public static void SetSprite(this SpriteRenderer hostRenderer, SpriteType spriteType, float size, Color col, float alpha, int sortingOrder)
        {
            hostRenderer.ModifySprite(hostRenderer.gameObject, spriteType, size, col, alpha, sortingOrder);
        }

        /// <summary>
        /// Keeps the renderer's current sorting order by passing it back in.
        /// </summary>
        private static void ModifySprite(this SpriteRenderer spriteRenderer, GameObject hostObject, SpriteType spriteType, float size, Color col, float alpha)
        {
            spriteRenderer.ModifySprite(hostObject, spriteType, size, col, alpha, spriteRenderer.sortingOrder);
        }

        /// <summary>
        /// Maps the shape to its sprite path; a value outside the enum leaves sprite null, and the
        /// renderer then shows none.
        /// </summary>
        private static void ModifySprite(this SpriteRenderer spriteRenderer, GameObject hostObject, SpriteType spriteType, float size, Color col, float alpha, int sortingOrder)
        {
            Sprite sprite = null;
            switch (spriteType)
            {
                case SpriteType.Square: sprite = Resources.Load<Sprite>("UnityTools/Sprites/Unity/spr_Square"); break;
                case SpriteType.Circle: sprite = Resources.Load<Sprite>("UnityTools/Sprites/Unity/spr_Circle"); break;
            }
            spriteRenderer.ModifySprite(hostObject, sprite, size, col, alpha, sortingOrder);
        }

        /// <summary>
        /// Final step of every sprite helper: sets the sprite, the colour with the given alpha and
        /// the sorting order, then scales the host to size on x and y and 0 on z.
        /// </summary>
        private static void ModifySprite(this SpriteRenderer spriteRenderer, GameObject hostObject, Sprite sprite, float size, Color col, float alpha, int sortingOrder)
        {
            spriteRenderer.sprite = sprite;
            col.a = alpha;
            spriteRenderer.color = col;
            spriteRenderer.sortingOrder = sortingOrder;
            hostObject.transform.localScale = new Vector2(size, size);
        }
    }
}

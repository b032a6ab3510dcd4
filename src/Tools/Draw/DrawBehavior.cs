/*
 * Runs the lifetime of one drawn shape. Each frame it lowers the life span by Delta.Value(1f),
 * destroys the object at zero, re-reads followed line points and fades the colour with the time
 * left. Draw fills the public fields straight after AddComponent, so Start sees them when it
 * copies the starting span into drawLifeSpanMax.
 */
using UnityEngine;

namespace Tools.Draw
{
    public class DrawBehavior : MonoBehaviour
    {
        public bool usingLineRenderer;

        public float[] alpha;
        public float drawLifeSpan; public float drawLifeSpanMax;
        public bool drawFade;

        public VariableRef<Vector3>[] refPositions = new VariableRef<Vector3>[0];

        private SpriteRenderer spriteRenderer; private LineRenderer lineRenderer;

        private void Start()
        {
            drawLifeSpanMax = drawLifeSpan;
            if (usingLineRenderer)
                lineRenderer = gameObject.GetComponent<LineRenderer>();
            else
                spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        }

        // Update is called once per frame
        private void Update()
        {
            // A maximum of Mathf.Infinity turns off the countdown, the following and the fading
            // alike.
            if (drawLifeSpanMax != Mathf.Infinity)
            {
                // Destroy waits for the end of the frame, so the rest of this Update still runs.
                if (drawLifeSpan <= 0)
                    Destroy(gameObject);

                if (usingLineRenderer && refPositions.Length > 0)
                {
                    lineRenderer.positionCount = refPositions.Length;
                    Vector3[] positionsToSet = new Vector3[refPositions.Length];
                    for (int i = 0; i < refPositions.Length; i++) {
                        try {
                            positionsToSet[i] = refPositions[i].Get();
                        } catch {
                            positionsToSet[i] = lineRenderer.GetPosition(i);
                        }
                    }
                    lineRenderer.SetPositions(positionsToSet);
                }

                if (drawFade && alpha.Length == 1)
                {
                    if (usingLineRenderer) {
                        Color lineCol = lineRenderer.startColor;
                        // Alpha falls in line with the time left: a starting alpha of 0.8 with a
                        // span of 2 gives 0.4 when 1 remains.
                        lineCol.a = drawLifeSpan / drawLifeSpanMax * alpha[0];
                        lineRenderer.startColor = lineCol;
                        lineRenderer.endColor = lineCol;
                    }
                    else {
                        Color col = spriteRenderer.color;
                        col.a = drawLifeSpan / drawLifeSpanMax * alpha[0];
                        spriteRenderer.color = col;
                    }
                }
                drawLifeSpan -= Delta.Value(1f);
            }
        }

        private void OnDestroy()
        {
            if (usingLineRenderer)
                Destroy(lineRenderer.material);
        }
    }
}

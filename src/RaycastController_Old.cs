/*
 * Base class for ray-based collision that turns a BoxCollider2D into rows of ray origins.
 * CreateRayOrigins refreshes a copy of the collider's bounds shrunk by skinWidth, then spreads
 * evenly spaced points along the side facing the given direction, and GetRaycastDirectionVector
 * gives the matching unit vector for the cast.
 */
using Tools;
using UnityEngine;

public class RaycastController_Old : MonoBehaviour
{

  public float skinWidth = .01f;
  public float raySpacing = .15f;

  public LayerMask collisionMask;
  public BoxCollider2D collider;

  internal Bounds bounds;

  /// <summary>
  /// collider is set here (or by Controller2D and its callers), so CreateRayOrigins needs it set and
  /// a BoxCollider2D on the object.
  /// </summary>
  void Start()
  {
    collider = gameObject.GetComponent<BoxCollider2D>();
  }

  public void UpdateRaycastOrigins()
  {
    bounds = collider.bounds;
    // Bounds.Expand changes the total size, so a skin of 0.01 moves each face in by 0.005.
    bounds.Expand(-skinWidth);
  }

  protected Vector2[] CreateRayOrigins(RaycastDirection rayCastDir, int raycastCount)
  {
    UpdateRaycastOrigins();

    Vector2 firstOrigin = Vector2.zero;
    Vector2 lastOrigin = Vector2.zero;
    switch (rayCastDir)
    {
      case RaycastDirection.Left:
        firstOrigin = new Vector2(bounds.min.x, bounds.min.y);
        lastOrigin = new Vector2(bounds.min.x, bounds.max.y);
        break;

      case RaycastDirection.Right:
        firstOrigin = new Vector2(bounds.max.x, bounds.min.y);
        lastOrigin = new Vector2(bounds.max.x, bounds.max.y);
        break;

      case RaycastDirection.Up:
        firstOrigin = new Vector2(bounds.min.x, bounds.max.y);
        lastOrigin = new Vector2(bounds.max.x, bounds.max.y);
        break;

      case RaycastDirection.Down:
        firstOrigin = new Vector2(bounds.min.x, bounds.min.y);
        lastOrigin = new Vector2(bounds.max.x, bounds.min.y);
        break;

      // An unknown direction leaves both ends at the world origin.
      default:
        break;
    }

    // Adding 1 turns the count into the number of gaps, so both corners get a ray: a count of 4
    // gives 5 origins at 0, 0.25, 0.5, 0.75 and 1 of the way along.
    raycastCount = raycastCount + 1;
    Vector2[] result = new Vector2[raycastCount];
    result[0] = firstOrigin;
    // With a count of 0 the array holds one origin, and this line overwrites it with lastOrigin.
    result[raycastCount - 1] = lastOrigin;
    if (raycastCount != 2)
    {
      for (int i = 1; i < raycastCount - 1; i++)
      {
        float percent = (float)i / (raycastCount - 1);
        result[i] = new Vector2(Mathf.Lerp(firstOrigin.x, lastOrigin.x, percent), Mathf.Lerp(firstOrigin.y, lastOrigin.y, percent));
      }
    }

    return result;
  }

  protected Vector2 GetRaycastDirectionVector(RaycastDirection raycastDirection)
  {
    switch (raycastDirection)
    {
      case RaycastDirection.Left:
        return Vector2.left;
      case RaycastDirection.Right:
        return Vector2.right;
      case RaycastDirection.Up:
        return Vector2.up;
      case RaycastDirection.Down:
        return Vector2.down;
      default:
        return Vector2.zero;
    }
  }
}

/*
 * Moves an object by a requested 2D step, cutting the step short at colliders in collisionMask.
 * Move scales the step, trims x with rays cast from the side it moves toward, trims y the same
 * way, then translates once. Both passes take ray origins from the bounds before the move, so the
 * vertical rays do not include the horizontal step.
 */
using Tools;
using UnityEngine;

class ActorController : RaycastController_Old
{
  CollisionInfo collision;

  public void Move(Vector2 moveAmount)
  {
    collision.Reset();
    moveAmount *= Delta.Time();

    // check horizontal collisions
    if (Mathf.Abs(moveAmount.x) > 0)
    {
      CollisionHandling(ref moveAmount);
    }

    // check vertical collisions
    if (Mathf.Abs(moveAmount.y) > 0)
    {
      VerticalCollision(ref moveAmount);
    }

    transform.Translate(moveAmount);
  }

  public void CollisionHandling(ref Vector2 moveAmount)
  {
    // Rays reach skinWidth past the step, with a floor of twice skinWidth: a step of 0.005 with
    // skin 0.01 casts rays 0.02 long.
    float rayLength = Mathf.Abs(moveAmount.x) + skinWidth;
    if (Mathf.Abs(moveAmount.x) < skinWidth)
    {
      rayLength = 2 * skinWidth;
    }

    Debug.Log("x rayLength: " + rayLength);

    RaycastDirection rayCastDir;
    int direction = (int)Mathf.Sign(moveAmount.x);
    if (direction == 1)
    {
      rayCastDir = RaycastDirection.Right;
    }
    else
    {
      rayCastDir = RaycastDirection.Left;
    }

    float width = bounds.size.x;
    float height = bounds.size.y;

    // Enum values below 2 take one ray per raySpacing of height and the rest one per raySpacing of
    // width; a height of 0.6 with spacing 0.15 gives 4, which CreateRayOrigins turns into 5
    // origins.
    int rayCount = (int)rayCastDir < 2 ? (int)(height / raySpacing) : (int)(width / raySpacing);

    var rayOrigins = CreateRayOrigins(rayCastDir, rayCount);

    for (int i = 0; i < rayOrigins.Length; i++)
    {
      RaycastHit2D hit;
      hit = Physics2D.Raycast(rayOrigins[i], GetRaycastDirectionVector(rayCastDir), rayLength, collisionMask);
      if (hit)
      {
        Debug.Log("x hit distance: " + hit.distance);
        // A hit at distance 0 leaves the step and the flags untouched for that ray.
        if (hit.distance != 0)
        {
          // A hit at 0.25 with skin 0.01 while moving left gives -0.24. The nearest hit decides,
          // and the move never grows past the one asked for.
          moveAmount.x = (Mathf.Min(Mathf.Abs(moveAmount.x), hit.distance - skinWidth) * direction);

          Debug.Log("moveAmount.x: " + moveAmount.x);

          collision.left = direction == -1;
          collision.right = direction == 1;

          collision.collided = true;
          collision.lastHit = hit;
        }
      }
    }

    DebugRays(rayCastDir, rayOrigins);
  }

  
  public void VerticalCollision(ref Vector2 moveAmount)
  {
    // Unlike the horizontal pass, the vertical rays are exactly the step long, and the clamp below
    // takes the hit distance with no skin subtracted.
    float rayLength = Mathf.Abs(moveAmount.y);
    Debug.Log("y rayLength: " + rayLength);

    RaycastDirection rayCastDir;
    int direction = (int)Mathf.Sign(moveAmount.y);
    if (direction == 1)
    {
      rayCastDir = RaycastDirection.Up;
    }
    else
    {
      rayCastDir = RaycastDirection.Down;
    }

    float width = bounds.size.x;
    float height = bounds.size.y;

    int rayCount = (int)rayCastDir < 2 ? (int)(height / raySpacing) : (int)(width / raySpacing);

    var rayOrigins = CreateRayOrigins(rayCastDir, rayCount);

    for (int i = 0; i < rayOrigins.Length; i++)
    {
      RaycastHit2D hit;
      hit = Physics2D.Raycast(rayOrigins[i], GetRaycastDirectionVector(rayCastDir), rayLength, collisionMask);
      if (hit)
      {
        Debug.Log("y hit distance: " + hit.distance);
        // The nearest hit decides the move.
        moveAmount.y = (Mathf.Min(Mathf.Abs(moveAmount.y), hit.distance) * direction);
        Debug.Log("moveAmount.y: " + moveAmount.y);


        collision.up = direction == 1;
        collision.down = direction == -1;
        
        collision.collided = true;
        collision.lastHit = hit;
        
      }
    }

    DebugRays(rayCastDir, rayOrigins);
  }

  /// <summary>
  /// Draws each origin's ray as a unit-length line in the cast direction, not at the cast length.
  /// </summary>
  void DebugRays(RaycastDirection rayCastDir, Vector2[] curRays)
  {
    for (int i = 0; i < curRays.Length; i++)
    {
      Debug.DrawRay(curRays[i], GetRaycastDirectionVector(rayCastDir));
    }
  }

  void DebugAllRays(Vector2[] curRays)
  {
    for (int i = 0; i < 4; i++)
    {
      RaycastDirection rayCastDir = (RaycastDirection)i;
      for (int j = 0; j < curRays.Length; j++)
      {
        Debug.DrawRay(curRays[j], GetRaycastDirectionVector(rayCastDir), new Color(i * 65 / 255f, i * 65 / 255f, i * 65 / 255f));
      }
    }
  }

  /// <summary>
  /// Contact record for one Move call: the side flags and collided say which passes hit, and
  /// lastHit holds the last hit that set them.
  /// </summary>
  struct CollisionInfo
  {
    public bool left, right, up, down;
    public bool collided;
    public RaycastHit2D lastHit;
    /// <summary>
    /// Clears the side flags and collided but leaves lastHit from an earlier call.
    /// </summary>
    public void Reset()
    {
      left = right = up = down = false;
      collided = false;
    }
  }
}

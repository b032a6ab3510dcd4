using Tools;
using UnityEngine;

/// <summary>
/// Moves an actor by per-second velocities, stopping at colliders in collisionMask and reporting
/// which sides touched.
/// </summary>
public class Controller2D : RaycastController_Old
{
  public CollisionInfo collisions;

  // CameraFollow reads the collider in its Start, so it is taken before any Start runs.
  void Awake()
  {
    collider = GetComponent<BoxCollider2D>();
    collisions.faceDir = 1;
  }

  public void Move(Vector2 velocity)
  {
    Move(velocity, Vector2.zero, false);
  }

  public void Move(Vector2 velocity, Vector2 input, bool standingOnPlatform)
  {
    Vector2 moveAmount = velocity * Delta.Time();
    collisions.Reset();
    if (moveAmount.x != 0)
    {
      collisions.faceDir = (int)Mathf.Sign(moveAmount.x);
    }

    HorizontalCollisions(ref moveAmount);
    // Probes down even without vertical motion, so a resting actor reports below every frame.
    VerticalCollisions(ref moveAmount);

    if (standingOnPlatform)
    {
      collisions.below = true;
    }

    transform.Translate(moveAmount);
  }

  void HorizontalCollisions(ref Vector2 moveAmount)
  {
    int direction = collisions.faceDir;
    float rayLength = Mathf.Max(Mathf.Abs(moveAmount.x), skinWidth) + skinWidth;
    RaycastDirection rayCastDir = direction == 1 ? RaycastDirection.Right : RaycastDirection.Left;

    UpdateRaycastOrigins();
    var rayOrigins = CreateRayOrigins(rayCastDir, (int)(bounds.size.y / raySpacing));
    for (int i = 0; i < rayOrigins.Length; i++)
    {
      RaycastHit2D hit = Physics2D.Raycast(rayOrigins[i], GetRaycastDirectionVector(rayCastDir), rayLength, collisionMask);
      if (hit)
      {
        moveAmount.x = (hit.distance - skinWidth) * direction;
        rayLength = hit.distance;
        collisions.left = direction == -1;
        collisions.right = direction == 1;
      }
    }
  }

  void VerticalCollisions(ref Vector2 moveAmount)
  {
    int direction = moveAmount.y > 0 ? 1 : -1;
    float rayLength = Mathf.Max(Mathf.Abs(moveAmount.y), skinWidth) + skinWidth;
    RaycastDirection rayCastDir = direction == 1 ? RaycastDirection.Up : RaycastDirection.Down;

    var rayOrigins = CreateRayOrigins(rayCastDir, (int)(bounds.size.x / raySpacing));
    for (int i = 0; i < rayOrigins.Length; i++)
    {
      // Cast from where the horizontal move has taken the actor.
      RaycastHit2D hit = Physics2D.Raycast(rayOrigins[i] + Vector2.right * moveAmount.x, GetRaycastDirectionVector(rayCastDir), rayLength, collisionMask);
      if (hit)
      {
        moveAmount.y = (hit.distance - skinWidth) * direction;
        rayLength = hit.distance;
        collisions.below = direction == -1;
        collisions.above = direction == 1;
      }
    }
  }

  public struct CollisionInfo
  {
    public bool above, below;
    public bool left, right;
    public int faceDir;

    public void Reset()
    {
      above = below = false;
      left = right = false;
    }
  }
}

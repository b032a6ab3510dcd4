/*
 * Each frame, passes the smoothed Horizontal and Vertical axes together as a vector to the
 * inherited Move.
 */
using Tools;
using Tools.Actor;
using Tools.Animals;
using Tools.Identity;
using UnityEngine;

internal class PlayerController_Old : ActorController
{
    private float moveSpeed;
    private float jumpHeight;


    void Update()
    {
        Move(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
    }

}

/*
 * Each frame, sends the smoothed Horizontal and Vertical input axes as one vector to the inherited
 * Move method.
 */
using Tools;
using Tools.Actor;
using Tools.Animals;
using Tools.Identity;
using UnityEngine;

internal class PlayerController : ActorController
{
    private float moveSpeed;
    private float jumpHeight;


    void Update()
    {
        Move(new Vector2(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical")));
    }

}

/*
 * Names the sounds of eight animals, in blocks of seven whose member order matches Sounds.
 */
using UnityEngine;

/// <summary>
/// Values are implicit, so each block starts at a multiple of seven: Turtle_Talk is 5 * 7 + 3 = 38.
/// Bear, Turtle and Kangaroo come in the reverse of their AnimalType order.
/// </summary>
public enum Audio
{
    Penguin_Death,
    Penguin_Hit1,
    Penguin_Hit2,
    Penguin_Talk,
    Penguin_Transform,
    Penguin_Ultimate,
    Penguin_Attack,

    Wolf_Death,
    Wolf_Hit1,
    Wolf_Hit2,
    Wolf_Talk,
    Wolf_Transform,
    Wolf_Ultimate,
    Wolf_Attack,

    Squirrel_Death,
    Squirrel_Hit1,
    Squirrel_Hit2,
    Squirrel_Talk,
    Squirrel_Transform,
    Squirrel_Ultimate,
    Squirrel_Attack,

    Cheetah_Death,
    Cheetah_Hit1,
    Cheetah_Hit2,
    Cheetah_Talk,
    Cheetah_Transform,
    Cheetah_Ultimate,
    Cheetah_Attack,

    Bear_Death,
    Bear_Hit1,
    Bear_Hit2,
    Bear_Talk,
    Bear_Transform,
    Bear_Ultimate,
    Bear_Attack,

    Turtle_Death,
    Turtle_Hit1,
    Turtle_Hit2,
    Turtle_Talk,
    Turtle_Transform,
    Turtle_Ultimate,
    Turtle_Attack,

    Kangaroo_Death,
    Kangaroo_Hit1,
    Kangaroo_Hit2,
    Kangaroo_Talk,
    Kangaroo_Transform,
    Kangaroo_Ultimate,
    Kangaroo_Attack,

    Chameleon_Death,
    Chameleon_Hit1,
    Chameleon_Hit2,
    Chameleon_Talk,
    Chameleon_Transform,
    Chameleon_Ultimate,
    Chameleon_Attack
}

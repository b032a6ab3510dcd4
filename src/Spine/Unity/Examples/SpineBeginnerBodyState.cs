/*
 * Lists three body states, Idle, Running and Jumping, valued 0 to 2.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Spine.Unity.Examples
{
    public enum SpineBeginnerBodyState
    {
        Idle,
        Running,
        Jumping
    }
}

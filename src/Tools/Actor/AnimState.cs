/*
 * Animation states, whose default value Null comes before Idle.
 */
using UnityEngine;

namespace Tools.Actor
{
	public enum AnimState { Null, Idle, Walking, UsingAbility }
}

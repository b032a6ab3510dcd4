/*
 * States an actor can be in, with Active as the default zero value.
 */
using UnityEngine;

namespace Tools.Actor
{
	public enum ActorState { Active, Swimming, Charging, Ability, Stunned, Feared, Dead }
}

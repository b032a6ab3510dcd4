/*
 * Names seven actor stats, from Health at zero to AttackRadius at six.
 */
using UnityEngine;

namespace Tools.Actor
{
	public enum DataVar { Health, MoveSpeed, JumpHeight, Strength, AttackSpeed, AttackRange, AttackRadius }
}

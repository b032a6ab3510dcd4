/*
 * Eight animal kinds, with Null first as the zero default.
 */
using UnityEngine;

namespace Tools.Animals
{
	public enum AnimalType { Null, Penguin, Wolf, Squirrel, Cheetah, Kangaroo, Turtle, Bear, Chameleon }
}

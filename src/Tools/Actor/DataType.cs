/*
 * Two value kinds, Value and ValueMax, with Value as the default.
 */
using UnityEngine;

namespace Tools.Actor
{
	public enum DataType { Value, ValueMax	}
}

/*
 * Four ways to rank targets: near, far, weak or strong.
 */
namespace Tools.Interaction
{
	public enum TargetPriority { Near, Far, Weak, Strong }
}

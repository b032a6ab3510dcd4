/*
 * Three object tags, Player, Enemy and Projectile, valued 0 to 2.
 */
namespace Tools.Identity 
{
    public enum Tag { Player, Enemy, Projectile }
}

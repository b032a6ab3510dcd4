/*
 * Directions a status bar can fill from; Create offsets only the first four.
 */
namespace Tools.StatusBar
{
    public enum StatusBarDir
    {
        Left, Right, Up, Down, Center, Outer,
        Core,
        InverseCore, Radial
    }
}

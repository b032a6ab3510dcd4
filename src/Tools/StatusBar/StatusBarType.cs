/*
 * Bar shapes; GetStatusBarSprite builds a sprite only for Rectangle.
 */
namespace Tools.StatusBar
{
    public enum StatusBarType
    {
        Rectangle, Ellipse, Diamond,
    }
}

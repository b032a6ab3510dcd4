/*
 * Status bar text modes; the builder's shortcut overloads all pass Empty.
 */
namespace Tools.StatusBar
{
    public enum StatusBarTextType
    {
        Empty, ValueOnly, ValueWithMax, Custom,
    }
}

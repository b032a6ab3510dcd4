/*
 * Seventeen colour names in three groups: red to yellow, green to magenta, then gray, black and
 * white.
 */
namespace Tools
{
    public enum ColorType
    {
        Red,
        Tomato,
        OrangeRed,
        Orange,
        DarkOrange,
        Yellow,

        Green,
        Cyan,
        DeepSkyBlueMinus,
        DeepSkyBlue,
        Blue,
        Indigo,
        Purple,
        Magenta,

        Gray,
        Black,
        White
    }
}

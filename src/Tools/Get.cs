/*
 * Maps each ColorType value to a fixed Color by dividing 0–255 channel values by 255, so Unity
 * gets components in its 0–1 range; Set.SetColor uses it to tint sprites.
 */
using UnityEngine;

namespace Tools
{
    /// <summary>
    ///     Color Wheel -- Rainbow Cycle
    ///     
    ///     red → tomato → orangeRed → orange → darkOrange → yellow → green →
    ///     Cyan → DeepSkyBlueMinus → DeepSkyBlue → blue → indigo → purple → magenta
    /// </summary>
    public static class Get // Gets Value(s) in GameObject's Components
    {
        /// <summary>
        /// Builds a new Color struct on each call, so a caller can change the result without
        /// affecting later calls.
        /// </summary>
        public static Color Color(ColorType newColor)
        {
            switch (newColor)
            {
                case ColorType.Red:
                    return new Color((255f / 255f), (0f / 255f), (0f / 255f));

                case ColorType.Tomato:
                    // Each channel is written as n/255 so the byte value stays readable; the
                    // 99f/255f green channel of Tomato becomes about 0.388.
                    return new Color((255f / 255f), (99f / 255f), (71f / 255f));

                case ColorType.OrangeRed:
                    return new Color((255f / 255f), (69f / 255f), (0f / 255f));

                case ColorType.Orange:
                    return new Color((255f / 255f), (165f / 255f), (0f / 255f));

                case ColorType.DarkOrange:
                    return new Color((255f / 255f), (140f / 255f), (0f / 255f));

                case ColorType.Yellow:
                    return new Color((255f / 255f), (255f / 255f), (0f / 255f));

                case ColorType.Green:
                    return new Color((0f / 255f), (255f / 255f), (0f / 255f));

                case ColorType.Cyan:
                    return new Color((0f / 255f), (255f / 255f), (255f / 255f));

                case ColorType.DeepSkyBlueMinus:
                    return new Color((0f / 255f), (0f / 255f), (255f / 255f));

                case ColorType.DeepSkyBlue:
                    return new Color((0f / 255f), (191f / 255f), (255f / 255f));

                case ColorType.Blue:
                    return new Color((0f / 255f), (0f / 255f), (255f / 255f));

                case ColorType.Indigo:
                    return new Color((75f / 255f), (0f / 255f), (130f / 255f));

                case ColorType.Purple:
                    return new Color(0.5f, (0f / 255f), 0.5f);

                case ColorType.Magenta:
                    return new Color((255f / 255f), (0f / 255f), (255f / 255f));

                case ColorType.Gray:
                    return new Color(0.5f, 0.5f, 0.5f);

                case ColorType.Black:
                    return new Color((0f / 255f), (0f / 255f), (0f / 255f));

                case ColorType.White:
                    return new Color((255f / 255f), (255f / 255f), (255f / 255f));

                // Any value with no case here, such as an integer cast to ColorType outside the
                // listed members, logs a message and returns a Color whose components are all -1,
                // so the caller gets a value rather than an exception.
                default:
                    Debug.Log("Invalid Color Type!");
                    return new Color(-1f, -1f, -1f);
            }
        }
    }
}

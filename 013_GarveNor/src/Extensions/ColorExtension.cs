/*
 * Converts between System.Drawing colours and packed 32-bit ARGB values, including parsing
 * "#"-prefixed hex strings.
 */
using System.Drawing;
using GarveNor.CodeContracts;

namespace GarveNor.Extensions
{
    public static class ColorExtension
    {
        public static uint ToUint(this Color c)
        {
            return (uint)c.ToArgb();
        }

        public static Color ToColor(this uint color)
        {
            return Color.FromArgb((int)color);
        }

        public static uint ToColorUint(this string colorString)
        {
            Guard.IsNotNullOrWhiteSpace(colorString, nameof(colorString));
            Guard.StringStartsWith(colorString, "#", nameof(colorString));
            // Every "#" is removed, and the hex text is read as a signed int. "#FF112233"
            // therefore yields a negative int, which becomes the uint 0xFF112233. With only six
            // digits, the alpha is zero.
            var argbValue = int.Parse(colorString.Replace("#", ""), System.Globalization.NumberStyles.HexNumber);
            var color = Color.FromArgb(argbValue);
            return color.ToUint();
        }
    }
}

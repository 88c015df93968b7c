/*
 * Conversion from red, green and blue ints to a uint color value, and from such a uint to
 * System.Drawing.Color.
 */
using System.Drawing;
using GarveNor.Extensions;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.Utils;

namespace DraneNia.JalvaVex.Conversion.Contracts.Utils
{
    /// <summary>
    /// The contract of the TortetraTortetraConversionUtils service.
    /// </summary>
    public interface ITortetraConversionUtils
    {
        uint ColorToUint(int red, int green, int blue);
        Color ToColor(uint drawColor);
    }
}

/*
 * Converts between RGB components and packed unsigned colour values through shared extension
 * methods. Alpha is fixed at 255, and Color.FromArgb rejects components outside 0–255.
 */
using System.Drawing;
using GarveNor.Extensions;
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.Utils;

namespace DraneNia.JalvaVex.Conversion.Implementation.Utils;

internal sealed class TortetraTortetraConversionUtils : ITortetraConversionUtils, IJalvaVexService
{
    public uint ColorToUint(int red, int green, int blue)
    {
        var color = Color.FromArgb(255, red, green, blue);
        return color.ToUint();
    }

    public Color ToColor(uint drawColor)
    {
        return drawColor.ToColor();
    }
}

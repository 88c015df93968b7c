/*
 * Calculates reinforcement positions for a circular section from bar count, cover and diameters.
 * The center is optional. StirrupShapePartsCount is write-only and is set on the calculator rather
 * than passed to Calculate.
 */
namespace ZalraVanProperties.Model.Abstract.ReinfPositions
{
    using System;
    using System.Windows;
    using ZalraVanProperties.Model.Abstract.Layouts;

    public interface IXEP_ReinfPositionCalculatorCircle
    {
        int StirrupShapePartsCount { set; }
        IXEP_LayoutReinfPositions Calculate(Int32 barCount, Double cover, Double stirrupDiam, Double barDiam, Double circleDiam, Point? center = null);
    }
}

/*
 * Computes stirrup outlines as lists of points. Init takes a rectangle type nested in the
 * reinforcement positions calculator, together with the cover, and the calculation relies on both.
 * Corners can be rounded or left sharp.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using ZalraVanProperties.Model.Concrete.ReinfPosition;

    public interface IXEP_StirrupsPositionsCalculator
    {
        void Init(XEP_ReinfPositionsCalculator.XEP_Rectangle cssShape, IXEP_CoverData cover);
        List<List<Point>> CalculateStirrupsPositions(IXEP_StirrupsData shearData, Boolean bRoundedCorners);
    }
}

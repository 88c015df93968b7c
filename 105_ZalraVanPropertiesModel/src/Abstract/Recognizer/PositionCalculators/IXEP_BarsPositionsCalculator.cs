/*
 * Computes bar positions as lists of points from longitudinal and shear data. Init supplies the
 * cross-section shape manager that the calculation relies on, so it must be called before
 * CalculateBarsPositions.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators
{
    using System.Collections.Generic;
    using System.Windows;

    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

    public interface IXEP_BarsPositionsCalculator
    {
        void Init(IXEP_ShapeManager cssShapeManager);
        List<List<Point>> CalculateBarsPositions(IXEP_LongitudinalLayoutData longData, IXEP_ShearReinforcementLayoutData shearData);
    }
}

/*
 * Recomputes all reinforcement positions of a layout for the given cross-section shapes and
 * returns them as a positions object.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators
{
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.Layouts;

    public interface IXEP_ReinfPositionsCalculator
    {
        IXEP_LayoutReinfPositions RecalculateLayoutPositions(IXEP_ReinforcementLayout layout, IXEP_ShapeManager cssShapeManager);
    }
}

/*
 * Holds the shape manager and the layout manager together. RecalculatePositions takes no input, so
 * it works from these two held objects.
 */
namespace ZalraVanProperties.Model.Abstract.Shared
{
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;

    public interface IZalraVanPropertiesManager
    {
        void RecalculatePositions();

        IXEP_ShapeManager ShapeManager { get; set; }
        IXEP_ReinforcementLayoutManger LayoutManager { get; set; }
    }
}

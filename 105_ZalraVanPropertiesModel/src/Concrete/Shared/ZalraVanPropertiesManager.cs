/*
 * Keeps the shape manager and the layout manager together so positions can be recalculated from
 * one place; both can be replaced after construction.
 */
namespace ZalraVanProperties.Model.Concrete.Shared
{
    #region using

    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using ZalraVanProperties.Model.Abstract.Shared;

    #endregion using

    public class ZalraVanPropertiesManager : IZalraVanPropertiesManager
    {
        public ZalraVanPropertiesManager(
            IXEP_ShapeManager shapeManager,
            IXEP_ReinforcementLayoutManger layout)
        {
            ShapeManager = shapeManager;
            LayoutManager = layout;
        }

        #region ConcreteSectionData

        public IXEP_ShapeManager ShapeManager { get; set; }

        #endregion ConcreteSectionData

        public IXEP_ReinforcementLayoutManger LayoutManager { get; set; }

        public void RecalculatePositions()
        {
            // Only the layout manager's active layout is updated, against whichever shape manager
            // is set at the time of the call.
            LayoutManager.ActiveLayout.RecalculatePositions(ShapeManager);
        }
    }
}

/*
 * Registers this drawing module's types with the Unity container, so that resolving a drawing
 * interface yields its OBVOLOR implementation. The helper services for pens, brushes, colours,
 * converters, bounds and the drawing context go through RegisterType. Every entity drawer goes
 * through RegisterSingleton, from the concrete shape, bars, stirrups and cover to axes, selections
 * and grid lines. Initialize only calls InitializeOnlyTypes, so loading the module through Prism
 * performs these registrations and nothing else.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using XEP_Prism.Implementation;
using BeldaNia.Entity4Draw.Abstract.CrossSection;
using BeldaNia.Entity4Draw.Concrete.CrossSection;
using BeldaNia.Entity4Draw.Abstract.Cover;
using BeldaNia.Entity4Draw.Concrete.Cover;
using BeldaNia.Entity4Draw.Concrete.BarsInLayer;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using BeldaNia.Entity4Draw.Concrete.Stirrups;
using BeldaNia.Entity4Draw.Abstract.Stirrups;
using BeldaNia.Entity4Draw.Abstract.Shared;
using BeldaNia.Entity4Draw.Concrete.Shared;
using BeldaNia.Entity4Draw.Concrete.FreeBars;
using BeldaNia.Entity4Draw.Abstract.FreeBars;
using BeldaNia.Entity4Draw.Concrete.Axis;
using BeldaNia.Entity4Draw.Abstract.Axis;
using BeldaNia.Entity4Draw.Abstract.FreeStirrups;
using BeldaNia.Entity4Draw.Concrete.FreeStirrups;
using BeldaNia.Entity4Draw.Abstract.Selection;
using BeldaNia.Entity4Draw.Concrete.Selection;
using BeldaNia.Entity4Draw.Abstract.Grid;
using BeldaNia.Entity4Draw.Concrete.Grid;
using BeldaNia.Entity4Draw.Abstract.General;
using BeldaNia.Entity4Draw.Concrete.General;
using BeldaNia.Entity4Draw.Abstract.BoundsHelp;
using BeldaNia.Entity4Draw.Concrete.BoundsHelp;

namespace BeldaNia.Entity4Draw.Module
{
    /// <summary>
    /// Prism's module catalog identifies the module by this ModuleName, so any catalog entry or
    /// dependency naming it must match the string exactly.
    /// </summary>
    [Module(ModuleName = "BeldaNiaEntity4DrawModule")]
    public class BeldaNiaEntity4DrawModule : XEP_Module
    {
        /// <summary>
        /// The container is handed to XEP_Module, whose helpers the registrations below rely on.
        /// </summary>
        public BeldaNiaEntity4DrawModule(IUnityContainer container)
            : base(container)
        {
        }

        /// <summary>
        /// Public and kept apart from Initialize, so the mappings can be set up without any other
        /// module start-up work.
        /// </summary>
        public override void InitializeOnlyTypes()
        {
            // Each interface is the key callers resolve by, and it maps to an implementation
            // carrying the OBVOLOR prefix.
            RegisterType<IXEP_DrawPenHelp, OBVOLOR_DrawPenHelp>();
            RegisterType<IXEP_DrawBrushHelp, OBVOLOR_DrawBrushHelp>();
            RegisterType<IXEP_DrawColorHelp, OBVOLOR_DrawColorHelp>();
            RegisterType<IXEP_DrawConventors, OBVOLOR_DrawConventors>();
            RegisterType<IXEP_BoundsHelper, OBVOLOR_BoundsHelper>();
            RegisterType<IXEP_Entity4DrawContext, OBVOLOR_Entity4DrawContext>();

            // RegisterSingleton starts here; the six RegisterType mappings above cover the helper
            // services.
            RegisterSingleton<IXEP_ConcreteShapeEntity4Draw, OBVOLOR_ConcreteShapeEntity4Draw>();
            RegisterSingleton< IXEP_BarsInLayersEntity4Draw, OBVOLOR_BarsInLayersEntity4Draw>();
            RegisterSingleton<IXEP_BarsInLayersTextEntity4Draw, OBVOLOR_BarsInLayersTextEntity4Draw>();
            RegisterSingleton<IXEP_StirrupEntity4Draw, OBVOLOR_StirrupEntity4Draw>();
            RegisterSingleton<IXEP_StirrupTextEntity4Draw, OBVOLOR_StirrupTextEntity4Draw>();
            RegisterSingleton<IXEP_StirrupTextCircleEntity4Draw, OBVOLOR_StirrupTextCircleEntity4Draw>();

            // Cover drawers come as a rectangle, rectangle text and circle text; the cover circle
            // itself is registered further down with the later drawers.
            RegisterSingleton<IXEP_CoverRectangleEntity4Draw, OBVOLOR_CoverRectangleEntity4Draw>();
            RegisterSingleton<IXEP_CoverTextRectangleEntity4Draw, OBVOLOR_CoverTextRectangleEntity4Draw>();
            RegisterSingleton<IXEP_CoverTextCircleEntity4Draw, OBVOLOR_CoverTextCircleEntity4Draw>();

            RegisterSingleton<IXEP_BarsInLayerCircleTextEntity4Draw, OBVOLOR_BarsInLayerCircleTextEntity4Draw>();

            RegisterSingleton<IXEP_FreeBarsEntity4Draw, OBVOLOR_FreeBarsEntity4Draw>();

            RegisterSingleton<IXEP_HorizontalAxisEntity4Draw, OBVOLOR_HorizontalAxisEntity4Draw>();
            RegisterSingleton<IXEP_HorizontalAxisTextEntity4Draw, OBVOLOR_HorizontalAxisTextEntity4Draw>();

            RegisterSingleton<IXEP_VerticalAxisEntity4Draw, OBVOLOR_VerticalAxisEntity4Draw>();
            RegisterSingleton<IXEP_VerticalAxisTextEntity4Draw, OBVOLOR_VerticalAxisTextEntity4Draw>();
            RegisterSingleton<IXEP_ConcreteShapePointsEntity4Draw, OBVOLOR_ConcreteShapePointsEntity4Draw>();
            RegisterSingleton<IXEP_CoverCircleEntity4Draw, OBVOLOR_CoverCircleEntity4Draw>();
            RegisterSingleton<IXEP_OffsetShapeEntity4Draw, OBVOLOR_OffsetShapeEntity4Draw>();
            RegisterSingleton<IXEP_FreeStirrupsEntity4Draw, OBVOLOR_FreeStirrupsEntity4Draw>();
            RegisterSingleton<IXEP_PointSelectionEntity4Draw, OBVOLOR_PointSelectionEntity4Draw>();
            RegisterSingleton<IXEP_FreeStirrupSelectionEntity4Draw, OBVOLOR_FreeStirrupSelectionEntity4Draw>();
            RegisterSingleton<IXEP_BarsInLayerSelectionEntity4Draw, OBVOLOR_BarsInLayerSelectionEntity4Draw>();
            RegisterSingleton<IXEP_LayoutStirrupSelectionEntity4Draw, OBVOLOR_LayoutStirrupSelectionEntity4Draw>();
            RegisterSingleton<IXEP_GridLines4Draw, OBVOLOR_GridLines4Draw>();
            RegisterSingleton<IXEP_GridLinesText4Draw, OBVOLOR_GridLinesTextEntity4Draw>();
        }

        /// <summary>
        /// Prism calls this when the module loads; it delegates entirely to InitializeOnlyTypes, so
        /// any start-up work added here stays out of the type-only setup.
        /// </summary>
        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
    }
}

/*
 * Wires the section drawing module into the Unity container and Prism regions through helper
 * methods inherited from XEP_Module. InitializeOnlyTypes maps each interface the drawing code asks
 * for to one implementation. That covers controllers, draw helpers for bars, stirrups, cover,
 * axes, grid lines and selection, settings, tooltip view models and a mouse-position calculator.
 * Three of these (the controller manager, the drawing settings and the tooltip service) go through
 * RegisterSingleton and the rest through RegisterType. Initialize runs the same type mappings,
 * then attaches the main section view, the settings view and the tooltip views to their named
 * regions.
 */
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Unity;
using ZalraVan.Model.Abstract.Setting;
using ZalraVan.Model.Concrete.Setting;
using RalviFen.Section.Abstract.Callbacks;
using RalviFen.Section.Abstract.Controllers;
using RalviFen.Section.Abstract.DrawingHelper.Axis;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Abstract.DrawingHelper.Cover;
using RalviFen.Section.Abstract.DrawingHelper.CrossSection;
using RalviFen.Section.Abstract.DrawingHelper.FreeBars;
using RalviFen.Section.Abstract.DrawingHelper.FreeStirrups;
using RalviFen.Section.Abstract.DrawingHelper.General;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Abstract.DrawingHelper.Selection;
using RalviFen.Section.Abstract.DrawingHelper.Stirrups;
using RalviFen.Section.Abstract.Services;
using RalviFen.Section.Abstract.Shared;
using RalviFen.Section.Abstract.Tooltip;
using RalviFen.Section.Concrete.Callbacks;
using RalviFen.Section.Concrete.Controllers;
using RalviFen.Section.Concrete.DrawingHelper.Axis;
using RalviFen.Section.Concrete.DrawingHelper.BarsInLayer;
using RalviFen.Section.Concrete.DrawingHelper.Cover;
using RalviFen.Section.Concrete.DrawingHelper.CrossSection;
using RalviFen.Section.Concrete.DrawingHelper.FreeBars;
using RalviFen.Section.Concrete.DrawingHelper.FreeStirrups;
using RalviFen.Section.Concrete.DrawingHelper.General;
using RalviFen.Section.Concrete.DrawingHelper.Grid;
using RalviFen.Section.Concrete.DrawingHelper.GridLines;
using RalviFen.Section.Concrete.DrawingHelper.Selection;
using RalviFen.Section.Concrete.DrawingHelper.Stirrups;
using RalviFen.Section.Concrete.Services;
using RalviFen.Section.Concrete.Shared;
using RalviFen.Section.Concrete.Tooltip;
using RalviFen.Section.Views;
using RalviFen.Section.Views.ToolTips;
using XEP_Prism.Implementation;

namespace RalviFen.Section.Module
{
    /// <summary>
    /// Section drawing region
    /// </summary>
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "RalviFenSectionModule")]
    public class RalviFenSectionModule : XEP_Module
    {
        /// <summary>
        /// creates new instance of <see cref="RalviFenSectionModule"/>
        /// </summary>
        /// <param name="container">Unity container</param>
        /// <param name="regionManager">Prism region manager</param>
        public RalviFenSectionModule(IUnityContainer container, IRegionManager regionManager) :
            base(container, regionManager)
        {
        }

        /// <summary>
        ///     Init module, register all only necesery services
        /// </summary>
        public override void InitializeOnlyTypes()
        {
            //Callbacks
            RegisterType<IXEP_DrawingCallbacks, OBVOLOR_DrawingCallbacks>();

            // specialized controllers
            RegisterType<IXEP_UnrecognizedController, OBVOLOR_UnrecognizedController>();
            // Each interface has exactly one implementation here, some with the OBVOLOR_ prefix
            // and some with XEP_. Changing one mapping changes the controller used everywhere that
            // interface is resolved from this container.
            RegisterType<IXEP_RectangleFreeController, XEP_RectangleFreeController>();
            RegisterType<IXEP_RectangleRecognizedController, OBVOLOR_RectangleRecognizedController>();
            RegisterType<IXEP_CircularRecognizedController, XEP_CircularRecognizedController>();
            RegisterType<IXEP_TRecognizedController, XEP_TRecognizedController>();
            RegisterType<IXEP_LRecognizedController, XEP_LRecognizedController>();
            RegisterType<IXEP_CircleFreeController, OBVOLOR_CircleFreeController>();

            // helpers for drawing barInLayers
            RegisterType<IXEP_BarsInLayersDrawHelp, OBVOLOR_BarsInLayersDrawHelp>();
            // Text helpers are registered apart from the shape helpers, so the text drawing for an
            // element can be swapped without touching its outline drawing.
            RegisterType<IXEP_BarsInLayersTextDrawHelp, OBVOLOR_BarsInLayersTextDrawHelp>();

            // helpers for drawing rectangle
            RegisterType<IXEP_ConcreteShapeDrawHelp, OBVOLOR_ConcreteShapeDrawHelp>();

            // helpers for drawing rectangle areas
            RegisterType<IXEP_StirrupsDrawHelp, OBVOLOR_StirrupsDrawHelp>();
            RegisterType<IXEP_StirrupsTextDrawHelp, OBVOLOR_StirrupsTextDrawHelp>();
            RegisterType<IXEP_StirrupsCircleTextDrawHelp, OBVOLOR_StirrupsCircleTextDrawHelp>();

            // helpers for drawing cover
            RegisterType<IXEP_CoverShapeRectangleDrawHelp, OBVOLOR_CoverShapeRectangleDrawHelp>();
            // Cover has separate rectangle and circle pairs, each with a shape helper and a text
            // helper.
            RegisterType<IXEP_CoverTextRectangleDrawHelp, OBVOLOR_CoverTextRectangleDrawHelp>();
            RegisterType<IXEP_CoverShapeCircleDrawHelp, OBVOLOR_CoverShapeCircleDrawHelp>();
            RegisterType<IXEP_CoverTextCircleDrawHelp, OBVOLOR_CoverTextCircleDrawHelp>();

            // helpers for drawing free bars
            RegisterType<IXEP_BarsInLayersCircleTextDrawHelp, OBVOLOR_BarsInLayersCircleTextDrawHelp>();
            // The free bars helper is registered next to the circle-text helper for bars in
            // layers, which sits under the free bars heading.
            RegisterType<IXEP_FreeBarsDrawHelp, OBVOLOR_FreeBarsDrawHelp>();

            // helper for drawing free stirrups
            RegisterType<IXEP_OffsetShapeDrawHelp, OBVOLOR_OffsetShapeDrawHelp>();

            // helpers for drawing axis
            RegisterType<IXEP_HorizontalAxisShapeDrawHelp, OBVOLOR_HorizontalAxisShapeDrawHelp>();
            // Axis drawing is split into horizontal and vertical variants, each with a shape
            // helper and a text helper.
            RegisterType<IXEP_HorizontalAxisTextDrawHelp, OBVOLOR_HorizontalAxisTextDrawHelp>();
            RegisterType<IXEP_VerticalAxisShapeDrawHelp, OBVOLOR_VerticalAxisShapeDrawHelp>();
            RegisterType<IXEP_VerticalAxisTextDrawHelp, OBVOLOR_VerticalAxisTextDrawHelp>();

            // help for drawing reinforcement point
            RegisterType<IXEP_ConcreteShapePointsDrawHelp, OBVOLOR_ConcreteShapePointsDrawHelp>();

            // helps for drawing free stirrups
            RegisterType<IXEP_FreeStirrupsDrawHelp, OBVOLOR_FreeStirrupsDrawHelp>();

            // drawings for draw selection
            RegisterType<IXEP_PointSelectionDrawHelp, OBVOLOR_PointSelectionDrawHelp>();
            // Selection drawing has one helper per selectable kind: points, free stirrups, bars in
            // layer and layout stirrups.
            RegisterType<IXEP_FreeStirrupSelectionDrawHelp, OBVOLOR_FreeStirrupSelectionDrawHelp>();
            RegisterType<IXEP_BarsInLayerSelectionDrawHelp, OBVOLOR_BarsInLayerSelectionDrawHelp>();
            RegisterType<IXEP_LayoutStirrupSelectionDrawHelp, OBVOLOR_LayoutStirrupSelectionDrawHelp>();

            // controller manager
            RegisterSingleton<IXEP_ControllerManager, OBVOLOR_ControllerManager>();

            // help for draw grid lines
            RegisterType<IXEP_GridLinesShapeDrawHelp, OBVOLOR_GridLinesShapeDrawHelp>();
            // The grid lines helpers draw the grid whose GridSize and GridDivide the section view
            // model updates from setting-change events.
            RegisterType<IXEP_GridLinesTextDrawHelp, OBVOLOR_GridLinesTextDrawHelp>();

            // setting manager
            RegisterSingleton<IXEP_DrawingSettings, XEP_DrawingSettings>();
            RegisterType<IXEP_DrawingSetting, XEP_DrawingSettingBase>();
            // When a setting-change payload arrives, the section view model applies GridSize and
            // GridDivide only when they are above 0.0. A payload left at its default of 0.0
            // therefore keeps the current values. A GridSize of 5.0 is raised to the view model's
            // minimum of 20.0 before the grid is recalculated.
            RegisterType<IXEP_DrawingSettingGrid, XEP_DrawingSettingGrid>();

            // tooltip view models
            RegisterType<IXEP_LayerBarToolTipViewModel, OBVOLOR_LayerBarToolTipViewModel>();
            // The free bar tooltip view model searches every free bar group for a bar whose ID
            // matches the hit geometry. It also requires the bar's Y and Z to match the X and Y of
            // that geometry's bounds center. If none match, it clears its data instead of showing
            // the tooltip.
            RegisterType<IXEP_FreeBarToolTipViewModel, OBVOLOR_FreeBarToolTipViewModel>();
            RegisterType<IXEP_ShapePointToolTipViewModel, OBVOLOR_ShapePointToolTipViewModel>();
            RegisterType<IXEP_MousePositionOnCrossSectionViewModel, OBVOLOR_MousePositionOnCrossSectionViewModel>();
            RegisterType<IXEP_ToolTipSettingViewModel, OBVOLOR_ToolTipSettingViewModel>();
            // The context's Clear resets ActPoint to (0, 0) and sets HitTest and RealPosCalculator
            // to null. HitTest must be set again before a tooltip view model reads
            // HitTest.VisualItem from it.
            RegisterType<IXEP_HandleMouseMoveToolTipContext, OBVOLOR_HandleMouseMoveToolTipContext>();

            // helper to calculate mouse position to real position
            RegisterType<IXEP_MousePos2RealPosCalculator, OBVOLOR_MousePos2RealPosCalculator>();

            // drawing ui tool tip service
            RegisterSingleton<IRalviFenToolTipService, RalviFenToolTipService>();
        }

        /// <summary>
        /// Initialize module, register all services
        /// </summary>
        public override void Initialize()
        {
            // Initialize calls InitializeOnlyTypes, so the interface mappings are the same as when
            // only the types are registered. The views are then registered with their regions
            // after those mappings.
            InitializeOnlyTypes();

            //Basic view
            RegisterViewWithRegion<RalviFenSectionView>("RalviFen.Section_sectionDrawer");
            // Each view is bound to a region by its exact name string. The host layout has to
            // declare a region with the same name for the view to appear.
            RegisterViewWithRegion<XEP_DrawingSettingView>("RalviFen.Section_sectionDrawerSetting");

            // Every tooltip kind gets its own region, so each can be placed and shown
            // independently of the others.
            RegisterViewWithRegion<RalviFenTooltipView>("RalviFen.Section_drawingUITooltipView");
            RegisterViewWithRegion<XEP_FreeBarToolTipView>("RalviFen.Section_drawingUIFreeBarToolTipView");
            RegisterViewWithRegion<XEP_LayerBarToolTipView>("RalviFen.Section_drawingUILayerBarToolTipView");
            RegisterViewWithRegion<XEP_MousePosToolTipView>("RalviFen.Section_drawingUIMousePosToolTipView");
            RegisterViewWithRegion<XEP_ShapePointToolTipView>("RalviFen.Section_drawingUIShapePointToolTipView");
        }
    }
}

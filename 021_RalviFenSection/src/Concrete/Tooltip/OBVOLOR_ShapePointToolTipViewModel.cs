/*
 * Shows the position of a concrete shape point when the pointer hits the shape-points visual. The
 * coordinates are read from the hit geometry, not from the pointer or the model.
 */
using System.Windows;
using System.Windows.Media;
using PrideLor.Extensions;
using PrideLor.Info;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_DrawFramework.Shared.Abstract;
using XEP_DrawFramework.Shared.Infrastructure;
using RalviFen.Section.Abstract.Tooltip;
using RalviFen.Section.ResTrans;
using XEP_SectionCheckInterfaces;

namespace RalviFen.Section.Concrete.Tooltip
{
    public class OBVOLOR_ShapePointToolTipViewModel : OBVOLOR_ToolTipViewModelBase, IXEP_ShapePointToolTipViewModel
    {
        #region Constructor
        //***********************************************************
        public OBVOLOR_ShapePointToolTipViewModel(IXEP_AplicationInfo appInfo, IZalraVanManager manager) : base(XEP_DrawFrameworkConstants.c_entity4DrawCssShapePoints, appInfo, manager)
        {
            Descri = Language.ACT_POINT;
        }
        #endregion

        #region Overrides
        //***********************************************************
        protected override void PrepareToolTip(IXEP_HandleMouseMoveToolTipContext context)
        {
            // The centre of the hit geometry's bounds is used, so the tooltip shows the same
            // coordinates anywhere over that point's visual.
            var actPoint = context.HitTest.VisualItem.BaseGeo.Geometry.Bounds.GetCenter();

            IsVisible = true;
            // X maps to PosY and Y to PosZ, matching the bar tooltip.
            PosY = actPoint.X;
            PosZ = actPoint.Y;
        }
        #endregion

    }
}

/*
 * Shows the model coordinates under the pointer while it is over the cross-section shape or the
 * mouse-tracking visual. Unlike the other tooltip view models, it ignores the hit geometry and
 * converts the raw pointer position through the context's calculator.
 */
using System.Windows;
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
    public class OBVOLOR_MousePositionOnCrossSectionViewModel : OBVOLOR_ToolTipViewModelBase, IXEP_MousePositionOnCrossSectionViewModel
    {
        #region Constructor
        //***********************************************************
        public OBVOLOR_MousePositionOnCrossSectionViewModel(IXEP_AplicationInfo appInfo, IZalraVanManager manager)
            : base(XEP_DrawFrameworkConstants.c_entity4DrawCssShape, appInfo, manager)
        {
            Descri = Language.ACT_POINT;
            // Adds the mouse-tracking visual as a second name for this view model, alongside the
            // shape name passed to the base.
            AddAdditionalVisualNames(XEP_DrawFrameworkConstants.s_Entity4MouseTracking);      
        }
        #endregion

        #region Overrides
        //***********************************************************
        protected override void PrepareToolTip(IXEP_HandleMouseMoveToolTipContext context)
        {
            // Relies on the service having set the calculator's Transformator first; otherwise
            // CalculateRealPoint throws InvalidOperationException.
            var realPoint = context.RealPosCalculator.CalculateRealPoint(context.ActPoint);
            var actPoint = realPoint;

            IsVisible = true;
            // X maps to PosY and Y to PosZ, as in the other tooltips.
            PosY = actPoint.X;
            PosZ = actPoint.Y;
        }
        #endregion

    }
}

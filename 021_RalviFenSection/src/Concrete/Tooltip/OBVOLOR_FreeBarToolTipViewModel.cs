using System.Windows;
using PrideLor.Extensions;
using PrideLor.Info;
using PrideLor.Math;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Shared;
using RalviFen.Section.Abstract.Tooltip;
using RalviFen.Section.ResTrans;

namespace RalviFen.Section.Concrete.Tooltip
{
    /// <summary>
    /// view model for free bar tool tip
    /// </summary>
    public class OBVOLOR_FreeBarToolTipViewModel : OBVOLOR_ToolTipViewModelBase, IXEP_FreeBarToolTipViewModel
    {
        /// <summary>
        /// creates new instance of <see cref="OBVOLOR_FreeBarToolTipViewModel"/>
        /// </summary>
        /// <param name="appInfo"><see cref="IXEP_AplicationInfo"/></param>
        /// <param name="manager"><see cref="IZalraVanManager"/></param>
        public OBVOLOR_FreeBarToolTipViewModel(IXEP_AplicationInfo appInfo, IZalraVanManager manager) : base("OBVOLOR_DrawFramework_entity4DrawFreeBars", appInfo, manager)
        {
            // The description label is fixed at construction time and uses the resource culture
            // active at that moment.
            Descri = Language.ACT_POINT;
        }

        /// <summary>
        /// evaluate passed parameter for information in tool tip
        /// </summary>
        /// <param name="context"><see cref="IXEP_HandleMouseMoveToolTipContext"/></param>
        protected override void PrepareToolTip(IXEP_HandleMouseMoveToolTipContext context)
        {
            IXEP_FreeBar foundBar = null;
            // The bounding-box centre of the hit geometry is used as the bar position for the
            // coordinate check below.
            Point actCenter = context.HitTest.VisualItem.BaseGeo.Geometry.Bounds.GetCenter();
            #region searching free bar

            foreach (IXEP_FreeBars item in m_manager.Manager4BarsFree.Items.Values)
            {
                foreach (IXEP_FreeBar bar in item.Items.Values)
                {
                    if (bar.ID != context.HitTest.VisualItem.BaseGeo.ID)
                        continue;

                    // The ID alone is not enough; the bar's Y and Z must also match the hit
                    // centre's X and Y.
                    if (bar.Y.CompareDouble(actCenter.X) &&
                        bar.Z.CompareDouble(actCenter.Y))
                    {
                        foundBar = bar;
                        // This break exits only the inner loop; the outer loop keeps scanning, and
                        // a later match would replace this one.
                        break;
                    }
                }
            }

            #endregion
            // A null bar is passed on when nothing matched, and the tooltip then clears itself.
            PrepareTooltipInternal(foundBar);
        }

        #region private methods

        /// <summary>
        /// evaluate found bar and prepare tool tip data
        /// </summary>
        /// <param name="actBar"></param>
        private void PrepareTooltipInternal(IXEP_FreeBar actBar)
        {
            if (actBar == null)
            {
                ClearData();
                return;
            }

            // The tooltip is made visible only after a bar has been found; its position comes from
            // the model values, not from the hit geometry.
            IsVisible = true;

            PosY = actBar.Y;
            PosZ = actBar.Z;
        }

        #endregion
    }
}

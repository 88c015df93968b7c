/*
 * Fills the bar tooltip after a hit on the bar-layer visual. PrepareToolTip takes the centre of
 * the hit geometry's bounds and scans every layer in the bars layout manager. It looks for a bar
 * whose key ID equals the geometry ID and whose position lies within 1e-06 of that centre. It then
 * finds the bar's layer and copies the layer name and bar coordinates into the bound properties.
 * When no bar matches, the data is cleared instead.
 */
using System;
using System.Linq;
using System.Windows;
using PrideLor.Extensions;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Canvas.Abstract.VisualObjects;
using XEP_DrawFramework.Shared.Abstract;
using RalviFen.Section.Abstract.Tooltip;
using RalviFen.Section.ResTrans;
using XEP_SectionCheckInterfaces;
using PrideLor.Info;
using PrideLor.Utility;
using System.Windows.Media;
using PrideLor.Math;
using PrideLor.SharedInterface;

namespace RalviFen.Section.Concrete.Tooltip
{
    public class OBVOLOR_LayerBarToolTipViewModel : OBVOLOR_ToolTipViewModelBase, IXEP_LayerBarToolTipViewModel
    {
        #region Constructor
        //***********************************************************
        public OBVOLOR_LayerBarToolTipViewModel(IXEP_AplicationInfo appInfo, IZalraVanManager manager) : base(XEP_DrawFramework.Shared.Infrastructure.XEP_DrawFrameworkConstants.c_entity4DrawBarLayers, appInfo, manager)
        {
            Descri = Language.ACT_POINT;
        }
        #endregion

        #region Properties
        //***********************************************************
        public string Layer { get; private set; }

        #endregion

        #region Overrides
        //***********************************************************
        protected override void PrepareToolTip(IXEP_HandleMouseMoveToolTipContext context)
        {         
            IXEP_Bar actBar = null;
            // The bounds centre is compared with the stored bar position, so a match needs the
            // drawn geometry to be centred on that position.
            Point actPoint = context.HitTest.VisualItem.BaseGeo.Geometry.Bounds.GetCenter();

            //find bar from visual geo
            foreach (var kpLayer in m_manager.Manager4BarsLayout.Items.Values)
            {
                foreach (var kpBar in kpLayer.Items.Values)
                {
                    // break exits only the inner loop; the outer loop still visits the remaining
                    // layers, so when several bars match, the last one found is kept.
                    if (kpBar.BarKey.ID == context.HitTest.VisualItem.BaseGeo.ID && XEP_MathUtils.CompareDouble(kpBar.Position.X, actPoint.X, 1e-06) && XEP_MathUtils.CompareDouble(kpBar.Position.Y, actPoint.Y, 1e-06))
                    {
                        actBar = kpBar;
                        break;
                    }
                }
            }

            if (actBar == null) { ClearData(); return; }
            //find layer to bar
            var layer = m_manager.Manager4BarsLayout.Items.Where(item => item.Value.Key.Equals(actBar.LayerKey)).First().Value;
            PrepareTooltipInternal(actBar, layer);
        }

        private void PrepareTooltipInternal(IXEP_Bar actBar, IXEP_BarsInLayer layer)
        {       
            var actPoint = actBar.Position;
            IsVisible = true;
            Layer = layer.Key.Name;
            // Model X goes to PosY and model Y to PosZ, so a bar at (0.05, 0.12) shows PosY 0.05
            // and PosZ 0.12.
            PosY = actPoint.X;
            PosZ = actPoint.Y;
        }


        protected override void ClearData()
        {
            base.ClearData();
            // Extends the base reset so that a miss also blanks the layer name.
            Layer = string.Empty;
        }

        protected override void RaiseAll()
        {
            base.RaiseAll();
            // Adds Layer to the notifications the base raises, so the bound layer name refreshes
            // together with the other fields.
            RaisePropertyChanged("Layer");
        }
        #endregion
    }
}

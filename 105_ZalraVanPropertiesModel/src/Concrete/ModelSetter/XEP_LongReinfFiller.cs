/*
 * Copies reinforcement from an active layout into drawing managers: one class handles longitudinal
 * bars, the other handles stirrups and cover. Each public Fill checks its arguments and then moves
 * the free items first, by turning each free properties entry into a draw model. After that it
 * builds the recognized items, and only when the layout carries the layout data they need. The
 * recognized items pair each entry of the layout data, in enumeration order, with a precomputed
 * position list; mismatched counts are reported through the exception helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Math;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Extensions;
using ZalraVanProperties.Model.ResTrans;
using XEP_DrawFramework.Shared.Infrastructure;
using XEP_GeometryUtils.Infrastructure;
using XEP_Prism.Interfaces;

namespace ZalraVanProperties.Model.Concrete.ModelSetter
{
    /// <summary>
    /// Builds one bars-in-layer object per longitudinal layer, plus one bar object per real bar,
    /// using the injected resolvers.
    /// </summary>
    public class XEP_LongReinfFiller : IXEP_LongReinfFiller
    {
        /// <summary>
        /// Prefix for every message this class passes to the exception helpers; the specific reason
        /// is appended to it.
        /// </summary>
        private readonly string m_errorMesssage;
        private readonly IXEP_Resolver<IXEP_BarsInLayer> m_resBarsInLayer;
        private readonly IXEP_Resolver<IXEP_Bar> m_resBar;

        public XEP_LongReinfFiller(IXEP_Resolver<IXEP_Bar> resBar, IXEP_Resolver<IXEP_BarsInLayer> resBarsInLayer)
        {
            m_resBar = resBar;
            m_resBarsInLayer = resBarsInLayer;
            m_errorMesssage = Language.LONG_REINF_FILLER;
        }

        /// <summary>
        /// Free bars are added even when the layout has no longitudinal data, so a layout with only
        /// free bars still fills the free manager and leaves the layout manager untouched.
        /// </summary>
        public void Fill(
           IXEP_Manager4BarFree manager4BarsFree,
           IXEP_Manager4BarLayout manager4BarsLayout,
           IXEP_ReinforcementLayout activeLayout)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(m_errorMesssage + Language.FILL_MANAGER_IS_NULL,
                manager4BarsFree, manager4BarsLayout, activeLayout);
            XEP_Exceptions.CheckBool<ArgumentException>(m_errorMesssage,
                activeLayout == null
                || activeLayout.Key == null
                || activeLayout.ReinfPositions == null
                || activeLayout.ReinfPositions.BarsPositions == null
                || activeLayout.FreeBarsManager == null);

            // The checks above ensure FreeBarsManager and BarsPositions exist before either fill
            // step reads them.
            FillUnrecognized(manager4BarsFree, activeLayout.FreeBarsManager);

            IXEP_LongitudinalLayoutData data = activeLayout.LongData4Layout;

            if (data != null)
            {
                FillRecognized(manager4BarsLayout, activeLayout.ReinfPositions.BarsPositions, data);
            }
        }

        /// <summary>
        /// Layers are matched to position lists by counting: the n-th layer in enumeration order
        /// reads barsPositions.Items[n]. With three layers, iIndexOffset takes the values 0, 1 and
        /// 2.
        /// </summary>
        private void FillRecognized(
            IXEP_Manager4BarLayout manager4BarsLayout,
            IXEP_BarPositions barsPositions,
            IXEP_LongitudinalLayoutData longData4Layout)
        {
            // Layer and position counts must agree before any layer is built, so a mismatch adds
            // nothing to the manager.
            XEP_Exceptions.CheckBool<InvalidOperationException>(
                m_errorMesssage + Language.FILL_INVALID_LAYERS_COUNT,
                barsPositions.Items.Count != longData4Layout.Layers.Items.Count);

            int iIndexOffset = 0;
            foreach (IXEP_LayerData data in longData4Layout.Layers.Items.Values)
            {
                IXEP_BarsInLayer barsInLayer = m_resBarsInLayer.Resolve();

                barsInLayer.Key.ID = data.ID;
                barsInLayer.Key.Name = data.NameID;
                // Recognized layers are all given shape ID 0.
                barsInLayer.ShapeKey.ID = 0;
                barsInLayer.Info.Area = XEP_MathUtils.BarArea(data.BarDiameter);
                barsInLayer.Info.Diameter = data.BarDiameter;
                barsInLayer.Info.NumberOfBars = data.NumberOfBars;
                barsInLayer.Info.DetailingType = data.Detailing ? XEP_eDetailingTypeBars.eYes : XEP_eDetailingTypeBars.eNo;
                barsInLayer.Info.MaterialName = data.Material;
                barsInLayer.Info.Position = data.Position;

                List<Point> barPositions = barsPositions.Items[iIndexOffset];
                // The stored NumberOfBars is passed through the layer position to get the number
                // of bars actually placed, and that count must equal the number of points in the
                // layer's position list.
                int iRealNumberOfBars = data.Position.GetRealNumberOfBars(data.NumberOfBars);

                XEP_Exceptions.CheckBool<InvalidOperationException>(
                   m_errorMesssage + Language.FILL_INVALID_BARS_COUNT,
                   barPositions.Count != iRealNumberOfBars);

                // Bars get IDs 0 to n-1 and matching names, so a layer with 4 real bars yields
                // Bar0 through Bar3. Every bar shares its layer's key as its LayerKey.
                for (int i = 0; i < iRealNumberOfBars; ++i)
                {
                    IXEP_Bar bar = m_resBar.Resolve();
                    bar.LayerKey = barsInLayer.Key;

                    bar.BarKey.ID = i;
                    bar.BarKey.Name = string.Format("Bar{0}", i);
                    bar.Position = barPositions[i].Copy();

                    barsInLayer.Items.AddCorrectlyWithID(bar);
                }

                // The offset advances only after a layer succeeds. A failing count check therefore
                // stops the loop, and the layers already added stay in the manager.
                ++iIndexOffset;
                manager4BarsLayout.AddReinfLayer(barsInLayer);
            }
        }

        private void FillUnrecognized(IXEP_Manager4BarFree manager4BarsFree, IXEP_FreeBarsPropertiesManager manager)
        {
            // ToList takes a snapshot of the entries, but Select is lazy, so CreateModel4Draw runs
            // for each entry while the foreach below walks it.
            IEnumerable<IXEP_FreeBars> barsFreeItems = manager.Items.ToList().Select(item =>
            {
                IXEP_FreeBars barsModel = item.Value.CreateModel4Draw();
                return barsModel;
            });

            foreach (IXEP_FreeBars bars in barsFreeItems)
            {
                manager4BarsFree.AddFreeBars(bars.Items.Values);
            }
        }
    }

    /// <summary>
    /// Writes cover values and the recognized stirrup into the managers, using the layout's shear
    /// data together with its longitudinal layer positions.
    /// </summary>
    public class XEP_ShearReinfFiller : IXEP_ShearReinfFiller
    {
        private readonly string m_errorMesssage;
        private readonly IXEP_Resolver<IXEP_Stirrup> m_resStirrup;
        public XEP_ShearReinfFiller(IXEP_Resolver<IXEP_Stirrup> resStirrup)
        {
            m_resStirrup = resStirrup;
            m_errorMesssage = Language.SHEAR_REINF_FILLER;
        }

        public void Fill(
            IXEP_Manager4StirrupFree manager4StirrupFree,
            IXEP_Manager4StirrupLayout manager4StirrupsLayout,
            IXEP_CoverData cover,
            IXEP_ReinforcementLayout activeLayout)
        {
            XEP_Exceptions.CheckNull<ArgumentException>(
               m_errorMesssage + Language.FILL_MANAGER_IS_NULL,
               manager4StirrupFree, manager4StirrupsLayout, cover, activeLayout);
            XEP_Exceptions.CheckBool<ArgumentException>(m_errorMesssage,
                activeLayout == null
                || activeLayout.Key == null
                || activeLayout.ReinfPositions == null
                || activeLayout.ReinfPositions.StirrupsPositions == null
                || activeLayout.FreeStirrupsManager == null);

            FillUnrecognized(manager4StirrupFree, activeLayout.FreeStirrupsManager);

            IXEP_ShearReinforcementLayoutData shearData = activeLayout.ShearData4Layout;
            IXEP_LongitudinalLayoutData longData = activeLayout.LongData4Layout;

            // Both data sets are required because the cover's layer positions come from the
            // longitudinal layers, while the stirrup comes from the shear data.
            if (shearData != null && longData != null)
            {
                FillRecognized(manager4StirrupsLayout, cover, longData, activeLayout.ReinfPositions.StirrupsPositions, shearData);
            }
        }

        private void FillRecognized(
            IXEP_Manager4StirrupLayout manager4StirrupsLayout,
            IXEP_CoverData cover,
            IXEP_LongitudinalLayoutData longData4Layout,
            IXEP_StirrupPositions stirrupsPositions,
            IXEP_ShearReinforcementLayoutData shearData4Layout)
        {
            // The four cover values, the focus type and the layer positions in the passed cover
            // object are overwritten here, before any stirrup is examined.
            cover.Covers[ZalraVan.Model.Infrastructure.XEP_eCoverValueType.eBottom] = shearData4Layout.Cover.BottomEdgeCover;
            cover.Covers[ZalraVan.Model.Infrastructure.XEP_eCoverValueType.eTop] = shearData4Layout.Cover.TopEdgeCover;
            cover.Covers[ZalraVan.Model.Infrastructure.XEP_eCoverValueType.eSide] = shearData4Layout.Cover.SideEdgeCover;
            cover.Covers[ZalraVan.Model.Infrastructure.XEP_eCoverValueType.eUniform] = shearData4Layout.Cover.UniformEdgeCover;
            cover.FocusType = shearData4Layout.Cover.FocusType;
            // Clearing first stops positions from an earlier fill from building up; afterwards the
            // list holds exactly one position per longitudinal layer, in layer order.
            cover.LayerPositions.Clear();
            foreach (IXEP_LayerData layerData in longData4Layout.Layers.Items.Values)
            {
                cover.LayerPositions.Add(layerData.Position);
            }

            // An empty stirrup list is valid: the cover is still updated, and nothing is added to
            // the stirrup manager.
            if (shearData4Layout.Stirrups.Items.Count == 0)
            {
                return;
            }
            //Выпею только первый хомут - т.к у меня может быть только 1 распознанный хомут в системе
            XEP_Exceptions.CheckBool<InvalidOperationException>(
                Language.FILL_SHEAR_REINF_STIRRUPS_COUNT,
                shearData4Layout.Stirrups.Items.Count != 1);

            // After the check above, First returns the only stirrup entry.
            IXEP_StirrupData data = shearData4Layout.Stirrups.Items.Values.First();
            IXEP_Stirrup stirrup = data.CreateStirrup(m_resStirrup);

            // Each entry of the stirrup positions adds one branch to the single stirrup, so two
            // position entries give a stirrup with two branches.
            foreach(KeyValuePair<int,List<IXEP_StirrupBranch>> positions in stirrupsPositions.Items)
            {
                stirrup.AddOneBranch(positions.Value);
            }

            // The detailing flag is set after all branches exist, so it covers every branch added
            // from the positions.
            foreach(IXEP_StirrupBranch branch in stirrup.Items.Values)
            {
                branch.IsDetailing = data.Detailing;
            }

            manager4StirrupsLayout.Items.AddCorrectlyWithID(stirrup);
        }

        /// <summary>
        /// Works like the bar version: it snapshots the free stirrup entries and lazily builds one
        /// draw model per entry as the loop runs.
        /// </summary>
        private void FillUnrecognized(IXEP_Manager4StirrupFree manager, IXEP_FreeStirrupsPropertiesManager freeStirrupsManager)
        {
            IEnumerable<IXEP_FreeStirrups> stirrupFreeItems = freeStirrupsManager.Items.ToList().Select(stirrupProp =>
            {
                IXEP_FreeStirrups stirrupModel = stirrupProp.Value.CreateModel4Draw();
                return stirrupModel;
            });

            foreach (IXEP_FreeStirrups stirrup in stirrupFreeItems)
            {
                manager.AddFreeStirrups(stirrup.Items.Values);
            }
        }
    }
}

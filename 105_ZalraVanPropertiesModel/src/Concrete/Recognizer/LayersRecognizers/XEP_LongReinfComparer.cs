/*
 * Grades how well two longitudinal layouts agree, one passed as emd data and one as layout data.
 * Layers are grouped by position: eTop, eBottom, eLeft and eSide. A different layer count in any
 * group gives eUnknownLayout. Otherwise, a detailing mismatch between layers paired in
 * LayerDistance order gives eRecognized_Partially_DetailingNotMatch. Only when both checks pass is
 * eRecognized_Fully returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public class XEP_LongReinfComparer : IXEP_LongReinfComparer
    {

        public XEP_LongReinfComparer()
        {
        }

        public IXEP_eReinfRecognitionResult CompareLongReinf(IXEP_LongitudinalLayoutData longDataEmd, IXEP_LongitudinalLayoutData longDataLayout)
        {

            // Counts are checked first for all four positions, so a count difference reports
            // eUnknownLayout even when detailing also differs.
            if (!this.CheckLayersCount(longDataEmd, longDataLayout))
                return IXEP_eReinfRecognitionResult.eUnknownLayout;


            if (!this.CheckLayersDetailing(longDataEmd, longDataLayout))
                return IXEP_eReinfRecognitionResult.eRecognized_Partially_DetailingNotMatch;


            return IXEP_eReinfRecognitionResult.eRecognized_Fully;
        }

        private bool CheckLayersCount(IXEP_LongitudinalLayoutData longDataEmd, IXEP_LongitudinalLayoutData longDataLayout)
        {
            // Positions are checked in a fixed order and the first group that differs ends the
            // check; layers with any other position value are not counted.
            if (!this.CheckLayersCountOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eTop))
                return false;

            if (!this.CheckLayersCountOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eBottom))
                return false;

            if (!this.CheckLayersCountOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eLeft))
                return false;

            if (!this.CheckLayersCountOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eSide))
                return false;

            return true;
        }

        private bool CheckLayersDetailing(IXEP_LongitudinalLayoutData longDataEmd, IXEP_LongitudinalLayoutData longDataLayout)
        {
            if (!this.CheckLayersDetailingOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eTop))
                return false;

            if (!this.CheckLayersDetailingOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eBottom))
                return false;

            if (!this.CheckLayersDetailingOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eLeft))
                return false;

            if (!this.CheckLayersDetailingOnPosition(longDataEmd, longDataLayout, XEP_eLayerPosition.eSide))
                return false;



            return true;
        }

        private bool CheckLayersCountOnPosition(IXEP_LongitudinalLayoutData longDataEmd, IXEP_LongitudinalLayoutData longDataLayout, XEP_eLayerPosition position)
        {
            IList<IXEP_LayerData> layersDataForCmpLayout = GetLayerDataWithPosition(position, longDataLayout);
            IList<IXEP_LayerData> layersDataForCmpCore = GetLayerDataWithPosition(position, longDataEmd);

            int cntLayoutData = layersDataForCmpLayout.Count;
            int cntCoreData = layersDataForCmpCore.Count;
            if (cntLayoutData != cntCoreData)
                return false;


            return true;
        }

        private bool CheckLayersDetailingOnPosition(IXEP_LongitudinalLayoutData longDataEmd, IXEP_LongitudinalLayoutData longDataLayout, XEP_eLayerPosition position)
        {
            IList<IXEP_LayerData> layersDataLayout = GetLayerDataWithPosition(position, longDataLayout);
            IList<IXEP_LayerData> layersDataCore = GetLayerDataWithPosition(position, longDataEmd);

            // Comparing the counts again here keeps the index-based loop below within both lists.
            if (layersDataLayout.Count != layersDataCore.Count)
                return false;


            // Layers are paired by their rank in LayerDistance, not by ID. Example: emd top layers
            // at 0.03 (detailing) and 0.05 (not), against layout layers at 0.05 (detailing) and
            // 0.03 (not), pair 0.03 with 0.03; their flags differ, so the result is partial.
            // OrderBy is stable, so layers with equal distances keep their enumeration order.
            var layersDataLayoutOrder = layersDataLayout.OrderBy(l => l.LayerDistance).ToList();
            var layersDataCoreOrder = layersDataCore.OrderBy(l => l.LayerDistance).ToList();

            for (int i = 0; i < layersDataLayoutOrder.Count; i++)
            {
                bool detailLayout = layersDataLayoutOrder[i].Detailing;
                bool detailCore = layersDataCoreOrder[i].Detailing;

                if (detailLayout != detailCore)
                    return false;
            }

            return true;
        }

        private IList<IXEP_LayerData> GetLayerDataWithPosition(XEP_eLayerPosition position, IXEP_LongitudinalLayoutData longDataLayout)
        {
            // Position is an enum, so Equals compares values; a position with no layers yields an
            // empty list, which counts as zero layers.
            var res = longDataLayout.Layers.Items.Values.Where(l => (l.Position.Equals(position))).ToList();
            return res;
        }
    }
}

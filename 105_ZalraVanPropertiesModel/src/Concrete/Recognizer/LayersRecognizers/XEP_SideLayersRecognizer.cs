/*
 * Merges runs of two-bar layers lying between a top and a bottom layer into one side layer.
 * RecognizeSideLayer first stores the mandrel, the stirrup diameter and the rounding flag in
 * fields that GetDistance later reads. It requires top and bottom layers at distance 0 and orders
 * the layers by Key.Y. It collects runs of consecutive two-bar layers that the symmetry checker
 * accepts, keeps the runs with equal diameters and equal spacing, and replaces each surviving run
 * in the dictionary with one eSide layer. If any filter leaves nothing, the dictionary values are
 * returned unchanged; otherwise the input dictionary is modified in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers;
using PrideLor.Math;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public class XEP_SideLayersRecognizer : IXEP_SideLayersRecognizer
    {
        /// <summary>
        /// Tolerances passed to XEP_MathUtils.CompareDouble for spacing and diameter checks.
        /// </summary>
        private const double c_DistancePrecision = 0.00001;
        private const double c_DiameterPrecision = 0.00001;

        private double m_mandrel;
        private double m_stirrupD;
        private bool m_bUseRounding;

        private readonly IXEP_LayersSymmetryChecker m_symmetryChecker;

        private delegate bool CheckCandidateMethod(XEP_SideLayerCandidate candidate);

        public XEP_SideLayersRecognizer(IXEP_LayersSymmetryChecker symmetryChecker)
        {
            m_symmetryChecker = symmetryChecker;
        }

        public List<XEP_BarsLayerRect> RecognizeSideLayer(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict, double mandrel, double stirrupD, bool useRounding)
        {
            m_mandrel = mandrel;
            m_stirrupD = stirrupD;
            m_bUseRounding = useRounding;

            // No side layer is searched unless a bottom layer and a top layer both have Distance
            // exactly 0.
            if (!CheckTopBottomAdjacentExists(layersDict))
                return layersDict.Values.ToList();

            // seraď vrstvy v geometrii podle vzdálenosti os
            List<XEP_BarsLayerRect> orderedLayers = layersDict.Values.OrderBy(l => l.Key.Y).ToList();

            // nalezení kandidátů vrstev s 2 pruty (specifický průběh z2 výkresů SZZ)
            List<XEP_SideLayerCandidate> candidates = CreateCandidatesWith2Bars(orderedLayers);

            // průměry jsou v sekci shodné?
            List<XEP_SideLayerCandidate> diameterCandidates = CheckCandidates(candidates, CheckCandidateDiameter);
            if (diameterCandidates.Count() == 0)
                return layersDict.Values.ToList();

            // je rozteč a velikost vrstev shodná?
            List<XEP_SideLayerCandidate> sizeDistanceCandidates = CheckCandidates(diameterCandidates, CheckCandidateSizeDistance);
            if (sizeDistanceCandidates.Count() == 0)
                return layersDict.Values.ToList();

            // nahraď kandidáty novou vrstvou
            return CreateLayerList(layersDict, sizeDistanceCandidates);
        }

        private List<XEP_SideLayerCandidate> CreateCandidatesWith2Bars(List<XEP_BarsLayerRect> orderedLayers)
        {
            var candidates = new List<XEP_SideLayerCandidate>();
            var currCandidateList = new List<XEP_BarsLayerRect>();

            // Scanning from index 1 to the second-to-last index keeps a neighbour on each side of
            // every run. CreateAddCandidate relies on this when it reads the indices just before
            // and after the run.
            for (int ind = 1; ind < orderedLayers.Count() - 1; ind++)
            {
                // Any layer that fails this test closes the current run, so a run only ever holds
                // consecutive layers.
                if (orderedLayers[ind].Bars.Count() == 2 && m_symmetryChecker.ExistSymmetricLayer(ind, orderedLayers))
                {
                    currCandidateList.Add(orderedLayers[ind]);
                }
                else
                {
                    // pokud byla naplněná kandidátní vrstva pokračuj výpočtem
                    if (currCandidateList.Count != 0)
                    {
                        CreateAddCandidate(candidates, currCandidateList, orderedLayers);
                        currCandidateList.Clear();
                    }
                }
            }

            // poslední je tu pro případ kdy by kandidátní vrstvy končily na posledním prkyn, to je v  if podmínce nezpracuje
            if (currCandidateList.Count != 0)
            {
                CreateAddCandidate(candidates, currCandidateList, orderedLayers);
            }

            return candidates;
        }

        private void CreateAddCandidate(List<XEP_SideLayerCandidate> candidates, List<XEP_BarsLayerRect> candidateList,
            List<XEP_BarsLayerRect> orderedLayers)
        {
            var candidate = new XEP_SideLayerCandidate();
            // Before and after are the layers directly neighbouring the run.
            candidate.LayerBefore = orderedLayers[orderedLayers.IndexOf(candidateList.First()) - 1];
            candidate.LayerAfter = orderedLayers[orderedLayers.IndexOf(candidateList.Last()) + 1];
            // The layers are copied because the caller clears and reuses currCandidateList after
            // this call.
            candidate.Layers.AddRange(candidateList);

            candidates.Add(candidate);
        }

        private List<XEP_BarsLayerRect> CreateLayerList(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict, List<XEP_SideLayerCandidate> candidates)
        {
            foreach (XEP_SideLayerCandidate candidate in candidates)
            {
                XEP_BarsLayerRect newLayer = CreateSideLayer(candidate.Layers);

                foreach (XEP_BarsLayerRect layer in candidate.Layers)
                {
                    // The original run layers are removed by their own keys before the merged
                    // layer is added under its new key.
                    layersDict.Remove(layer.Key);
                }

                layersDict.Add(newLayer.Key, newLayer);
            }

            return layersDict.Values.ToList();
        }

        private List<XEP_SideLayerCandidate> CheckCandidates(List<XEP_SideLayerCandidate> candidates, CheckCandidateMethod checkFunc)
        {
            return candidates.Where(candidate => checkFunc(candidate)).ToList();
        }

        private bool CheckCandidateDiameter(XEP_SideLayerCandidate candidate)
        {
            // Every candidate has at least one layer, because a run is only added when it is
            // non-empty.
            double firstLayerDia = candidate.Layers.First().CommonDiameter;
            foreach (XEP_BarsLayerRect candidateLayer in candidate.Layers)
            {
                if (!XEP_MathUtils.CompareDouble(firstLayerDia, candidateLayer.CommonDiameter, c_DiameterPrecision))
                    return false;
            }

            return true;
        }

        private bool CheckCandidateSizeDistance(XEP_SideLayerCandidate candidate)
        {
            // Every gap must equal the gap from LayerBefore to the first run layer within
            // c_DistancePrecision. This covers the centre-to-centre gaps inside the run and the
            // gap from the last layer to LayerAfter. Example without rounding: before at Y=-200,
            // run at -100, 0 and 100, after at 200 gives gaps of 100 everywhere, so the candidate
            // passes.
            double firstDistance = GetDistance(candidate.LayerBefore, candidate.Layers[0]);

            for (var i = 0; i < candidate.Layers.Count - 1; i++)
            {
                double centerDist = Math.Abs(candidate.Layers[i].Key.Y - candidate.Layers[i + 1].Key.Y);
                if (!XEP_MathUtils.CompareDouble(firstDistance, centerDist, c_DistancePrecision))
                    return false;
            }

            // LayerAfter is passed as the first argument, so it receives the rounding adjustment
            // when its Distance is 0.
            double lastD = GetDistance(candidate.LayerAfter, candidate.Layers.Last());
            if (!XEP_MathUtils.CompareDouble(firstDistance, lastD, c_DistancePrecision))
                return false;

            return true;
        }

        private double GetDistance(XEP_BarsLayerRect layerBefore, XEP_BarsLayerRect firstLayer)
        {
            // Only for a neighbour at Distance 0 with rounding on, the reference point moves from
            // the bar axis out to the bar face and then inward by realBendR. Example: mandrel 4
            // and stirrupD 10 give realBendR 20. A neighbour at Y=-200 with diameter 20 gives
            // grossDefBottom -210 and netBottom -190, so a first layer at -100 is 90 away. At Y=0,
            // Math.Sign returns 0 and no shift is applied.
            if (layerBefore.Distance == 0 && m_bUseRounding)
            {
                double realBendR = m_mandrel * (m_stirrupD / 2); // m_stirrupD je pruměr třmínku
                double grossDefBottom = layerBefore.Key.Y + Math.Sign(layerBefore.Key.Y) * layerBefore.CommonDiameter / 2;
                double netBottom = grossDefBottom - Math.Sign(grossDefBottom) * realBendR;

                return Math.Abs(netBottom - firstLayer.Key.Y);
            }
            else
            {
                return Math.Abs(layerBefore.Key.Y - firstLayer.Key.Y);
            }
        }

        private XEP_BarsLayerRect CreateSideLayer(List<XEP_BarsLayerRect> candidateLayers)
        {
            // The new layer starts from the first run layer. The bars of every following run layer
            // are appended in Y order.
            XEP_BarsLayerRect layer = CreateSideLayer(candidateLayers.First());
            for (var i = 1; i < candidateLayers.Count; i++)
            {
                layer.Bars.AddRange(candidateLayers[i].Bars);
            }

            return layer;
        }

        private XEP_BarsLayerRect CreateSideLayer(XEP_BarsLayerRect topBottomLayer)
        {
            // The side layer gets a NaN key, position eSide and Distance 0. It takes its material,
            // diameter and bars from the given layer.
            var key = new XEP_BarsLayerKeyRect(double.NaN);
            var sideLayer = new XEP_BarsLayerRect(key);
            sideLayer.Position = XEP_eLayerPosition.eSide;
            sideLayer.Distance = 0.0;
            sideLayer.RefMaterial = topBottomLayer.RefMaterial;
            sideLayer.Bars = topBottomLayer.Bars;
            sideLayer.CommonDiameter = topBottomLayer.CommonDiameter;

            return sideLayer;
        }

        /// <summary>
        /// Holds one run of consecutive layers plus the layers directly before and after it in Y
        /// order.
        /// </summary>
        private class XEP_SideLayerCandidate
        {
            public XEP_SideLayerCandidate()
            {
                Layers = new List<XEP_BarsLayerRect>();
            }

            public List<XEP_BarsLayerRect> Layers { get; set; }
            public XEP_BarsLayerRect LayerBefore { get; set; }
            public XEP_BarsLayerRect LayerAfter { get; set; }
        }

        private bool CheckTopBottomAdjacentExists(Dictionary<XEP_BarsLayerKeyRect, XEP_BarsLayerRect> layersDict)
        {
            // Distance is compared exactly with 0.0, with no tolerance.
            if (!layersDict.Values.Any(l => l.Position == XEP_eLayerPosition.eBottom && l.Distance == 0.0))
                return false;

            if (!layersDict.Values.Any(l => l.Position == XEP_eLayerPosition.eTop && l.Distance == 0.0))
                return false;

            return true;
        }
    }
}

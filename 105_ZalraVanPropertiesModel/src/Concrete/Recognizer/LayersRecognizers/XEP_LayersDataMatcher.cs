/*
 * Pairs the layers of two layer layouts position by position. For each value of
 * XEP_eLayerPosition, the layers at that position in each layout are sorted by LayerDistance, and
 * the i-th layer of one layout is paired with the i-th layer of the other. CreateMatches clears
 * earlier results before rebuilding, so Keys and the indexer reflect only the latest call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.Recognizer;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers
{
    public class XEP_LayersDataMatcher : IXEP_LayersDataMatcher
    {
        /// <summary>
        /// Keyed by position plus rank within that position. Each value holds the layer from the
        /// first layout, then the layer from the second layout.
        /// </summary>
        private readonly Dictionary<XEP_SMatchedKey, Tuple<IXEP_LayerData, IXEP_LayerData>> m_matchedDict;

        public XEP_LayersDataMatcher()
        {
            m_matchedDict = new Dictionary<XEP_SMatchedKey, Tuple<IXEP_LayerData, IXEP_LayerData>>();
        }

        public void CreateMatches(IXEP_LayersData first, IXEP_LayersData second)
        {
            m_matchedDict.Clear();

            SortToPairs(first, second);
        }

        public IEnumerable<XEP_SMatchedKey> Keys => m_matchedDict.Keys;

        /// <summary>
        /// Throws KeyNotFoundException for any key that the last CreateMatches call did not
        /// produce.
        /// </summary>
        public Tuple<IXEP_LayerData, IXEP_LayerData> this[XEP_SMatchedKey key] => m_matchedDict[key];

        private void SortToPairs(IXEP_LayersData first, IXEP_LayersData second)
        {
            foreach (XEP_eLayerPosition position in Enum.GetValues(typeof(XEP_eLayerPosition)))
            {
                CreatePairs(position, first, second);
            }
        }

        private void CreatePairs(XEP_eLayerPosition position, IXEP_LayersData first, IXEP_LayersData second)
        {
            var layers1 = first.Items.Values.Where(l => l.Position == position).ToList();
            List<IXEP_LayerData> layers2 = second.Items.Values.Where(l => l.Position == position).ToList();

            // Example: first-layout distances 10 and 30, second-layout distances 20, 5 and 40 give
            // the pairs (10,5) and (30,20). The layer at 40 stays unpaired.
            List<IXEP_LayerData> firstOrderedLayers = layers1.OrderBy(l => l.LayerDistance).ToList();
            List<IXEP_LayerData> secondOrderedLayers = layers2.OrderBy(l => l.LayerDistance).ToList();

            // The count is the smaller of the two layouts' layer counts at this position;
            // layers without a counterpart of the same rank stay unpaired.
            for (var i = 0; i < Math.Min(firstOrderedLayers.Count(), secondOrderedLayers.Count()); i++)
            {
                var matchedKey = new XEP_SMatchedKey { Position = position, DistanceOrder = i };
                m_matchedDict.Add(matchedKey, Tuple.Create(firstOrderedLayers[i], secondOrderedLayers[i]));
            }
        }
    }
}

/*
 * Pairs the layers of two layer collections. CreateMatches builds the pairs, and afterwards Keys
 * lists the match keys while the indexer returns each pair as a tuple. Reads therefore depend on
 * an earlier CreateMatches call.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using System;
    using System.Collections.Generic;
    using XEP_DrawFramework.Shared.Infrastructure;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using Tuple = System.Tuple;

    /// <summary>
    /// A match key is a layer position plus an order among distances at that position. Being a
    /// struct, it compares by its field values.
    /// </summary>
    public struct XEP_SMatchedKey
    {
        public XEP_eLayerPosition Position;
        public Int32 DistanceOrder;
    }

    public interface IXEP_LayersDataMatcher
    {
        void CreateMatches(IXEP_LayersData first, IXEP_LayersData second);
        IEnumerable<XEP_SMatchedKey> Keys { get; }
        Tuple< IXEP_LayerData, IXEP_LayerData> this[XEP_SMatchedKey key] { get; }
    }
}

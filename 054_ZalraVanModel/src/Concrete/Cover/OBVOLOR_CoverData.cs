/*
 * Holds cover settings as plain mutable data: a map from each cover value type to one number, a
 * list of layer positions, and an optional focused value type, all starting empty or unset.
 */
using System.Collections.Generic;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.Model.Concrete.Cover
{
    internal class OBVOLOR_CoverData : IXEP_CoverData
    {
        public OBVOLOR_CoverData()
        {
            Covers = new Dictionary<XEP_eCoverValueType, double>();
            LayerPositions = new List<XEP_eLayerPosition>();
            FocusType = null;
        }

        #region IXEP_CoverData Members

        public IList<XEP_eLayerPosition> LayerPositions { get; set; }

        public Dictionary<XEP_eCoverValueType, double> Covers { get; set; }

        public XEP_eCoverValueType? FocusType { get; set; }
        #endregion
    }
}

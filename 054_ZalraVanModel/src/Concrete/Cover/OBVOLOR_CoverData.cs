using System.Collections.Generic;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Infrastructure;
using OBVOLOR_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.Model.Concrete.Cover
{
    internal class OBVOLOR_CoverData : IXEP_CoverData
    {
        public OBVOLOR_CoverData()
        {
            // Starts with no cover values and no layer positions. A null FocusType means no cover
            // value is focused.
            Covers = new Dictionary<OBVOLOR_eCoverValueType, double>();
            LayerPositions = new List<OBVOLOR_eLayerPosition>();
            FocusType = null;
        }

        #region IXEP_CoverData Members

        public IList<OBVOLOR_eLayerPosition> LayerPositions { get; set; }

        public Dictionary<OBVOLOR_eCoverValueType, double> Covers { get; set; }

        public OBVOLOR_eCoverValueType? FocusType { get; set; }
        #endregion
    }
}

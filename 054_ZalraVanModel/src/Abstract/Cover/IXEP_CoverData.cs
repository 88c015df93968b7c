/*
 * Cover values for a section, keyed by cover kind, with the layer positions involved and an
 * optional focused kind.
 */
using System.Collections.Generic;
using ZalraVan.Model.Infrastructure;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVan.Model.Abstract.Cover {
    public interface IXEP_CoverData {
        IList<XEP_eLayerPosition> LayerPositions { get; }
        XEP_eCoverValueType ? FocusType { get; set; }
        Dictionary<XEP_eCoverValueType, double> Covers { get; }
    }
}

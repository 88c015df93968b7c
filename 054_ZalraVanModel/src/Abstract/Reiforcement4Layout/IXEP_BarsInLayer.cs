/*
 * A layer of bars held by a dictionary manager, with layer-wide info, its own key and a shape key.
 */
using PrideLor.SharedInterface;
using PrideLor.Utility;
using ZalraVan.Model.Abstract.CrossSection;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout {
    public interface IXEP_BarsInLayer : IXEP_DictionaryManager<IXEP_Bar>, IXEP_IHaveID {
        IXEP_BarsInLayerInfo Info { get; set; }
        IXEP_BarsInLayerKey Key { get; set; }
        IXEP_ShapeKey ShapeKey { get; set; }
    }
}

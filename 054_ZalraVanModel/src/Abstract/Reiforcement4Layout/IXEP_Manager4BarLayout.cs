/*
 * Dictionary manager of bar layers, with a method to add one.
 */
using PrideLor.Utility;

namespace ZalraVan.Model.Abstract.Reiforcement4Layout {
    public interface IXEP_Manager4BarLayout : IXEP_DictionaryManager<IXEP_BarsInLayer> {
        void AddReinfLayer(IXEP_BarsInLayer layer);
    }
}

/*
 * Layer selection made of a single draw index, which is set to -1 at construction until a caller
 * assigns it.
 */
using ZalraVan.Model.Abstract.Selection;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_LayerSelection : IXEP_LayerSelection {
        public XEP_LayerSelection() {
            LayerDrawIndex = -1;
        }
        public int LayerDrawIndex { get; set; }
    }
}

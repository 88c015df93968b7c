/*
 * Stirrup-layout selection made of a single stirrup draw index, which is set to -1 at
 * construction.
 */
using ZalraVan.Model.Abstract.Selection;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_StirrupLayoutSelection : IXEP_StirrupLayoutSelection {
        public XEP_StirrupLayoutSelection() {
            StirrupDrawIndex = -1;
        }
        public int StirrupDrawIndex { get; set; }
    }
}

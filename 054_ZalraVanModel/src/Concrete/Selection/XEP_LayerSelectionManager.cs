/*
 * Layer selection manager with no members of its own; its resolver goes straight to the
 * XEP_DictionaryManager base, which supplies all behavior.
 */
using ZalraVan.Model.Abstract.Selection;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_LayerSelectionManager : XEP_DictionaryManager<IXEP_LayerSelection>, IXEP_LayerSelectionManager {

        public XEP_LayerSelectionManager(IXEP_Resolver<IXEP_LayerSelection> res) : base(res) {
        }
    }
}

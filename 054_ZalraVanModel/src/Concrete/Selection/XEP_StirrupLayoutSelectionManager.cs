/*
 * Stirrup-layout selection manager with no members of its own; its resolver goes straight to the
 * XEP_DictionaryManager base, which supplies all behavior.
 */
using ZalraVan.Model.Abstract.Selection;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_StirrupLayoutSelectionManager : XEP_DictionaryManager<IXEP_StirrupLayoutSelection>, IXEP_StirrupLayoutSelectionManager {

        public XEP_StirrupLayoutSelectionManager(IXEP_Resolver<IXEP_StirrupLayoutSelection> res) : base(res) {
        }
    }
}

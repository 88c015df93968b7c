/*
 * Manager for free-stirrup selection entries with no members of its own; it hands its resolver to
 * the XEP_DictionaryManager base, which supplies everything else.
 */
using ZalraVan.Model.Abstract.Selection;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_FreeStirrupSelectionManager : XEP_DictionaryManager<IXEP_FreeStirrupSelection>, IXEP_FreeStirrupSelectionManager {

        public XEP_FreeStirrupSelectionManager(IXEP_Resolver<IXEP_FreeStirrupSelection> res) : base(res) {
        }
    }
}

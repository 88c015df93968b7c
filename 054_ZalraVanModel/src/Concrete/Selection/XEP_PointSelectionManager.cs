/*
 * Manager for selected points; this class only forwards the IXEP_SelectionPoint resolver to the
 * XEP_DictionaryManager base, which provides every other member.
 */
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Selection;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_PointSelectionManager : XEP_DictionaryManager<IXEP_SelectionPoint>, IXEP_PointSelectionManager {

        public XEP_PointSelectionManager(IXEP_Resolver<IXEP_SelectionPoint> res) : base(res) {
        }
    }
}

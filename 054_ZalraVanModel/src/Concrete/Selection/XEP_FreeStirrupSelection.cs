/*
 * Holds one free-stirrup selection: the selected stirrup and a branch draw index that starts at -1
 * until a caller sets it.
 */
using ZalraVan.Model.Abstract.Selection;
using ZalraVan.Model.Abstract.Reinforcement4General;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_FreeStirrupSelection: IXEP_FreeStirrupSelection {
        public XEP_FreeStirrupSelection() {
            BranchDrawIndex = -1;
        }
        public int BranchDrawIndex { get; set; }
        public IXEP_FreeStirrup FreeStirrup { get; set; }
    }
}

/*
 * Selection of a free stirrup, together with the draw index of a branch.
 */
using ZalraVan.Model.Abstract.Reinforcement4General;

namespace ZalraVan.Model.Abstract.Selection {
    public interface IXEP_FreeStirrupSelection {
        int BranchDrawIndex { get; set; }
        IXEP_FreeStirrup FreeStirrup { get; set; }
    }
}

/*
 * Groups the separate selection managers for free stirrups, points, layers and stirrup layouts,
 * and offers a single Clear.
 */
namespace ZalraVan.Model.Abstract.Selection {
    public interface IXEP_SelectionManager {
        IXEP_FreeStirrupSelectionManager FreeStirrupSelection { get; }
        IXEP_PointSelectionManager PointSelection { get; }
        IXEP_LayerSelectionManager LayerSelection { get; }
        IXEP_StirrupLayoutSelectionManager LayoutStirrupSelection { get; }
        void Clear();
    }
}

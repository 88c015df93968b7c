/*
 * Groups the four selection managers (points, free stirrups, stirrup layouts, layers) behind one
 * object, so callers reach each through a property and can reset them all at once. The managers
 * are injected once in the constructor and the setters are private, so the same four instances
 * stay in place for the lifetime of this object.
 */
using System.Windows;
using ZalraVan.Model.Abstract.Selection;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_SelectionManager : IXEP_SelectionManager {

        public XEP_SelectionManager(IXEP_PointSelectionManager pointSelection, 
                                    IXEP_FreeStirrupSelectionManager stirrupSelection,
                                    IXEP_StirrupLayoutSelectionManager layoutStirrupSelection,
                                    IXEP_LayerSelectionManager layerSelection) {
            PointSelection = pointSelection;
            FreeStirrupSelection = stirrupSelection;
            LayerSelection = layerSelection;
            LayoutStirrupSelection = layoutStirrupSelection;
        }
        public IXEP_PointSelectionManager PointSelection { get; private set; }

        public IXEP_FreeStirrupSelectionManager FreeStirrupSelection { get; private set; }
        public IXEP_LayerSelectionManager LayerSelection { get; private set;}
        public IXEP_StirrupLayoutSelectionManager  LayoutStirrupSelection { get; private set; }


        /// <summary>
        /// Clears the four injected managers one after another without replacing them, so
        /// references to them held elsewhere still point at the same, now cleared, managers.
        /// </summary>
        public void Clear() {
            PointSelection.Clear();
            FreeStirrupSelection.Clear();
            LayerSelection.Clear();
            LayoutStirrupSelection.Clear();
        }
    }
}

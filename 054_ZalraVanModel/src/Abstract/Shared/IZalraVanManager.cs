/*
 * Root of the model. It gives access to the grid, the shapes, the layout and free reinforcement
 * managers, selection, cover data and the controller mode context, plus the overall Bounds.
 */
using System.Windows;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.GridLines;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Selection;
using XEP_DrawFramework.Shared.Abstract;

namespace ZalraVan.Model.Abstract.Shared {
    public interface IZalraVanManager {
        void Clear();
 
        Rect Bounds { get; }
        IXEP_GridLines GridLines { get; }
        /// <summary>
        /// This manager is settable, so the whole shape set can be swapped at once;
        /// XEP_ShapeManager.Clone returns a manager with each shape cloned that fits here.
        /// </summary>
        IXEP_ShapeManager ShapeManager { get; set; }
        IXEP_Manager4BarLayout Manager4BarsLayout { get; }
        IXEP_Manager4StirrupLayout Manager4StirrupsLayout { get; }
        IXEP_Manager4BarFree Manager4BarsFree { get; }
        IXEP_Manager4StirrupFree Manager4StirrupFree { get; }
        IXEP_SelectionManager SelectionManager { get; }
        IXEP_CoverData Cover { get; }
        IXEP_ControllerModeContext ModeContext { get; set; }
    }
}

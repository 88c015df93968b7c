/*
 * Central model object. It holds the shape manager, the four reinforcement managers, the grid
 * lines, the selection manager, the cover data and the controller mode context, all injected or
 * resolved in the constructor. Bounds is worked out from the shapes' inner working polygons the
 * first time it is read and then kept until Clear resets it. Clear empties each manager and swaps
 * in new cover and mode-context instances from their resolvers. Callers should therefore read
 * those two properties again after a Clear rather than keep the old references.
 */
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.GridLines;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Selection;
using ZalraVan.Model.Abstract.Shared;
using ZalraVan.Model.Module;
using XEP_Prism.Interfaces;
using XEP_DrawFramework.Shared.Abstract;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;
using System.Windows;
using ZalraVan.Model.Concrete.CrossSection;
using System.Windows.Media;

namespace ZalraVan.Model.Concrete.Shared {
    #region ZalraVanManager
    class ZalraVanManager : IZalraVanManager {

        #region fields
        private readonly IXEP_Resolver<IXEP_CoverData> m_coverRes;
        private readonly IXEP_Resolver<IXEP_ControllerModeContext> m_resModeContext;
        private Rect? m_bounds;
        #endregion

        #region ctor.
        /// <summary>
        /// Stores most dependencies directly, but keeps the cover and mode-context resolvers so
        /// that Clear can later create fresh instances from them.
        /// </summary>
        public ZalraVanManager(IXEP_GridLines gridLines,
                                          IXEP_ShapeManager shapeM,
                                          IXEP_Manager4BarFree reinfMgen,
                                          IXEP_Manager4StirrupFree reinfMStirrupGen,
                                          IXEP_Manager4StirrupLayout manager4BarStirrupLayout,
                                          IXEP_Resolver<IXEP_CoverData> coverRes,
                                          IXEP_SelectionManager selectionManager,
                                          IXEP_Manager4BarLayout reinfM,
                                          IXEP_Resolver<IXEP_ControllerModeContext> resModeContext) {

            GridLines = gridLines;
            SelectionManager = selectionManager;
            Manager4StirrupsLayout = manager4BarStirrupLayout;
            ShapeManager = shapeM;
            Manager4BarsLayout = reinfM;
            Manager4BarsFree = reinfMgen;
            Manager4StirrupFree = reinfMStirrupGen;
            // Null marks the bounds as not yet computed; the Bounds getter fills it in on the
            // first read.
            m_bounds = null;
            // ковер
            m_coverRes = coverRes;
            Cover = m_coverRes.Resolve();
            m_resModeContext = resModeContext;
            ModeContext = m_resModeContext.Resolve();
        }
        #endregion

        #region IZalraVanManager - properties
        public IXEP_ShapeManager ShapeManager { get; set; }
        public IXEP_Manager4BarLayout Manager4BarsLayout { get; private set; }
        public IXEP_Manager4BarFree Manager4BarsFree { get; private set; }
        public IXEP_Manager4StirrupFree Manager4StirrupFree { get; private set; }
        public IXEP_Manager4StirrupLayout Manager4StirrupsLayout { get; private set; }
        public IXEP_CoverData Cover { get; private set; }
        public IXEP_ControllerModeContext ModeContext { get; set; }
        public IXEP_SelectionManager SelectionManager { get; private set; }
        public IXEP_GridLines GridLines { get; private set; }
        public Rect Bounds {
            get {
                // The first read after construction or Clear calls GetBounds; later reads return
                // the stored Rect without recomputing it.
                if (m_bounds.HasValue == false)
                    m_bounds = GetBounds();
                return m_bounds.Value;
            }
        }
        #endregion

        #region IZalraVanManager - public methods
        /// <summary>
        /// Resets cached bounds as part of the clear. Changes made to shapes at any other time
        /// leave the stored Bounds as it was.
        /// </summary>
        public void Clear() {
            ShapeManager.Clear();
            Manager4BarsLayout.Clear();
            Manager4BarsFree.Clear();
            Manager4StirrupsLayout.Clear();
            Manager4StirrupFree.Clear();
            // Cover and ModeContext are not cleared in place; each is replaced by a new instance
            // from its stored resolver.
            Cover = m_coverRes.Resolve();
            SelectionManager.Clear();
            // Drops the cached bounds so the next Bounds read recomputes them from the shape
            // manager's current items.
            m_bounds = null;
            ModeContext = m_resModeContext.Resolve();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Adds each shape's inner working polygon to one path geometry as a nonzero-filled path
        /// and returns that geometry's bounds. For example, shapes spanning x 0..300 and x 200..500
        /// give a rect with x 0 and width 500.
        /// </summary>
        private Rect GetBounds() {
            var g = XEP_GeometryFactory.CreatePathGeometry();
            foreach (var item in ShapeManager.Items.Values) {
                // Every shape in ShapeManager.Items must implement IXEP_ShapeInner, because the
                // hard cast throws InvalidCastException for any shape that does not.
                var _item = (IXEP_ShapeInner)item;
                g.AddGeometry(XEP_GeometryOperations.CreatePathGeometry(_item.InnerWorkingPolygon.Points, FillRule.Nonzero));
            }
            return g.Bounds;
        } 
        #endregion

    } 
    #endregion
}

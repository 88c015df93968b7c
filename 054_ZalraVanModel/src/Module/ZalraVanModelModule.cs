/*
 * Prism module that maps each model interface to its concrete class in the Unity container. The
 * mappings cover shapes and their keys, bars, stirrups, cover data, the shape generator, grid
 * lines, shape orientations and the selection types. Every mapping except the last goes through
 * RegisterType, and IZalraVanManager is the only one registered through RegisterSingleton.
 * Initialize does nothing but call InitializeOnlyTypes, which is also public on its own.
 */
using Microsoft.Practices.Prism.Modularity;
using Unity;
using ZalraVan.Model.Abstract.Cover;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.CrossSection.Orientations;
using ZalraVan.Model.Abstract.GridLines;
using ZalraVan.Model.Abstract.Reiforcement4Layout;
using ZalraVan.Model.Abstract.Reinforcement4General;
using ZalraVan.Model.Abstract.Selection;
using ZalraVan.Model.Abstract.Shared;
using ZalraVan.Model.Concrete.Cover;
using ZalraVan.Model.Concrete.CrossSection;
using ZalraVan.Model.Concrete.CrossSection.Orientations;
using ZalraVan.Model.Concrete.GridLines;
using ZalraVan.Model.Concrete.Reiforcement4Layout;
using ZalraVan.Model.Concrete.Reinforcement4General;
using ZalraVan.Model.Concrete.Selection;
using ZalraVan.Model.Concrete.Shared;
using XEP_Prism.Implementation;

namespace ZalraVan.Model.Module {
    [Module(ModuleName = "ZalraVanModelModule")]
    public class ZalraVanModelModule : XEP_Module {

        /// <summary>
        /// Receives the Unity container and passes it to the XEP_Module base.
        /// </summary>
        public ZalraVanModelModule(IUnityContainer container)
            : base(container) {
        }

        #region public
        /// <summary>
        /// Each interface appears exactly once in this list, so no mapping here replaces another
        /// one.
        /// </summary>
        public override void InitializeOnlyTypes() {
            RegisterType<IXEP_ShapeKey, OBVOLOR_ShapeKey>();
            RegisterType<IXEP_Shape, OBVOLOR_Shape>();
            RegisterType<IXEP_ShapeCircle, OBVOLOR_ShapeCircle>();
            RegisterType<IXEP_ShapeRectangle, OBVOLOR_ShapeRectangle>();
            RegisterType<IXEP_ShapeT, OBVOLOR_ShapeT>();
            RegisterType<IXEP_ShapeL, OBVOLOR_ShapeL>();
            RegisterType<IXEP_ShapeManager, XEP_ShapeManager>();
            RegisterType<IXEP_Bar, XEP_Bar>();
            RegisterType<IXEP_FreeBar, XEP_FreeBar>();
            RegisterType<IXEP_BarsInLayer, XEP_BarsInLayer>();
            RegisterType<IXEP_Manager4BarLayout, XEP_Manager4BarLayout>();
            RegisterType<IXEP_Stirrup, XEP_Stirrup>();
            RegisterType<IXEP_StirrupBranch, XEP_StirrupBranch>();
            
            RegisterType<IXEP_Manager4BarFree, XEP_Manager4BarFree>();
            RegisterType<IXEP_FreeBars, XEP_FreeBars>();
            RegisterType<IXEP_BarsInLayerInfo, XEP_BarsInLayerInfo>();
            RegisterType<IXEP_BarsInLayerKey, XEP_BarsInLayerKey>();
            RegisterType<IXEP_BarKey, XEP_BarKey>();
            RegisterType<IXEP_CoverData, OBVOLOR_CoverData>();
            RegisterType<IXEP_ShapeGenerator, OBVOLOR_ShapeGenerator>();
            RegisterType<IXEP_Manager4StirrupLayout, XEP_Manager4StirrupLayout>();

            RegisterType<IXEP_FreeStirrup, XEP_FreeStirrup>();
            RegisterType<IXEP_FreeStirrups, XEP_FreeStirrups>();
            RegisterType<IXEP_Manager4StirrupFree, XEP_Manager4StirrupFree>();
            // These selection mappings cover every constructor argument of XEP_SelectionManager:
            // the point, free-stirrup, stirrup-layout and layer managers, plus the entry types
            // those managers resolve.
            RegisterType<IXEP_SelectionPoint, XEP_SelectionPoint>();
            RegisterType<IXEP_PointSelectionManager, XEP_PointSelectionManager>();
            RegisterType<IXEP_SelectionManager, XEP_SelectionManager>();
            RegisterType<IXEP_FreeStirrupSelection, XEP_FreeStirrupSelection>();
            RegisterType<IXEP_FreeStirrupSelectionManager, XEP_FreeStirrupSelectionManager>();
            RegisterType<IXEP_LayerSelection, XEP_LayerSelection>();
            RegisterType<IXEP_LayerSelectionManager, XEP_LayerSelectionManager>();
            RegisterType<IXEP_StirrupLayoutSelection, XEP_StirrupLayoutSelection>();
            RegisterType<IXEP_StirrupLayoutSelectionManager, XEP_StirrupLayoutSelectionManager>();
            RegisterType<IXEP_GridPoint, OBVOLOR_GridPoint>();
            RegisterType<IXEP_GridLine, XEP_GridLine>();
            RegisterType<IXEP_GridLines, OBVOLOR_GridLines>();
            RegisterType<IXEP_ShapeOrientation4L, XEP_ShapeOrientation4L>();
            RegisterType<IXEP_ShapeOrientation4T, XEP_ShapeOrientation4T>();
            RegisterType<IXEP_ShapeOrientationNone, XEP_ShapeOrientationNone>();
            // The general orientation interface maps to the same class as
            // IXEP_ShapeOrientationNone. The L and T orientation classes are reached only through
            // their own interfaces.
            RegisterType<IXEP_ShapeOrientation, XEP_ShapeOrientationNone>();
            RegisterType<IXEP_OrientationResolver, XEP_OrientationResolver>();

            // ZalraVanManager's constructor takes the grid lines, the shape manager, the four
            // reinforcement managers and the selection manager, and each of these has a mapping
            // above.
            RegisterSingleton<IZalraVanManager, ZalraVanManager>();
        }

        /// <summary>
        /// Loading the module only registers types; no instance is created here.
        /// </summary>
        public override void Initialize() {
            InitializeOnlyTypes();
        }
        #endregion


    }
}

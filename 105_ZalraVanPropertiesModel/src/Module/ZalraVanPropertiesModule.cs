/*
 * This Prism module fills the Unity container with this library's interface-to-class mappings when
 * it loads. The constructor hands the container to the XEP_Module base, and Prism then calls
 * Initialize, which does nothing but call InitializeOnlyTypes. Almost all mappings use
 * RegisterType, but IZalraVanPropertiesManager and IZalraVanPropertiesModuleInputService use
 * RegisterSingleton, so one instance of each is shared by everyone who resolves it.
 * ZalraVanPropertiesModuleInputService, one of those singletons, is a plain holder for two
 * directory paths.
 */
using ZalraVanProperties.Model.Abstract.AppReload;
using ZalraVanProperties.Model.Abstract.FreeBars;
using ZalraVanProperties.Model.Abstract.FreeStirrups;
using ZalraVanProperties.Model.Abstract.AutoSelection;
using ZalraVanProperties.Model.Abstract.EmdModification;
using ZalraVanProperties.Model.Abstract.LayoutActualizer;
using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
using ZalraVanProperties.Model.Abstract.LayoutData.Icon;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.ModelSetter;
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVanProperties.Model.Abstract.ReinfPositions;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers;
using ZalraVanProperties.Model.Abstract.Recognizer.PositionCalculators;
using ZalraVanProperties.Model.Abstract.Recognizer.Stirrups;
using ZalraVanProperties.Model.Abstract.Serialization;
using ZalraVanProperties.Model.Abstract.Shared;
using ZalraVanProperties.Model.Concrete.EmdModification;
using ZalraVanProperties.Model.Concrete.LayoutActualizer;
using ZalraVanProperties.Model.Concrete.Recognizer.Cover;
using ZalraVanProperties.Model.Concrete.Recognizer.Helpers;
using ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers;
using ZalraVanProperties.Model.Concrete.Recognizer.LayersRecognizers.Help;
using ZalraVanProperties.Model.Concrete.Recognizer.Stirrups;
using ZalraVanProperties.Model.Concrete.AutoSelection;
using ZalraVanProperties.Model.Concrete.LayoutData.Cover;
using ZalraVanProperties.Model.Concrete.LayoutData.FreeLayouts;
using ZalraVanProperties.Model.Concrete.LayoutData.Icon;
using ZalraVanProperties.Model.Concrete.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Concrete.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Concrete.LayoutRepository;
using ZalraVanProperties.Model.Concrete.Layouts;
using Microsoft.Practices.Prism.Modularity;
using Unity;
using ZalraVanProperties.Model.Concrete.AppReload;
using ZalraVanProperties.Model.Concrete.FreeBars;
using ZalraVanProperties.Model.Concrete.FreeStirrups;
using ZalraVanProperties.Model.Concrete.ModelSetter;
using ZalraVan.Model.Concrete.CrossSection.Orientations;
using ZalraVanProperties.Model.Concrete.Recognizer;
using ZalraVanProperties.Model.Concrete.ReinfPosition;
using ZalraVanProperties.Model.Concrete.Serialization;
using ZalraVanProperties.Model.Concrete.Shared;

namespace ZalraVanProperties.Model.Module
{
    /// <summary>
    /// Prism's module catalog identifies the module by this ModuleName, so any catalog entry or
    /// dependency that refers to it must use the same text.
    /// </summary>
    [ModuleAttribute(ModuleName = "ZalraVanPropertiesModule")]
    public class ZalraVanPropertiesModule : XEP_Prism.Implementation.XEP_Module
    {
        
        /// <summary>
        /// Makes only RegisterType and RegisterSingleton calls and resolves nothing itself. Adding
        /// a new service to this library means adding its mapping here, or consumers cannot resolve
        /// it.
        /// </summary>
        public override void InitializeOnlyTypes()
        {
            // Layout data contracts for cover, icon, single layer and layer set are mapped to the
            // classes with the same names minus the leading I.
            base.RegisterType<IXEP_CoverData, XEP_CoverData>();
            base.RegisterType<IXEP_IconData, XEP_IconData>();
            base.RegisterType<IXEP_LayerData, XEP_LayerData>();
            base.RegisterType<IXEP_LayersData, XEP_LayersData>();
            // Free, longitudinal and shear layouts are each mapped as an item type, a set type and
            // a cache type.
            base.RegisterType<IXEP_FreeLayoutData, XEP_FreeLayoutData>();
            base.RegisterType<IXEP_FreeLayoutsData, XEP_FreeLayoutsData>();
            base.RegisterType<IXEP_FreeLayoutsDataCache, XEP_FreeLayoutsDataCache>();
            base.RegisterType<IXEP_LongitudinalLayoutData, XEP_LongitudinalLayoutData>();
            base.RegisterType<IXEP_LongitudinalLayoutsData, XEP_LongitudinalLayoutsData>();
            base.RegisterType<IXEP_LongitudinalReinforcementLayoutsDataCache, XEP_LongitudinalReinforcementLayoutsDataCache>();
            base.RegisterType<IXEP_ShearReinforcementLayoutData, XEP_ShearReinforcementLayoutData>();
            base.RegisterType<IXEP_ShearReinforcementLayoutsData, XEP_ShearReinforcementLayoutsData>();
            base.RegisterType<IXEP_ShearReinforcementLayoutsDataCache, XEP_ShearReinforcementLayoutsDataCache>();
            // Stirrup data follows the same item and set pairing as layers, without a cache.
            base.RegisterType<IXEP_StirrupData, XEP_StirrupData>();
            base.RegisterType<IXEP_StirrupsData, XEP_StirrupsData>();
            base.RegisterType<IXEP_LayoutKey, XEP_LayoutKey>();
            // The recognizer, the model setter and the setters for layout data, Emd bars, Emd
            // stirrups, cover and Emd data follow, and their classes share the interface names
            // minus the I.
            base.RegisterType<IXEP_LayoutRecognizer, XEP_LayoutRecognizer>();
            base.RegisterType<IZalraVanModelSetter, ZalraVanModelSetter>();
            base.RegisterType<IXEP_LayoutDataSetter, XEP_LayoutDataSetter>();
            base.RegisterType<IXEP_EmdBarSetter, XEP_EmdBarSetter>();
            base.RegisterType<IXEP_EmdStirrupSetter, XEP_EmdStirrupSetter>();
            base.RegisterType<IXEP_CoverSetter, XEP_CoverSetter>();
            base.RegisterType<IXEP_EmdDataSetter, XEP_EmdDataSetter>();
            // The positions calculator and the comparers for longitudinal and shear reinforcement.
            base.RegisterType<IXEP_ReinfPositionsCalculator, XEP_ReinfPositionsCalculator>();
            base.RegisterType<IXEP_LongReinfComparer, XEP_LongReinfComparer>();
            base.RegisterType<IXEP_ShearReinfComparer, XEP_ShearReinfComparer>();
            // Free bars here and free stirrups below each get a mapping for an item, a set and a
            // manager.
            base.RegisterType<IXEP_FreeBarProperties, XEP_FreeBarProperties>();
            base.RegisterType<IXEP_FreeBarsProperties, XEP_FreeBarsProperties>();
            base.RegisterType<IXEP_FreeBarsPropertiesManager, XEP_FreeBarsPropertiesManager>();
            base.RegisterType<IXEP_LayoutReinfPositions, XEP_LayoutReinfPositions>();
            base.RegisterType<IXEP_BarPositions, XEP_BarPositions>();
            base.RegisterType<IXEP_StirrupPositions, XEP_StirrupPositions>();
            // The circle position calculator has its own interface, separate from
            // IXEP_ReinfPositionsCalculator above.
            base.RegisterType<IXEP_ReinfPositionCalculatorCircle, XEP_ReinfPositionCalculatorCircle>();
            base.RegisterType<IXEP_FreeStirrupProperties, XEP_FreeStirrupProperties>();
            base.RegisterType<IXEP_FreeStirrupsProperties, XEP_FreeStirrupsProperties>();
            base.RegisterType<IXEP_FreeStirrupsPropertiesManager, XEP_FreeStirrupsPropertiesManager>();
            // The model setter for free layouts comes first, then the fillers for longitudinal
            // reinforcement, shear reinforcement and cross-section shape.
            base.RegisterType<IXEP_FreeLayoutModelSetter, XEP_FreeLayoutModelSetter>();
            base.RegisterType<IXEP_LongReinfFiller, XEP_LongReinfFiller>();
            base.RegisterType<IXEP_ShearReinfFiller, XEP_ShearReinfFiller>();
            base.RegisterType<IXEP_CrossSectionShapeFiller, XEP_CrossSectionShapeFiller>();
            base.RegisterType<IXEP_CrossSectionTypeChangeProvider, XEP_CrossSectionTypeChangeProvider>();
            base.RegisterType<IXEP_LayoutTypeChangeProvider, XEP_LayoutTypeChangeProvider>();
            // Preparators for free bars and free stirrups sit beside the reinforcement layout, the
            // icon set and the working-directory getter.
            base.RegisterType<IXEP_FreeBarsPreparator, XEP_FreeBarsPreparator>();
            base.RegisterType<IXEP_FreeStirrupsPreparator, XEP_FreeStirrupsPreparator>();
            base.RegisterType<IXEP_ReinforcementLayout, XEP_ReinforcementLayout>();
            base.RegisterType<IXEP_IconsData, XEP_IconsData>();
            base.RegisterType<IXEP_LayoutWorkingDirectoryGetter, XEP_LayoutWorkingDirectoryGetter>();                    
            // Only the None orientation from ZalraVan.Model.Concrete.CrossSection.Orientations is
            // mapped in this module.
            base.RegisterType<IXEP_ShapeOrientationNone, XEP_ShapeOrientationNone>();
            base.RegisterType<IXEP_ReloadHelperMember, XEP_ReloadHelperMember>();
            base.RegisterType<IXEP_ReinforcementLayoutManger, XEP_ReinforcementLayoutManger>();
            // Through RegisterSingleton, one IZalraVanPropertiesManager instance is shared by
            // everyone who resolves it, unlike the RegisterType mappings around it.
            base.RegisterSingleton<IZalraVanPropertiesManager, ZalraVanPropertiesManager>();
            // Bar data, the symmetry checker, and the branch orientation and distance recognizers.
            base.RegisterType<IXEP_BarData, XEP_BarData>();
            base.RegisterType<IXEP_LayersSymmetryChecker, XEP_LayersSymmetryChecker>();
            base.RegisterType<IXEP_BranchOrientationRecognizer, XEP_BranchOrientationRecognizer>();
            // This is registered under its concrete class, not an interface, so consumers must ask
            // for XEP_BranchShapeChecker itself. XEP_StirrupPositionsHelper below is mapped the
            // same way.
            base.RegisterType<XEP_BranchShapeChecker, XEP_BranchShapeChecker>();
            base.RegisterType<IXEP_BranchDistanceRecognizer, XEP_BranchDistanceRecognizer>();
            base.RegisterType<IXEP_StirrupRecognizer, XEP_StirrupRecognizer>();
            base.RegisterType<IXEP_SideLayersRecognizer, XEP_SideLayersRecognizer>();
            base.RegisterType<IXEP_LayersDataMatcher, XEP_LayersDataMatcher>();
            base.RegisterType<XEP_StirrupPositionsHelper, XEP_StirrupPositionsHelper>();
            // Cover recognition, rounding-point preparation, and the stirrup and bar position
            // calculators.
            base.RegisterType<IXEP_CoverRecognizer, XEP_CoverRecognizer>();
            base.RegisterType<IXEP_RoundingPointsPreparator, XEP_RoundingPointsPreparator>();
            base.RegisterType<IXEP_StirrupsPositionsCalculator, XEP_StirrupsPositionsCalculator>();
            base.RegisterType<IXEP_BarsPositionsCalculator, XEP_BarsPositionsCalculator>();
            base.RegisterType<IXEP_LayersRecognizerCircle, XEP_LayersRecognizerCircle>();
            // The recognize key and key combination are mapped alongside the rectangle and circle
            // layer recognizers.
            base.RegisterType<IXEP_RecognizeKey, XEP_RecognizeKey>();
            base.RegisterType<IXEP_LayersRecognizerRect, XEP_LayersRecognizerRect>();
            base.RegisterType<IXEP_RecognizeKeyCombination, XEP_RecognizeKeyCombination>();
            base.RegisterType<IXEP_LayersRecognizerCircle, XEP_LayersRecognizerCircle>();
            base.RegisterType<IXEP_LayerMaterialGetter, XEP_LayerMaterialGettter>();
            // Auto selection, layout actualizing, serialization, Emd modification, and the shape,
            // layout and material preparators close the list.
            base.RegisterType<IXEP_AutoLayoutSelection, XEP_AutoLayoutSelection>();
            base.RegisterType<IXEP_LayoutActualizer4BranchDistance, XEP_LayoutActualizer4BranchDistance>();
            base.RegisterType<IXEP_ReinfLayoutSerializer, XEP_ReinfLayoutSerializer>();
            base.RegisterType<IXEP_EmdModificator, XEP_EmdModificator>();
            base.RegisterType<IXEP_ShapePreparator, XEP_ShapePreparator>();
            base.RegisterType<IXEP_LayoutPreparatorSection, XEP_LayoutPreparatorSection>();
            base.RegisterType<IXEP_LayoutPreparatorMember, XEP_LayoutPreparatorMember>();
            base.RegisterType<IXEP_MaterialPreparator4SectionAddData, XEP_MaterialPreparator4SectionAddData>();
            base.RegisterType<IXEP_FreeItemsNameFixer, XEP_FreeItemsNameFixer>();
            base.RegisterType<IXEP_ReloadHelper, XEP_ReloadHelper>();
            // Because it is a singleton, the input service keeps one pair of directory paths that
            // every resolver reads and writes.
            base.RegisterSingleton<IZalraVanPropertiesModuleInputService, 
                ZalraVanPropertiesModuleInputService>();
        }
        /// <summary>
        /// Prism calls this once the module has been built, and here it only runs the
        /// registrations.
        /// </summary>
        public override void Initialize()
        {
            InitializeOnlyTypes();
        }
        /// <summary>
        /// Prism builds the module through the container, which supplies itself as IUnityContainer,
        /// and the base receives it with null as its second argument.
        /// </summary>
        public ZalraVanPropertiesModule(IUnityContainer container)
            : base(container, null)
        { }
    }
    /// <summary>
    /// A settable holder with no validation, whose two paths stay null until something assigns
    /// them.
    /// </summary>
    public class ZalraVanPropertiesModuleInputService : IZalraVanPropertiesModuleInputService
    {
        public string UserDirectory { get; set; }
        public string EsaRootAppDir { get; set; }
        
    }
}

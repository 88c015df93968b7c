/*
 * Holds string constants that serve as region names, plus two show constants, each a compile-time
 * literal. The first six values repeat their own constant names, most of the rest carry a
 * ZalraVan.UI_ prefix, and the last two carry an XEP_SectionCheck_ prefix. Because they are const,
 * their values are copied into every assembly that uses them, so a changed value takes effect
 * there only after that assembly is rebuilt.
 */
namespace XEP_DrawFramework.Shared.Infrastructure
{
    public static class XEP_RegionNamesConstants
    {
        /// <summary>
        ///  Prism region ids
        /// </summary>
        public const string c_concreteSectionPictureViewRegionName = "c_concreteSectionPictureViewRegionName";
        /// <summary>
        /// Each value in this first group is the constant's own name, so the values stay distinct
        /// as long as the names do.
        /// </summary>
        public const string c_concreteSectionPropertiesViewRegionName = "c_concreteSectionPropertiesViewRegionName";
        public const string c_concreteSectionReinforcementViewRegionName = "c_concreteSectionReinforcementViewRegionName";
        public const string c_crossSectionSmallViewRegionName = "c_crossSectionSmallViewRegionName";
        public const string c_reinforcementSmallViewRegionName = "c_reinforcementSmallViewRegionName";
        public const string c_reportSmallViewRegionName = "c_reportSmallViewRegionName";

        ///<summary>
        /// Constants related to SwitchingStateMachine in ZalraVan
        /// </summary>
        public const string c_longitudinalReinforcementLayersViewRegionName = "ZalraVan.UI_longitudinalReinforcementLayersViewRegionName";
        /// <summary>
        /// Values here carry the ZalraVan.UI_ prefix, which keeps them apart from region
        /// names used by other modules.
        /// </summary>
        public const string c_longitudinalReinforcementBarsFromLayersViewRegionName = "ZalraVan.UI_longitudinalReinforcementBarsFromLayersViewRegionName";
        public const string c_longitudinalReinforcementLayoutsViewRegionName = "ZalraVan.UI_longitudinalReinforcementLayoutsViewRegionName";
        public const string c_shearReinforcementLayoutsViewRegionName = "ZalraVan.UI_shearReinforcementLayoutsViewRegionName";
        public const string c_shearReinforcementStirrupsViewRegionName = "ZalraVan.UI_shearReinforcementStirrupsViewRegionName";
        public const string c_shearReinfCoversViewRegionName = "ZalraVan.UI_shearReinfCoversViewRegionName";
        public const string c_shearReinfFreeStirrupsViewRegionName = "ZalraVan.UI_shearReinfFreeStirrupsViewRegionName";
        public const string c_shearReinfFreeStirrupShapeViewRegionName = "ZalraVan.UI_shearReinfFreeStirrupShapeViewRegionName";
        public const string c_shearReinfFreeStirrupsBranchViewRegionName = "ZalraVan.UI_shearReinfFreeStirrupsBranchViewRegionName";

        /// <summary>
        /// Region names are compared as exact strings, so the spelling and case of each value are
        /// part of the key.
        /// </summary>
        public const string c_concreteSectionPropertiesViewSwapingRegionName
            = "ZalraVan.UI_concreteSectionPropertiesViewSwapingRegionName";
        public const string c_conSecPropReinforcement4LayoutViewRegionName
            = "ZalraVan.UI_conSecPropReinforcement4LayoutViewRegionName";
        public const string c_conSecPropConcrete4LayoutViewRegionName
            = "ZalraVan.UI_conSecPropConcrete4LayoutViewRegionName";
        public const string c_conSecPropConcrete4GeneralViewRegionName 
            = "ZalraVan.UI_conSecPropConcrete4GeneralViewRegionName";
        /// <summary>
        /// Unlike their neighbours, these two values do not end in ViewRegionName, though they keep
        /// the ZalraVan.UI_ prefix.
        /// </summary>
        public const string c_showConcreteProperties 
            = "ZalraVan.UI_showConcreteProperties";
        public const string c_showReinforcementProperties 
            = "ZalraVan.UI_showReinforcementProperties";

        public const string c_generalCrossSectionViewRegionName = "ZalraVan.UI_generalCrossSectionViewRegionName";
        public const string c_pointsInShapeRegionName = "ZalraVan.UI_pointsInShapeRegionName";
        public const string c_crossSectionSelectionViewRegionName = "ZalraVan.UI_crossSectionSelectionViewRegionName";

        /// <summary>
        /// The swapper view and its swapping region are kept as a pair of separate names.
        /// </summary>
        public const string c_crossSectionTypeSwapperViewRegionName
            ="ZalraVan.UI_crossSectionTypeSwapperViewRegionName";
        public const string c_crossSectionTypeSwapperViewSwappingRegionName =
            "ZalraVan.UI_crossSectionTypeSwapperViewSwappingRegionName";

        /// <summary>
        /// These three names line up with the three XEP_eControllerMode members by wording only,
        /// and nothing in this class ties them together.
        /// </summary>
        public const string c_crossSectionTypeUnrecognizedViewRegionName =
            "ZalraVan.UI_crossSectionTypeUnrecognizedViewRegionName";
        public const string c_crossSectionTypeCircleViewRegionName =
            "ZalraVan.UI_crossSectionTypeCircleViewRegionName";
        public const string c_crossSectionTypeRectangleViewRegionName =
            "ZalraVan.UI_crossSectionTypeRectangleViewRegionName";

        /// <summary>
        /// This value and the next use the XEP_SectionCheck_ prefix rather than ZalraVan.UI_, which
        /// sets them apart from the block above.
        /// </summary>
        public const string c_reportViewRegionName = "XEP_SectionCheck_reportViewRegionName";

        public const string c_drawingViewRegionName = "XEP_SectionCheck_drawingViewRegionName";
    }
}

/*
 * Groups the creators into directories, the document layer that parses and writes EMD text, the
 * EMD file objects, the data objects and the reinforcement inputs. Other classes in the library
 * call back into it: XEP_EmdDom takes its fake root from CreateEmdLine, XEP_EmdLine builds
 * elements and attributes through it, and the stirrup zone preparation pads its input list with
 * CreateStirrupZoneIO. Members marked internal can be reached only inside this assembly.
 * CreateElemChecker chooses a class by its argument. CreateStirrupZonePreparationData creates an
 * object shared by every zone that one preparation builds.
 */
using JalteRex.EmdData;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Inputs.Abstract;
using JalteRex.EmdData.Inputs.Concrete;
using JalteRex.EmdData.Interface;
using JalteRex.EmdDirectory.Impl;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdElemCheckers;
using JalteRex.EmdElemCheckers.Impl;
using JalteRex.EmdElemCheckers.Interface;
using JalteRex.EmdFiles.Impl;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Impl;
using JalteRex.General.Interface;
using JalteRex.Helpers;
using JalteRex.SectionCheck.Concrete;
using JalteRex.SectionCheck.Interface;

namespace JalteRex.Infrastructure
{
    /// <summary>
    /// Creates every object of the EMD library by its interface, so the classes themselves stay
    /// internal. Each call gives a new instance.
    /// </summary>
    public static class XEP_EmdFactory
    {
        #region directories

        public static IXEP_EmdDirectory CreateEmdDirectory() => new XEP_EmdDirectory();

        public static IXEP_TendonEmdDirectory CreateTendonEmdDirectory() => new XEP_TendonEmdDirectory();

        /// <summary>
        /// Internal, unlike the two directory creators above, so only code of this assembly can ask
        /// for the directory check.
        /// </summary>
        internal static IXEP_CheckEmdFileInDirectory CreateCheckEmdFileInDirectory() => new XEP_CheckEmdFileInDirectory();

        #endregion

        #region document

        internal static IXEP_EmdFileReader CreateEmdFileReader() => new XEP_EmdFileReader();

        /// <summary>
        /// The returned object nests parsed lines by indentation once CreateDom is called; until
        /// then its Root is null.
        /// </summary>
        internal static IXEP_EmdDom CreateEmdLinesParser() => new XEP_EmdDom();

        /// <summary>
        /// A new line has level -1 and an empty name until Parse or CreateFakeRoot sets them, so a
        /// line that was never parsed would be skipped by CreateDom.
        /// </summary>
        internal static IXEP_EmdLine CreateEmdLine() => new XEP_EmdLine();

        /// <summary>
        /// Starts with an empty Name and empty attribute and child lists;
        /// XEP_EmdLine.CreateEmdElement fills one of these for each line and its nested lines,
        /// recursively.
        /// </summary>
        public static IXEP_EmdElement CreateEmdElement() => new XEP_EmdElement();

        /// <summary>
        /// Name and Value are left unset here; callers that have both use the overload below.
        /// </summary>
        public static IXEP_EmdAttribute CreateEmdAttribute() => new XEP_EmdAttribute();

        /// <summary>
        /// A value in quotes makes a string attribute.
        /// </summary>
        public static IXEP_EmdAttribute CreateEmdAttribute(string name, string value) => new XEP_EmdAttribute { Name = name, Value = value };

        /// <summary>
        /// XEP_EmdElement.Save raises the getter's level before writing children and lowers it
        /// after, so one getter has to be passed down through a whole save for the indentation to
        /// nest.
        /// </summary>
        public static IXEP_EmdIntendationGetter CreateEmdIntendationGetter() => new XEP_EmdIntendationGetter();

        /// <summary>
        /// Every checker type other than eExactAttChecker, including any value added to the enum
        /// later, falls through to XEP_BaseElemChecker.
        /// </summary>
        public static IXEP_ElemChecker CreateElemChecker(XEP_eElemCheckerType checkerType)
        {
            if (checkerType == XEP_eElemCheckerType.eExactAttChecker)
            {
                return new XEP_ExactAttCountElemChecker();
            }
            return new XEP_BaseElemChecker();
        }

        #endregion

        #region files

        /// <summary>
        /// No file creator takes arguments; the reinforcement and cross-section files receive their
        /// section later, through PrepareDocument, not from this factory.
        /// </summary>
        public static IXEP_CrossSectionEmdFile CreateCrossSectionEmdFile() => new XEP_CrossSectionEmdFile();
        public static IXEP_ReinforcementEmdFile CreateReinforcementEmdFile() => new XEP_ReinforcementEmdFile();
        public static IXEP_BasicReinfEmdFile CreateBasicReinfEmdFile() => new XEP_BasicReinfEmdFile();
        public static IXEP_TendonEmdFile CreateTendonEmdFile() => new XEP_TendonEmdFile();
        public static IXEP_TendonGeomEmdFile CreateTendonGeomEmdFile() => new XEP_TendonGeomEmdFile();
        public static IXEP_TendonStressesEmdFile CreateTendonStressesEmdFile() => new XEP_TendonStressesEmdFile();
        public static IXEP_TendonLossesEmdFile CreateTendonLossesEmdFile() => new XEP_TendonLossesEmdFile();
        public static IXEP_BeamMappingEmdFile CreateBeamMappingEmdFile() => new XEP_BeamMappingEmdFile();
        public static IXEP_MaterialsEmdFile CreateMaterialsEmdFile() => new XEP_MaterialsEmdFile();
        public static IXEP_PlacesEmdFile CreatePlacesEmdFile() => new XEP_PlacesEmdFile();
        public static IXEP_1DMemberInfoEmdFile Create1DMemberInfoEmdFile() => new XEP_1DMemberInfoEmdFile();
        public static IXEP_LoadEmdFile CreateLoadEmdFile() => new XEP_LoadEmdFile();
        public static IXEP_InternalForcesEmdFile CreateInternalForcesEmdFile() => new XEP_InternalForcesEmdFile();
        public static IXEP_SLSInternalForcesEmdFile CreateSLSInternalForcesEmdFile() => new XEP_SLSInternalForcesEmdFile();
        public static IXEP_SectionCheckEmdFile CreateSectionCheckEmdFile() => new XEP_SectionCheckEmdFile();
        public static IXEP_MemberDataFromSetupEmdFile CreateMemberDataFromSetupEmdFile() => new XEP_MemberDataFromSetupEmdFile();
        public static IXEP_CheckSettingsEmdFile CreateCheckSettingsEmdFile() => new XEP_CheckSettingsEmdFile();
        public static IXEP_SetupEmdFile CreateSetupEmdFile() => new XEP_SetupEmdFile();
        public static IXEP_SetupNAEmdFile CreateSetupNAEmdFile() => new XEP_SetupNAEmdFile();
        public static IXEP_SetupNA23EmdFile CreateSetupNA23EmdFile() => new XEP_SetupNA23EmdFile();
        public static IXEP_MemberInfoEmdFile CreateMemberInfo() => new XEP_MemberInfoEmdFile();
        public static IXEP_ConStagesEmdFile CreateConStagesEmdFile() => new XEP_ConStagesEmdFile();
        public static IXEP_BucklingSystemEmdFile CreateBucklingSystemEmdFile() => new XEP_BucklingSystemEmdFile();
        public static IXEP_BucklingDataEmdFile CreateBucklingDataEmdFile() => new XEP_BucklingDataEmdFile();
        public static IXEP_ListOfLoadCasesEmdFile CreateListOfLoadCasesEmdFile() => new XEP_ListOfLoadCasesEmdFile();
        public static IXEP_DeformationsEmdFile CreateDeformationsEmdFile() => new XEP_DeformationsEmdFile();
        public static IXEP_RelativeDeformationsEmdFile CreateRelativeDeformationsEmdFile() => new XEP_RelativeDeformationsEmdFile();
        public static IXEP_SLSDeformationsEmdFile CreateSLSDeformationsEmdFile() => new XEP_SLSDeformationsEmdFile();
        public static IXEP_SLSRelativeDeformationsEmdFile CreateSLSRelativeDeformationsEmdFile() => new XEP_SLSRelativeDeformationsEmdFile();
        public static IXEP_UnitsEmdFile CreateUnitsEmdFile() => new XEP_UnitsEmdFile();

        /// <summary>
        /// This is the object that IXEP_ReinforcementEmdFile.PrepareDocument takes.
        /// </summary>
        public static IXEP_ReinfSectionPrepInput CreateReinfSectionInput() => new XEP_ReinfSectionPrepInput();

        #endregion

        #region data

        public static IXEP_EmdSectionData CreateSectionData() => new XEP_EmdSectionData();
        public static IXEP_EmdLoadCombiData CreateEmdLoadData() => new XEP_EmdLoadCombiData();
        public static IXEP_EmdInternalForcesData CreateEmdInternalForcesData() => new XEP_EmdInternalForcesData();
        /// <summary>
        /// The only data creator that takes an argument; the id goes to the constructor unchanged.
        /// </summary>
        public static IXEP_EmdSLSInternalForcesData CreateEmdSLSInternalForcesData(int id) => new XEP_EmdSLSInternalForcesData(id);
        public static IXEP_EmdDeformationsData CreateEmdDeformationsData() => new XEP_EmdDeformationsData();
        public static IXEP_EmdSLSDeformationsData CreateEmdSLSDeformationsData() => new XEP_EmdSLSDeformationsData();
        public static IXEP_EmdStageRemovingData CreateEmdStageRemovingData() => new XEP_EmdStageRemovingData();
        public static IXEP_EmdShapeData CreateEmdShapeData() => new XEP_EmdShapeData();
        public static IXEP_EmdCharsData CreateEmdCharsData() => new XEP_EmdCharsData();
        public static IXEP_EmdGeometryData CreateEmdGeometryData() => new XEP_EmdGeometryData();
        public static IXEP_EmdNameValueData CreateEmdNameValueData() => new XEP_EmdNameValueData();
        public static IXEP_EmdFibresData CreateEmdFibresData() => new XEP_EmdFibresData();
        public static IXEP_EmdFibreData CreateEmdFibreData() => new XEP_EmdFibreData();
        public static IXEP_EmdLcsData CreateEmdLcsData() => new XEP_EmdLcsData();
        public static IXEP_EmdPrincipalData CreateIEmdPrincipalData() => new XEP_EmdPrincipalData();
        public static IXEP_EmdConStagesData CreateEmdConStagesData() => new XEP_EmdConStagesData();
        public static IXEP_EmdPresenceInStageData CreateEmdPresenceInStageData() => new XEP_EmdPresenceInStageData();
        public static IXEP_EmdPresenceInStagesData CreateEmdPresenceInStagesData() => new XEP_EmdPresenceInStagesData();
        public static IXEP_EmdPrestressLcData CreateEmdPrestressLcData() => new XEP_EmdPrestressLcData();
        public static IXEP_EmdConcreteMaterialData CreateEmdConcreteMaterialData() => new XEP_EmdConcreteMaterialData();
        public static IXEP_EmdReinforcementMaterialData CreateEmdReinforcementMaterialData() => new XEP_EmdReinforcementMaterialData();
        public static IXEP_EmdPrestressMaterialData CreateEmdPrestressMaterialData() => new XEP_EmdPrestressMaterialData();
        public static IXEP_EmdLongitudinalItemData CreateEmdLongitudinalItemData() => new XEP_EmdLongitudinalItemData();
        public static IXEP_EmdTendonData CreateEmdTendonData() => new XEP_EmdTendonData();
        public static IXEP_EmdTendonGeomData CreateEmdTendonGeomData() => new XEP_EmdTendonGeomData();
        public static IXEP_EmdTendonStressData CreateEmdTendonStressData() => new XEP_EmdTendonStressData();
        public static IXEP_EmdTendonStressLCData CreateEmdTendonStressLCData() => new XEP_EmdTendonStressLCData();
        public static IXEP_EmdTendonLossesData CreateEmdTendonLossesData() => new XEP_EmdTendonLossesData();
        public static IXEP_EmdBeamInSectionData CreateEmdBeamInSectionData() => new XEP_EmdBeamInSectionData();
        public static IXEP_EmdSectionCheckData CreateEmdSectionCheckData() => new XEP_EmdSectionCheckData();
        public static IXEP_EmdSectionCheckUlsData CreateULSData() => new XEP_EmdSectionCheckUlsData();
        public static IXEP_EmdSectionCheckSlsData CreateSLSData() => new XEP_EmdSectionCheckSlsData();
        public static IXEP_EmdAddData CreateEmdAddData() => new XEP_EmdAddData();

        #endregion

        #region reinforcement inputs

        public static IXEP_BarIO CreateBarIO() => new XEP_BarIO();
        public static IXEP_LongitudinalIO CreateLongitudinalIO() => new XEP_LongitudinalIO();
        public static IXEP_LongitudinalItemIO CreateLongitudinalItemIO() => new XEP_LongitudinalItemIO();
        public static IXEP_StirrupsIO CreateStirrupsIO() => new XEP_StirrupsIO();
        public static IXEP_ShapeIO CreateShapeIO() => new XEP_ShapeIO();
        public static IXEP_ShapesIO CreateShapesIO() => new XEP_ShapesIO();
        public static IXEP_PresenceInStageIO CreatePresenceInStageIO() => new XEP_PresenceInStageIO();
        public static IXEP_PresenceInStagesIO CreatePresenceInStagesIO() => new XEP_PresenceInStagesIO();
        /// <summary>
        /// XEP_StirrupZonePreparationData.UpdateZoneIO(list) calls this to pad a short list: with
        /// three zones and a list of one entry, two new entries are appended, then all three are
        /// filled in zone order.
        /// </summary>
        public static IXEP_StirrupZoneIO CreateStirrupZoneIO() => new XEP_StirrupZoneIO();

        public static IXEP_EmdStirrupData CreateEmdStirrupData() => new XEP_EmdStirrupData();
        public static IXEP_EmdStirrupZoneShapeData CreateEmdStirrupZoneShapeData() => new XEP_EmdStirrupZoneShapeData();
        /// <summary>
        /// The position counterpart, XEP_EmdStirrupZoneData4Stirrups, has no creator of its own
        /// here; it is built only through the lambda below.
        /// </summary>
        public static IXEP_EmdStirrupZoneData CreateEmdStirrupZoneData4Shapes() => new XEP_EmdStirrupZoneData4Shapes();

        /// <summary>
        /// Zones of stirrup positions; all zones share one spacing tool.
        /// </summary>
        public static IXEP_StirrupZonePreparationData CreateStirrupZonePreparationData()
        {
            // The tool is made once per call of this method, so two preparation objects never
            // share it, while all zones inside one preparation do.
            var spacingTool = new XEP_StirrupsSpacingTool();
            // PrepareZones runs this lambda once for each stirrup zone element and once more when
            // no zone holds the section; for two zones and a section outside both, three zone
            // objects are created, all holding the same spacing tool.
            return new XEP_StirrupZonePreparationData(() => new XEP_EmdStirrupZoneData4Stirrups(spacingTool));
        }

        /// <summary>
        /// No spacing tool is built for this variant, unlike the positions variant above.
        /// </summary>
        public static IXEP_StirrupZonePreparationData CreateStirrupZonePreparationData4Shapes() => new XEP_StirrupZonePreparationData4Shapes();

        #endregion
    }
}

/*
 * Holds the names of database tables and views as string constants, so code elsewhere refers to
 * them by constant instead of retyping the text. The names fall into three regions: core tables,
 * attribute tables and views. These are const fields, so the compiler copies each value into every
 * assembly that uses it. After a value changes, each such assembly has to be rebuilt, or it keeps
 * the old text. Most values follow a fixed prefix rule, and the comments below mark where a value
 * departs from its constant's name.
 */
namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// The struct has only const members and no instance data, so its members are reached through
	/// the type name, as in DatabaseNames.TabObject.
	/// </summary>
	public struct DatabaseNames
	{
		// default instance
		public const string DefaultInstance = "PPMANAGER";

		#region table
		/// <summary>
		/// Core table values start with a lowercase tab while the constant names start with Tab:
		/// TabObject gives tabObject and TabRelation gives tabRelation.
		/// </summary>
		public const string TabObject = "tabObject";
		public const string TabObjectType = "tabObjectType";
		public const string TabRelation = "tabRelation";
		public const string TabRelationType = "tabRelationType";
		public const string TabTemplateVersion = "tabTemplateVersion";
		/// <summary>
		/// This is the only value in the region without the tab prefix: TabCommunication gives
		/// Communication, so the table name cannot be derived from the constant's name by the rule
		/// the other entries follow.
		/// </summary>
		public const string TabCommunication = "Communication";
		#endregion

		#region attribute table
		/// <summary>
		/// Every attribute table value here is tab followed by the constant's name; for example
		/// AttribGeneral gives tabAttribGeneral and AttribGeometry3D gives tabAttribGeometry3D.
		/// AttribActionCondition is the one exception. Keeping this rule when adding a table lets a
		/// reader predict the table name from the constant.
		/// </summary>
		public const string AttribGeneral = "tabAttribGeneral";
		public const string AttribActivity = "tabAttribActivity";
		public const string AttribAddress = "tabAttribAddress";
		public const string AttribDormerio = "tabAttribDormerio";
		public const string AttribAttrib = "tabAttribAttrib";
		public const string AttribBedplateCat = "tabAttribBedplateCat";
		public const string AttribBendingShape = "tabAttribBendingShape";
		public const string AttribEdge = "tabAttribEdge";
		public const string AttribElement = "tabAttribElement";
		public const string AttribElementState = "tabAttribElementState";
		public const string AttribExtraFiles = "tabAttribExtraFiles";
		public const string AttribFileStream = "tabAttribFileStream";
		public const string AttribGeometry = "tabAttribGeometry";
		public const string AttribElementGeometry = "tabAttribElementGeometry";
		public const string AttribMatrixElement = "tabAttribMatrixElement";
		public const string AttribPhase = "tabAttribPhase";
		public const string AttribPhaseElement = "tabAttribPhaseElement";
		public const string AttribPicture = "tabAttribPicture";
		public const string AttribPlan = "tabAttribPlan";
		public const string AttribPlanElement = "tabAttribPlanElement";
		public const string AttribPlanLevel = "tabAttribPlanLevel";
		public const string AttribProgressUnit = "tabAttribProgressUnit";
		public const string AttribProject = "tabAttribProject";
		public const string AttribReinforcement = "tabAttribReinforcement";
		public const string AttribReport = "tabAttribReport";
		public const string AttribState = "tabAttribState";
		public const string AttribAction = "tabAttribAction";
		public const string AttribCondition = "tabAttribCondition";
		public const string AttribActionCondition = "tabAttribActionConditions"; // watch out!! inconsistent name !! must follow the object name
		public const string AttribCommConnection = "tabAttribCommConnection";
		public const string AttribType = "tabAttribType";
		public const string AttribElementPrecast = "tabAttribElementPrecast";
		public const string AttribLeafPrecast = "tabAttribLeafPrecast";
		public const string AttribStirrupCage = "tabAttribStirrupCage";
		public const string AttribMesh = "tabAttribMesh";
		public const string AttribGirder = "tabAttribGirder";
		public const string AttribReinforcementResults = "tabAttribReinforcementResults";
		public const string AttribReinforcementLevel = "tabAttribReinforcementLevel";
		public const string AttribRoleUserRights = "tabAttribRoleUserRights";
		public const string AttribUser = "tabAttribUser";
		public const string AttribUserRight = "tabAttribUserRight";
		public const string AttribFixture = "tabAttribFixture";
		public const string AttribSlabPart = "tabAttribSlabPart";
		public const string AttribProductionFacility = "tabAttribProductionFacility";
		public const string AttribPlanningUnit = "tabAttribPlanningUnit";
		public const string AttribPlanningUnitBed = "tabAttribPlanningUnitBed";
		/// <summary>
		/// This constant and the next six share the Attrib suffix and differ only by the word in
		/// front: Free, Int, Double, String, Guid, Datetime and Binary. Each names its own table.
		/// </summary>
		public const string AttribFreeAttrib = "tabAttribFreeAttrib";
		public const string AttribIntAttrib = "tabAttribIntAttrib";
		public const string AttribDoubleAttrib = "tabAttribDoubleAttrib";
		public const string AttribStringAttrib = "tabAttribStringAttrib";
		public const string AttribGuidAttrib = "tabAttribGuidAttrib";
		public const string AttribDatetimeAttrib = "tabAttribDatetimeAttrib";
		public const string AttribBinaryAttrib = "tabAttribBinaryAttrib";
		public const string AttribProposalValue = "tabAttribProposalValue";
		public const string AttribDataExport = "tabAttribDataExport";
		/// <summary>
		/// AttribFileExport is the stem of the next sixteen constants. Each of them appends a
		/// further word, such as Sorting or ReinforcementBundling, so each one names its own table.
		/// AttribFileExportSorting and AttribFileExportSortingAdditionalParameters are two separate
		/// names.
		/// </summary>
		public const string AttribFileExport = "tabAttribFileExport";
		public const string AttribFileExportGeometryMirroring = "tabAttribFileExportGeometryMirroring";
		public const string AttribFileExportReinforcementBundling = "tabAttribFileExportReinforcementBundling";
		public const string AttribFileExportReinforcementPlacement = "tabAttribFileExportReinforcementPlacement";
		public const string AttribFileExportSorting = "tabAttribFileExportSorting";
		public const string AttribFileExportSortingAdditionalParameters = "tabAttribFileExportSortingAdditionalParameters";
		public const string AttribFileExportReinforcementFilter = "tabAttribFileExportReinforcementFilter";
		public const string AttribFileExportReinforcementSpacer = "tabAttribFileExportReinforcementSpacer";
		public const string AttribFileExportReinforcementSystem = "tabAttribFileExportReinforcementSystem";
		/// <summary>
		/// This is distinct from AttribElementGeometry further up. Its value carries the FileExport
		/// stem, tabAttribFileExportElementGeometry, so the two constants address different tables.
		/// The same holds for AttribFileExportReinforcement against AttribReinforcement.
		/// </summary>
		public const string AttribFileExportElementGeometry = "tabAttribFileExportElementGeometry";
		public const string AttribFileExportLineAttributes = "tabAttribFileExportLineAttributes";
		public const string AttribFileExportWallPanel = "tabAttribFileExportWallPanel";
		public const string AttribFileExportFixtures = "tabAttribFileExportFixtures";
		public const string AttribFileExportElementDataGeneral = "tabAttribFileExportElementDataGeneral";
		public const string AttribFileExportProductCodes = "tabAttribFileExportProductCodes";
		public const string AttribFileExportReinforcement = "tabAttribFileExportReinforcement";
		public const string AttribFileExportLatticeGirders = "tabAttribFileExportLatticeGirders";
		public const string AttribCommunicationApp = "tabAttribCommunicationApp";
		public const string AttribMaterialElement = "tabAttribMaterialElement";
		public const string AttribUnitName = "tabAttribUnitName";
		public const string AttribXMLAttrib = "tabAttribXMLAttrib";
		public const string AttribUserSetting = "tabAttribUserSetting";
		public const string AttribShift = "tabAttribShift";
		public const string AttribImage = "tabAttribImage";
		public const string AttribExtraAttrib = "tabAttribExtraAttrib";
		public const string AttribMandant = "tabAttribMandant";
		public const string AttribOwnerHistory = "tabAttribOwnerHistory";
		public const string AttribRelationCalendarProperties = "tabAttribRelationCalendarProperties";
		public const string AttribMaterialList = "tabAttribMaterialList";
		public const string AttribMaterialListElement = "tabAttribMaterialListElement";
		public const string AttribCrossSectionVar = "tabAttribCrossSectionVar";
		public const string AttribOperation = "tabAttribOperation";
		public const string AttribGeometryCommand = "tabAttribGeometryCommand";
		public const string AttribGeometryParCommand = "tabAttribGeometryParCommand";
		public const string AttribElementCrossSection = "tabAttribElementCrossSection";
		public const string AttribGeometry3D = "tabAttribGeometry3D";
		public const string AttribConstObjInstObj = "tabAttribConstObjInstObj";
		public const string AttribRevision = "tabAttribRevision";
		public const string AttribRevisionNote = "tabAttribRevisionNote";
		/// <summary>
		/// The value keeps the lowercase o of the constant's name, tabAttribCSGobjectGeometry,
		/// while AttribCSGObjectDefinition uses a capital O. Whether a differently cased name would
		/// still match depends on the database's collation.
		/// </summary>
		public const string AttribCSGobjectGeometry = "tabAttribCSGobjectGeometry";
		public const string AttribLookBack = "tabAttribLookBack";
		public const string AttribCollision = "tabAttribCollision";
		public const string AttribPlanningLevel = "tabAttribPlanningLevel";
		public const string AttribRelationTaskDependency = "tabAttribRelationTaskDependency";
		public const string AttribResource = "tabAttribResource";
		public const string AttribHumanResource = "tabAttribHumanResource";
		public const string AttribCalendar = "tabAttribCalendar";
		public const string AttribPlanningLevelContractRule = "tabAttribPlanningLevelContractRule";
		public const string AttribRole = "tabAttribRole";
		public const string AttribProductType = "tabAttribProductType";
		public const string AttribLoad = "tabAttribLoad";
		public const string AttribComplexity = "tabAttribComplexity";
		public const string AttribProjectStatus = "tabAttribProjectStatus";
		public const string AttribElementCondition = "tabAttribElementCondition";
		public const string AttribFormat = "tabAttribFormat";
		public const string AttribCircle = "tabAttribCircle";
		public const string AttribEllipse = "tabAttribEllipse";
		public const string AttribText = "tabAttribText";
		public const string AttribFont = "tabAttribFont";
		public const string AttribGeometry2D = "tabAttribGeometry2D";
		public const string AttribModellingBody = "tabAttribModellingBody";
		public const string AttribLayerSubelement = "tabAttribLayerSubelement";
		public const string AttribCSGTreeDefinition = "tabAttribCSGTreeDefinition";
		public const string AttribCSGParameter = "tabAttribCSGParameter";
		public const string AttribCSGObjectDefinition = "tabAttribCSGObjectDefinition";
		public const string AttribObjectLog = "tabAttribObjectLog";
		public const string AttribGeography = "tabAttribGeography";
		public const string AttribSpot = "tabAttribSpot";
		public const string AttribPin = "tabAttribPin";
		/// <summary>
		/// The names from here to AttribIFCStoreyPset share the AttribIFC prefix and the Pset
		/// suffix. AttribIFC, further down, carries the prefix alone and is a separate name.
		/// </summary>
		public const string AttribIFCCommonPset="tabAttribIFCCommonPset";
		public const string AttribIFCFootingPset = "tabAttribIFCFootingPset";
		public const string AttribIFCSlabWallPset = "tabAttribIFCSlabWallPset";
		public const string AttribIFCBeamPset = "tabAttribIFCBeamPset";
		public const string AttribIFCSlabCurtainWallPset = "tabAttribIFCSlabCurtainWallPset";
		public const string AttribIFCRoofPset = "tabAttribIFCRoofPset";
		public const string AttribIFCStairPset = "tabAttribIFCStairPset";
		public const string AttribIFCRampRailingPset = "tabAttribIFCRampRailingPset";
		public const string AttribIFCWindowDoorPset = "tabAttribIFCWindowDoorPset";
		public const string AttribIFCDoorPset = "tabAttribIFCDoorPset";
		public const string AttribIFCCoveringPset = "tabAttribIFCCoveringPset";
		public const string AttribIFCSpacePset = "tabAttribIFCSpacePset";
		public const string AttribIFCSitePset = "tabAttribIFCSitePset";
		/// <summary>
		/// AttribIFCBuildingStoreyPset and AttribIFCStoreyPset are both defined and name different
		/// tables, as do AttribIFCWindowDoorPset and AttribIFCDoorPset. Using one in place of the
		/// other addresses the wrong table.
		/// </summary>
		public const string AttribIFCBuildingStoreyPset = "tabAttribIFCBuildingStoreyPset";
		public const string AttribIFCBuildingPset = "tabAttribIFCBuildingPset";
		public const string AttribIFCStoreyPset = "tabAttribIFCStoreyPset";
		public const string AttribMaterialSurface = "tabAttribMaterialSurface";
		public const string AttribIFC = "tabAttribIFC";
		public const string AttribProgressState = "tabAttribProgressState";
		public const string AttribContractRule = "tabAttribContractRule";
		public const string AttribRelationProductTypeElement = "tabAttribRelationProductTypeElement";
		public const string AttribHyperLink = "tabAttribHyperLink";
		public const string AttribGeometryTemplate = "tabAttribGeometryTemplate";
				
		#endregion

		#region view
		/// <summary>
		/// A view value is a lowercase view followed by the rest of the constant's name; for
		/// example ViewElement gives viewElement. Two material views, marked below, depart from
		/// this.
		/// </summary>
		public const string ViewElement = "viewElement";
		public const string ViewProject = "viewProject";
		public const string ViewProjectUpd = "viewProjectUpd";
		public const string ViewState = "viewState";
		public const string ViewPhase = "viewPhase";
		public const string ViewPhaseElement = "viewPhaseElement";
		public const string ViewPlan = "viewPlan";
		public const string ViewUserRight = "viewUserRight";
		public const string ViewUserRole = "viewUserRole";
		public const string ViewRoleUserRights = "viewRoleUserRights";
		public const string ViewUser = "viewUser";
		public const string ViewApplication = "viewApplication";
		/// <summary>
		/// ViewProductionFacility and the three views after it share one stem. The Factory, Hall
		/// and Bed suffixes each name a separate view.
		/// </summary>
		public const string ViewProductionFacility = "viewProductionFacility";
		public const string ViewProductionFacilityFactory = "viewProductionFacilityFactory";
		public const string ViewProductionFacilityHall = "viewProductionFacilityHall";
		public const string ViewProductionFacilityBed = "viewProductionFacilityBed";
		public const string ViewPlanningUnit = "viewPlanningUnit";
		public const string ViewPlanningUnitElement = "viewPlanningUnitElement";
		public const string ViewFreeAttrib = "viewFreeAttrib";
		public const string ViewDataExport = "viewDataExport";
		public const string ViewDataExportConnection = "viewDataExportConnection";
		public const string ViewCommunicationApp = "viewCommunicationApp";
		public const string ViewCommConnection = "viewCommConnection";
		public const string ViewMaterialCADFactory = "viewMaterialCADFactory";
		/// <summary>
		/// The value inserts an N after Material, giving viewMaterialNSteelGrade, which the
		/// constant's name does not show. ViewMaterialInsulationMaterials has the same extra N. The
		/// other material views, such as viewMaterialConcreteGrade, do not.
		/// </summary>
		public const string ViewMaterialSteelGrade = "viewMaterialNSteelGrade";
		public const string ViewMaterialConcreteGrade = "viewMaterialConcreteGrade";
		public const string ViewMaterialLatticeGirder = "viewMaterialLatticeGirder";
		public const string ViewMaterialReinforcementBar = "viewMaterialReinforcementBar";
		public const string ViewMaterialReinforcingMesh = "viewMaterialReinforcingMesh";
		public const string ViewMaterialInsulationMaterials = "viewMaterialNInsulationMaterials";
		public const string ViewStackInfo = "viewStackInfo";
		public const string ViewMaterialElement = "viewMaterialElement";
		public const string ViewExtraMaterial = "viewExtraMaterial";

		public const string ViewCADMandant = "viewCADMandant";
		public const string ViewTIMMandant = "viewTIMMandant";

		/// <summary>
		/// This is distinct from ViewMaterialElement: the value is viewElementMaterialElement. It
		/// uses the same pair of words as the RelationNames value Element-MaterialElement.
		/// </summary>
		public const string ViewElementMaterialElement = "viewElementMaterialElement";
		public const string ViewUnit = "viewUnit";
		#endregion
	}
}

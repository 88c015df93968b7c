/*
 * Defines object names as string constants. Each value equals its constant's name except
 * DivisionModel, whose value is Division. No value contains a hyphen. Many RelationNames values
 * join two of these values with a hyphen, as in Project-Division.
 */
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// The struct has only const members, reached through the type name. Consts are inlined at
	/// compile time, so a changed value reaches other assemblies only after they are rebuilt.
	/// </summary>
	public struct ObjectNames
	{
		// special tables
		public const string Unknown			= "";
		public const string Application		= "Application";
		public const string Project			= "Project";
		public const string Element			= "Element";
		public const string Issue			= "Issue";
		public const string State			= "State";
		public const string Stack			= "Stack";	//  Diese Klasse als Element nutzen!!!
		public const string StackElement	= "StackElement";

		public const string Caster			= "Caster";	//  Diese Klasse als Element nutzen!!!
		public const string CasterElement	= "CasterElement";

		public const string Phase			= "Phase";
		public const string PhaseElement	= "PhaseElement";
		public const string Address			= "Address";
		public const string User			= "User";
		public const string UserRole		= "UserRole";
		public const string UserRight		= "UserRight";
		public const string UserRightType	= "UserRightType";
		public const string Plan			= "Plan";	//  Diese Klasse als Element nutzen!!!
		/// <summary>
		/// This is one of several names ending in Type, alongside FreeAttribType, MandantType,
		/// CalendarType and others. Each is its own constant and value and is not built from the
		/// base name.
		/// </summary>
		public const string ElementType		= "ElementType";
		public const string ProductionFacility = "ProductionFacility";
		public const string ProductionFacilityType = "ProductionFacilityType";
		public const string PlanningUnit	= "PlanningUnit";
		public const string PlanningUnitElement = "PlanningUnitElement";
		public const string FreeAttrib		= "FreeAttrib";
		public const string FreeAttribType	= "FreeAttribType";
		public const string ProposalValue	= "ProposalValue";
		public const string DbSetting		= "DbSetting";
		public const string DataExport		= "DataExport";
		public const string Fixture			= "Fixture";
		public const string CommunicationApp = "CommunicationApp";
		public const string CommConnection	= "CommConnection";
		public const string MaterialElement	= "MaterialElement";
		public const string UserSetting		= "UserSetting";
		public const string Shift			= "Shift";
		public const string Operation		= "Operation";
		public const string Geometry3D		= "Geometry3D";
		public const string ParGeometry3D	= "ParGeometry3D";
		public const string CrossSection	= "CrossSection";
		public const string GeometryType	= "GeometryType";
		public const string OperationType	= "OperationType";
		public const string RestrictionElement 	= "RestrictionElement";
		public const string Restriction		= "Restriction";
		public const string Mandant			= "Mandant";
		public const string MandantType		= "MandantType";
		public const string DateLookBack	= "DateLookBack";
		public const string Collision		= "Collision";
		/// <summary>
		/// The four CheckElement names are distinct values.
		/// RelationNames.ProductionFacility_CheckElement uses plain CheckElement, which is none of
		/// these four.
		/// </summary>
		public const string ReinforcementCheckElement = "ReinforcementCheckElement";		
		public const string ConcreteCheckElement = "ConcreteCheckElement";
		public const string ThicknessCheckElement = "ThicknessCheckElement";
		public const string ElementTypeCheckElement = "ElementTypeCheckElement";
		public const string ReworkReason	= "ReworkReason";
		public const string RepairReason	= "RepairReason";
		public const string Condition		= "Condition";
		public const string Action			= "Action";
		/// <summary>
		/// RelationNames.SFunction_Action joins this value with Action, as SFunction-Action.
		/// </summary>
		public const string SFunction		= "SFunction";
		public const string Load			= "Load";
		public const string Element2D		= "Element2D";
		public const string Element2DType	= "Element2DType";
		public const string Font2D			= "Font2D";
		public const string FunctionModelType	= "FunctionModelType";
		public const string PlanningLevel	= "PlanningLevel";
		public const string PlanningLevelType	= "PlanningLevelType";
		public const string Resource		= "Resource";
		public const string HumanResource	= "HumanResource";
		/// <summary>
		/// The Instance names pair with a base name in RelationNames, as in
		/// ResourceInstance-Resource, RoleInstance-Role and ProductTypeInstance-ProductType.
		/// </summary>
		public const string ResourceInstance= "ResourceInstance";
		public const string Role		= "Role";
		public const string Calendar		= "Calendar";
		public const string CalendarType	= "CalendarType";
		public const string RoleInstance	= "RoleInstance";
		public const string ProductType		= "ProductType";
		public const string ProductTypeInstance	= "ProductTypeInstance";
		public const string ProjectStatus	= "ProjectStatus";
        /// <summary>
        /// RelationNames.TemplatePlanningLevel joins this value with PlanningLevel, as
        /// Template-PlanningLevel.
        /// </summary>
        public const string Template        = "Template";
		public const string Complexity      = "Complexity";
        public const string ComplexityInstance = "ComplexityInstance";
		public const string ResourceCapacity = "ResourceCapacity";
		public const string DerivedUnit		= "DerivedUnit";
		public const string BaseUnit		= "BaseUnit";
		public const string ProgressState	= "ProgressState";
		public const string CSGObject		= "CSGObject";
		public const string CSGGeometry		= "CSGGeometry";
		
		/// <summary>
		/// This is the only constant whose value is not its own name: DivisionModel holds Division,
		/// and RelationNames.Project_Division is spelled Project-Division to match.
		/// </summary>
		public const string DivisionModel	= "Division";

		public const string MaterialSurface	= "MaterialSurface";

		public const string GeometryTemplate = "GeometryTemplate";
	}
}

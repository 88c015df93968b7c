/*
 * Names the relations between objects as Left-Right strings, each value holding exactly one
 * hyphen. RelationType numbers the kinds 1_1, 1_n, n_1 and n_m from 0 to 3. Most ends are
 * ObjectNames values. Some, such as TimePeriod, WeekDay, CalendarDay, PlanLevel, MaterialList and
 * Object, appear only here.
 */
using System;
using System.Collections.Generic;

namespace Dormebex.Talrinix.Logistics.DbCore
{
	/// <summary>
	/// Constant names join the two ends either with an underscore, as Stack_Project, or directly,
	/// as ProjectElement. The value always uses a hyphen, so no single rule turns a constant's name
	/// into its value.
	/// </summary>
	public struct RelationNames
	{
		/// <summary>
		/// Both ends are the same name. The struct has more such pairs, among them Element-Element,
		/// Phase-Phase, Plan-Plan, Resource-Resource and GeometryTemplate-GeometryTemplate.
		/// </summary>
		public const string ProjectProject					= "Project-Project";
		public const string ProjectElement					= "Project-Element";
		public const string ElementElement					= "Element-Element";
		public const string Stack_Project					= "Stack-Project";
		public const string Project_Phase					= "Project-Phase";
		public const string Phase_Phase						= "Phase-Phase";
		/// <summary>
		/// PhaseElement is the left end of two relations, one to Phase and one to Element.
		/// PlanningUnitElement, below, is joined the same way to PlanningUnit and Element.
		/// </summary>
		public const string PhaseElement_Phase				= "PhaseElement-Phase";
		public const string PhaseElement_Element			= "PhaseElement-Element";
		public const string Plan_Plan						= "Plan-Plan";
		public const string Project_Plan					= "Project-Plan";
		/// <summary>
		/// PlanLevel is not an ObjectNames value; PlanningLevel is, so this end differs from the
		/// PlanningLevel relations further down.
		/// </summary>
		public const string PlanLevel_Project				= "PlanLevel-Project";
		public const string ElementType_ElementType			= "ElementType-ElementType";
		public const string ProductionFacility_ProductionFacility = "ProductionFacility-ProductionFacility";
		public const string PlanningUnit_Project			= "PlanningUnit-Project";
		public const string PlanningUnit_PlanningUnitElement = "PlanningUnit-PlanningUnitElement";
		public const string PlanningUnitElement_Element		= "PlanningUnitElement-Element";
		public const string PlanningUnit_MaterialList		= "PlanningUnit-MaterialList";
		public const string Project_MaterialList			= "Project-MaterialList";
		public const string MaterialList_MaterialListElement= "MaterialList-MaterialListElement";
		public const string FreeAttrib_FreeAttrib			= "FreeAttrib-FreeAttrib";
		public const string FreeAttrib_ObjectType			= "FreeAttrib-ObjectType";
		public const string PlanningUnit_PlanningUnit		= "PlanningUnit-PlanningUnit";
		public const string Object_CommConnection			= "Object-CommConnection";
		public const string ProductionFacility_Shift		= "ProductionFacility-Shift";
		public const string Mandant_Object					= "Mandant-Object";
        public const string Role_ComplexityInstance         = "Role-ComplexityInstance";
		public const string Resource_ComplexityInstance     = "Resource-ComplexityInstance";
		public const string ProductType_ComplexityInstance  = "ProductType-ComplexityInstance";
		public const string Complexity_ComplexityInstance   = "Complexity-ComplexityInstance";

		public const string Resource_ResourceCapacity = "Resource-ResourceCapacity";
		public const string Role_ResourceCapacity = "Role-ResourceCapacity";

		/// <summary>
		/// ProductType-Element and ProductType-ElementType are separate strings.
		/// ProductTypeInstance has its own relations further down.
		/// </summary>
		public const string ProductType_Element = "ProductType-Element";
		public const string ProductType_ElementType = "ProductType-ElementType";

		public const string PlanningLevel_Element			= "PlanningLevel-Element";
		public const string Plan_Element2D					= "Plan-Element2D";

		public const string ElementMaterialElement			= "Element-MaterialElement";

		public const string ProductionFacility_Element		= "ProductionFacility-Element";
		/// <summary>
		/// The right end is plain CheckElement, not any of the four CheckElement object names.
		/// </summary>
		public const string ProductionFacility_CheckElement	= "ProductionFacility-CheckElement";

		public const string MaterialElementMaterialElement	= "MaterialElement-MaterialElement";
		public const string MaterialElementCrossSection		= "MaterialElement-CrossSection";
		public const string CrossSectionGeometry3D			= "CrossSection-Geometry3D";
		public const string CrossSectionParGeometry3D		= "CrossSection-ParGeometry3D";
		public const string ElementOperation				= "Element-Operation";
		public const string OperationGeometry3D				= "Operation-Geometry3D";
		public const string ElementGeometry3D				= "Element-Geometry3D";
		public const string OperationMaterialElement		= "Operation-MaterialElement";
		public const string ProductionFacilityRestriction	= "ProductionFacility-Restriction";
		public const string RestrictionRestrictionElement	= "Restriction-RestrictionElement";
		public const string DataExport_DataExport			= "DataExport-DataExport";
		public const string State_Condition					= "State-Condition";
		public const string SFunction_Action				= "SFunction-Action";
		public const string Project_Revision				= "Project-Revision";
		/// <summary>
		/// The order of the two ends is part of the value. Project-PlanningLevel, held by
		/// ProjectPlanningLevel, and PlanningLevel-Project, held by PlanningLevelProject, are both
		/// defined and are different strings.
		/// </summary>
		public const string ProjectPlanningLevel			= "Project-PlanningLevel";
		public const string PlanningLevelPlanningLevel		= "PlanningLevel-PlanningLevel";

		public const string Collision_Element = "Collision-Element";
		public const string Project_Collision = "Project-Collision";
		public const string TemplatePlanningLevel = "Template-PlanningLevel";

		public const string PlanningLevel_RoleInstance = "PlanningLevel-RoleInstance";
		public const string RoleInstance_Role = "RoleInstance-Role";
		public const string Resource_Resource = "Resource-Resource";
		public const string HumanResource_HumanResource = "HumanResource-HumanResource";
		public const string ResourceInstance_Resource = "ResourceInstance-Resource";


		public const string ProductTypeInstance_ResourceInstance = "ProductTypeInstance-ResourceInstance";

		public const string ProductionFacilityRole = "ProductionFacility-Role";
		/// <summary>
		/// The calendar chain runs ProductionFacility-Calendar, Calendar-WeekDay and WeekDay-Shift.
		/// Shift is also the right end of CalendarDay-Shift, and TimePeriod links to both WeekDay
		/// and CalendarDay.
		/// </summary>
		public const string ProductionFacilityCalendar = "ProductionFacility-Calendar";
		public const string CalendarWeekDay = "Calendar-WeekDay";
		public const string WeekDayShift = "WeekDay-Shift";
		/// <summary>
		/// The constant names say Exception while the values start with TimePeriod:
		/// ExceptionWeekDay is TimePeriod-WeekDay, and ExceptionCalendarDay is
		/// TimePeriod-CalendarDay.
		/// </summary>
		public const string ExceptionWeekDay = "TimePeriod-WeekDay";
		public const string ExceptionCalendarDay = "TimePeriod-CalendarDay";
		public const string CalendarDayShift = "CalendarDay-Shift";

		public const string LoadResourceInstance	= "Load-ResourceInstance";
		public const string LoadRoleInstance		= "Load-RoleInstance";

		public const string ElementConnectedElement = "Element-ConnectedElement";

		public const string PlanningLevelProductType = "PlanningLevel-ProductType";
		public const string PlanningLevelStatus = "PlanningLevel-Status";
		public const string ProductTypeInstance_ProductType = "ProductTypeInstance-ProductType";
		public const string RoleInstance_ProductTypeInstance = "RoleInstance-ProductTypeInstance";
		
		public const string RoleInstance_Element	= "RoleInstance-Element";
		public const string ResourceInstance_Element	= "ResourceInstance-Element";

		public const string ProgressState_Condition = "ProgressState-Condition";
		public const string ProgressState_Object = "ProgressState-Object";

		public const string PlanningLevelProject = "PlanningLevel-Project";

		public const string Project_Division = "Project-Division";

		public const string PlanningUnit_Shift = "PlanningUnit-Shift";

		public const string ProjectIssue = "Project-Issue";

		public const string ProjectGeometryTemplate = "Project-GeometryTemplate";
		public const string GeometryTemplateGeometryTemplate = "GeometryTemplate-GeometryTemplate";
	}

	/// <summary>
	/// Values run from 0 to 3 in declaration order. RT_1_1 is 0, so a RelationType field left at
	/// its default reads as RT_1_1.
	/// </summary>
	public enum RelationType
	{
		RT_1_1 = 0,
		RT_1_n = 1,
		RT_n_1 = 2,
		RT_n_m = 3
	}
}

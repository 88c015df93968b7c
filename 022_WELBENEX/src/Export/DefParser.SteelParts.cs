/*
 * Builds definition containers for steel connection parts and adds each one to the shared
 * m_defProject. Every method follows the same pattern. It creates a container and one vertical
 * DefTable with a fresh Guid, adds a STRING name property, and lets createDefReferenceTable add to
 * the table. It then appends the part's own properties, attaches the table to the container and
 * the container to the project. A local counter, reset to zero in each method, numbers properties
 * in the order they are created, so each table's numbering is independent. ENUM properties receive
 * a DefEnum, and REF properties receive a DefRef naming a target container and type string.
 */
using log4net;
using System;

namespace WELBENEX.Export
{
	/// <summary>
	/// Parser to parse all def.* definitions.
	/// </summary>
	internal abstract partial class DefParser
	{
		/// <summary>
		/// Registers the CAD haunch container. Its table numbers properties as name 0, reference
		/// slot 1, type 2, input type 3, then height, thickness, angle, flange and flange width as
		/// REAL values 4 through 8.
		/// </summary>
		private void createDefCadHaunch()
		{
			// The counter holds the number the next property will receive. It is bumped right
			// after each use, so no two properties in this table share a number.
			uint num = 0u;
			// The container symbol is passed for both of the first two arguments, and both flags
			// are false; every method in this file builds its container this way.
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_CADHAUNCH, TortetraSymbolsDef.CONTAINER_CADHAUNCH, false, false);
			// The same type string fills both string parameters, and the table is vertical like
			// every other table built here.
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_CADHAUNCH, "SteelConnection.EP_CadHaunch.1", "SteelConnection.EP_CadHaunch.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			// tbl is passed by ref together with the current counter value, 1 here. The counter is
			// advanced by exactly one afterwards, so the next property starts at 2 whatever the
			// helper adds.
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			// The counter is incremented before setEnum and addPropertie run, but the constructor
			// has already taken the value. This property therefore keeps number 2, and the next
			// one gets 3.
			defProperty = new DefProperty(TortetraSymbolsDef.P_CH_TYPE_PROP, "_CH_TYPE_", num, DefProperty.PropType.ENUM);
			num += 1u;
			// The DefEnum pairs the enum type with its member Member_select as the initial value.
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.CadHaunch.CadHaunchType.Member_select, typeof(global::WELBENEX.Structure.Steel.CadHaunch.CadHaunchType)));
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_CH_INPUTTYPE_PROP, "_CH_INPUTTYPE_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.CadHaunch.InputType.Height_Angle, typeof(global::WELBENEX.Structure.Steel.CadHaunch.InputType)));
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CH_HEIGHT_PROP, "_CH_HEIGHT_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CH_THICKNESS_PROP, "_CH_THICKNESS_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CH_ANGLE_PROP, "_CH_ANGLE_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CH_FLANGE_PROP, "_CH_FLANGE_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CH_FLANGEWIDTH_PROP, "_CH_FLANGEWIDTH_", num, DefProperty.PropType.REAL));
			// This final increment leaves num one past the highest number used; nothing reads it
			// afterwards.
			num += 1u;
			// The table is attached only after all its properties are added. The container then
			// goes into m_defProject, which collects the containers from every method in this
			// file.
			defContainer.addTable(tbl);
			this.m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the cleat container with nine properties. They are name 0, reference slot 1,
		/// cross-section reference 2, REAL values B, H, P and distance at 3 to 6, and the rotate
		/// and symmetrical BOOL values at 7 and 8.
		/// </summary>
		private void createDefCleat()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_CLEAT, TortetraSymbolsDef.CONTAINER_CLEAT, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_CLEAT, "SteelConnection.EP_Cleat.1", "SteelConnection.EP_Cleat.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;

			// This REF property targets the cross-section container with the type string
			// CrossSection.EP_CrossSection.1.
			defProperty = new DefProperty(TortetraSymbolsDef.P_CL_CSSREF_PROP, "_MATERIAL_", num, DefProperty.PropType.REF);
			num += 1u;
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CROSSSECTION, "CrossSection.EP_CrossSection.1"));
			// The same flag value is set on every REF property in this file, each time after its
			// DefRef is assigned.
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CL_B_PROP, "_CL_B_", num, DefProperty.PropType.REAL));
			num += 1u;

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CL_H_PROP, "_CL_H_", num, DefProperty.PropType.REAL));
			num += 1u;

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CL_P_PROP, "_CL_P_", num, DefProperty.PropType.REAL));
			num += 1u;

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CL_DISTANCE2CSS_PROP, "_CL_DISTANCE2CSS_", num, DefProperty.PropType.REAL));
			num += 1u;

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CL_ROTATE_PROP, "_CL_ROTATE_", num, DefProperty.PropType.BOOL));
			num += 1u;

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_CL_SYMMETRICAL_PROP, "_CL_SYMMETRICAL_", num, DefProperty.PropType.BOOL));
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the end plate container with eleven properties numbered 0 to 10. These are
		/// name, reference slot, material reference, two ENUM properties, then top, bottom, left,
		/// right, width and height as REAL values.
		/// </summary>
		private void createDefEndPlate()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_ENDPLATE, TortetraSymbolsDef.CONTAINER_ENDPLATE, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_ENDPLATE, "SteelConnection.EP_EndPlate.1", "SteelConnection.EP_EndPlate.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			// The material reference targets the material container with the type string
			// EP_Material.EP_Material.1. The pin plate, stiffener and web doubler use the same
			// target.
			defProperty = new DefProperty(TortetraSymbolsDef.P_EP_MTRLREF_PROP, "_MATERIAL_", num, DefProperty.PropType.REF);
			num += 1u;
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);
			// Thickness properties in this file all use DbThickness with th6 as the default.
			defProperty = new DefProperty(TortetraSymbolsDef.P_EP_THICKNESS_PROP, "_STEEL_THICKNESS_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_EP_INPUT_PROP, "_EP_INPUT_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
			tbl.addPropertie(defProperty);
			// The six REAL edge and size properties take numbers 5 to 10 in the order they are
			// added here.
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_EP_TOP_PROP, "_EP_TOP_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_EP_BOTTOM_PROP, "_EP_BOTTOM_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_EP_LEFT_PROP, "_EP_LEFT_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_EP_RIGHT_PROP, "_EP_RIGHT_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_EP_WIDTH_PROP, "_EP_WIDTH_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_EP_HEIGHT_PROP, "_EP_HEIGHT_", num, DefProperty.PropType.REAL));
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the flange widener container. After name 0 and reference slot 1, it has a
		/// thickness ENUM at 2 and REAL length and height at 3 and 4.
		/// </summary>
		private void createDefFlangeWideners()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_FLANGEWIDENER, TortetraSymbolsDef.CONTAINER_FLANGEWIDENER, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_FLANGEWIDENER, "SteelConnection.EP_FlangeWideners.1", "SteelConnection.EP_FlangeWideners.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_FW_THICKNESS_PROP, "_STEEL_THICKNESS_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_FW_LENGTH_PROP, "_FW_LENGTH_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_FW_HEIGHT_PROP, "_FW_HEIGHT_", num, DefProperty.PropType.REAL));
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the pin bolt container, whose table describes a right group and then a left
		/// group. Each group has a bolt assembly reference, Y1, Y2, X1 and X2 as REAL values, and
		/// column and row as INTEGER values.
		/// </summary>
		private void createDefPinBolts()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_PINBOLT, TortetraSymbolsDef.CONTAINER_PINBOLT, false, false);

			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_PINBOLT, "SteelConnection.EP_PinBolts.1", "SteelConnection.EP_PinBolts.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			// The right group occupies numbers 2 to 8. These are bolt assembly reference 2, Y1 3,
			// Y2 4, X1 5, X2 6, column 7 and row 8.
			defProperty = new DefProperty(TortetraSymbolsDef.P_PB_BAREF_R_PROP, "_BOLTASSEMBLY_R_", num, DefProperty.PropType.REF);
			num += 1u;
			// Both groups reference the bolt assembly container with the same type string, so each
			// side refers into the same container through its own property.
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTASSEMBLY, "SteelConnection.EP_BoltAssembly.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_Y1_R_PROP, "_PB_Y1_R_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_Y2_R_PROP, "_PB_Y2_R_", num, DefProperty.PropType.REAL));
			num += 1u;

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_X1_R_PROP, "_PB_X1_R_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_X2_R_PROP, "_PB_X2_R_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_COL_R_PROP, "_PB_COL_R_", num, DefProperty.PropType.INTEGER));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_ROW_R_PROP, "_PB_ROW_R_", num, DefProperty.PropType.INTEGER));
			num += 1u;
			// The left group repeats the right group's layout at numbers 9 to 15. The counter
			// continues from the right side instead of restarting, so the numbers of the two sides
			// never collide.
			defProperty = new DefProperty(TortetraSymbolsDef.P_PB_BAREF_L_PROP, "_BOLTASSEMBLY_L_", num, DefProperty.PropType.REF);
			num += 1u;
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTASSEMBLY, "SteelConnection.EP_BoltAssembly.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_Y1_L_PROP, "_PB_Y1_L_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_Y2_L_PROP, "_PB_Y2_L_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_X1_L_PROP, "_PB_X1_L_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_X2_L_PROP, "_PB_X2_L_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_COL_L_PROP, "_PB_COL_L_", num, DefProperty.PropType.INTEGER));
			num += 1u;
			// The left row property takes number 15, the highest in any table in this file.
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PB_ROW_L_PROP, "_PB_ROW_L_", num, DefProperty.PropType.INTEGER));
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the pin plate container with properties numbered 0 to 9. Name is 0, reference
		/// slot 1, material reference 2, thickness ENUM 3, REAL values B, H, P and distance 4 to 7,
		/// plate count ENUM 8 and symmetrical BOOL 9.
		/// </summary>
		private void createDefPinPlate()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_PINPLATE, TortetraSymbolsDef.CONTAINER_PINPLATE, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_PINPLATE, "SteelConnection.EP_PinPlate.1", "SteelConnection.EP_PinPlate.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_PP_MTRLREF_PROP, "_MATERIAL_", num, DefProperty.PropType.REF);
			num += 1u;
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);

			// The thickness ENUM starts at th6, as described for the end plate.
			defProperty = new DefProperty(TortetraSymbolsDef.P_PP_THICKNESS_PROP, "_STEEL_THICKNESS_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
			tbl.addPropertie(defProperty);

			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PP_B_PROP, "_PP_B_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PP_H_PROP, "_PP_H_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PP_P_PROP, "_PP_P_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PP_DISTANCE2CSS_PROP, "_PP_DISTANCE2CSS_", num, DefProperty.PropType.REAL));
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_PP_NUMPL_PROP, "_PP_NUMPL_", num, DefProperty.PropType.ENUM);
			num += 1u;
			// The number-of-plates ENUM starts at its member One.
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.PinPlate.NumberOfPlates.One, typeof(global::WELBENEX.Structure.Steel.PinPlate.NumberOfPlates)));
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_PP_SYMMETRICAL_PROP, "_PP_SYMMETRICAL_", num, DefProperty.PropType.BOOL));
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the shear iron container. After name 0 and reference slot 1, it has a
		/// cross-section reference at 2 and a REAL length at 3.
		/// </summary>
		private void createDefShearIron()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_SHEARIRON, TortetraSymbolsDef.CONTAINER_SHEARIRON, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_SHEARIRON, "SteelConnection.EP_BackingPlate.1", "SteelConnection.EP_BackingPlate.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_SI_CSSREF_PROP, "_CSS_", num, DefProperty.PropType.REF);
			num += 1u;
			// The reference uses the same cross-section container and type string as the cleat's
			// reference property.
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CROSSSECTION, "CrossSection.EP_CrossSection.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_SI_LENGTH_PROP, "_SI_LENGTH_", num, DefProperty.PropType.REAL));
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the steel haunch container with only name 0 and whatever
		/// createDefReferenceTable adds at 1. No DefProperty variable is declared because no ENUM
		/// or REF property is built here.
		/// </summary>
		private void createDefSteelHaunch()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_SCHAUNCH, TortetraSymbolsDef.CONTAINER_SCHAUNCH, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_SCHAUNCH, "SteelConnection.EP_Haunch.1", "SteelConnection.EP_Haunch.1", DefBaseTable.TableType.vertical);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the stiffener container with properties numbered 0 to 7. These are name,
		/// reference slot, material reference, REAL decrease at 3, then four ENUM properties for
		/// position 4, thickness 5, location 6 and geometry 7.
		/// </summary>
		private void createDefStiffener()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_STIFFENER, TortetraSymbolsDef.CONTAINER_STIFFENER, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_STIFFENER, "SteelConnection.EP_Stiffener.1", "SteelConnection.EP_Stiffener.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_ST_MTRLREF_PROP, "_MATERIAL_", num, DefProperty.PropType.REF);
			num += 1u;
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_ST_DECREASE_PROP, "_ST_DECREASE_", num, DefProperty.PropType.REAL));
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_ST_STPOSITION_PROP, "_ST_STPOSITION_", num, DefProperty.PropType.ENUM);
			num += 1u;
			// Position starts at Standard. Location and geometry, added below, start at
			// Lower_Upper and Rectangular, and thickness between them uses DbThickness.
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.Stiffener.StiffenerPosition.Standard, typeof(global::WELBENEX.Structure.Steel.Stiffener.StiffenerPosition)));
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_ST_THICKNESS_PROP, "_STEEL_THICKNESS_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_ST_LOCATION_PROP, "_ST_LOCATION_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.Stiffener.StiffenerLocation.Lower_Upper, typeof(global::WELBENEX.Structure.Steel.Stiffener.StiffenerLocation)));
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_ST_STGEOMETRY_PROP, "_ST_STGEOMETRY_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.Stiffener.StiffenerGeometry.Rectangular, typeof(global::WELBENEX.Structure.Steel.Stiffener.StiffenerGeometry)));
			tbl.addPropertie(defProperty);
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}

		/// <summary>
		/// Registers the web doubler container. Here thickness at 2 comes before the material
		/// reference at 3. The size and type ENUM properties follow at 4 and 5, and REAL width and
		/// height at 6 and 7.
		/// </summary>
		private void createDefWebdoubler()
		{
			uint num = 0u;
			DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_WEBDOUBLER, TortetraSymbolsDef.CONTAINER_WEBDOUBLER, false, false);
			DefTable tbl = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_WEBDOUBLER, "SteelConnection.EP_Webdoubler.1", "SteelConnection.EP_Webdoubler.1", DefBaseTable.TableType.vertical);
			DefProperty defProperty = null;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num, DefProperty.PropType.STRING));
			num += 1u;
			createDefReferenceTable(ref tbl, num);
			num += 1u;
			defProperty = new DefProperty(TortetraSymbolsDef.P_WB_THICKNESS_PROP, "_STEEL_THICKNESS_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
			tbl.addPropertie(defProperty);
			// Because thickness was added first, this material reference gets number 3, one later
			// than in the end plate and pin plate tables.
			defProperty = new DefProperty(TortetraSymbolsDef.P_WB_MTRLREF_PROP, "_MATERIAL_", num, DefProperty.PropType.REF);
			num += 1u;
			defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
			defProperty.flag = 131072;
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_WB_SIZE_PROP, "_WB_SIZE_", num, DefProperty.PropType.ENUM);
			num += 1u;
			// Size starts at Small, and the type ENUM below starts at Simple.
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.Webdoubler.WebdoublerSize.Small, typeof(global::WELBENEX.Structure.Steel.Webdoubler.WebdoublerSize)));
			tbl.addPropertie(defProperty);
			defProperty = new DefProperty(TortetraSymbolsDef.P_WB_TYPE_PROP, "_WB_TYPE_", num, DefProperty.PropType.ENUM);
			num += 1u;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Structure.Steel.Webdoubler.WebdoublerType.Simple, typeof(global::WELBENEX.Structure.Steel.Webdoubler.WebdoublerType)));
			tbl.addPropertie(defProperty);
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_WB_WIDTH_PROP, "_WB_WIDTH_", num, DefProperty.PropType.REAL));
			num += 1u;
			tbl.addPropertie(new DefProperty(TortetraSymbolsDef.P_WB_HEIGHT_PROP, "_WB_HEIGHT_", num, DefProperty.PropType.REAL));
			num += 1u;
			// As in every method here, the finished table goes into its container, and the
			// container is appended to m_defProject.
			defContainer.addTable(tbl);
			m_defProject.addContainer(defContainer);
		}
	}
}

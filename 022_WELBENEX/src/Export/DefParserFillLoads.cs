/*
 * Builds the definition schema for load combinations and for three line-force and one line-moment
 * load kinds. Each method creates a named container holding one vertical table, fills the table
 * with properties in row order, and registers the container in the shared m_defProject. A local
 * rowIndex counter gives each property its row, so the order of the addPropertie calls and of the
 * helper calls fixes the row layout. Shared helpers (createDefReferenceTable,
 * createTableOfLoadGeometry, createTableOfSelect) take the table by ref plus one row index from
 * the same counter. Properties with a REF type link to the load-case container through a DefRef.
 */
using System;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.Loads;

namespace WELBENEX.Export
{
	internal abstract partial class DefParser : object
	{
		/// <summary>
		/// Create container with load combination definition
		/// </summary>
		private void createDefLoadCombination()
		{
			// Row counter for the main table; the post-increment on each use gives the rows name
			// 0, type 1, load cases 2, description 3.
			UInt32 rowIndex = 0;
			// Separate counter for the nested sub-table, whose rows start again at 0 regardless of
			// the parent's counter.
			UInt32 subTableRowIndex = 0;
			DefContainer defOwner;

			// The container symbol is passed as both of its first two arguments, and the two flags
			// are false, as in every other container in this file.
			defOwner = new DefContainer(
				TortetraSymbolsDef.CONTAINER_LOADCOMBINATION,
				TortetraSymbolsDef.CONTAINER_LOADCOMBINATION,
				false,
				false);

			// Guid.NewGuid() gives the table a fresh identifier on every call, so repeated runs
			// never produce the same table id.
			DefTable defTable = new DefTable(
				Guid.NewGuid(),
				TortetraSymbolsDef.TABLE_LOADCOMBINATION,
				@"DataSetTortetraTom.EP_LoadCombi.1",
				@"DataSetTortetraTom.EP_LoadCombi.1",
				DefBaseTable.TableType.vertical);

			DefProperty defProperty = null;
			DefProperty defPropertyReference = null;
			DefSubTable defSubTable = null;

			// Row 0 of the main table is the name, a plain STRING; the counter then moves to 1.
			defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", rowIndex++, DefProperty.PropType.STRING));

			// Row 1 is an ENUM whose DefEnum is built from CombinationType.Envelope_ultimate and
			// the CombinationType type; flag 262144 is the same value given to the direction,
			// distribution, edge and validity enums below.
			defProperty = new DefProperty(TortetraSymbolsDef.P_LDCOMBTYPE_PROP, "_TYPE_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CombinationType.Envelope_ultimate, typeof(CombinationType)));
			defProperty.flag = 262144;
			defTable.addPropertie(defProperty);

			// The load-cases property takes row 2 now, at construction, even though its sub-table
			// is built and attached only afterwards.
			defProperty = new DefProperty(TortetraSymbolsDef.P_LDCOMBLC_PROP, "_LOAD_CASES_", rowIndex++, DefProperty.PropType.TABLE);

			// The sub-table is vertical like its parent; the second constructor argument is 0
			// here.
			defSubTable = new DefSubTable(DefBaseTable.TableType.vertical, 0);
			// Inside the sub-table the counter yields name 0, coefficient 1 and the load-case
			// reference 2.
			defSubTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_SUB_NAME2_PROP, "_NAME_", subTableRowIndex++, DefProperty.PropType.STRING));
			defSubTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_LDCCOEFICIENT_PROP, "_COEFF_", subTableRowIndex++, DefProperty.PropType.PARAM));

			// The REF row points at the load-case container symbol and its dataset table string,
			// so each listed load case with its coefficient is tied to an existing load case.
			defPropertyReference = new DefProperty(TortetraSymbolsDef.P_LDCOMBLCREF_PROP, "_LDCOMBLCREF_", subTableRowIndex++, DefProperty.PropType.REF);
			defPropertyReference.setReferece(new DefRef(
					TortetraSymbolsDef.CONTAINER_LOADCASE,
					@"DataSetTortetra.EP_LoadCase.1"));
			defSubTable.addPropertie(defPropertyReference);

			// The sub-table counter returns to 0 after its three rows are assigned; the parent's
			// rowIndex is untouched and continues at 3.
			subTableRowIndex = 0;

			// The sub-table must be attached before the property is added to the main table, so
			// the added property already carries its nested columns.
			defProperty.setSubtTable(defSubTable);
			defTable.addPropertie(defProperty);

			// The description takes row 3, after the load-cases property, because rowIndex was
			// advanced only by main-table rows.
			defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_LCOMDESCRIPT_PROP, "_DESCRIPTION_", rowIndex++, DefProperty.PropType.STRING));

			//	datatable add into container
			defOwner.addTable(defTable);

			// The container is registered only after its table is complete; if any earlier call
			// throws, nothing is added to m_defProject.
			m_defProject.addContainer(defOwner);

		}// private void createDefLoadCombination()

		/// <summary>
		/// Create container with fill load definition with key LINE_FORCE_EDGE
		/// </summary>
		private void createDefLineForceEdge()
		{
			// Row layout traced through the counter: name 0, reference table 1, edge 2, load case
			// 3, direction 4, distribution 5, P1 6, P2 7, system 8, the two positions 9 and 10,
			// coordinate definition 11, origin 12.
			UInt32 rowIndex = 0;

			DefProperty defProperty = null;

			DefContainer defOwner;

			defOwner = new DefContainer(
				TortetraSymbolsDef.CONTAINER_LOADLINEFORCEEDGE,
				TortetraSymbolsDef.CONTAINER_LOADLINEFORCEEDGE,
				false,
				false);

			// The table symbol and dataset string passed here are the line-force-surface ones,
			// while the container symbol is the edge one; both are kept as given.
			DefTable defTable = new DefTable(
				Guid.NewGuid(),
				TortetraSymbolsDef.TABLE_LOADLINEFORCESURFACE,
				@"DataAddLoad.EP_LineForceSurface.1",
				@"DataAddLoad.EP_LineForceSurface.1",
				DefBaseTable.TableType.vertical);

			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.NAME_PROP,
									"_NAME_",
									rowIndex++,
									DefProperty.PropType.STRING));

			// rowIndex++ hands the helper the current value 1 and then advances the counter, so
			// the helper's content takes exactly one row slot of this method's counter; defTable
			// is passed by ref, so whatever the helper leaves in it is what gets added below.
			createDefReferenceTable(ref defTable, rowIndex++);

			// The edge selector is an ENUM built from EdgeIndex.Edge1 and its type, with flag
			// 262144.
			defProperty = new DefProperty(TortetraSymbolsDef.P_EDGEIDX_PROP, "_EDGE_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(EdgeIndex.Edge1, typeof(EdgeIndex)));
			defTable.addPropertie(defProperty);

			// The load-case REF uses the same container symbol and dataset string as the
			// load-combination sub-table, so every load kind points at one load-case definition.
			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP,
							"_LOAD_CASE_",
							rowIndex++,
							DefProperty.PropType.REF);
			defProperty.setReferece(new DefRef(
				TortetraSymbolsDef.CONTAINER_LOADCASE,
				@"DataSetTortetra.EP_LoadCase.1"));
			defTable.addPropertie(defProperty);

			// Direction uses the fully qualified Geometry.Direction, which pins the enum to that
			// namespace.
			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP,
							"_LNDIRECTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Geometry.Direction.X, typeof(global::WELBENEX.Geometry.Direction)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LBDISTRIBUTION_PROP,
							"_LBDISTRIBUTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
			defTable.addPropertie(defProperty);

			// P1 and P2 are PARAM rows with flag 33619968; the same flag is used for positions and
			// for the EY and EZ rows further down.
			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P1_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF2_PROP, "_P2_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			// The coordinate system ENUM carries no flag, unlike direction and distribution.
			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
			defTable.addPropertie(defProperty);

			// Both position rows use the label "_POSITION_"; they differ only in property symbol
			// (X1 and X2) and in row, 9 and 10.
			defProperty = new DefProperty(TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_POSITIONX2_PROP, "_POSITION_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
			defTable.addPropertie(defProperty);

			//	datatable add into container
			defOwner.addTable(defTable);

			// Adding the container last keeps the project from ever holding a partially filled
			// definition.
			m_defProject.addContainer(defOwner);

		}// private void createDefLineForceEdge()

		/// <summary>
		/// Create container with fill load definition with key LINE_FORCE_FREE
		/// </summary>
		private void createDefLineForceFree()
		{

			// Row layout here: name 0, load case 1, direction 2, distribution 3, P1 4, P2 5,
			// validity 6, validity from 7, validity to 8, load select 9, load system 10, location
			// 11, geometry table 12, select table 13.
			UInt32 rowIndex = 0;

			DefProperty defProperty = null;

			DefContainer defOwner;

			defOwner = new DefContainer(
				TortetraSymbolsDef.CONTAINER_LOADLINEFORCEFREE,
				TortetraSymbolsDef.CONTAINER_LOADLINEFORCEFREE,
				false,
				false);

			// Unlike the edge variant, this table has no reference-table row and no edge index;
			// its geometry comes from the nested tables added at the end.
			DefTable defTable = new DefTable(
				Guid.NewGuid(),
				TortetraSymbolsDef.TABLE_LOADLINEFORCEFREE,
				@"DataAddLoad.EP_LineForceFree.1",
				@"DataAddLoad.EP_LineForceFree.1",
				DefBaseTable.TableType.vertical);

			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.NAME_PROP,
									"_NAME_",
									rowIndex++,
									DefProperty.PropType.STRING));

			// The load case sits at row 1 here, directly after the name, since no reference table
			// comes first.
			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP,
							"_LOAD_CASE_",
							rowIndex++,
							DefProperty.PropType.REF);
			defProperty.setReferece(new DefRef(
										TortetraSymbolsDef.CONTAINER_LOADCASE,
										@"DataSetTortetra.EP_LoadCase.1"));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP,
							"_LNDIRECTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Geometry.Direction.X, typeof(global::WELBENEX.Geometry.Direction)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LBDISTRIBUTION_PROP,
							"_LBDISTRIBUTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_VALUEF_PROP,
							"_P1_",
							rowIndex++,
							DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_VALUEF2_PROP,
							"_P2_",
							rowIndex++,
							DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			// Validity is an ENUM built from Validity.All and its type, flagged 262144 like the
			// other selector enums.
			defProperty = new DefProperty(
								TortetraSymbolsDef.P_VALIDITY_PROP,
								"_VALIDITY_",
								rowIndex++,
								DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(Validity.All, typeof(Validity)));
			defTable.addPropertie(defProperty);

			// The validity range bounds are REAL rows 7 and 8, placed right after the validity
			// selector.
			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.P_VALIDITY_FROM_PROP,
									"_VALIDITY_FROM_",
									rowIndex++,
									DefProperty.PropType.REAL));

			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.P_VALIDITY_TO_PROP,
									"_VALIDITY_TO_",
									rowIndex++,
									DefProperty.PropType.REAL));

			// The load-select ENUM comes from SelectType.Auto; the select table appended below
			// takes a row index after all plain properties.
			defProperty = new DefProperty(
								TortetraSymbolsDef.P_LOAD_SELECT_PROP,
								"_LOAD_SELECT_",
								rowIndex++,
								DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(SelectType.Auto, typeof(SelectType)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
								TortetraSymbolsDef.P_SYSTEM_LOAD_PROP,
								"_SYSTEM_LOAD_",
								rowIndex++,
								DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(LoadCoordinateSystem.GCS, typeof(LoadCoordinateSystem)));
			defTable.addPropertie(defProperty);

			// Location is the last plain property, row 11; the two helper calls that follow take
			// rows 12 and 13 in that order.
			defProperty = new DefProperty(
								TortetraSymbolsDef.P_LOCATION_PROP,
								"_LOCATION_",
								rowIndex++,
								DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(Location.Length, typeof(Location)));
			defTable.addPropertie(defProperty);

			//	create table of geometry ( input geometry of load )
			createTableOfLoadGeometry(ref defTable, rowIndex++);

			//	create table of select
			createTableOfSelect(ref defTable, rowIndex++);

			//	datatable add into container
			defOwner.addTable(defTable);

			// Registered only once both nested tables have been created by the helpers.
			m_defProject.addContainer(defOwner);

		}// private void createDefLineForceFree()

		/// <summary>
		/// Create container with fill load definition with key LINE_FORCE_LINE
		/// </summary>
		private void createDefLineForceLine()
		{
			// Row layout: name 0, load case 1, reference table 2, direction 3, distribution 4, P1
			// 5, P2 6, angle 7, load above joint 8, system 9, location 10, positions 11 and 12,
			// coordinate definition 13, origin 14, EY 15, EZ 16.
			UInt32 rowIndex = 0;

			DefProperty defProperty = null;

			DefContainer defOwner;

			defOwner = new DefContainer(
				TortetraSymbolsDef.CONTAINER_LOADLINEFORCELINE,
				TortetraSymbolsDef.CONTAINER_LOADLINEFORCELINE,
				false,
				false);

			DefTable defTable = new DefTable(
				Guid.NewGuid(),
				TortetraSymbolsDef.TABLE_LOADLINEFORCELINE,
				@"DataAddLoad.EP_LineForceLine.1",
				@"DataAddLoad.EP_LineForceLine.1",
				DefBaseTable.TableType.vertical);

			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.NAME_PROP,
									"_NAME_",
									rowIndex++,
									DefProperty.PropType.STRING));

			// Here the load case comes before the reference table, the reverse of the edge
			// methods, so the reference table's row becomes 2 rather than 1.
			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP,
							"_LOAD_CASE_",
							rowIndex++,
							DefProperty.PropType.REF);
			defProperty.setReferece(new DefRef(
										TortetraSymbolsDef.CONTAINER_LOADCASE,
										@"DataSetTortetra.EP_LoadCase.1"));
			defTable.addPropertie(defProperty);

			// Same one-slot use of the counter as in the edge methods; the counter goes from 2 to
			// 3.
			createDefReferenceTable(ref defTable, rowIndex++);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP,
							"_LNDIRECTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(global::WELBENEX.Geometry.Direction.X, typeof(global::WELBENEX.Geometry.Direction)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LBDISTRIBUTION_PROP,
							"_LBDISTRIBUTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_VALUEF_PROP,
							"_P1_",
							rowIndex++,
							DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_VALUEF2_PROP,
							"_P2_",
							rowIndex++,
							DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			// The angle is stored as a STRING row, not PARAM, so it receives none of the PARAM
			// flags.
			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.P_ANGLE_PROP,
									"_ANGLE_",
									rowIndex++,
									DefProperty.PropType.STRING));

			// A BOOL row with flag 167772160, the only use of that value in this file.
			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LOADABOVE_JOINT_PROP,
							"_LOADABOVE_JOINT_",
							rowIndex++,
							DefProperty.PropType.BOOL);
			defProperty.flag = 167772160;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_SYSTEM_PROP,
							"_SYSTEM_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LOCATION_PROP,
							"_LOCATION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(Location.Length, typeof(Location)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_POSITIONX2_PROP, "_POSITION_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
			defTable.addPropertie(defProperty);

			// EY and EZ are the last two rows, 15 and 16, both PARAM with flag 33619968.
			defProperty = new DefProperty(
						TortetraSymbolsDef.P_LOAD_EY_PROP,
						"_EY_",
						rowIndex++,
						DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
						TortetraSymbolsDef.P_LOAD_EZ_PROP,
						"_EZ_",
						rowIndex++,
						DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			//	datatable add into container
			defOwner.addTable(defTable);

			// As in the other methods, the container is added only after all seventeen rows are in
			// the table.
			m_defProject.addContainer(defOwner);

		}// private void createDefLineForceLine()

		/// <summary>
		/// Create container with fill load definition with key LINE_MOMENT_EDGE
		/// </summary>
		private void createDefLineMomentEdge()
		{
			// Row layout matches the line-force-edge method: name 0, reference table 1, edge 2,
			// load case 3, direction 4, distribution 5, P1 6, P2 7, system 8, location 9,
			// positions 10 and 11, coordinate definition 12, origin 13.
			UInt32 rowIndex = 0;

			DefProperty defProperty = null;

			DefContainer defOwner;

			defOwner = new DefContainer(
				TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTEDGE,
				TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTEDGE,
				false,
				false);

			// Table symbol and dataset string are the line-moment-surface ones, used for this edge
			// container.
			DefTable defTable = new DefTable(
				Guid.NewGuid(),
				TortetraSymbolsDef.TABLE_LOADLINEMOMENTEDGE,
				@"DataAddLoad.EP_LineMomentSurface.1",
				@"DataAddLoad.EP_LineMomentSurface.1",
				DefBaseTable.TableType.vertical);

			defTable.addPropertie(new DefProperty(
									TortetraSymbolsDef.NAME_PROP,
									"_NAME_",
									rowIndex++,
									DefProperty.PropType.STRING));

			// The reference table takes row 1, exactly as in createDefLineForceEdge, so both edge
			// loads share the same leading layout.
			createDefReferenceTable(ref defTable, rowIndex++);

			defProperty = new DefProperty(TortetraSymbolsDef.P_EDGEIDX_PROP, "_EDGE_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(EdgeIndex.Edge1, typeof(EdgeIndex)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP,
							"_LOAD_CASE_",
							rowIndex++,
							DefProperty.PropType.REF);
			defProperty.setReferece(new DefRef(
						TortetraSymbolsDef.CONTAINER_LOADCASE,
						@"DataSetTortetra.EP_LoadCase.1"));
			defTable.addPropertie(defProperty);

			// The direction row keeps the same property symbol and label as the force loads but
			// its enum is MomentDirection, built from MomentDirection.Mx.
			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP,
							"_LNDIRECTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(MomentDirection.Mx, typeof(MomentDirection)));
			defProperty.flag = 262144;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LBDISTRIBUTION_PROP,
							"_LBDISTRIBUTION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.flag = 262144;
			defProperty.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
			defTable.addPropertie(defProperty);

			// Layout differs from the force-edge version after P2: location is inserted at row 9,
			// which shifts the positions to rows 10 and 11.
			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P1_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF2_PROP, "_P2_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_ESA_SYSTEM_PROP,
							"_SYSTEM_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(
							TortetraSymbolsDef.P_LOCATION_PROP,
							"_LOCATION_",
							rowIndex++,
							DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(Location.Length, typeof(Location)));
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_POSITIONX2_PROP, "_POSITION_", rowIndex++, DefProperty.PropType.PARAM);
			defProperty.flag = 33619968;
			defTable.addPropertie(defProperty);

			defProperty = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
			defTable.addPropertie(defProperty);

			// Origin is the last row, 13, built from Origin.FromStart and its type, with no flag.
			defProperty = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", rowIndex++, DefProperty.PropType.ENUM);
			defProperty.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
			defTable.addPropertie(defProperty);

			//	datatable add into container
			defOwner.addTable(defTable);

			// Registering the container completes the moment-edge definition in m_defProject.
			m_defProject.addContainer(defOwner);

		}// private void createDefLineMomentEdge()

	}// abstract class DefParser : object

}// namespace WELBENEX.Export

/*
 * Registers definitions for six element kinds in the shared m_defProject: point hinges, slabs,
 * line hinges on 2D members, arbitrary beams, internal edges and openings. Each method follows the
 * same path. It builds one DefContainer and one vertical DefTable, then adds DefProperty columns
 * whose import index comes from a local counter that starts at 0 and is post-incremented. It
 * finally puts the table into the container and the container into m_defProject. The helpers
 * createDefReferenceTable and createDefTableOfGeometry take the table by ref and one index slot,
 * so the order of the calls sets every following column's index.
 */
using System;
using System.CodeDom;
using Microsoft.CSharp;
using WELBENEX.Geometry;
using System.Runtime.InteropServices;

namespace WELBENEX.Export
{
    internal abstract partial class DefParser
    {
        /// <summary>
        /// 		Create def for hinge
        /// </summary>
        /// <returns> </returns>
        /// <remarks> </remarks>
        private void createDefHinge()
        {
            //Container Properties
            uint currentImporPoint = 0;

            // The container symbol is passed for both of the first two arguments, and both
            // booleans are false, as in every container built in this file.
            var container = new DefContainer(TortetraSymbolsDef.CONTAINER_HINGE, TortetraSymbolsDef.CONTAINER_HINGE, false, false);
            // Guid.NewGuid gives the table a new id on every call, so running this method twice
            // yields two tables with different ids. The class string is passed twice.
            var table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_HINGE, "DataAddTortetra.EP_Hinge.1", "DataAddTortetra.EP_Hinge.1", DefBaseTable.TableType.vertical);
            DefProperty prop = null;
            // Post-increment hands out the current value and then advances it: _NAME_ gets index 0
            // and the counter becomes 1.
            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", currentImporPoint++, DefProperty.PropType.STRING));
            // The reference table is given index 1 and consumes only that one slot, so _POSITION_
            // below receives index 2.
            createDefReferenceTable(ref table, currentImporPoint++);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_POSITION_PROP, "_POSITION_", currentImporPoint++, DefProperty.PropType.ENUM);
            // The DefEnum holds the default value (Begin) together with the enum type it is drawn
            // from.
            prop.setEnum(new DefEnum(HingePosition.Begin, typeof(HingePosition)));
            table.addPropertie(prop);

            // Six stiffness/type pairs follow, one for each translation and rotation axis: a REAL
            // stiffness and then an ENUM type that defaults to Rigid. They take indices 3-4, 5-6,
            // 7-8, 9-10, 11-12 and 13-14, leaving the counter at 15.
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FUX_PROP, "_STIFFNESSUX_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEUX_PROP, "_TYPERUX_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            // The flag is set after setEnum. Every hinge type enum in this method and in
            // createDefHingeOn2dMember gets this same value.
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FUY_PROP, "_STIFFNESSUY_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEUY_PROP, "_TYPERUX_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FUZ_PROP, "_STIFFNESSUZ_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEUZ_PROP, "_TYPERUZ_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FFIX_PROP, "_STIFFNESSFIX_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFIX_PROP, "_TYPERFIX_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FFIY_PROP, "_STIFFNESSFIY_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFIY_PROP, "_TYPERFIY_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FFIZ_PROP, "_STIFFNESSFIZ_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFIZ_PROP, "_TYPERFIZ_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            // The table has to be fully populated before it is attached. Nothing is added to it
            // after this point.
            container.addTable(table);
            // Adding to the shared m_defProject is the method's only effect. A second call would
            // add a second container with the same symbols.
            m_defProject.addContainer(container);

        }

        /// <summary>
        /// 		Create def for Slab element
        /// </summary>
        /// <returns> </returns>
        /// <remarks> </remarks>
        private void createDefSlabElement()
        {
            //Container Properties
            uint currentImporPoint = 0;
            // Sub-table columns get their own counter starting at 0, independent of the outer
            // column indices.
            uint currentImporSubPoint = 0;
            var container = new DefContainer(TortetraSymbolsDef.CONTAINER_SURFACE, TortetraSymbolsDef.CONTAINER_SURFACE, false, false);
            var table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_SURFACE, "EP_DSG_Elements.EP_Plane.1", "EP_DSG_Elements.EP_Plane.1", DefBaseTable.TableType.vertical);
            // Both variables are DefProperty. The code uses param for PARAM-typed columns and for
            // sub-table columns, and prop for the rest.
            DefProperty prop = null, param = null;
            DefSubTable subTable = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", currentImporPoint++, DefProperty.PropType.STRING));
            // A REF column names the target container symbol and its class string. Here _MATERIAL_
            // points at the material container and takes index 1.
            prop = new DefProperty(TortetraSymbolsDef.P_MATERIAL_REF_PROP, "_MATERIAL_", currentImporPoint++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
            // The material and layer references carry this flag value, while the node references
            // for _POINT1_ and _POINT2_ below are added without setting one.
            prop.flag = 131072;
            table.addPropertie(prop);

            // The enum columns here each carry their own default: plate for type (2), Isotropic
            // for FEM model (4), constant for thickness type (5) and top for member system plane
            // (6). The layer reference sits between them at 3.
            prop = new DefProperty(TortetraSymbolsDef.P_SLABTYPE_PROP, "_TYPE_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(SlabType.plate, typeof(SlabType)));
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_LAYERREF_PROP, "_LAYERREF_", currentImporPoint++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LAYER, "EP_DSG_Elements.EP_DataLayer.1"));
            prop.flag = 131072;
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_FEM_MODEL_PROP, "_FEM_MODEL_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(FemModel.Isotropic, typeof(FemModel)));
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_THICKNESS_TYPE_PROP, "_THICKNESS_TYPE_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(ThicknessType.constant, typeof(ThicknessType)));
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_MEMBER_SYSTEM_PLANE_AT_PROP, "_MEMBER_SYSTEM_PLANE_AT_PROP_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(MemberSysPlat.top, typeof(MemberSysPlat)));
            table.addPropertie(prop);
            // PARAM columns _ECCENTRICITY_Z_ (7), _THICKNESS_ (8) and _THICKNESS2_ (10) all get
            // the same flag value. _DIRECTION_ takes 9 between them.
            param = new DefProperty(TortetraSymbolsDef.P_ECCENTRICITY_Z_PROP, "_ECCENTRICITY_Z_", currentImporPoint++, DefProperty.PropType.PARAM);
            param.flag = 33619968;
            table.addPropertie(param);
            param = new DefProperty(TortetraSymbolsDef.P_THICKNESS_PROP, "_THICKNESS_", currentImporPoint++, DefProperty.PropType.PARAM);
            param.flag = 33619968;
            table.addPropertie(param);
            prop = new DefProperty(TortetraSymbolsDef.P_DIRECTION_PROP, "_DIRECTION_", currentImporPoint++, DefProperty.PropType.ENUM);
            // Direction is fully qualified with the WELBENEX.Geometry namespace.
            prop.setEnum(new DefEnum(WELBENEX.Geometry.Direction.X, typeof(WELBENEX.Geometry.Direction)));
            table.addPropertie(prop);
            param = new DefProperty(TortetraSymbolsDef.P_THICKNESS2_PROP, "_THICKNESS2_", currentImporPoint++, DefProperty.PropType.PARAM);
            param.flag = 33619968;
            table.addPropertie(param);
            // local coord
            prop = new DefProperty(TortetraSymbolsDef.P_POINT1_PROP, "_POINT1_", currentImporPoint++, DefProperty.PropType.REF);
            // Both local-coordinate points reference structural nodes, at indices 11 and 12.
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE, "EP_DSG_Elements.EP_StructNode.1"));
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_POINT2_PROP, "_POINT2_", currentImporPoint++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE, "EP_DSG_Elements.EP_StructNode.1"));
            table.addPropertie(prop);

            // The geometry table takes index 13. The internal-nodes column therefore gets 14, and
            // the counter ends at 15.
            createTableOfGeometry(ref table, currentImporPoint++);
            // A TABLE column carries a nested sub-table instead of a scalar. Its columns are
            // numbered by currentImporSubPoint, not by the outer counter.
            prop = new DefProperty(TortetraSymbolsDef.P_INTERNALNODESTABLE_PROP, "_INTERNAL_NODES_", currentImporPoint++, DefProperty.PropType.TABLE);
            subTable = new DefSubTable(DefBaseTable.TableType.vertical, 0);
            // Sub-table columns: _INDEX_ gets 0 and the _NODE_ reference gets 1, so each internal
            // node row holds an integer plus a node reference.
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_INDEX_PROP, "_INDEX_", currentImporSubPoint++, DefProperty.PropType.INTEGER));
            param = new DefProperty(TortetraSymbolsDef.P_NODEREF_PROP, "_NODE_", currentImporSubPoint++, DefProperty.PropType.REF);
            param.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE, "EP_DSG_Elements.EP_StructNode.1"));
            subTable.addPropertie(param);
            // The sub-counter goes back to 0 once both sub-columns have their indices.
            currentImporSubPoint = 0;
            // The sub-table is attached to the TABLE column before that column is added to the
            // outer table.
            prop.setSubtTable(subTable);
            table.addPropertie(prop);
            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// 		Create def for hinge on 2Dmember
        /// </summary>
        /// <returns> </returns>
        /// <remarks> </remarks>
        private void createDefHingeOn2dMember()
        {
            //Container Properties
            uint currentImporPoint = 0;
            // Line hinges on 2D members get their own container and table. They reuse the
            // reference-table helper and the six stiffness/type pairs of createDefHinge.
            var container = new DefContainer(TortetraSymbolsDef.CONTAINER_HINGE2DMEMBERS, TortetraSymbolsDef.CONTAINER_HINGE2DMEMBERS, false, false);
            var table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_HINGE2DMEMBERS, "DataAddTortetra.EP_LineHingeSurface.1", "DataAddTortetra.EP_LineHingeSurface.1", DefBaseTable.TableType.vertical);
            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", currentImporPoint++, DefProperty.PropType.STRING));
            // The reference table takes index 1, exactly as in createDefHinge.
            createDefReferenceTable(ref table, currentImporPoint++);

            // Where the point hinge has _POSITION_, this column picks the edge, with Edge1 as the
            // default and index 2. Here the flag is set before setEnum rather than after.
            prop = new DefProperty(TortetraSymbolsDef.P_EDGEIDX_PROP, "_EDGE_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(EdgeIndex.Edge1, typeof(EdgeIndex)));
            table.addPropertie(prop);
            // The stiffness/type pairs occupy indices 3 through 14, the same layout as in
            // createDefHinge, so the two tables differ only in index 2 and in the columns after
            // 14.
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FUX_PROP, "_STIFFNESSUX_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEUX_PROP, "_TYPERUX_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FUY_PROP, "_STIFFNESSUY_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEUY_PROP, "_TYPERUX_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FUZ_PROP, "_STIFFNESSUZ_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEUZ_PROP, "_TYPERUZ_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FFIX_PROP, "_STIFFNESSFIX_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFIX_PROP, "_TYPERFIX_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FFIY_PROP, "_STIFFNESSFIY_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFIY_PROP, "_TYPERFIY_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_FFIZ_PROP, "_STIFFNESSFIZ_", currentImporPoint++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFIZ_PROP, "_TYPERFIZ_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(HingeForceType.Rigid, typeof(HingeForceType)));
            prop.flag = 262144;
            table.addPropertie(prop);
            // The start and end positions along the edge are PARAM columns with indices 15 and 16.
            // They get the same flag value as the PARAM columns of the slab table.
            prop = new DefProperty(TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", currentImporPoint++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_POSITIONX2_PROP, "_POSITION_", currentImporPoint++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Coordinate definition (17, default Absolute) and origin (18, default FromStart) take
            // their enums from WELBENEX.Geometry.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(WELBENEX.Geometry.CoordinateDefinition.Absolute, typeof(WELBENEX.Geometry.CoordinateDefinition)));
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", currentImporPoint++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(WELBENEX.Geometry.Origin.FromStart, typeof(WELBENEX.Geometry.Origin)));
            table.addPropertie(prop);


            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// 		Create def for ArbitraryBeams
        /// </summary>
        /// <returns> </returns>
        /// <remarks> </remarks>
        private void createDefArbitrBeams()
        {
            //Container Properties
            uint currentImporPoint = 0;
            // Separate counter for the span sub-table's columns.
            uint currentImporSubPoint = 0;
            var container = new DefContainer(TortetraSymbolsDef.CONTAINER_ARBITRARYBEAM, TortetraSymbolsDef.CONTAINER_ARBITRARYBEAM, false, false);
            var table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_ARBITRARYBEAM, "EP_DataAddStructure.EP_ArbitraryBeam.1", "EP_DataAddStructure.EP_ArbitraryBeam.1", DefBaseTable.TableType.vertical);
            DefProperty prop = null, param = null;
            DefSubTable subTable = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", currentImporPoint++, DefProperty.PropType.STRING));
            // Name is 0 and the reference table is 1. The coordinate definition, the _CSS_
            // reference and the spans table follow at 2, 3 and 4.
            createDefReferenceTable(ref table, currentImporPoint++);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", currentImporPoint++, DefProperty.PropType.ENUM);
            // The coordinate definition enum here is CoordDef, not the
            // WELBENEX.Geometry.CoordinateDefinition used for line hinges.
            prop.setEnum(new DefEnum(CoordDef.Abso, typeof(CoordDef)));
            table.addPropertie(prop);
            // This beam-level cross-section reference carries the same flag as the slab's material
            // and layer references.
            prop = new DefProperty(TortetraSymbolsDef.P_CSSREF_PROP, "_CSS_", currentImporPoint++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CROSSSECTION, "CrossSection.EP_CrossSection.1"));
            prop.flag = 131072;
            table.addPropertie(prop);
            // Each span row is described by a sub-table of nine columns, indexed 0 to 8 by the
            // sub-counter.
            prop = new DefProperty(TortetraSymbolsDef.P_SPANSTABLE_PROP, "_SPANSTABLES_", currentImporPoint++, DefProperty.PropType.TABLE);
            subTable = new DefSubTable(DefBaseTable.TableType.vertical, 0);
            // _LENGTH_ is sub-column 0. The sub-table's PARAM columns are added without setting a
            // flag, unlike the top-level PARAM columns elsewhere in this file.
            param = new DefProperty(TortetraSymbolsDef.P_LENGTH_PROP, "_LENGTH_", currentImporSubPoint++, DefProperty.PropType.PARAM);
            subTable.addPropertie(param);
            // Cross-section variation type, sub-column 1, defaults to prismatic.
            param = new DefProperty(TortetraSymbolsDef.P_CSSTYPE_PROP, "_CSSTYPE_", currentImporSubPoint++, DefProperty.PropType.ENUM);
            param.setEnum(new DefEnum(CssTypeExp.prismatic, typeof(CssTypeExp)));
            subTable.addPropertie(param);
            // Start (2) and end (3) cross-sections reference the same container and class as the
            // beam-level _CSS_.
            param = new DefProperty(TortetraSymbolsDef.P_CSSREFSTART_PROP, "_CSS1_", currentImporSubPoint++, DefProperty.PropType.REF);
            param.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CROSSSECTION, "CrossSection.EP_CrossSection.1"));
            subTable.addPropertie(param);
            param = new DefProperty(TortetraSymbolsDef.P_CSSREFEND_PROP, "_CSS2_", currentImporSubPoint++, DefProperty.PropType.REF);
            param.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CROSSSECTION, "CrossSection.EP_CrossSection.1"));
            subTable.addPropertie(param);
            // Parameter-source enums for the two ends (4 and 5) both default to from_DB.
            param = new DefProperty(TortetraSymbolsDef.P_CSSPARAMTYPE1_PROP, "_CSSPARAMTYPE1_", currentImporSubPoint++, DefProperty.PropType.ENUM);
            param.setEnum(new DefEnum(CssParamType.from_DB, typeof(CssParamType)));
            subTable.addPropertie(param);
            param = new DefProperty(TortetraSymbolsDef.P_CSSPARAMTYPE2_PROP, "_CSSPARAMTYPE2_", currentImporSubPoint++, DefProperty.PropType.ENUM);
            param.setEnum(new DefEnum(CssParamType.from_DB, typeof(CssParamType)));
            subTable.addPropertie(param);

            // Free parameter columns for the two ends take sub-indices 6 and 7.
            param = new DefProperty(TortetraSymbolsDef.P_CSSPARAMETERS1_PROP, "_CSSPARAMETERS1_", currentImporSubPoint++, DefProperty.PropType.PARAM);
            subTable.addPropertie(param);
            param = new DefProperty(TortetraSymbolsDef.P_CSSPARAMETERS2_PROP, "_CSSPARAMETERS2_", currentImporSubPoint++, DefProperty.PropType.PARAM);
            subTable.addPropertie(param);
            // Alignment is the last sub-column (8), with default Default.
            param = new DefProperty(TortetraSymbolsDef.P_ALIGNMENT_PROP, "_ALIGNMENT_", currentImporSubPoint++, DefProperty.PropType.ENUM);
            param.setEnum(new DefEnum(Alignment.Default, typeof(Alignment)));
            subTable.addPropertie(param);
            // The sub-counter returns to 0 after the ninth column.
            currentImporSubPoint = 0;

            // The span sub-table is attached before its TABLE column enters the outer table, the
            // same order as in createDefSlabElement.
            prop.setSubtTable(subTable);
            table.addPropertie(prop);
            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// 		Create def for InternalEdge
        /// </summary>
        /// <returns> </returns>
        /// <remarks> </remarks>
        private void createDefInternalEdge()
        {
            //Container Properties
            uint currentImporPoint = 0;
            // Internal edges have just three columns: name, the owning surface, and a geometry
            // table.
            var container = new DefContainer(TortetraSymbolsDef.CONTAINER_INTERNALEDGE, TortetraSymbolsDef.CONTAINER_INTERNALEDGE, false, false);
            var table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_INTERNALEDGE, "EP_DSG_Elements.EP_SlabInternalEdge.1", "EP_DSG_Elements.EP_SlabInternalEdge.1", DefBaseTable.TableType.vertical);
            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", currentImporPoint++, DefProperty.PropType.STRING));
            // The _SURFACE_ reference uses the same container symbol and class string as the slab
            // table from createDefSlabElement. This is how each internal edge is tied to a slab
            // row.
            prop = new DefProperty(TortetraSymbolsDef.P_2DELMREF_PROP, "_SURFACE_", currentImporPoint++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_SURFACE, "EP_DSG_Elements.EP_Plane.1"));
            table.addPropertie(prop);

            // The geometry table takes index 2 and is the last column.
            createTableOfGeometry(ref table, currentImporPoint++);
            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// 		Create def for Opening
        /// </summary>
        /// <returns> </returns>
        /// <remarks> </remarks>
        private void createDefOpening()
        {
            //Container Properties
            uint currentImporPoint = 0;
            // Openings are cut out of slabs, and they use the same geometry helper as slabs and
            // internal edges.
            var container = new DefContainer(TortetraSymbolsDef.CONTAINER_OPENING, TortetraSymbolsDef.CONTAINER_OPENING, false, false);
            var table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_OPENING, "EP_DSG_Elements.EP_OpenSlab.1", "EP_DSG_Elements.EP_OpenSlab.1", DefBaseTable.TableType.vertical);
            DefProperty prop = null;

            // There is no _NAME_ column here, so the reference table takes index 0.
            createDefReferenceTable(ref table, currentImporPoint++);
            // Three BOOL columns at indices 1, 2 and 3 share this flag value, which none of the
            // other column types in this file use.
            prop = new DefProperty(TortetraSymbolsDef.P_PANEL_PROP, "_PANEL_", currentImporPoint++, DefProperty.PropType.BOOL);
            prop.flag = 167772160;
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_CUT1DMEMBER_PROP, "_CUT1DMEMBER_", currentImporPoint++, DefProperty.PropType.BOOL);
            prop.flag = 167772160;
            table.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_CONVERINTO1DMEMBER_PROP, "_CONVER1DMEMBER_", currentImporPoint++, DefProperty.PropType.BOOL);
            prop.flag = 167772160;
            table.addPropertie(prop);
            // Here the edge index is an INTEGER column (4), followed by a REAL weight (5). By
            // contrast, the line hinge stores the edge as an EdgeIndex enum.
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_EDGEIDX_WEIGHT_PROP, "_EDGE_", currentImporPoint++, DefProperty.PropType.INTEGER));
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_EDGE_WEIGHT_PROP, "_WEIGHT_", currentImporPoint++, DefProperty.PropType.REAL));

            // The geometry table takes index 6, so the counter ends at 7.
            createTableOfGeometry(ref table, currentImporPoint++);

            // As in every other method here, the table is attached only after all its columns and
            // helper tables are in place.
            container.addTable(table);
            m_defProject.addContainer(container);
        }
    }
}

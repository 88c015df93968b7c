/*
 * Builds the export definition schema for four kinds of objects: point supports on beams, line
 * supports on beams, line supports on surface edges, and beams. Each object gets one container
 * holding one vertical table, and each column of that table is a DefProperty. Every builder
 * follows the same path: a local counter starts at zero and is post-incremented for each column,
 * so columns are numbered in the order they are added. The finished table is attached to its
 * container, and the container is added to the shared m_defProject. The three support builders
 * repeat the same stiffness and constraint-type column pairs, while the beam builder's column set
 * depends on m_action.
 */
using log4net;
using WELBENEX.Geometry;
using System;

using static WELBENEX.Export.TortetraSymbolsDef;
using static WELBENEX.Export.DefBaseTable;
using static WELBENEX.Export.DefProperty;

namespace WELBENEX.Export
{
    internal abstract partial class DefParser
    {
        /// <summary>
        /// Registers a container with one table for a point support placed along a beam. Its
        /// columns are name, reference columns, support type, six stiffness and constraint-type
        /// pairs, coordinate system, position, coordinate definition, origin, repeat and delta.
        /// Counting from 0, the name gets index 0, the reference helper gets 1 and delta gets 20,
        /// so 21 indices are handed out.
        /// </summary>
        private void createDefSupportPointOnBeam()
        {
            // Column index shared by every property in this table. It is post-incremented at each
            // use, so a property receives the current value and the next column gets one more.
            // Inserting or moving a column here shifts the index of every column after it.
            uint definationCount = 0;

            //CONTAINER_POINTONSUPPORTBEAM
            DefContainer containerSupportPointOnBeam = new DefContainer(CONTAINER_POINTONSUPPORTBEAM, CONTAINER_POINTONSUPPORTBEAM, false, false);
            // A new Guid is generated on each call, so building this definition twice gives two
            // tables with different identifiers. The same type string is passed as both the third
            // and fourth arguments.
            DefTable tableSupportPointOnBeam = new DefTable(Guid.NewGuid(), TABLE_POINTONBEAMSUPPORT, "DataAddSupport.EP_PointSupportLine.1", "DataAddSupport.EP_PointSupportLine.1", DefBaseTable.TableType.vertical);

            // One variable is reused for every column that needs flags or an enum. Each block
            // assigns a fresh DefProperty before touching it, so flags and enums never carry over
            // from the previous column.
            DefProperty property = null;
            // The name column takes index 0. The reference helper called next receives the table
            // by ref and index 1, so the support type that follows lands at index 2.
            tableSupportPointOnBeam.addPropertie(new DefProperty(NAME_PROP, "_NAME_", definationCount++, DefProperty.PropType.STRING));

            //ReferenceLayer
            createDefReferenceTable(ref tableSupportPointOnBeam, definationCount++);

            //Property Type
            property = new DefProperty(P_ESA_SUPPORTTYPE_PROP, "_TYPE_", definationCount++, DefProperty.PropType.ENUM);
            // Flags.Enable is set by plain assignment, so it replaces any flag value the
            // constructor set rather than adding to it.
            property.flag = DefProperty.Flags.Enable;
            // Offers the SupportNodeType members with Standard as the default. The line-on-beam
            // table uses SupportLineType at this index instead.
            property.setEnum(new DefEnum(SupportNodeType.Standard, typeof(SupportNodeType)));
            tableSupportPointOnBeam.addPropertie(property);

            //X Direction
            property = new DefProperty(P_ESA_FX_PROP, "_STIFFNESSX_", definationCount++, DefProperty.PropType.PARAM);
            // Translational stiffness columns are PARAM values marked Is_Field_enabled and
            // Input_Blocked together. The same pair is used for every PARAM column in this file.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportPointOnBeam.addPropertie(property);

            // Each translational direction pairs its stiffness column with a constraint-type enum.
            // With the name, reference and type columns first, X takes indices 3 and 4, Y takes 5
            // and 6, and Z takes 7 and 8.
            property = new DefProperty(P_ESA_TYPEFX_PROP, "_TYPEX_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            // Every constraint-type enum defaults to SupportForceType.Free and carries Enable.
            // Only the keys and labels change between directions.
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportPointOnBeam.addPropertie(property);

            //Y Direction
            property = new DefProperty(P_ESA_FY_PROP, "_STIFFNESSY_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportPointOnBeam.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFY_PROP, "_TYPEY_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportPointOnBeam.addPropertie(property);

            //Z Direction
            property = new DefProperty(P_ESA_FZ_PROP, "_STIFFNESSZ_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportPointOnBeam.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFZ_PROP, "_TYPEZ_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportPointOnBeam.addPropertie(property);

            //Rotation X Direction
            tableSupportPointOnBeam.addPropertie(new DefProperty(P_ESA_RX_PROP, "_STIFFNESSRX_", definationCount++, DefProperty.PropType.REAL));

            // Rotational stiffnesses, unlike the translational ones, are plain REAL columns added
            // with no flag assignment. Only their constraint-type enums get Enable. The rotation
            // pairs take indices 9 to 14.
            property = new DefProperty(P_ESA_TYPERX_PROP, "_TYPERX_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportPointOnBeam.addPropertie(property);

            //Rotation Y Direction
            tableSupportPointOnBeam.addPropertie(new DefProperty(P_ESA_RY_PROP, "_STIFFNESSRY_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERY_PROP, "_TYPERY_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportPointOnBeam.addPropertie(property);

            //Rotation Z Direction
            tableSupportPointOnBeam.addPropertie(new DefProperty(P_ESA_RZ_PROP, "_STIFFNESSRZ_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERZ_PROP, "_TYPERZ_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportPointOnBeam.addPropertie(property);

            //System
            property = new DefProperty(P_ESA_SYSTEM_PROP, "_SYSTEM", definationCount++, DefProperty.PropType.ENUM);
            // The coordinate system column at index 15 gets no flag assignment, unlike the
            // constraint-type enums above. It defaults to GCS.
            property.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            tableSupportPointOnBeam.addPropertie(property);

            //POSITIONX1
            property = new DefProperty(P_ESA_POSSX_PROP, "_POSITION_", definationCount++, DefProperty.PropType.PARAM);
            // A point support has a single position column, keyed by P_ESA_POSSX_PROP, at index
            // 16. The two line-support builders use P_POSITIONX1_PROP and P_POSITIONX2_PROP
            // instead.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportPointOnBeam.addPropertie(property);

            //P_ESA_COORDDEFINE_PROP
            property = new DefProperty(P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", definationCount++, DefProperty.PropType.ENUM);
            // Coordinate definition defaults to Absolute and origin to FromStart. Neither column
            // gets a flag assignment.
            property.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
            tableSupportPointOnBeam.addPropertie(property);

            //Origin
            property = new DefProperty(P_ORIGIN_PROP, "_ORIGIN_", definationCount++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
            tableSupportPointOnBeam.addPropertie(property);

            //Repeat
            property = new DefProperty(P_ESA_REPEAT_PROP, "_REPEAT_", definationCount++, DefProperty.PropType.PARAM);
            // Repeat and delta, at indices 19 and 20, appear only in the point-on-beam table. The
            // two line-support tables end at the origin column.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportPointOnBeam.addPropertie(property);

            //DELTA
            property = new DefProperty(P_DELTAX_PROP, "_DELTA_X_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportPointOnBeam.addPropertie(property);


            // The table is attached only after all its columns are in place. The container then
            // goes to the project definition shared by every builder in this class.
            containerSupportPointOnBeam.addTable(tableSupportPointOnBeam);
            m_defProject.addContainer(containerSupportPointOnBeam);
        }

        /// <summary>
        /// Builds the definition for a line support along a beam. It mirrors the point-on-beam
        /// table up to the coordinate system column, but the support type defaults to
        /// SupportLineType.Line. The single position, repeat and delta columns are replaced by
        /// start and end positions. Counting from 0, origin ends at index 19, so 20 indices are
        /// used.
        /// </summary>
        private void createDefSupportLineOnBeam()
        {
            // Restarts at zero, so column indices are local to this table and do not continue from
            // the point-support table.
            uint definationCount = 0;

            //CONTAINER_LINESUPPORTBEAM
            DefContainer containerSupportLineBeam = new DefContainer(CONTAINER_LINESUPPORTLINE, CONTAINER_LINESUPPORTLINE, false, false);
            // A separate DefTable with its own fresh Guid is built for this container. The same
            // type string fills both string arguments, as in the other builders.
            DefTable tableSupportLineBeam = new DefTable(
                Guid.NewGuid(),
                TABLE_LINESUPPORTLINE,
                "DataAddSupport.EP_LineSupportLine.1",
                "DataAddSupport.EP_LineSupportLine.1",
                DefBaseTable.TableType.vertical);
            // Reused for each flagged or enum column below, with a new DefProperty assigned before
            // every use.
            DefProperty property = null;

            //Name property
            tableSupportLineBeam.addPropertie(new DefProperty(NAME_PROP, "_NAME_", definationCount++, DefProperty.PropType.STRING));

            //ReferenceLayer
            createDefReferenceTable(ref tableSupportLineBeam, definationCount++);

            //Property Type
            property = new DefProperty(P_ESA_SUPPORTTYPE_PROP, "_TYPE_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            // The support type switches from SupportNodeType to SupportLineType, defaulting to
            // Line. It keeps Enable and index 2.
            property.setEnum(new DefEnum(SupportLineType.Line, typeof(SupportLineType)));
            tableSupportLineBeam.addPropertie(property);

            //X Direction
            property = new DefProperty(P_ESA_FX_PROP, "_STIFFNESSX_", definationCount++, DefProperty.PropType.PARAM);
            // The stiffness and constraint-type pairs from here to the rotation Z pair match the
            // point-on-beam table column for column, indices 3 to 14 included.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineBeam.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFX_PROP, "_TYPEX_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineBeam.addPropertie(property);

            //Y Direction
            property = new DefProperty(P_ESA_FY_PROP, "_STIFFNESSY_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineBeam.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFY_PROP, "_TYPEY_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineBeam.addPropertie(property);

            //Z Direction
            property = new DefProperty(P_ESA_FZ_PROP, "_STIFFNESSZ_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineBeam.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFZ_PROP, "_TYPEZ_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineBeam.addPropertie(property);

            //Rotation X Direction
            tableSupportLineBeam.addPropertie(new DefProperty(P_ESA_RX_PROP, "_STIFFNESSRX_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERX_PROP, "_TYPERX_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineBeam.addPropertie(property);

            //Rotation Y Direction
            tableSupportLineBeam.addPropertie(new DefProperty(P_ESA_RY_PROP, "_STIFFNESSRY_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERY_PROP, "_TYPERY_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineBeam.addPropertie(property);

            //Rotation Z Direction
            tableSupportLineBeam.addPropertie(new DefProperty(P_ESA_RZ_PROP, "_STIFFNESSRZ_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERZ_PROP, "_TYPERZ_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineBeam.addPropertie(property);

            //System
            property = new DefProperty(P_ESA_SYSTEM_PROP, "_SYSTEM", definationCount++, DefProperty.PropType.ENUM);
            // Coordinate system stays at index 15 with default GCS and no flag assignment, the
            // same as in the point table.
            property.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            tableSupportLineBeam.addPropertie(property);

            //POSITIONX1
            property = new DefProperty(P_POSITIONX1_PROP, "_POSITION_", definationCount++, DefProperty.PropType.PARAM);
            // Start position takes index 16. The end position at 17 reuses the "_POSITION_" label,
            // so the two columns differ only by their property keys.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineBeam.addPropertie(property);

            //POSITIONX2
            property = new DefProperty(P_POSITIONX2_PROP, "_POSITION_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineBeam.addPropertie(property);

            //P_ESA_COORDDEFINE_PROP
            property = new DefProperty(P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", definationCount++, DefProperty.PropType.ENUM);
            // Coordinate definition and origin land at 18 and 19, one place later than in the
            // point table because of the extra position column.
            property.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
            tableSupportLineBeam.addPropertie(property);

            //Origin
            property = new DefProperty(P_ORIGIN_PROP, "_ORIGIN_", definationCount++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
            tableSupportLineBeam.addPropertie(property);

            // Attached after its last column, then registered with m_defProject like the other
            // builders.
            containerSupportLineBeam.addTable(tableSupportLineBeam);
            m_defProject.addContainer(containerSupportLineBeam);
        }

        /// <summary>
        /// Builds the definition for a line support along a surface edge. It has the same layout as
        /// the line-on-beam table, except that the support-type column at index 2 is replaced by an
        /// edge selector. The remaining columns keep indices 3 to 19.
        /// </summary>
        private void createDefSupportLineOnEdge()
        {
            // Restarts at zero for this table alone.
            uint definationCount = 0;

            //CONTAINER_SUPPORTLINEEDGE
            DefContainer containerSupportLineEdge = new DefContainer(CONTAINER_LINESUPPORTEDGE, CONTAINER_LINESUPPORTEDGE, false, false);
            // Uses its own container and table constants and a fresh Guid, like the two builders
            // above.
            DefTable tableSupportLineEdge = new DefTable(
                Guid.NewGuid(),
                TABLE_LINESUPPORTEDGE,
                "DataAddSupport.EP_LineSupportSurface.1",
                "DataAddSupport.EP_LineSupportSurface.1",
                DefBaseTable.TableType.vertical);
            // Reused for the flagged and enum columns, with a new instance assigned each time.
            DefProperty property = null;

            //NAME_PROP
            tableSupportLineEdge.addPropertie(new DefProperty(NAME_PROP, "_NAME_", definationCount++, DefProperty.PropType.STRING));

            //ReferenceLayer
            createDefReferenceTable(ref tableSupportLineEdge, definationCount++);

            //EDGEIDX_PROP
            property = new DefProperty(P_EDGEIDX_PROP, "_EDGE_", definationCount++, DefProperty.PropType.ENUM);
            // The edge selector takes the Enable flag that the support-type column carries in the
            // other support tables.
            property.flag = DefProperty.Flags.Enable;
            // Offers the EdgeIndex members with Edge1 as the default choice.
            property.setEnum(new DefEnum(EdgeIndex.Edge1, typeof(EdgeIndex)));
            tableSupportLineEdge.addPropertie(property);

            //X Direction
            property = new DefProperty(P_ESA_FX_PROP, "_STIFFNESSX_", definationCount++, DefProperty.PropType.PARAM);
            // The six stiffness and constraint-type pairs follow at indices 3 to 14. Translational
            // stiffnesses are PARAM columns with the common flag pair, and rotational ones are
            // unflagged REAL columns.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineEdge.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFX_PROP, "_TYPEX_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineEdge.addPropertie(property);

            //Y Direction
            property = new DefProperty(P_ESA_FY_PROP, "_STIFFNESSY_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineEdge.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFY_PROP, "_TYPEY_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineEdge.addPropertie(property);

            //Z Direction
            property = new DefProperty(P_ESA_FZ_PROP, "_STIFFNESSZ_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineEdge.addPropertie(property);

            property = new DefProperty(P_ESA_TYPEFZ_PROP, "_TYPEZ_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineEdge.addPropertie(property);

            //Rotation X Direction
            tableSupportLineEdge.addPropertie(new DefProperty(P_ESA_RX_PROP, "_STIFFNESSRX_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERX_PROP, "_TYPERX_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineEdge.addPropertie(property);

            //Rotation Y Direction
            tableSupportLineEdge.addPropertie(new DefProperty(P_ESA_RY_PROP, "_STIFFNESSRY_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERY_PROP, "_TYPERY_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineEdge.addPropertie(property);

            //Rotation Z Direction
            tableSupportLineEdge.addPropertie(new DefProperty(P_ESA_RZ_PROP, "_STIFFNESSRZ_", definationCount++, DefProperty.PropType.REAL));

            property = new DefProperty(P_ESA_TYPERZ_PROP, "_TYPERZ_", definationCount++, DefProperty.PropType.ENUM);
            property.flag = DefProperty.Flags.Enable;
            property.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            tableSupportLineEdge.addPropertie(property);

            //System
            property = new DefProperty(P_ESA_SYSTEM_PROP, "_SYSTEM", definationCount++, DefProperty.PropType.ENUM);
            // Coordinate system at index 15 defaults to GCS and, as in the other support tables,
            // gets no flag.
            property.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            tableSupportLineEdge.addPropertie(property);

            //POSITIONX1
            property = new DefProperty(P_POSITIONX1_PROP, "_POSITION_", definationCount++, DefProperty.PropType.PARAM);
            // The start and end positions along the chosen edge sit at indices 16 and 17. Both
            // share the "_POSITION_" label and are set up like those of the line-on-beam table.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineEdge.addPropertie(property);

            //POSITIONX2
            property = new DefProperty(P_POSITIONX2_PROP, "_POSITION_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableSupportLineEdge.addPropertie(property);

            //P_ESA_COORDDEFINE_PROP
            property = new DefProperty(P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", definationCount++, DefProperty.PropType.ENUM);
            // Coordinate definition and origin close this table at indices 18 and 19, with
            // defaults Absolute and FromStart.
            property.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
            tableSupportLineEdge.addPropertie(property);

            //Origin
            property = new DefProperty(P_ORIGIN_PROP, "_ORIGIN_", definationCount++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
            tableSupportLineEdge.addPropertie(property);

            // Registered the same way as the other containers, once the table is complete.
            containerSupportLineEdge.addTable(tableSupportLineEdge);
            m_defProject.addContainer(containerSupportLineEdge);
        }

        /// <summary>
        /// Builds the beam element definition. Its columns are name, element type, cross-section
        /// and layer references, local-axis settings, FEM type and shape. Unless m_action is
        /// UpdateSteelCon, node references and geometry follow. No reference helper is called here,
        /// so the element type follows the name directly at index 1.
        /// </summary>
        private void createDefBeams()
        {
            // Restarts at zero. The branch near the end only adds columns after the shared ones,
            // so the earlier indices are the same in both variants.
            uint definationCount = 0;

            //CONTAINER_BEAM
            DefContainer containerBeam = new DefContainer(CONTAINER_BEAM, CONTAINER_BEAM, false, false);
            // The container and table constants and the type string differ from the support
            // tables. The table is still vertical and gets a fresh Guid.
            DefTable tableBeam = new DefTable(Guid.NewGuid(), TABLE_BEAM, "EP_DSG_Elements.EP_Beam.1", "EP_DSG_Elements.EP_Beam.1",
                DefBaseTable.TableType.vertical);

            DefProperty property = null;

            tableBeam.addPropertie(new DefProperty(NAME_PROP, "_NAME_", definationCount++, DefProperty.PropType.STRING));

            //P_ELEMENT_TYPE_PROP
            property = new DefProperty(P_ELEMENT_TYPE_PROP, "_TYPE_", definationCount++, DefProperty.PropType.ENUM);
            // Element type defaults to general and gets no flag assignment.
            property.setEnum(new DefEnum(ElementType.general, typeof(ElementType)));
            tableBeam.addPropertie(property);

            //P_ESA_CROSSSECTION_PROP
            property = new DefProperty(P_ESA_CROSSSECTION_PROP, "_CROSSSECTION_", definationCount++, DefProperty.PropType.REF);
            // The cross-section column at index 2 is a REF into CONTAINER_CROSSSECTION with its
            // type string.
            property.setReferece(new DefRef(CONTAINER_CROSSSECTION, "CrossSection.EP_CrossSection.1"));
            // The two reference columns are marked Input_Blocked alone, without the
            // Is_Field_enabled flag that the PARAM columns carry.
            property.flag = DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_LAYERREF_PROP
            property = new DefProperty(P_LAYERREF_PROP, "_LAYERREF_", definationCount++, DefProperty.PropType.REF);
            // The layer reference at index 3 points into CONTAINER_LAYER with its type string.
            property.setReferece(new DefRef(CONTAINER_LAYER, "EP_DSG_Elements.EP_DataLayer.1"));
            property.flag = DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ALPHA_PROP
            property = new DefProperty(P_ALPHA_PROP, "_ALPHA_", definationCount++, DefProperty.PropType.PARAM);
            // Alpha at index 4 is a PARAM column with the common flag pair.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ELEMENTCOORDSYS_PROP
            property = new DefProperty(P_ELEMENTCOORDSYS_PROP, "_ELM_COOR_SYS_", definationCount++, DefProperty.PropType.ENUM);
            // The element coordinate system defaults to center, and the LCS enum further
            // down defaults to standard.
            property.setEnum(new DefEnum(ElementCoordSys.center, typeof(ElementCoordSys)));
            tableBeam.addPropertie(property);

            //P_ESA_EY_PROP
            property = new DefProperty(P_ESA_EY_PROP, "_EY_", definationCount++, DefProperty.PropType.PARAM);
            // The EY and EZ offsets at indices 6 and 7 are PARAM columns with the common flag
            // pair.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_EZ_PROP
            property = new DefProperty(P_ESA_EZ_PROP, "_EZ_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_PROP
            property = new DefProperty(P_ESA_LCS_PROP, "_LCS_", definationCount++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(Lcs.standard, typeof(Lcs)));
            tableBeam.addPropertie(property);

            //P_LCSROTATION_PROP
            property = new DefProperty(P_LCSROTATION_PROP, "_LCS_ROTATION_", definationCount++, DefProperty.PropType.PARAM);
            // LCS rotation at index 9, followed by the vector and point X, Y, Z components at
            // indices 10 to 15. All of them are PARAM columns with the same flag pair.
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_VECTOR_X_PROP
            property = new DefProperty(P_ESA_LCS_VECTOR_X_PROP, "_LCS_VECTOR_X_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_VECTOR_Y_PROP
            property = new DefProperty(P_ESA_LCS_VECTOR_Y_PROP, "_LCS_VECTOR_Y_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_VECTOR_Z_PROP
            property = new DefProperty(P_ESA_LCS_VECTOR_Z_PROP, "_LCS_VECTOR_Z_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_POINT_X_PROP
            property = new DefProperty(P_ESA_LCS_POINT_X_PROP, "_LCS_POINT_X_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_POINT_Y_PROP
            property = new DefProperty(P_ESA_LCS_POINT_Y_PROP, "_LCS_POINT_Y_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_LCS_POINT_Z_PROP
            property = new DefProperty(P_ESA_LCS_POINT_Z_PROP, "_LCS_POINT_Z_", definationCount++, DefProperty.PropType.PARAM);
            property.flag = DefProperty.Flags.Is_Field_enabled | DefProperty.Flags.Input_Blocked;
            tableBeam.addPropertie(property);

            //P_ESA_FEM_PROP
            property = new DefProperty(P_ESA_FEM_PROP, "_FEM_", definationCount++, DefProperty.PropType.ENUM);
            // FEM and shape are enums with no flag assignment. Shape, at index 17, is the last
            // column added whatever the action is.
            property.setEnum(new DefEnum(Fem.standard, typeof(Fem)));
            tableBeam.addPropertie(property);

            //P_ESA_SHAPE_PROP
            property = new DefProperty(P_ESA_SHAPE_PROP, "_SHAPE_", definationCount++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(Shape.Line, typeof(Shape)));
            tableBeam.addPropertie(property);

            // When m_action is UpdateSteelCon, the table stops after shape with indices 0 to 17.
            // Otherwise begin node 18, end node 19, inner nodes 20 and the geometry helper at 21
            // are added.
            if (m_action != ExportMgr.ActionType.UpdateSteelCon)
            {
                //P_ESA_BEGINNODE_PROP
                property = new DefProperty(P_ESA_BEGINNODE_PROP, "_BEGIN_NODE_", definationCount++, DefProperty.PropType.REF);
                // Both node columns reference CONTAINER_NODE with the same type string. Begin and
                // end are told apart only by their keys and labels.
                property.setReferece(new DefRef(CONTAINER_NODE, "EP_DSG_Elements.EP_StructNode.1"));
                property.flag = DefProperty.Flags.Input_Blocked;
                tableBeam.addPropertie(property);

                //P_ESA_ENDNODE_PROP
                property = new DefProperty(P_ESA_ENDNODE_PROP, "_END_NODE_", definationCount++, DefProperty.PropType.REF);
                property.setReferece(new DefRef(CONTAINER_NODE, "EP_DSG_Elements.EP_StructNode.1"));
                property.flag = DefProperty.Flags.Input_Blocked;
                // The end node is added with the same Input_Blocked flag as the begin node. The
                // inner-nodes column that follows is an unflagged REAL3.
                tableBeam.addPropertie(property);

                //P_ESA_INNERNODE_PROP
                tableBeam.addPropertie(new DefProperty(P_ESA_INNERNODE_PROP, "_INNERNODES_", definationCount++, DefProperty.PropType.REAL3));

                // The geometry helper receives the table by ref and index 21. It runs only inside
                // this branch, so the UpdateSteelCon variant gets nothing from it.
                createTableOfGeometry(ref tableBeam, definationCount++);
            }

            // Attaching happens after the branch, so both variants of the table are registered the
            // same way.
            containerBeam.addTable(tableBeam);
            m_defProject.addContainer(containerBeam);
        }
    }
}

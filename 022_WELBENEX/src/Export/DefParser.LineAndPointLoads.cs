/*
 * Builds the definition schemas for seven line and point load kinds and registers each one with
 * the shared m_defProject. Every create method follows one pattern. It makes a container and a
 * single table with a fresh Guid. It appends typed properties in a fixed order while a local
 * counter hands out consecutive indices from zero. Then it adds the table to the container and the
 * container to the project. The helpers createDefReferenceTable and createTableOfSelect receive
 * the table by ref plus one index slot each, so the counter stays in step whether a property is
 * added inline or through a helper.
 */
using WELBENEX.Geometry;
using WELBENEX.Structure.Loads;
using System;

namespace WELBENEX.Export
{
    abstract partial class DefParser
    {
        #region defContainerForce

        /// <summary>
        /// Defines the table for CONTAINER_LOADLINEMOMENTLINE in 13 slots, 0 to 12: name, beam,
        /// load case, direction, distribution, two values, system, location, two positions,
        /// coordinate definition and origin.
        /// </summary>
        private void createDefLineMomentLine()
        {
            // Post-increment hands each property the current value and then advances it, so
            // statement order is index order; inserting a property in the middle shifts every
            // later index by one.
            uint prop_idx = 0;
            // The same constant is passed as both arguments. Each call builds and appends a new
            // container, and nothing here checks for one already added, so calling the method
            // twice registers two.
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTLINE, TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTLINE);
            // A new Guid per call gives each table a distinct id, even though the type string in
            // the last two arguments is fixed.
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADBEAMMOMENT, "DataAddLoad.EP_LineMomentLine.1", "DataAddLoad.EP_LineMomentLine.1");

            // Reused for every property; each assignment below creates a fresh DefProperty, so no
            // setting carries over from the previous one.
            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));

            // Index 1: the beam link is built inline as a REF to the beam container, where the
            // rotation, thermal and point tables call createDefReferenceTable instead.
            prop = new DefProperty(TortetraSymbolsDef.MEMBER_PROP, "_BEAM_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BEAM, "EP_DSG_Elements.EP_Beam.1"));
            table.addPropertie(prop);

            // The load-case reference appears in all seven tables, always pointing at
            // CONTAINER_LOADCASE with the same type string.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, DefProperty.PropType.ENUM);
            // This flag value is set on every direction, distribution and validity enum in the
            // file, while system, location, coordinate-definition, origin and selection enums are
            // left without a flag.
            prop.flag = 262144;
            // The DefEnum pairs a default member with its enum type; here the default direction is
            // Mx.
            prop.setEnum(new DefEnum(MomentDirection.Mx, typeof(MomentDirection)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LBDISTRIBUTION_PROP, "_LBDISTRIBUTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P1_", prop_idx++, DefProperty.PropType.PARAM);
            // Every PARAM property in the file carries this same flag value, while the STRING and
            // REAL properties carry none.
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF2_PROP, "_P2_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Slot 7; the default coordinate system is GCS.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LOCATION_PROP, "_LOCATION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(Location.Length, typeof(Location)));
            table.addPropertie(prop);

            // Slots 9 and 10 share the "_POSITION_" label, so only the first constructor argument
            // and the index tell the two positions apart.
            prop = new DefProperty(TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_POSITIONX2_PROP, "_POSITION_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Slots 11 and 12 default to Absolute and FromStart respectively.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
            table.addPropertie(prop);

            // The table is complete before it is attached, and the container is complete before it
            // joins m_defProject, so nothing is added after registration.
            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// Defines an eight-slot table, 0 to 7: name, reference, load case, direction,
        /// distribution, two values and location. Unlike the moment table, it has no system,
        /// position, coordinate-definition or origin property.
        /// </summary>
        private void createDefLineRotationLine()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADLINEROTATIONLINE, TortetraSymbolsDef.CONTAINER_LOADLINEROTATIONLINE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADLINEROTATIONLINE, "DataAddLoad.EP_LineRotationLine.1", "DataAddLoad.EP_LineRotationLine.1");

            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            // Slot 1 goes to the helper. prop_idx is a local uint passed by value, so the helper
            // cannot move the counter, and the load case below always gets slot 2.
            createDefReferenceTable(ref table, prop_idx++);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            // Same direction and distribution defaults as the moment table, Mx and Uniform, at
            // slots 3 and 4.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(MomentDirection.Mx, typeof(MomentDirection)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LBDISTRIBUTION_PROP, "_LBDISTRIBUTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P1_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF2_PROP, "_P2_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);
            
            prop = new DefProperty(TortetraSymbolsDef.P_LOCATION_PROP, "_LOCATION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(Location.Length, typeof(Location)));
            table.addPropertie(prop);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// Defines a 13-slot table, 0 to 12: name, reference, load case, distribution, a value
        /// labelled _DELTA_, four edge values, two positions, coordinate definition and origin.
        /// There is no direction property.
        /// </summary>
        private void createDefThermalLine()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADLINETHERMALLINE, TortetraSymbolsDef.CONTAINER_LOADLINETHERMALLINE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADTHERMAL, "DataAddLoad.EP_LineTemperatureLine.1", "DataAddLoad.EP_LineTemperatureLine.1");

            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            createDefReferenceTable(ref table, prop_idx++);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            // The distribution default comes from ThermalDistribution.Constant, not from the
            // Distribution enum used by the other line tables.
            prop = new DefProperty(TortetraSymbolsDef.P_LBDISTRIBUTION_PROP, "_LBDISTRIBUTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(ThermalDistribution.Constant, typeof(ThermalDistribution)));
            table.addPropertie(prop);

            // Slot 4 uses the same first argument that the other tables label _P_ or _P1_, but
            // here the label is _DELTA_.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_DELTA_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Slots 5 to 8 hold the four edge values in the order YLEFT, YRIGHT, ZTOP, ZBOTTOM.
            prop = new DefProperty(TortetraSymbolsDef.P_YLEFT_PROP, "_YLEFT_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_YRIGHT_PROP, "_YRIGHT_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ZTOP_PROP, "_ZTOP_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ZBOTTOM_PROP, "_ZBOTTOM_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // As in the moment table, the two positions at slots 9 and 10 share the "_POSITION_"
            // label.
            prop = new DefProperty(TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_POSITIONX2_PROP, "_POSITION_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
            table.addPropertie(prop);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// Defines an eight-slot table, 0 to 7: name, inline beam reference, load case,
        /// distribution, two values, system and location. It has no direction property.
        /// </summary>
        private void createDefTranslationLine()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADLINETRANSLATIONLINE, TortetraSymbolsDef.CONTAINER_LOADLINETRANSLATIONLINE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADTRANSLATION, "DataAddLoad.EP_LineTranslationLine.1", "DataAddLoad.EP_LineTranslationLine.1");

            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            
            // Like the moment table, the beam link is built inline at index 1 rather than through
            // createDefReferenceTable.
            prop = new DefProperty(TortetraSymbolsDef.MEMBER_PROP, "_BEAM_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BEAM, "EP_DSG_Elements.EP_Beam.1"));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LBDISTRIBUTION_PROP, "_LBDISTRIBUTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Distribution.Uniform, typeof(Distribution)));
            table.addPropertie(prop); 

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P1_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF2_PROP, "_P2_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // System and location take slots 6 and 7, with defaults GCS and Length.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LOCATION_PROP, "_LOCATION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(Location.Length, typeof(Location)));
            table.addPropertie(prop);

            container.addTable(table);
            m_defProject.addContainer(container);

        }

        /// <summary>
        /// Defines a 13-slot table, 0 to 12, with no member reference. The point is given by three
        /// coordinate values, and the final slot goes to createTableOfSelect after all inline
        /// properties.
        /// </summary>
        private void createDefPointForceFree()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEFREE, TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEFREE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADPOINTFORCEFREE, "DataAddLoad.EP_PointForceFree.1", "DataAddLoad.EP_PointForceFree.1");


            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            // Point tables take their direction default from Direction.X, not from
            // MomentDirection.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Direction.X, typeof(Direction)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Validity defaults to All and carries the same flag as the direction enum.
            prop = new DefProperty(TortetraSymbolsDef.P_VALIDITY_PROP, "_VALIDITY_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Validity.All, typeof(Validity)));
            table.addPropertie(prop);

            // The validity bounds at slots 5 and 6 are REAL, not PARAM, so they carry no flag.
            prop = new DefProperty(TortetraSymbolsDef.P_VALIDITY_FROM_PROP, "_VALIDITY_FROM_", prop_idx++, DefProperty.PropType.REAL);
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_VALIDITY_TO_PROP, "_VALIDITY_TO_", prop_idx++, DefProperty.PropType.REAL);
            table.addPropertie(prop);

            // The selection mode defaults to Auto and has no flag.
            prop = new DefProperty(TortetraSymbolsDef.P_LOAD_SELECT_PROP, "_LOAD_SELECT_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(SelectType.Auto, typeof(SelectType)));
            table.addPropertie(prop);

            // This default comes from LoadCoordinateSystem, a different enum from the
            // CoordinateSystem used for _SYSTEM_ in the other tables.
            prop = new DefProperty(TortetraSymbolsDef.P_SYSTEM_LOAD_PROP, "_SYSTEM_LOAD_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(LoadCoordinateSystem.GCS, typeof(LoadCoordinateSystem)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDX_PROP, "_COORDX_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDY_PROP, "_COORDY_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Z uses the COORDZ2 constant, while X and Y use COORDX and COORDY; the label is still
            // _COORDZ_.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDZ2_PROP, "_COORDZ_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // Called last so the helper gets slot 12; moving it earlier would renumber every
            // property after it.
            createTableOfSelect(ref table, prop_idx++);


            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// Defines a 14-slot table, 0 to 13: name, load case, reference, direction, angle, value,
        /// position, coordinate definition, system, origin, repeat, DELTAX, and the EY and EZ
        /// values.
        /// </summary>
        private void createDefPointForceLine()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADPOINTFORCELINE, TortetraSymbolsDef.CONTAINER_LOADPOINTFORCELINE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADBEAMPOINT, "DataAddLoad.EP_PointForceLine.1", "DataAddLoad.EP_PointForceLine.1");

            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            // Here the reference takes slot 2, after the load case at slot 1. The rotation,
            // thermal and point-on-point tables use the reverse order, with the reference at 1 and
            // the load case at 2.
            createDefReferenceTable(ref table, prop_idx++);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Direction.X, typeof(Direction)));
            table.addPropertie(prop);

            // The angle is typed STRING rather than PARAM, so it carries no flag.
            prop = new DefProperty(TortetraSymbolsDef.P_ANGLE_PROP, "_ANGLE_", prop_idx++, DefProperty.PropType.STRING);
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // A single position at slot 6, using the POSSX constant instead of the X1/X2 pair used
            // by the line tables.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_POSSX_PROP, "_POSITION_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateDefinition.Absolute, typeof(CoordinateDefinition)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(Origin.FromStart, typeof(Origin)));
            table.addPropertie(prop);

            // Slots 10 to 13 come after the origin enum, in the order repeat, DELTAX, EY, EZ.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_REPEAT_PROP, "_REPEAT_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_DELTAX_PROP, "_DELTAX_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LOAD_EY_PROP, "_LOAD_EY_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_LOAD_EZ_PROP, "_LOAD_EZ_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);


            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// Defines a seven-slot table, 0 to 6: name, reference, load case, direction, value, angle
        /// and system. It has no position, coordinate-definition or origin property.
        /// </summary>
        private void createDefPointForcePoint()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEPOINT, TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEPOINT);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADNODE, "DataAddLoad.EP_PointForcePoint.1", "DataAddLoad.EP_PointForcePoint.1");

            DefProperty prop = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            createDefReferenceTable(ref table, prop_idx++);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", prop_idx++, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, "DataSetTortetra.EP_LoadCase.1"));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, DefProperty.PropType.ENUM);
            prop.flag = 262144;
            prop.setEnum(new DefEnum(Direction.X, typeof(Direction)));
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P_", prop_idx++, DefProperty.PropType.PARAM);
            prop.flag = 33619968;
            table.addPropertie(prop);

            // The angle follows the value here at slot 5, whereas the point-on-line table puts the
            // angle before the value.
            prop = new DefProperty(TortetraSymbolsDef.P_ANGLE_PROP, "_ANGLE_", prop_idx++, DefProperty.PropType.STRING);
            table.addPropertie(prop);

            prop = new DefProperty(TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, DefProperty.PropType.ENUM);
            prop.setEnum(new DefEnum(CoordinateSystem.GCS, typeof(CoordinateSystem)));
            table.addPropertie(prop);


            // Same closing order as the other methods: the table goes into the container, then the
            // container into m_defProject.
            container.addTable(table);
            m_defProject.addContainer(container);
        }
        #endregion
    }
}

using System;
using WELBENEX.Geometry;
using WELBENEX.Structure.Loads;

namespace WELBENEX.Export
{
    /// <summary>
    /// Definitions of the point moment, point rotation/translation and surface loads, and the two
    /// sub-tables (selection, load geometry) that the free loads share. Each table carries the
    /// columns that the matching write...Container method fills.
    /// </summary>
    internal abstract partial class DefParser
    {
        /// <summary>
        /// Fixed column order: name 0, load case 1, direction 2, value 3, validity 4 to 6,
        /// selection type 7, system 8, coordinates 9 to 11, and the selection sub-table 12.
        /// </summary>
        private void createDefPointMomentFree()
        {
            // Each prop_idx++ passes the current value and then increments it, so the call order
            // alone decides each column's index; inserting a line shifts every later column.
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTFREE, TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTFREE);
            // The table id comes from Guid.NewGuid, so it differs on every call; only the
            // container and the symbol ids stay fixed.
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADPOINTMOMENTFREE, TortetraSymbolsDef.TBLNAME_LOADPOINTMOMENTFREE, TortetraSymbolsDef.TBLNAME_LOADPOINTMOMENTFREE);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            addDefLoadCaseRef(table, prop_idx++);
            // The enum type of the column is taken from the default value, here MomentDirection,
            // with Mx as its default.
            addDefEnum(table, TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, MomentDirection.Mx, 262144);
            addDefParam(table, TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_M_", prop_idx++);
            addDefEnum(table, TortetraSymbolsDef.P_VALIDITY_PROP, "_VALIDITY_", prop_idx++, Validity.All, 262144);
            // The validity range bounds are plain REAL columns, not parameters, so they get no
            // flag.
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_VALIDITY_FROM_PROP, "_VALIDITY_FROM_", prop_idx++, DefProperty.PropType.REAL));
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_VALIDITY_TO_PROP, "_VALIDITY_TO_", prop_idx++, DefProperty.PropType.REAL));
            addDefEnum(table, TortetraSymbolsDef.P_LOAD_SELECT_PROP, "_LOAD_SELECT_", prop_idx++, SelectType.Auto, 0);
            // Free loads use LoadCoordinateSystem; loads attached to a member use
            // CoordinateSystem.
            addDefEnum(table, TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, LoadCoordinateSystem.GCS, 0);
            addDefParam(table, TortetraSymbolsDef.P_ESA_COORDX_PROP, "_COORDX_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_ESA_COORDY_PROP, "_COORDY_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_ESA_COORDZ2_PROP, "_COORDZ_", prop_idx++);
            // The selection sub-table takes the last index, after all the scalar columns.
            createTableOfSelect(ref table, prop_idx++);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// Moment on a beam: same layout as the other point loads on a line, with MomentDirection
        /// as the direction enum type.
        /// </summary>
        private void createDefPointMomentLine()
        {
            createDefPointLoadOnLine(TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTLINE, TortetraSymbolsDef.TABLE_LOADPOINTMOMENTLINE,
                                     TortetraSymbolsDef.TBLNAME_LOADBEAMPOINTMOMENT, MomentDirection.Mx);
        }

        private void createDefPointRotationLine()
        {
            // Rotation on a beam: the shared layout, with RotationDirection as the direction enum
            // type.
            createDefPointLoadOnLine(TortetraSymbolsDef.CONTAINER_LOADPOINTROTATIONLINE, TortetraSymbolsDef.TABLE_LOADPOINTROTATIONLINE,
                                     TortetraSymbolsDef.TBLNAME_LOADPOINTROTATIONLINE, RotationDirection.Rx);
        }

        private void createDefPointTranslationLine()
        {
            // Translation on a beam: the shared layout, with Direction as the direction enum type.
            createDefPointLoadOnLine(TortetraSymbolsDef.CONTAINER_LOADPOINTTRANSLATIONLINE, TortetraSymbolsDef.TABLE_LOADPOINTTRANSLATIONLINE,
                                     TortetraSymbolsDef.TBLNAME_LOADPOINTTRANSLATIONLINE, Direction.X);
        }

        /// <summary>
        /// A point load on a beam: the beam reference, direction, value, position and repetition,
        /// in the order of createDefPointForceLine.
        /// </summary>
        private void createDefPointLoadOnLine(Guid _container, Guid _table, String _progId, Enum _direction)
        {
            // Resulting order: name 0, load case 1, beam reference 2, direction 3, value 4,
            // position 5, coordinate definition 6, system 7, origin 8, repeat 9, spacing 10.
            uint prop_idx = 0;
            // Both container ids are the guid passed in, as the fixed-table methods do with their
            // symbol.
            DefContainer container = new DefContainer(_container, _container);
            DefTable table = new DefTable(Guid.NewGuid(), _table, _progId, _progId);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            addDefLoadCaseRef(table, prop_idx++);
            createDefReferenceTable(ref table, prop_idx++);
            // Because _direction is typed Enum, the column's enum type is the runtime type of the
            // value passed in, such as MomentDirection for Mx or Direction for X.
            addDefEnum(table, TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, _direction, 262144);
            addDefParam(table, TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_P_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_POSITIONX1_PROP, "_POSITION_", prop_idx++);
            addDefEnum(table, TortetraSymbolsDef.P_ESA_COORDEFINE_PROP, "_COORD_DEFINITION_", prop_idx++, CoordinateDefinition.Absolute, 0);
            addDefEnum(table, TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, CoordinateSystem.GCS, 0);
            addDefEnum(table, TortetraSymbolsDef.P_ORIGIN_PROP, "_ORIGIN_", prop_idx++, Origin.FromStart, 0);
            // The repeat count and the spacing after it are written through addDefParam, so they
            // get the same bound-force flag as the load value.
            addDefParam(table, TortetraSymbolsDef.P_ESA_REPEAT_PROP, "_REPEAT_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_DELTAX_PROP, "_DELTAX_", prop_idx++);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        private void createDefPointMomentPoint()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTPOINT, TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTPOINT);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADPOINTMOMENTPOINT, TortetraSymbolsDef.TBLNAME_LOADNODEMOMENT, TortetraSymbolsDef.TBLNAME_LOADNODEMOMENT);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            // Here the node reference comes before the load case, unlike the line and free loads,
            // where the load case is column 1.
            createDefReferenceTable(ref table, prop_idx++);
            addDefLoadCaseRef(table, prop_idx++);
            // Moment at a node: reference 1, load case 2, direction 3 with default Mx, value 4,
            // system 5.
            addDefEnum(table, TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, MomentDirection.Mx, 262144);
            addDefParam(table, TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_M_", prop_idx++);
            addDefEnum(table, TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, CoordinateSystem.GCS, 0);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        private void createDefSurfaceForceFree()
        {
            // Order: name 0, load case 1, direction 2, distribution 3, values Q1 to Q3 4 to 6,
            // validity 7 to 9, selection type 10, system 11, location 12, geometry sub-table 13,
            // selection sub-table 14.
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCEFREE, TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCEFREE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADSURFACEFORCEFREE, TortetraSymbolsDef.TBLNAME_LOADSURFACEFORCEFREE, TortetraSymbolsDef.TBLNAME_LOADSURFACEFORCEFREE);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            addDefLoadCaseRef(table, prop_idx++);
            addDefEnum(table, TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, Direction.X, 262144);
            // The distribution defaults to Uniform; Q1, Q2 and Q3 are always defined as columns,
            // whatever distribution is chosen.
            addDefEnum(table, TortetraSymbolsDef.P_SURDISTRIBUTION_PROP, "_SURDISTRIBUTION_", prop_idx++, SurfaceDistribution.Uniform, 262144);
            addDefParam(table, TortetraSymbolsDef.P_Q1_PROP, "_Q1_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_Q2_PROP, "_Q2_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_Q3_PROP, "_Q3_", prop_idx++);
            addDefEnum(table, TortetraSymbolsDef.P_VALIDITY_PROP, "_VALIDITY_", prop_idx++, Validity.All, 262144);
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_VALIDITY_FROM_PROP, "_VALIDITY_FROM_", prop_idx++, DefProperty.PropType.REAL));
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_VALIDITY_TO_PROP, "_VALIDITY_TO_", prop_idx++, DefProperty.PropType.REAL));
            addDefEnum(table, TortetraSymbolsDef.P_LOAD_SELECT_PROP, "_LOAD_SELECT_", prop_idx++, SelectType.Auto, 0);
            addDefEnum(table, TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, LoadCoordinateSystem.GCS, 0);
            addDefEnum(table, TortetraSymbolsDef.P_LOCATION_PROP, "_LOCATION_", prop_idx++, Location.Length, 0);
            // The outline comes before the selection, so the geometry sub-table is 13 and the
            // selection is 14.
            createTableOfLoadGeometry(ref table, prop_idx++);
            createTableOfSelect(ref table, prop_idx++);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        private void createDefSurfaceForceSurface()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCESURFACE, TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCESURFACE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADSURFACEFORCESURFACE, TortetraSymbolsDef.TBLNAME_LOADSURFACEFORCESURFACE, TortetraSymbolsDef.TBLNAME_LOADSURFACEFORCESURFACE);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            createDefReferenceTable(ref table, prop_idx++);
            addDefLoadCaseRef(table, prop_idx++);
            // The direction defaults to Z, while the free surface force defaults to X.
            addDefEnum(table, TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP, "_LNDIRECTION_", prop_idx++, Direction.Z, 262144);
            addDefParam(table, TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_Q_", prop_idx++);
            addDefEnum(table, TortetraSymbolsDef.P_ESA_SYSTEM_PROP, "_SYSTEM_", prop_idx++, CoordinateSystem.GCS, 0);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        private void createDefSurfaceThermalSurface()
        {
            uint prop_idx = 0;
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADSURFACETHERMALSURFACE, TortetraSymbolsDef.CONTAINER_LOADSURFACETHERMALSURFACE);
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_LOADSURFACETHERMALSURFACE, TortetraSymbolsDef.TBLNAME_LOADSURFACETHERMALSURFACE, TortetraSymbolsDef.TBLNAME_LOADSURFACETHERMALSURFACE);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", prop_idx++, DefProperty.PropType.STRING));
            createDefReferenceTable(ref table, prop_idx++);
            addDefLoadCaseRef(table, prop_idx++);
            // The distribution enum is ThermalDistributionSurface, defaulting to Constant; the
            // temperature value, top and bottom follow as parameters 4 to 6.
            addDefEnum(table, TortetraSymbolsDef.P_LBDISTRIBUTION_PROP, "_LBDISTRIBUTION_", prop_idx++, ThermalDistributionSurface.Constant, 262144);
            addDefParam(table, TortetraSymbolsDef.P_ESA_VALUEF_PROP, "_DELTA_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_ZTOP_PROP, "_ZTOP_", prop_idx++);
            addDefParam(table, TortetraSymbolsDef.P_ZBOTTOM_PROP, "_ZBOTTOM_", prop_idx++);

            container.addTable(table);
            m_defProject.addContainer(container);
        }

        /// <summary>
        /// The selected slabs of a free load: one row per object with its class guid, class name,
        /// index and name (read back by parseTableOfSelect).
        /// </summary>
        private void createTableOfSelect(ref DefTable _table, uint _order)
        {
            // Sub-columns are numbered from 0 on their own, independent of the parent's index,
            // which is passed in as _order.
            uint iSubOrder = 0;
            DefProperty prop = new DefProperty(TortetraSymbolsDef.P_SELECTED_OBJ_PROP, "_SELECTED_OBJ_", _order, DefProperty.PropType.TABLE);
            DefSubTable subTable = new DefSubTable(DefBaseTable.TableType.vertical);

            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_SUBTYPE_PROP, "_SUBTYPE_", iSubOrder++, DefProperty.PropType.STRING));
            // The class name column is marked read-only, so only the class guid, the index and the
            // object name are editable.
            DefProperty propSub = new DefProperty(TortetraSymbolsDef.P_SUBTYPEHUMNAME_PROP, "_SUBTYPEHUMNAME_", iSubOrder++, DefProperty.PropType.STRING);
            propSub.readOnly = true;
            subTable.addPropertie(propSub);
            // The object index is INTEGER, while the other three sub-columns are STRING.
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_SUBID_PROP, "_SUBID_", iSubOrder++, DefProperty.PropType.INTEGER));
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_SUBNAME_PROP, "_SUBNAME_", iSubOrder++, DefProperty.PropType.STRING));

            prop.setSubtTable(subTable);
            _table.addPropertie(prop);
        }

        /// <summary>
        /// The outline of a free load: one row per point with its coordinates and the type of the
        /// edge that starts there.
        /// </summary>
        private void createTableOfLoadGeometry(ref DefTable _table, uint _order)
        {
            uint iSubOrder = 0;
            // A TABLE-typed property whose rows are described by the vertical sub-table attached
            // below.
            DefProperty prop = new DefProperty(TortetraSymbolsDef.P_LOAD_TBLGEO_PROP, "_TABLE_OF_GEOMETRY_", _order, DefProperty.PropType.TABLE);
            DefSubTable subTable = new DefSubTable(DefBaseTable.TableType.vertical);

            // The coordinates are plain REAL columns without the parameter flag, unlike the free
            // point moment's position, which uses addDefParam.
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_COORDX_PROP, "_COORDX_", iSubOrder++, DefProperty.PropType.REAL));
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_COORDY_PROP, "_COORDY_", iSubOrder++, DefProperty.PropType.REAL));
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_COORDZ2_PROP, "_COORDZ_", iSubOrder++, DefProperty.PropType.REAL));
            subTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_EDGE_PROP, "_EDGE_", iSubOrder++, DefProperty.PropType.STRING));

            prop.setSubtTable(subTable);
            _table.addPropertie(prop);
        }

        private static void addDefLoadCaseRef(DefTable _table, uint _order)
        {
            // The REF property points at the load case container and table, so every load row
            // names the load case it belongs to.
            DefProperty prop = new DefProperty(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP, "_LOAD_CASE_", _order, DefProperty.PropType.REF);
            prop.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADCASE, TortetraSymbolsDef.TBLNAME_LOADCASE));
            _table.addPropertie(prop);
        }

        /// <summary>
        /// Shared by every enum column: the flag is stored as given, and DefEnum gets both the
        /// default and its runtime type.
        /// </summary>
        private static void addDefEnum(DefTable _table, Guid _id, String _name, uint _order, Enum _default, int _flag)
        {
            DefProperty prop = new DefProperty(_id, _name, _order, DefProperty.PropType.ENUM);
            prop.flag = _flag;
            // GetType on the default value gives the concrete enum type, so one helper serves
            // every enum.
            prop.setEnum(new DefEnum(_default, _default.GetType()));
            _table.addPropertie(prop);
        }

        /// <summary>
        /// Every parameter column gets the same PARAM_BOUND_FORCE_FLAG, whether it holds a force, a
        /// coordinate, a position or a count.
        /// </summary>
        private static void addDefParam(DefTable _table, Guid _id, String _name, uint _order)
        {
            DefProperty prop = new DefProperty(_id, _name, _order, DefProperty.PropType.PARAM);
            prop.flag = TortetraSymbolsDef.PARAM_BOUND_FORCE_FLAG;
            _table.addPropertie(prop);
        }
    }
}

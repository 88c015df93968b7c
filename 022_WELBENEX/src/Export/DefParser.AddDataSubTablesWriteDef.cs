/*
 * Builds an in-memory definition model for several kinds of records (sub-regions, haunches,
 * scaffold attributes, coordinate systems, load groups and load cases) and writes such a model to
 * XML. Each create method makes one DefContainer holding one vertical DefTable. It fills the table
 * with DefProperty columns numbered from 0 by a local counter and then registers the container
 * with the shared m_defProject. Helper methods add a nested TABLE property (reference, geometry or
 * haunch parameters) into a table passed in, at an order slot the caller has already reserved. The
 * write methods walk the model from container to table to property, and then to a reference,
 * sub-table or enumeration child. They create every element through the shared m_defDoc and append
 * it under the element passed in, after checking that element's tag.
 */
#region

using System;
using System.Xml;
using System.Diagnostics.Contracts;
using WELBENEX;
using WELBENEX.Tools.DBC;

#endregion

namespace WELBENEX.Export
{
    internal abstract partial class DefParser
    {
        // Creation Methods
        private void createDefSubRegion()
        {
            // Running column index for this table. Each column takes the current value and then
            // advances it, so the columns get slots 0 to 10, which writeDefProp later writes as
            // the x attribute.
            uint uiOrder = 0;

            //now create containers for each type of structural elements
            DefContainer defBeam = new DefContainer(TortetraSymbolsDef.CONTAINER_SUBREGION,
                                                    TortetraSymbolsDef.CONTAINER_SUBREGION, false, false);

            // The first argument is a fresh Guid, so this table's id is different on every run.
            // The remaining identity comes from the TortetraSymbolsDef constant and the prog id
            // string, which is passed twice.
            DefTable tableBeam = new DefTable(Guid.NewGuid(),
                                              TortetraSymbolsDef.TABLE_SUBREGION,
                                              "EP_DSG_Elements.EP_SubSlab.1",
                                              "EP_DSG_Elements.EP_SubSlab.1",
                                              DefBaseTable.TableType.vertical);


            // One variable is reused for every column below. Each new instance is fully configured
            // before addPropertie, and only then is the variable pointed at the next one.
            DefProperty propBeam = null;

            // reference to other elements
            uint iOrderReference = uiOrder;
            // The counter advances before the helper runs because the helper numbers its own inner
            // columns from 0. Only slot 0 of this table is used here, for the whole reference
            // sub-table.
            uiOrder++;
            // The helper appends one TABLE property holding the member type, type name, id and
            // name columns.
            createDefReferenceTable(ref tableBeam, iOrderReference);

            // Material
            Guid gMaterial = TortetraSymbolsDef.P_MATERIAL_REF_PROP;
            // The material reference takes slot 1.
            string strPropNameMaterial = "_MATERIAL_";
            uint iOrderMaterial = uiOrder;
            uiOrder++;
            // A REF column needs a DefRef target. writeDefProp emits that target as a def_ref
            // child only because the type is REF.
            propBeam = new DefProperty(gMaterial, strPropNameMaterial, iOrderMaterial, DefProperty.PropType.REF);
            // The target pairs the material container's id with the prog id of the records it
            // holds.
            propBeam.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL,
                                            "EP_Material.EP_Material.1"));
            // The number is not interpreted in this code; writeDefProp copies it as decimal text
            // into the flag attribute. The same value is set on the cross-section reference in
            // createDefHaunch and on the load-group reference in createDefLoadCase.
            propBeam.flag = 131072;
            tableBeam.addPropertie(propBeam);


            // ThicknessType
            Guid gThicknessType = TortetraSymbolsDef.P_THICKNESS_TYPE_PROP;
            // The thickness type takes slot 2.
            string strPropNameThicknessType = "_THICKNESS_TYPE_";
            uint iOrderThicknessType = uiOrder;
            uiOrder++;
            propBeam = new DefProperty(gThicknessType, strPropNameThicknessType, iOrderThicknessType,
                                                  DefProperty.PropType.ENUM);
            // For ENUM columns the DefEnum carries the enum type that writeDefEnum lists in full.
            // The first argument is a member of that same type, and the shown writer does not emit
            // it separately.
            propBeam.setEnum(new DefEnum(ThicknessType.constant,
                                         typeof(ThicknessType)));
            tableBeam.addPropertie(propBeam);

            // MemberSysPlane
            Guid gMemberSystemPlaneAt = TortetraSymbolsDef.P_MEMBER_SYSTEM_PLANE_AT_PROP;
            // The member system plane enum takes slot 3.
            string strPropNameMemberSystemPlaneAt = "_MEMBER_SYSTEM_PLANE_AT_PROP_";
            uint iOrderMemberSystemPlaneAt = uiOrder;
            uiOrder++;
            propBeam = new DefProperty(gMemberSystemPlaneAt, strPropNameMemberSystemPlaneAt,
                                                  iOrderMemberSystemPlaneAt,
                                                  DefProperty.PropType.ENUM);
            // The enum type here is MemberSysPlat, so every member of MemberSysPlat appears under
            // this column's def_enum.
            propBeam.setEnum(new DefEnum(MemberSysPlat.centre, typeof(MemberSysPlat)));
            tableBeam.addPropertie(propBeam);

            // EccentricityZ
            Guid gEccz = TortetraSymbolsDef.P_ECCENTRICITY_Z_PROP;
            // The Z eccentricity takes slot 4.
            string strPropNameEccz = "_ECCENTRICITY_Z_";
            uint iOrderEccz = uiOrder;
            uiOrder++;
            // PARAM columns get no child element from writeDefProp. In this table their flag is
            // the only extra data written for them.
            propBeam = new DefProperty(gEccz, strPropNameEccz, iOrderEccz, DefProperty.PropType.PARAM);
            // The three PARAM columns of this table (eccentricity, thickness and second thickness)
            // all carry this same flag value. The haunch's _POSITION_ column also carries it.
            propBeam.flag = 33619968;
            tableBeam.addPropertie(propBeam);

            // Thickness
            Guid gThickness = TortetraSymbolsDef.P_THICKNESS_PROP;
            string strPropNameThickness = "_THICKNESS_";
            // Thickness takes slot 5.
            uint iOrderThickness = uiOrder;
            uiOrder++;
            propBeam = new DefProperty(gThickness, strPropNameThickness, iOrderThickness,
                                                  DefProperty.PropType.PARAM);
            propBeam.flag = 33619968;
            tableBeam.addPropertie(propBeam);

            // Direction
            Guid gDirection = TortetraSymbolsDef.P_DIRECTION_PROP;
            string strPropNameDirection = "_DIRECTION_";
            // Direction takes slot 6.
            uint iOrderDirection = uiOrder;
            uiOrder++;
            propBeam = new DefProperty(gDirection, strPropNameDirection,
                                                  iOrderDirection, DefProperty.PropType.ENUM);
            // This column uses Geometry.Direction, whereas the load case direction column uses
            // Structure.Loads.LoadCaseDirection, so the two write different member lists.
            propBeam.setEnum(new DefEnum(Geometry.Direction.X,
                                         typeof (Geometry.Direction)));
            tableBeam.addPropertie(propBeam);

            // Thickness2
            Guid gThickness2 = TortetraSymbolsDef.P_THICKNESS2_PROP;
            string strPropNameThickness2 = "_THICKNESS2_";
            // The second thickness takes slot 7.
            uint iOrderThickness2 = uiOrder;
            uiOrder++;
            propBeam = new DefProperty(gThickness2, strPropNameThickness2, iOrderThickness2,
                                                  DefProperty.PropType.PARAM);
            propBeam.flag = 33619968;
            tableBeam.addPropertie(propBeam);

            // Point1
            Guid gPoint1 = TortetraSymbolsDef.P_POINT1_PROP;
            string strPropNamePoint1 = "_POINT1_";
            uint iOrderPoint1 = uiOrder;
            uiOrder++;
            // Point1 (slot 8) and Point2 (slot 9) both reference the node container with the same
            // prog id and set no flag. Their output differs only in id, name and x.
            propBeam = new DefProperty(gPoint1, strPropNamePoint1, iOrderPoint1, DefProperty.PropType.REF);
            propBeam.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE,
                                            "EP_DSG_Elements.EP_StructNode.1"));
            // The geometry sub-table's node column targets the same node container and prog id.
            tableBeam.addPropertie(propBeam);

            // Point2
            Guid gPoint2 = TortetraSymbolsDef.P_POINT2_PROP;
            string strPropNamePoint2 = "_POINT2_";
            uint iOrderPoint2 = uiOrder;
            uiOrder++;
            propBeam = new DefProperty(gPoint2, strPropNamePoint2, iOrderPoint2, DefProperty.PropType.REF);
            propBeam.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE,
                                            "EP_DSG_Elements.EP_StructNode.1"));
            tableBeam.addPropertie(propBeam);

            // Geometry table
            uint iOrderGeometry = uiOrder;
            uiOrder++;
            // The table is passed by ref, but the helper only adds to it and never reassigns the
            // caller's variable.
            createTableOfGeometry(ref tableBeam, iOrderGeometry);


            // add it to the project
            defBeam.addTable(tableBeam);
            // The container goes into the shared project model only after its table is attached,
            // so what gets registered is complete.
            m_defProject.addContainer(defBeam);
        }

        // creation methods
        private void createDefHaunch()
        {
            // Haunch column slots: name 0, reference 1, haunch parameters 2, cross-section 3,
            // position enum 4, alignment 5, coordinate definition 6, position value 7.
            uint uiOrder = 0;

            //now create containers for each type of structural elements
            DefContainer defOpening = new DefContainer(TortetraSymbolsDef.CONTAINER_HAUNCH,
                                                       TortetraSymbolsDef.CONTAINER_HAUNCH, false, false);

            // This table has no geometry sub-table; its nested tables are the reference table and
            // the haunch parameter table.
            DefTable tableOpening = new DefTable(Guid.NewGuid(),
                                                 TortetraSymbolsDef.TABLE_HAUNCH,
                                                 "EP_DataAddStructure.EP_BasicHaunchOnBeam.1",
                                                 "EP_DataAddStructure.EP_BasicHaunchOnBeam.1",
                                                 DefBaseTable.TableType.vertical);


            // Reused for the single-value columns. Name and the two sub-tables are added without
            // it.
            DefProperty propOpening = null;

            // Name
            tableOpening.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP,
                                                      "_NAME_", uiOrder++,
                                                      DefProperty.PropType.STRING));

            // reference (element is attached to)
            uint iOrderReference = uiOrder;
            uiOrder++;
            createDefReferenceTable(ref tableOpening, iOrderReference);


            // Haunch Parameters
            uint iOrderHaunchParam = uiOrder;
            uiOrder++;
            // Inside the haunch parameter sub-table, name and value are numbered 0 and 1 again;
            // only the TABLE property itself occupies slot 2 here.
            createDefHaunchParamTable(ref tableOpening, iOrderHaunchParam);

            // Css
            Guid gCss = TortetraSymbolsDef.P_CSSREF_PROP;
            string strPropNameCss = "_CSS_";
            uint iOrderCss = uiOrder;
            uiOrder++;
            // The cross-section reference at slot 3 targets the cross-section container and its
            // record prog id.
            propOpening = new DefProperty(gCss, strPropNameCss, iOrderCss, DefProperty.PropType.REF);
            propOpening.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CROSSSECTION,
                                                     "CrossSection.EP_CrossSection.1"));
            // The same flag value as the material reference in createDefSubRegion.
            propOpening.flag = 131072;
            tableOpening.addPropertie(propOpening);


            // Position
            Guid gPosition = TortetraSymbolsDef.P_HAUNCHPOSITION_PROP;
            string strPropNamePosition = "_HAUNCHPOSITION_";
            uint iOrderPosition = uiOrder;
            uiOrder++;
            propOpening = new DefProperty(gPosition, strPropNamePosition,
                                                     iOrderPosition, DefProperty.PropType.ENUM);
            // HaunchPosition supplies the member list for slot 4.
            propOpening.setEnum(new DefEnum(HaunchPosition.End_total_length, typeof (HaunchPosition)));
            tableOpening.addPropertie(propOpening);

            // Alignment
            Guid gAlignment = TortetraSymbolsDef.P_ALIGNMENT_PROP;
            string strPropNameAlignment = "_ALIGNMENT_";
            uint iOrderAlignment = uiOrder;
            uiOrder++;
            propOpening = new DefProperty(gAlignment, strPropNameAlignment,
                                                     iOrderAlignment, DefProperty.PropType.ENUM);
            // The alignment column at slot 5 lists the CoordDef enum.
            propOpening.setEnum(new DefEnum(CoordDef.Abso, typeof (CoordDef)));
            tableOpening.addPropertie(propOpening);

            // Coordinate definition
            Guid gCoordDef = TortetraSymbolsDef.P_ESA_COORDEFINE_PROP;
            string strPropNameCoordDef = "_COORD_DEFINITION_";
            uint iOrderCoordDef = uiOrder;
            uiOrder++;
            propOpening = new DefProperty(gCoordDef, strPropNameCoordDef,
                                                     iOrderCoordDef, DefProperty.PropType.ENUM);
            // Slot 6 lists Geometry.CoordinateDefinition. It is a different enum type from the one
            // in the alignment column above, even though both concern coordinates.
            propOpening.setEnum(new DefEnum(Geometry.CoordinateDefinition.Absolute, typeof (Geometry.CoordinateDefinition)));
            tableOpening.addPropertie(propOpening);

            // Position
            Guid gPosx = TortetraSymbolsDef.P_ESA_POSSX_PROP;
            // The column is named _POSITION_ but its id constant is P_ESA_POSSX_PROP, unlike the
            // enum column above that uses P_HAUNCHPOSITION_PROP. It takes slot 7.
            string strPropNamePosx = "_POSITION_";
            uint iOrderPosx = uiOrder;
            uiOrder++;
            propOpening = new DefProperty(gPosx, strPropNamePosx, iOrderPosx,
                                                     DefProperty.PropType.PARAM);
            // The same flag value as the PARAM columns of the sub-region table.
            propOpening.flag = 33619968;
            tableOpening.addPropertie(propOpening);

            // add it to the project
            defOpening.addTable(tableOpening);
            m_defProject.addContainer(defOpening);
        }

        /// <summary>
        /// Builds the scaffold attribute container. It holds one flat table of four columns: two
        /// strings at slots 0 and 1, then two integers at slots 2 and 3. Since no column is REF,
        /// TABLE or ENUM, each one is written as a def_property with no child element.
        /// </summary>
        private void createDefScaffoldAttributes()
        {
            uint uiOrder = 0;
            DefProperty def_property = null;

            //now create containers for each type of structural elements
            DefContainer defAttr = new DefContainer(TortetraSymbolsDef.CONTAINER_SCAFFOLDATTR,
                                                    TortetraSymbolsDef.CONTAINER_SCAFFOLDATTR, false, false);
            // As in every table here, the prog id string is passed twice to the constructor.
            DefTable defTableLinear =
                new DefTable(Guid.NewGuid(),
                             TortetraSymbolsDef.TABLE_SCAFFOLDATTRIBUTES,
                             "EP_Scaffolder.8.00.EP_ScaffoldTempAttribute.1",
                             "EP_Scaffolder.8.00.EP_ScaffoldTempAttribute.1",
                             DefBaseTable.TableType.vertical);
            Guid guidRefObjName1 = TortetraSymbolsDef.P_REFOBJNAME_PROP;
            string strPropNameRefObjName1 = "_REFOBJNAME_";
            uint iOrderRefObjName1 = uiOrder;
            uiOrder++;
            // Slot 0 is a string column, although it is named after the referenced object rather
            // than holding a reference.
            def_property = new DefProperty(guidRefObjName1, strPropNameRefObjName1, iOrderRefObjName1,DefProperty.PropType.STRING);
            defTableLinear.addPropertie(def_property);

            Guid guidRefObjGuid = TortetraSymbolsDef.P_REFOBJGUID_PROP;
            string strPropNameRefObjGuid = "_REFOBJGUID_";
            uint iOrderRefObjGuid = uiOrder;
            uiOrder++;
            // Slot 1 stores the referenced object's Guid as a STRING column, not as a REF.
            def_property = new DefProperty(guidRefObjGuid, strPropNameRefObjGuid, iOrderRefObjGuid, DefProperty.PropType.STRING);
            defTableLinear.addPropertie(def_property);

            Guid guidCompId = TortetraSymbolsDef.P_COMPID_PROP;
            string strPropNameCompId = "_COMPID_";
            uint iOrderCompId = uiOrder;
            uiOrder++;
            // Slot 2 is an integer column.
            def_property = new DefProperty(guidCompId, strPropNameCompId, iOrderCompId, DefProperty.PropType.INTEGER);
            defTableLinear.addPropertie(def_property);

            Guid guidGroupType = TortetraSymbolsDef.P_GROUPTYPE_PROP;
            string strPropNameGroupType = "_GROUPTYPE_";
            uint iOrderGroupType = uiOrder;
            uiOrder++;
            // Slot 3 is an integer column; the counter ends at 4, unused.
            def_property = new DefProperty(guidGroupType, strPropNameGroupType, iOrderGroupType, DefProperty.PropType.INTEGER);
            defTableLinear.addPropertie(def_property);

            // The table is attached first, then the container is registered with the project.
            defAttr.addTable(defTableLinear);
            m_defProject.addContainer(defAttr);
        }

        /// <summary>
        /// Builds the coordinate-system container with 17 columns at slots 0 to 16. In order they
        /// are: name; three REAL values _UCS_X_, _UCS_Y_ and _UCS_Z_; a type enum; nine REAL
        /// axis-pair values; and three REAL rotations.
        /// </summary>
        private void createDefUcs()
        {
            uint uiOrder = 0;
            // Reused for every column after Name. None of these columns sets a flag.
            DefProperty prop = null;

            //now create containers for each type of structural elements
            DefContainer defUcs = new DefContainer(TortetraSymbolsDef.CONTAINER_UCS,
                                                   TortetraSymbolsDef.CONTAINER_UCS, false, false);

            DefTable defTableUcs =
                new DefTable(Guid.NewGuid(),
                             TortetraSymbolsDef.TABLE_UCS,
                             "EP_DSG_Elements.EP_DataUCS.1", "EP_DSG_Elements.EP_DataUCS.1",
                             DefBaseTable.TableType.vertical);

            // Name takes slot 0 through the post-increment, which leaves the counter at 1.
            defTableUcs.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP,
                                                     "_NAME_", uiOrder++, DefProperty.PropType.STRING));

            // The three single-axis REAL columns take slots 1, 2 and 3.
            Guid guidUcxx = TortetraSymbolsDef.P_UCS_X_PROP;
            string strPropNameUcxx = "_UCS_X_";
            uint iOrderUcxx = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidUcxx, strPropNameUcxx, iOrderUcxx, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidUcxy = TortetraSymbolsDef.P_UCS_Y_PROP;
            string strPropNameUcxy = "_UCS_Y_";
            uint iOrderUcxy = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidUcxy, strPropNameUcxy, iOrderUcxy, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidUcxz = TortetraSymbolsDef.P_UCS_Z_PROP;
            string strPropNameUcxz = "_UCS_Z_";
            uint iOrderUcxz = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidUcxz, strPropNameUcxz, iOrderUcxz, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidType = TortetraSymbolsDef.P_UCS_TYPE_PROP;
            string strPropNameType = "_TYPE_";
            uint iOrderType = uiOrder;
            uiOrder++;
            // The type enum takes slot 4.
            prop = new DefProperty(guidType, strPropNameType, iOrderType, DefProperty.PropType.ENUM);
            // UcsType supplies the member list written under this column.
            prop.setEnum(new DefEnum(UcsType.vector, typeof (UcsType)));
            defTableUcs.addPropertie(prop);

            // The nine axis-pair columns take slots 5 to 13 row by row: X_X, X_Y, X_Z, then the Y
            // row at 8 to 10, then the Z row at 11 to 13.
            Guid guidXX = TortetraSymbolsDef.P_UCS_X_X_PROP;
            string strPropNameXX = "_UCS_X_X_";
            uint iOrderXX = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidXX, strPropNameXX, iOrderXX, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidXY = TortetraSymbolsDef.P_UCS_X_Y_PROP;
            string strPropNameXY = "_UCS_X_Y_";
            uint iOrderXY = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidXY, strPropNameXY, iOrderXY, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidXZ = TortetraSymbolsDef.P_UCS_X_Z_PROP;
            string strPropNameXZ = "_UCS_X_Z_";
            uint iOrderXZ = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidXZ, strPropNameXZ, iOrderXZ, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidYX = TortetraSymbolsDef.P_UCS_Y_X_PROP;
            string strPropNameYX = "_UCS_Y_X_";
            uint iOrderYX = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidYX, strPropNameYX, iOrderYX, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidYY = TortetraSymbolsDef.P_UCS_Y_Y_PROP;
            string strPropNameYY = "_UCS_Y_Y_";
            uint iOrderYY = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidYY, strPropNameYY, iOrderYY, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidYZ = TortetraSymbolsDef.P_UCS_Y_Z_PROP;
            string strPropNameYZ = "_UCS_Y_Z_";
            uint iOrderYZ = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidYZ, strPropNameYZ, iOrderYZ, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidZX = TortetraSymbolsDef.P_UCS_Z_X_PROP;
            string strPropNameZX = "_UCS_Z_X_";
            uint iOrderZX = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidZX, strPropNameZX, iOrderZX, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidZY = TortetraSymbolsDef.P_UCS_Z_Y_PROP;
            string strPropNameZY = "_UCS_Z_Y_";
            uint iOrderZY = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidZY, strPropNameZY, iOrderZY, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidZZ = TortetraSymbolsDef.P_UCS_Z_Z_PROP;
            string strPropNameZZ = "_UCS_Z_Z_";
            uint iOrderZZ = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidZZ, strPropNameZZ, iOrderZZ, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            // The rotation columns take slots 14, 15 and 16. After them the counter stands at 17.
            Guid guidRotX = TortetraSymbolsDef.P_UCS_ROT_X_PROP;
            string strPropNameRotX = "_UCS_ROT_X_";
            uint iOrderRotX = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidRotX, strPropNameRotX, iOrderRotX, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidRotY = TortetraSymbolsDef.P_UCS_ROT_Y_PROP;
            string strPropNameRotY = "_UCS_ROT_Y_";
            uint iOrderRotY = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidRotY, strPropNameRotY, iOrderRotY, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            Guid guidRotZ = TortetraSymbolsDef.P_UCS_ROT_Z_PROP;
            string strPropNameRotZ = "_UCS_ROT_Z_";
            uint iOrderRotZ = uiOrder;
            uiOrder++;
            prop = new DefProperty(guidRotZ, strPropNameRotZ, iOrderRotZ, DefProperty.PropType.REAL);
            defTableUcs.addPropertie(prop);

            // The table is attached before the container is registered with the project.
            defUcs.addTable(defTableUcs);
            m_defProject.addContainer(defUcs);
        }

        /// <summary>
        /// Appends one TABLE property to the caller's table at the caller's _order. Its four inner
        /// columns are numbered from 0 by iSubOrder, independently of the parent counter:
        /// closed-curve 0, node 1, edge 2, weight 3.
        /// </summary>
        private void createTableOfGeometry(ref DefTable _table, uint _order)
        {
            DefProperty prop = null;
            // A local counter, so the inner x values always restart at 0, whatever slot the parent
            // gives.
            uint iSubOrder = 0;

            // The TABLE property only names and identifies the nested table. Its columns live in
            // the DefSubTable attached below, not in the parent.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP,
                                            "_TABLE_OF_GEOMETRY_", _order, DefProperty.PropType.TABLE);


            // The sub-table uses the same vertical layout as the parent tables. writeDefSubTable
            // later writes its type and its column count.
            DefSubTable subTable = new DefSubTable(DefBaseTable.TableType.vertical, 0);
            DefProperty propSub = null;


            // closedcurve
            Guid gClosedCurve = TortetraSymbolsDef.P_ESA_CLOSEDCURVE_PROP;
            string strPropNameClosedCurve = "_CLOSED_CURVE_";
            uint iOrderClosedCurve = iSubOrder;
            iSubOrder++;
            // The closed-curve flag at slot 0 is the only BOOL column in this file.
            propSub = new DefProperty(gClosedCurve, strPropNameClosedCurve, iOrderClosedCurve,
                                                DefProperty.PropType.BOOL);
            subTable.addPropertie(propSub);


            // node
            Guid gNode = TortetraSymbolsDef.P_ESA_NODEREF_PROP;
            string strPropNameNode = "_NODE_";
            uint iOrderNode = iSubOrder;
            iSubOrder++;
            // The node column at slot 1 points to the same node container and prog id as Point1
            // and Point2.
            propSub = new DefProperty(gNode, strPropNameNode, iOrderNode, DefProperty.PropType.REF);
            propSub.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE,
                                          "EP_DSG_Elements.EP_StructNode.1"));
            subTable.addPropertie(propSub);


            // edge
            Guid gEdge = TortetraSymbolsDef.P_ESA_EDGE_PROP;
            string strPropNameEdge = "_EDGE_";
            uint iOrderEdge = iSubOrder;
            iSubOrder++;
            propSub = new DefProperty(gEdge, strPropNameEdge, iOrderEdge, DefProperty.PropType.ENUM);
            // The edge column at slot 2 lists the EdgeType members.
            propSub.setEnum(new DefEnum(EdgeType.Line, typeof (EdgeType)));
            subTable.addPropertie(propSub);


            // weight
            Guid gWeight = TortetraSymbolsDef.P_ESA_WEIGHT_PROP;
            string strPropNameWeight = "_WEIGHT_";
            uint iOrderWeight = iSubOrder;
            iSubOrder++;
            // The weight column at slot 3 is REAL.
            propSub = new DefProperty(gWeight, strPropNameWeight, iOrderWeight, DefProperty.PropType.REAL);
            subTable.addPropertie(propSub);

            // The sub-table is attached before the property joins the parent, so by the time
            // _table holds the property it is complete. writeDefProp reads the sub-table back
            // through subTable for the TABLE case.
            prop.setSubtTable(subTable);

            _table.addPropertie(prop);
        }

        /// <summary>
        /// Appends the reference TABLE property at the caller's _order. Its inner columns are
        /// member type (string, 0), member type name (read-only string, 1), member id (integer, 2)
        /// and member name (string, 3).
        /// </summary>
        private void createDefReferenceTable(ref DefTable _table, uint _order)
        {
            DefProperty prop = null;
            uint iSubOrder = 0;

            Guid gOrg = TortetraSymbolsDef.P_REFTABLE_PROP;
            string strPropNameOrg = "_REFTABLE_";
            // Unlike the geometry helper, the property name is first stored in locals, but the
            // result is the same kind of TABLE property.
            prop = new DefProperty(gOrg, strPropNameOrg, _order, DefProperty.PropType.TABLE);


            DefSubTable subTable = new DefSubTable(DefBaseTable.TableType.vertical, 0);
            DefProperty propSub = null;

            // memberType
            Guid gMemberType = TortetraSymbolsDef.P_MEMBERTYPE_PROP;
            string strPropNameMemberType = "_MEMBERTYPE_";
            uint iOrderMemberType = iSubOrder;
            iSubOrder++;
            propSub = new DefProperty(gMemberType, strPropNameMemberType, iOrderMemberType,
                                                DefProperty.PropType.STRING);
            subTable.addPropertie(propSub);

            // memberType welbenex
            Guid gMemberWELBENEXType = TortetraSymbolsDef.P_MEMBERTYPENAME_PROP;
            string strPropNameWELBENEXMemberType = "_MEMBERTYPENAME_";
            uint iOrderMemberWELBENEXType = iSubOrder;
            iSubOrder++;
            propSub = new DefProperty(gMemberWELBENEXType, strPropNameWELBENEXMemberType,
                                                iOrderMemberWELBENEXType,
                                                DefProperty.PropType.STRING);
            // This is the only column in this file marked read-only, so writeDefProp writes
            // readonly as yes for it.
            propSub.readOnly = true;
            subTable.addPropertie(propSub);

            // memberid
            Guid gMemberID = TortetraSymbolsDef.P_MEMBERID_PROP;
            string strPropNameMemberID = "_MEMBERID_";
            uint iOrderMemberID = iSubOrder;
            iSubOrder++;
            // The member id is stored as an INTEGER, while the other three columns are strings.
            propSub = new DefProperty(gMemberID, strPropNameMemberID, iOrderMemberID,
                                                DefProperty.PropType.INTEGER);
            subTable.addPropertie(propSub);

            // memberName
            Guid gMemberName = TortetraSymbolsDef.P_MEMBERNAME_PROP;
            string strPropNameMemberName = "_MEMBERNAME_";
            uint iOrderMemberName = iSubOrder;
            iSubOrder++;
            propSub = new DefProperty(gMemberName, strPropNameMemberName,
                                                iOrderMemberName,
                                                DefProperty.PropType.STRING);
            subTable.addPropertie(propSub);

            // The sub-table is attached before the property is added, as in the other helpers.
            prop.setSubtTable(subTable);

            _table.addPropertie(prop);
        }

        /// <summary>
        /// Appends the haunch parameter TABLE property at _order, with two inner columns: a string
        /// name at 0 and a PARAM value at 1. Neither column sets a flag, unlike the top-level PARAM
        /// columns.
        /// </summary>
        private void createDefHaunchParamTable(ref DefTable _table, uint _order)
        {
            DefProperty prop = null;
            uint iSubOrder = 0;

            Guid gOrg = TortetraSymbolsDef.P_HAUNCHPARAM_PROP;
            string strPropNameOrg = "_HAUNCHPARAM_";
            prop = new DefProperty(gOrg, strPropNameOrg, _order, DefProperty.PropType.TABLE);


            DefSubTable subTable = new DefSubTable(DefBaseTable.TableType.vertical, 0);
            DefProperty propSub = null;

            // The name column uses P_ESA_SUB_NAME2_PROP rather than the NAME_PROP used for
            // top-level names, though both are labelled _NAME_.
            Guid gName = TortetraSymbolsDef.P_ESA_SUB_NAME2_PROP;
            string strPropNameName = "_NAME_";
            uint iOrderName = iSubOrder;
            iSubOrder++;
            propSub = new DefProperty(gName, strPropNameName, iOrderName, DefProperty.PropType.STRING);
            subTable.addPropertie(propSub);

            // The value column's id is P_LDCCOEFICIENT_PROP, with _VALUE_ as its name.
            Guid gValue = TortetraSymbolsDef.P_LDCCOEFICIENT_PROP;
            string strPropNameValue = "_VALUE_";
            uint iOrderValue = iSubOrder;
            iSubOrder++;
            propSub = new DefProperty(gValue, strPropNameValue, iOrderValue, DefProperty.PropType.PARAM);
            subTable.addPropertie(propSub);

            prop.setSubtTable(subTable);

            _table.addPropertie(prop);
        }

        /// <summary>
        /// Writes one container and everything under it as a def_container element inside the
        /// def_project element passed in.
        /// </summary>
        private void writeDefContainer(DefContainer _src, XmlElement _dst)
        {
            // The target must be the def_project element. The condition is handed to
            // DBCCond.Require with the message Invalid tag.
            DBCCond.Require(
                _dst.Name == "def_project", "Invalid tag");

            // The element is created through m_defDoc so that it belongs to the same XmlDocument
            // as _dst; XmlNode.AppendChild rejects nodes owned by another document.
            XmlElement container = m_defDoc.CreateElement("def_container");
            // The B format writes the Guid as 32 hex digits in hyphenated groups enclosed in
            // braces.
            container.SetAttribute("id",
                                   _src.id.ToString("B"));
            container.SetAttribute("clsid",
                                   _src.clsId.ToString("B"));
            // Booleans become yes or no. Every container built in this file passes false for both
            // flags, so both attributes read no.
            container.SetAttribute("hetero",
                                   _src.hetero ? "yes" : "no");
            container.SetAttribute("library",
                                   _src.library ? "yes" : "no");
            // Tables are written in index order from 0 to getTableCount() minus 1. A container
            // with no tables produces an empty def_container.
            for (int u = 0; u < _src.getTableCount(); u++)
                writeDefTable(_src.getTableByIndex(u), container);
            // The container is appended only after its tables are written into it, so it is
            // complete when attached.
            _dst.AppendChild(container);
        }

        // private methods for writing to XML file
        private void writeDefTable(DefTable _src, XmlElement _dst)
        {
            // Only containers may hold tables.
            DBCCond.Require(_dst.Name == "def_container", "Invalid tag");
            XmlElement table = m_defDoc.CreateElement("def_table");
            // size is the number of direct columns. A nested sub-table counts as one, so the
            // sub-region table writes 11.
            table.SetAttribute("size", _src.getPropCount().ToString());
            table.SetAttribute("type", _src.getTypeString());
            table.SetAttribute("name", _src.name);
            table.SetAttribute("progid", _src.progId);
            table.SetAttribute("clsid",
                               _src.clsId.ToString("B"));
            // Unlike the other ids written here, the table id uses the default Guid format:
            // hyphenated, without braces.
            table.SetAttribute("id", _src.id.ToString());
            // Columns are written in index order. The x attribute carries each column's own order
            // value, so the two orderings are separate pieces of data.
            for (int u = 0; u < _src.getPropCount(); u++)
                writeDefProp(_src.getPropByIndex(u), table);
            _dst.AppendChild(table);
        }

        private void writeDefProp(DefProperty _src, XmlElement _dst)
        {
            // Both parents are accepted because writeDefSubTable reuses this method for nested
            // columns.
            DBCCond.Require(
                _dst.Name == "def_table" ||
                _dst.Name == "def_subtable", "Invalid tag");
            XmlElement property = m_defDoc.CreateElement("def_property");
            // x is the column's order value. For example, the sub-region geometry table writes 10.
            property.SetAttribute("x", _src.order.ToString());
            property.SetAttribute("name", _src.name);
            property.SetAttribute("type", _src.getTypeString());
            property.SetAttribute("id",
                                  _src.id.ToString("B"));
            // The flag is written as a decimal number. Columns whose flag is never set write
            // whatever value DefProperty holds by default.
            property.SetAttribute("flag", _src.flag.ToString());

            property.SetAttribute("readonly",
                                  _src.readOnly ? "yes" : "no");

            // Only REF, TABLE and ENUM columns receive a child element. STRING, INTEGER, REAL,
            // BOOL and PARAM match no case, so their def_property stays empty.
            switch (_src.type)
            {
                case DefProperty.PropType.REF:
                    {
                        // A REF column is expected to carry its DefRef, set through setReferece
                        // when the column was built.
                        writeDefRef(_src.reference, property);
                        break;
                    }
                case DefProperty.PropType.TABLE:
                    {
                        // This recurses: writeDefSubTable calls back into writeDefProp for each
                        // inner column, so nesting in the XML mirrors nesting in the model.
                        writeDefSubTable(_src.subTable, property);
                        break;
                    }
                case DefProperty.PropType.ENUM:
                    {
                        writeDefEnum(_src.enumeration, property);
                        break;
                    }
            }
            // The child is written into property before property is attached to _dst.
            _dst.AppendChild(property);
        }

        /// <summary>
        /// Writes a reference target as a def_ref element holding the target container id and the
        /// record prog id.
        /// </summary>
        private void writeDefRef(DefRef _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "def_property", "Invalid tag");
            XmlElement reference = m_defDoc.CreateElement("def_ref");
            reference.SetAttribute("id",
                                   _src.id.ToString("B"));
            reference.SetAttribute("progid", _src.progId);
            _dst.AppendChild(reference);
        }

        /// <summary>
        /// Writes a nested table as a def_subtable inside its def_property, then writes each inner
        /// column as a def_property below it.
        /// </summary>
        private void writeDefSubTable(DefSubTable _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "def_property", "Invalid tag");
            XmlElement subtable = m_defDoc.CreateElement("def_subtable");
            // size is the inner column count. For example, the geometry and reference sub-tables
            // both write 4, and the haunch parameter sub-table writes 2.
            subtable.SetAttribute("size", _src.getPropCount().ToString());
            subtable.SetAttribute("type", _src.getTypeString());
            for (int u = 0; u < _src.getPropCount(); u++)
                writeDefProp(_src.getPropByIndex(u), subtable);
            _dst.AppendChild(subtable);
        }

        /// <summary>
        /// Writes an enumeration as a def_enum holding one it_enum per member of the enum type.
        /// </summary>
        private void writeDefEnum(DefEnum _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "def_property", "Invalid tag");
            XmlElement enumeration = m_defDoc.CreateElement("def_enum");
            // size comes from getSize(), separately from the members listed below; those members
            // are taken from the enum type itself.
            enumeration.SetAttribute("size", _src.getSize().ToString());

            // Each value is unboxed as a byte, so the enum's underlying type must be byte for this
            // loop to run. Enum.GetValues returns the members sorted by their numeric value.
            foreach (byte v in Enum.GetValues(_src.getEnumType()))
            {
                XmlElement ite = m_defDoc.CreateElement("it_enum");
                // v holds the numeric value as decimal text, and t holds the member name looked up
                // for that value.
                ite.SetAttribute("v", v.ToString());
                ite.SetAttribute("t", Enum.GetName(_src.getEnumType(), v));
                enumeration.AppendChild(ite);
            }

            _dst.AppendChild(enumeration);
        }

        /// <summary>
        /// Builds the load group container with columns name 0, relation 1, load 2 and _COEFF2_ 3.
        /// Its three ENUM columns all carry the flag value that this file sets only on ENUM columns
        /// of the load group and load case tables.
        /// </summary>
        private void createDefLoadGroup()
        {
            uint iOrder = 0;

            //create containers for loads
            DefContainer defLoadGroup = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADGROUP,
                                                         TortetraSymbolsDef.CONTAINER_LOADGROUP, false, false);

            // The prog id used here matches the DefRef target in createDefLoadCase, which links
            // load cases to these records.
            DefTable defTableLG = new DefTable(Guid.NewGuid(),
                                               TortetraSymbolsDef.TABLE_LOADGROUP,
                                               "DataSetTortetra.EP_LoadGroup.1", "DataSetTortetra.EP_LoadGroup.1",
                                               DefBaseTable.TableType.vertical);

            DefProperty propLG = null;

            // The name column takes slot 0 through the post-increment.
            defTableLG.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP,
                                                    "_NAME_", iOrder++, DefProperty.PropType.STRING));

            // relation
            Guid gRelation = TortetraSymbolsDef.P_RELATION_PROP;
            string strPropNameRelation = "_RELATION_";
            uint iOrderRelation = iOrder;
            iOrder++;
            propLG = new DefProperty(gRelation, strPropNameRelation,
                                                  iOrderRelation, DefProperty.PropType.ENUM);
            // The relation column lists Structure.Loads.LoadRelation.
            propLG.setEnum(new DefEnum(Structure.Loads.LoadRelation.Standard, typeof (Structure.Loads.LoadRelation)));
            propLG.flag = 262144;
            defTableLG.addPropertie(propLG);

            // loadType
            Guid gLoadType = TortetraSymbolsDef.P_ESA_LOAD_PROP;
            string strPropNameLoadType = "_LOAD_";
            uint iOrderloadType = iOrder;
            iOrder++;
            propLG = new DefProperty(gLoadType, strPropNameLoadType,
                                                  iOrderloadType, DefProperty.PropType.ENUM);
            // The _LOAD_ column lists Structure.Loads.LoadGroupType.
            propLG.setEnum(new DefEnum(Structure.Loads.LoadGroupType.Permanent, typeof (Structure.Loads.LoadGroupType)));
            propLG.flag = 262144;
            defTableLG.addPropertie(propLG);

            // load type
            Guid gLoadType2 = TortetraSymbolsDef.P_COEFF2_PROP;
            string strPropNameLoadType2 = "_COEFF2_";
            uint iOrderLoadType2 = iOrder;
            iOrder++;
            // Although it is named _COEFF2_, this column is an ENUM over
            // Structure.Loads.LoadTypeEC1, at slot 3.
            propLG = new DefProperty(gLoadType2, strPropNameLoadType2, iOrderLoadType2, DefProperty.PropType.ENUM);
            propLG.setEnum(new DefEnum(Structure.Loads.LoadTypeEC1.CatA_Domestic, typeof (Structure.Loads.LoadTypeEC1)));
            propLG.flag = 262144;
            defTableLG.addPropertie(propLG);

            // The table is attached, then the container is registered with the project.
            defLoadGroup.addTable(defTableLG);
            m_defProject.addContainer(defLoadGroup);
        }

        /// <summary>
        /// Builds the load case container with eight columns: load group reference 0, name 1,
        /// description 2, then five enums at slots 3 to 7 for action type, load type,
        /// specification, duration and direction.
        /// </summary>
        private void createDefLoadCase()
        {
            uint iOrder = 0;

            //create container for load cases
            DefContainer defLoad = new DefContainer(TortetraSymbolsDef.CONTAINER_LOADCASE,
                                                    TortetraSymbolsDef.CONTAINER_LOADCASE, false, false);

            DefTable defTableLoad = new DefTable(Guid.NewGuid(),
                                                 TortetraSymbolsDef.TABLE_LOADCASE,
                                                 "DataSetTortetra.EP_LoadCase.1", "DataSetTortetra.EP_LoadCase.1",
                                                 DefBaseTable.TableType.vertical);

            DefProperty propLoad = null;


            // The load group reference comes first, at slot 0, before the name, unlike the other
            // tables here where the name comes first.
            Guid gLoadGroupRef = TortetraSymbolsDef.P_ESA_LOADGROUPREF_PROP;
            string strPropNameLoadGroupRef = "_LOAD_GROUP";
            uint iOrderLoadGroupRef = iOrder;
            iOrder++;
            propLoad = new DefProperty(gLoadGroupRef, strPropNameLoadGroupRef,
                                                      iOrderLoadGroupRef, DefProperty.PropType.REF);
            // The target is the container built by createDefLoadGroup, with the same prog id as
            // that container's table.
            propLoad.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_LOADGROUP,
                                            "DataSetTortetra.EP_LoadGroup.1"));
            // The same flag value as the other container references in this file.
            propLoad.flag = 131072;
            defTableLoad.addPropertie(propLoad);


            // Name and description use post-increments and take slots 1 and 2, which leaves the
            // counter at 3.
            defTableLoad.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP,
                                                      "_NAME_", iOrder++,
                                                      DefProperty.PropType.STRING));

            defTableLoad.addPropertie(new DefProperty(TortetraSymbolsDef.P_DESCRIPTION_PROP,
                                                      "_DESCRIPTION_", iOrder++,
                                                      DefProperty.PropType.STRING));

            // action type
            Guid gActionType = TortetraSymbolsDef.P_ESA_ACTIONTYPE_PROP;
            string strPropNameActionType = "_ACTION_TYPE_";
            uint iOrderActionType = iOrder;
            iOrder++;
            propLoad = new DefProperty(gActionType, strPropNameActionType,
                                                  iOrderActionType, DefProperty.PropType.ENUM);
            propLoad.setEnum(new DefEnum(Structure.Loads.ActionType.Permanent, typeof (Structure.Loads.ActionType)));
            // Every ENUM column of this table carries this same flag, matching the load group
            // enums.
            propLoad.flag = 262144;
            defTableLoad.addPropertie(propLoad);

            // load type
            Guid gLoadType = TortetraSymbolsDef.P_ESA_LOADTYPE_PROP;
            string strPropNameLoadType = "_LOAD_TYPE_";
            uint iOrderLoadType = iOrder;
            iOrder++;
            propLoad = new DefProperty(gLoadType, strPropNameLoadType, iOrderLoadType, DefProperty.PropType.ENUM);
            // The load type column at slot 4 lists Structure.Loads.LoadType.
            propLoad.setEnum(new DefEnum(Structure.Loads.LoadType.SelfWeight, typeof (Structure.Loads.LoadType)));
            propLoad.flag = 262144;
            defTableLoad.addPropertie(propLoad);

            // specification
            Guid gSpecification = TortetraSymbolsDef.P_SPECIFICATIOIN_PROP;
            string strPropNameSpecification = "_SPECIFICATIOIN_";
            uint iOrderSpecification = iOrder;
            iOrder++;
            propLoad = new DefProperty(gSpecification, strPropNameSpecification,
                                                  iOrderSpecification, DefProperty.PropType.ENUM);
            // The specification column at slot 5 lists Structure.Loads.LoadSpecification.
            propLoad.setEnum(new DefEnum(Structure.Loads.LoadSpecification.Standard, typeof (Structure.Loads.LoadSpecification)));
            propLoad.flag = 262144;
            defTableLoad.addPropertie(propLoad);

            // duration
            Guid gDuration = TortetraSymbolsDef.P_DURATION_PROP;
            string strPropNameDuration = "_DURATION_";
            uint iOrderDuration = iOrder;
            iOrder++;
            propLoad = new DefProperty(gDuration, strPropNameDuration,
                                                  iOrderDuration, DefProperty.PropType.ENUM);
            // The duration column at slot 6 lists Structure.Loads.LoadDuration.
            propLoad.setEnum(new DefEnum(Structure.Loads.LoadDuration.Long, typeof (Structure.Loads.LoadDuration)));
            propLoad.flag = 262144;
            defTableLoad.addPropertie(propLoad);

            // direction
            Guid gDirection = TortetraSymbolsDef.P_ESA_DIRECTION_PROP;
            string strPropNameDirection = "_DIRECTION_";
            uint iOrderDirection = iOrder;
            iOrder++;
            propLoad = new DefProperty(gDirection, strPropNameDirection,
                                                  iOrderDirection, DefProperty.PropType.ENUM);
            // The direction column at slot 7 lists Structure.Loads.LoadCaseDirection.
            propLoad.setEnum(new DefEnum(Structure.Loads.LoadCaseDirection.minusZ, typeof (Structure.Loads.LoadCaseDirection)));
            propLoad.flag = 262144;
            defTableLoad.addPropertie(propLoad);

            // The table is attached, then the container is registered with the shared project
            // model that writeDefContainer serialises.
            defLoad.addTable(defTableLoad);
            m_defProject.addContainer(defLoad);
        }
    }
}

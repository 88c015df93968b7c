/*
 * Builds the export definition for a project. In each builder shown here, one DefContainer is made
 * holding one vertical DefTable whose columns are DefProperty entries, and the container is added
 * to m_defProject. createDefProject is the dispatcher: project data is always written, and most
 * other builders run only when the ProjectInfo reports matching data. Inside a builder, an
 * unsigned counter hands out column indices from 0 in the order properties are added, so moving an
 * addPropertie call renumbers every later column. Some columns carry more structure: an enum with
 * a default member, a reference to another container's table type, or a nested sub-table with its
 * own counter. The state shared across calls is m_defProject, which collects the containers, and
 * m_action, which gates node output.
 */
using System;
using WELBENEX.Structure;
using log4net;

namespace WELBENEX.Export
{
    internal abstract partial class DefParser
    {
        /// <summary>
        /// Calls the builders in a fixed order: project data, layers, cross-sections, nodes, beams,
        /// plate elements, loads, then the steel-connection items. Each builder adds its container
        /// to m_defProject, so this order is the order in which containers are added. Nested checks
        /// run only inside their parent group. For example, hinges and beam supports are never
        /// built when the project has no beams, even if those collections are non-empty.
        /// </summary>
        private void createDefProject(ProjectInfo _project)
        {
            // Project data has no guard, so even an empty project yields this one container.
            createDefPrjData();
            if (_project.hasLayers())
                createDefLayer();
            _project.hasMaterials();
            if (_project.hasCrossSections())
                createDefCss();
            // Node definitions, and the point supports that sit in nodes, are left out when the
            // action is UpdateSteelCon. With any other action they are written whenever the
            // project has nodes. The steel-connection builders further down are not gated by the
            // action.
            if ((_project.hasNodes()) && (m_action != ExportMgr.ActionType.UpdateSteelCon))
            {
                createDefNode();
                // This is tested by collection count rather than a has query, so an empty
                // supportPointInNode list skips the container.
                if (_project.supportPointInNode.Count > 0)
                    createDefSupportPointInNode();
            }
            // Inside the beam group, hinges and the two beam support kinds are checked by
            // collection count, while arbitrary beams and haunches use has queries. None of them
            // is reached without beams.
            if (_project.hasBeams())
            {
                createDefBeams();
                if (_project.hasArbitrBeams())
                    createDefArbitrBeams();
                if (_project.hinges.Count > 0)
                    createDefHinge();
                if (_project.supportPointOnBeam.Count > 0)
                    createDefSupportPointOnBeam();
                if (_project.supportLineOnBeam.Count > 0)
                    createDefSupportLineOnBeam();
                if (_project.hasHaunches())
                    createDefHaunch();
            }
            // Once plate elements exist, all six 2D-member builders run with no further checks.
            // Openings, sub-regions, internal edges, hinges on 2D members and edge line supports
            // therefore get containers even when the project holds none of them.
            if (_project.hasPlateElements())
            {
                createDefSlabElement();
                createDefOpening();
                createDefSubRegion();
                createDefInternalEdge();
                createDefHingeOn2dMember();
                createDefSupportLineOnEdge();
            }
            // Load groups and load cases are built whenever any load exists. Each specific load
            // kind below is then added only if the project reports it, in the fixed order listed.
            if (_project.hasLoads())
            {
                createDefLoadGroup();
                createDefLoadCase();
                if (_project.hasLoadCombination())
                    createDefLoadCombination();
                if (_project.hasLoadLineForceEdge())
                    createDefLineForceEdge();
                if (_project.hasLoadLineForceFree())
                    createDefLineForceFree();
                if (_project.hasLoadLineForceLine())
                    createDefLineForceLine();
                if (_project.hasLoadLineMomentEdge())
                    createDefLineMomentEdge();
                if (_project.hasLoadLineMomentLine())
                    createDefLineMomentLine();
                if (_project.hasLoadLineRotationLine())
                    createDefLineRotationLine();
                if (_project.hasLoadThermalLine())
                    createDefThermalLine();
                if (_project.hasLoadTranslationLine())
                    createDefTranslationLine();
                if (_project.hasLoadPointForceFree())
                    createDefPointForceFree();
                if (_project.hasPointForceLine())
                    createDefPointForceLine();
                if (_project.hasLoadPointForcePoint())
                    createDefPointForcePoint();
                if (_project.hasLoadPointMomentFree())
                    createDefPointMomentFree();
                if (_project.hasLoadPointMomentLine())
                    createDefPointMomentLine();
                if (_project.hasLoadPointMomentPoint())
                    createDefPointMomentPoint();
                if (_project.hasLoadPointRotationLine())
                    createDefPointRotationLine();
                if (_project.hasLoadPointTranslationLine())
                    createDefPointTranslationLine();
                if (_project.hasLoadSurfaceForceFree())
                    createDefSurfaceForceFree();
                if (_project.hasLoadSurfaceForceSurface())
                    createDefSurfaceForceSurface();
                if (_project.hasSurfaceThermalSurface())
                    createDefSurfaceThermalSurface();
            }
            // The remaining checks are independent of one another and of the groups above. Bolts
            // or end plates, for instance, are written even when there are no beams or nodes.
            if (_project.hasScaffoldAttributes())
                createDefScaffoldAttributes();
            if (_project.hasUcs())
                createDefUcs();
            if (_project.hasBackingPlates())
                createDefBackingPlate();
            if (_project.hasBolts())
                createDefSteelBolt();
            if (_project.hasNuts())
                createDefSteelNut();
            if (_project.hasWashers())
                createDefSteelWasher();
            if (_project.hasBoltAssemblies())
                createDefBoltAssembly();
            if (_project.hasSteelConnections())
                createDefSteelConnection();
            if (_project.hasCadHaunchs())
                createDefCadHaunch();
            if (_project.hasCleat())
                createDefCleat();
            if (_project.hasEndPlates())
                createDefEndPlate();
            if (_project.hasBoltsArrays())
                createDefBoltArray();
            if (_project.hasPinPlates())
                createDefPinPlate();
            if (_project.hasPinBolts())
                createDefPinBolts();
            if (_project.hasFlangeWideners())
                createDefFlangeWideners();
            if (_project.hasShearIrons())
                createDefShearIron();
            if (_project.hasSteelHaunchs())
                createDefSteelHaunch();
            if (_project.hasStiffeners())
                createDefStiffener();
            if (_project.hasWebdoubles())
                createDefWebdoubler();
        }

        /// <summary>
        /// Writes seven text columns, indexed 0 to 6, for the project header fields. Each is
        /// created with the three-argument DefProperty constructor, with no explicit type.
        /// </summary>
        private void createDefPrjData()
        {
            uint i = 0;
            // As with every container built in this file, the same symbol is passed for both of
            // its first two arguments and false for the last two.
            DefContainer contProject = new DefContainer(TortetraSymbolsDef.CONTAINER_PROJECT,
                                        TortetraSymbolsDef.CONTAINER_PROJECT,
                                        false,
                                        false);
            // A fresh Guid is drawn on every call, so the table id differs between runs. The type
            // string is passed for both text arguments.
            DefTable contTable = new DefTable(Guid.NewGuid(),
                                        TortetraSymbolsDef.TABLE_PROJECTDATA,
                                        "ProjectData.EP_ProjectData.1",
                                        "ProjectData.EP_ProjectData.1",
                                        DefBaseTable.TableType.vertical);
            // The counter is post-incremented per property: the project name lands at index 0, the
            // author at 1, and the file name at 6. Inserting a property in the middle shifts every
            // later index.
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_PROJECT_PROP, "_PROJECT_", i++));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_AUTHOR_PROP, "_AUTHOR_", i++));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_DATE_PROP, "_DATE_", i++));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_PART_PROP, "_PART_", i++));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_PRJDESCRIPTION_PROP, "_DESCRIPTION_", i++));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_PRJFILEPATH_PROP, "_PRJ_FILEPATH_", i++));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_PRJFILENAME_PROP, "_PRJ_FILENAME_", i++));

            contProject.addTable(contTable);
            m_defProject.addContainer(contProject);
        }

        /// <summary>
        /// Builds a four-column layer table: name at 0, description at 1, and two BOOL columns at 2
        /// and 3. The prop variable is reused for each column that needs a type or flag set before
        /// it is added.
        /// </summary>
        private void createDefLayer()
        {
            uint i = 0;
            DefProperty prop = null;
            DefContainer contLayer = new DefContainer(TortetraSymbolsDef.CONTAINER_LAYER,
                                                TortetraSymbolsDef.CONTAINER_LAYER,
                                                false,
                                                false);
            DefTable tabLayer = new DefTable(Guid.NewGuid(),
                                        TortetraSymbolsDef.TABLE_LAYER,
                                        "EP_DSG_Elements.EP_DataLayer.1",
                                        "EP_DSG_Elements.EP_DataLayer.1",
                                        DefBaseTable.TableType.vertical);
            tabLayer.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", i++));
            prop = new DefProperty(TortetraSymbolsDef.P_LDESCRIPTION_PROP,
                                        "_DESCRIPTION_",
                                        i++);
            tabLayer.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_STRUCTALMODELONLY_PROP,
                                        "_STRUCTALMODELONLY_",
                                        i++,
                                        DefProperty.PropType.BOOL);
            // Both BOOL columns in this table receive the same flag value. It is set after
            // construction and before the property is handed to the table.
            prop.flag = 0x0A000000;
            tabLayer.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_CURRENTUSEDACTIVITY_PROP,
                                        "_CURRENTUSEDACTIVITY_",
                                        i++,
                                        DefProperty.PropType.BOOL);
            prop.flag = 0x0A000000;
            tabLayer.addPropertie(prop);
            contLayer.addTable(tabLayer);
            m_defProject.addContainer(contLayer);
        }

        /// <summary>
        /// Builds the material table with 15 columns, indices 0 to 14: the name, a BOOL select
        /// switch, the material type as text, then mostly REAL physical values ending with yield
        /// strength at 14. The material column in createDefCss refers to this same container symbol
        /// and type string.
        /// </summary>
        private void createDefMaterial()
        {
            uint i = 0;
            DefContainer contMaterial = new DefContainer(TortetraSymbolsDef.CONTAINER_MATERIAL,
                                        TortetraSymbolsDef.CONTAINER_MATERIAL,
                                        false,
                                        false);
            DefTable tabMaterial = new DefTable(Guid.NewGuid(),
                                        TortetraSymbolsDef.TABLE_MATERIAL_EC,
                                        "EP_Material.EP_Material.1",
                                        "EP_Material.EP_Material.1",
                                        DefBaseTable.TableType.vertical);
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", i++));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_SELECT_SWITCH_PROP, "_SELECT_SWITCH", i++, DefProperty.PropType.BOOL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_MATERIAL_TYPE_PROP, "_MATERIAL_TYPE_", i++));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_THERMAL_EXPANSION_PROP, "_THERMAL_EXPANSION_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_UNIT_MASS_PROP, "_UNIT_MASS_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_E_MODULUS_PROP, "_E_MODULUS_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_POISSON_COEFF_PROP, "_POISSON_COEFF_", i++, DefProperty.PropType.REAL));
            // The BOOL at index 7 sits directly before the REAL G modulus at index 8.
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_INDEPENDENT_G_PROP, "_INDEPENDENT_G_", i++, DefProperty.PropType.BOOL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_G_MODULUS_PROP, "_G_MODULUS_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_LOG_DECREMENT_PROP, "_LOG_DECREMENT_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_THERMAL_EXPANSION_FFR_PROP, "_THERMAL_EXPANSION_FFR_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_SPECIFIC_HEAT_PROP, "_SPECIFIC_HEAT_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_THERMAL_CONDUCTIVITY_PROP, "_THERMAL_CONDUCTIVITY_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_ULTIMATE_STRENGTH_PROP, "_ULTIMATE_STRENGTH_", i++, DefProperty.PropType.REAL));
            tabMaterial.addPropertie(new DefProperty(TortetraSymbolsDef.P_YIELD_STRENGTH_PROP, "_YIELD_STRENGTH_", i++, DefProperty.PropType.REAL));

            contMaterial.addTable(tabMaterial);
            m_defProject.addContainer(contMaterial);
        }

        /// <summary>
        /// Uses two counters. i numbers the outer columns 0 to 5, and j numbers the columns of the
        /// nested parameters table 0 to 4. Keeping them separate makes the sub-table start at 0
        /// regardless of where the TABLE column sits in the outer row.
        /// </summary>
        private void createDefCss()
        {
            uint i = 0;
            uint j = 0;
            DefContainer contCross = new DefContainer(TortetraSymbolsDef.CONTAINER_CROSSSECTION,
                                                    TortetraSymbolsDef.CONTAINER_CROSSSECTION,
                                                    false,
                                                    false);
            DefTable tabCross = new DefTable(Guid.NewGuid(),
                                        TortetraSymbolsDef.TABLE_CROSSSECTION,
                                        "CrossSection.EP_CssGeometry.1",
                                        "CrossSection.EP_CssGeometry.1",
                                        DefBaseTable.TableType.vertical);
            DefProperty prop = null;
            DefProperty propRef = null;
            DefSubTable subTabCoss = null;
            tabCross.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", i++));
            // The ESA guid property is stored under the _NAME_ label too.
            tabCross.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESAGUID_PROP, "_NAME_", i++));
            tabCross.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_CATALOGID_PROP, "_CATALOG_ID_", i++));
            // Of the catalog pair, only the item at index 3 is typed INTEGER. The catalog id at
            // index 2 and the type at index 4 use the untyped constructor.
            tabCross.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_CATALOGITEM_PROP, "_CATALOG_ITEM_", i++, DefProperty.PropType.INTEGER));
            tabCross.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_TYPE_PROP, "_TYPE_", i++));
            // The sixth outer column (index 5) is itself a table. Its rows are described by the
            // sub-table built below.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_PARAMETRS_PROP,
                                            "_PARAMETERS_",
                                            i++,
                                            DefProperty.PropType.TABLE);
            // The sub-table is vertical like its parent. Its properties are numbered by j, not i,
            // so the outer counter stays at 6 after the parameters column.
            subTabCoss = new DefSubTable(DefBaseTable.TableType.vertical);
            subTabCoss.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_SUB_NAME_PROP, "_NAME_", j++));
            // Column 1 of the sub-table is a REF. Each component row names a material by pointing
            // at CONTAINER_MATERIAL with the type string used by createDefMaterial, so the two
            // must stay in step.
            propRef = new DefProperty(TortetraSymbolsDef.P_ESA_MATERIAL_PROP, "_MATERIAL_", j++, DefProperty.PropType.REF);
            propRef.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
            subTabCoss.addPropertie(propRef);
            // The remaining sub-columns follow: an INTEGER at 2, a PARAM length at 3 and the
            // rolled-section text at 4.
            subTabCoss.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_LONG_PROP, "_LONG_", j++, DefProperty.PropType.INTEGER));
            subTabCoss.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_LENGTH_PROP, "_LENGTH_", j++, DefProperty.PropType.PARAM));
            subTabCoss.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_ROLLEDSECTION_PROP, "_ROLLED_SECTION_", j++));
            // The sub-table is attached before the outer property is added, so the TABLE column is
            // complete when it enters tabCross.
            prop.setSubtTable(subTabCoss);
            // Both the sub-table local and j are reset after attaching. The outer table then
            // closes with six columns, the parameters table being the last.
            subTabCoss = null;
            j = 0;
            tabCross.addPropertie(prop);
            contCross.addTable(tabCross);
            m_defProject.addContainer(contCross);
        }

        /// <summary>
        /// Builds the node table: the name at index 0 followed by three coordinate columns, four
        /// columns in total.
        /// </summary>
        private void createDefNode()
        {
            uint i = 0;
            DefContainer contNode = new DefContainer(TortetraSymbolsDef.CONTAINER_NODE,
                                        TortetraSymbolsDef.CONTAINER_NODE,
                                        false,
                                        false);
            DefTable contTable = new DefTable(Guid.NewGuid(),
                                        TortetraSymbolsDef.TABLE_NODE,
                                        "EP_DSG_Elements.EP_StructNode.1",
                                        "EP_DSG_Elements.EP_StructNode.1",
                                        DefBaseTable.TableType.vertical);
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", i++));
            // Node coordinates are PARAM properties at columns 1, 2 and 3, in X, Y, Z order.
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_COORDX_PROP, "_CoordX_", i++,
                                                    DefProperty.PropType.PARAM));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_COORDY_PROP, "_CoordY_", i++,
                                                    DefProperty.PropType.PARAM));
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_COORDZ_PROP, "_CoordZ_", i++,
                                                    DefProperty.PropType.PARAM));

            contNode.addTable(contTable);
            m_defProject.addContainer(contNode);
        }

        /// <summary>
        /// Builds the node point-support table with 15 columns. After the name at 0 and the
        /// reference column at 1, the support type enum sits at 2. Six degrees of freedom follow,
        /// each as a stiffness column immediately followed by its type enum: X, Y and Z at 3 to 8,
        /// and RX, RY and RZ at 9 to 14.
        /// </summary>
        private void createDefSupportPointInNode()
        {
            uint i = 0;
            DefContainer contSupp = new DefContainer(TortetraSymbolsDef.CONTAINER_POINTSUPPORTNODE,
                                            TortetraSymbolsDef.CONTAINER_POINTSUPPORTNODE,
                                            false,
                                            false);
            DefTable contTable = new DefTable(Guid.NewGuid(),
                                            TortetraSymbolsDef.TABLE_NODESUPPORT,
                                            "DataAddSupport.EP_PointSupportPoint.1",
                                            "DataAddSupport.EP_PointSupportPoint.1",
                                            DefBaseTable.TableType.vertical);
            DefProperty prop = null;
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", i++));
            // The node is given in the reference table, as readNodeSupport reads it.
            createDefReferenceTable(ref contTable, i++);
            // The reference-table call took i++ with i at 1, so it used index 1 and this support
            // type lands at index 2. DefEnum receives the default member,
            // SupportNodeType.Standard, together with the enum's Type.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_SUPPORTTYPE_PROP, "_TYPE_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportNodeType.Standard, typeof(SupportNodeType)));
            contTable.addPropertie(prop);
            // Translational stiffnesses are PARAM columns with their own flag. Every type enum in
            // this table, including the support type, gets the same enum flag and defaults to
            // SupportForceType.Free, except the support type itself.
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_FX_PROP, "_STIFFNESSX_", i++, DefProperty.PropType.PARAM);
            prop.flag = 0x02010000;
            contTable.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFX_PROP, "_TYPEX_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            contTable.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_FY_PROP, "_STIFFNESSY_", i++, DefProperty.PropType.PARAM);
            prop.flag = 0x02010000;
            contTable.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFY_PROP, "_TYPEY_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            contTable.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_FZ_PROP, "_STIFFNESSZ_", i++, DefProperty.PropType.PARAM);
            prop.flag = 0x02010000;
            contTable.addPropertie(prop);
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPEFZ_PROP, "_TYPEZ_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            contTable.addPropertie(prop);
            // Rotational stiffnesses differ from the translational ones: they are plain REAL
            // columns and have no flag set. Their type enums still follow each one, at indices 10,
            // 12 and 14.
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_RX_PROP, "_STIFFNESSRX_", i++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPERX_PROP, "_TYPERX_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            contTable.addPropertie(prop);
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_RY_PROP, "_STIFFNESSRY_", i++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPERY_PROP, "_TYPERY_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            contTable.addPropertie(prop);
            contTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_ESA_RZ_PROP, "_STIFFNESSRZ_", i++, DefProperty.PropType.REAL));
            prop = new DefProperty(TortetraSymbolsDef.P_ESA_TYPERZ_PROP, "_TYPERZ_", i++, DefProperty.PropType.ENUM);
            prop.flag = 0x00040000;
            prop.setEnum(new DefEnum(SupportForceType.Free, typeof(SupportForceType)));
            contTable.addPropertie(prop);

            // As in the other builders, the table goes into its container before the container is
            // added to m_defProject.
            contSupp.addTable(contTable);
            m_defProject.addContainer(contSupp);
        }
    }
}

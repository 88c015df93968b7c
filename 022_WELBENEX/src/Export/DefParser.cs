/*
 * Builds definition schemas for five steel connection types: nut, washer, bolt, backing plate and
 * bolt assembly. Each creates one container and one vertical table with a fresh Guid, and adds
 * typed properties in a fixed order. A local counter nFlag, passed post-incremented, numbers the
 * properties 0, 1, 2 and so on. The table goes into the container, and the container goes into the
 * shared m_defProject. The backing plate and bolt assembly tables point at the material, bolt,
 * washer and nut containers through DefRef objects keyed by container symbol and table identifier
 * string.
 */
using System;
using System.Xml;
using log4net;
using WELBENEX.Structure.Steel;

namespace WELBENEX.Export
{
    abstract partial class DefParser
    {
        /// <summary>
        /// The reference is readonly, but each create method below mutates the project by adding
        /// one container per call. Nothing here stops a second call from adding another container
        /// with the same symbol.
        /// </summary>
        protected readonly DefProject m_defProject;
        private XmlDocument m_defDoc;
        protected ExportMgr.ActionType m_action;

        /// <summary>
        /// The nut schema has four properties, numbered 0 to 3: a string name, then diameter,
        /// diagonal diameter and height as reals.
        /// </summary>
        private void createDefSteelNut()
        {
            uint nFlag = 0;

            DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_NUT
                                                        , TortetraSymbolsDef.CONTAINER_NUT
                                                        , false
                                                        , false);

            // The identifier string is passed twice and must match the one in
            // createDefBoltAssembly's nut DefRef. Renaming one side without the other would break
            // that reference.
            DefTable defTable = new DefTable(Guid.NewGuid()
                                            , TortetraSymbolsDef.TABLE_NUT
                                            , "EP_Material.EP_Nut.1"
                                            , "EP_Material.EP_Nut.1"
                                            , DefBaseTable.TableType.vertical);
            DefProperty defProperty = null;

            // NAME always comes first and gets counter value 0 in every table in this file. The
            // post-increment means the next property gets 1.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", nFlag++, DefProperty.PropType.STRING));

            defProperty = new DefProperty(TortetraSymbolsDef.P_DIAMETER_PROP, "_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_DIAGONAL_DIAMETER_PROP, "_DIAGONAL_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_HEIGHT_PROP, "_HEIGHT_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defContainer.addTable(defTable);
            m_defProject.addContainer(defContainer);

        }

        /// <summary>
        /// The washer schema mirrors the nut schema: a name at 0, then internal diameter, external
        /// diameter and thickness at 1 to 3.
        /// </summary>
        private void createDefSteelWasher()
        {
            uint nFlag = 0;

            DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_WASHER
                                                        , TortetraSymbolsDef.CONTAINER_WASHER
                                                        , false
                                                        , false);

            // The bolt assembly's washer DefRef repeats this identifier string, so the two must
            // stay equal.
            DefTable defTable = new DefTable(Guid.NewGuid()
                                            , TortetraSymbolsDef.TABLE_WASHER
                                            , "EP_Material.EP_Washer.1"
                                            , "EP_Material.EP_Washer.1"
                                            , DefBaseTable.TableType.vertical);
            DefProperty defProperty = null;

            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", nFlag++, DefProperty.PropType.STRING));

            defProperty = new DefProperty(TortetraSymbolsDef.P_INTERNAL_DIAMETER_PROP, "_INTERNAL_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_EXTERNAL_DIAMETER_PROP, "_EXTERNAL_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            // The steel thickness symbol is stored under the label "_THICKNESS_". The backing
            // plate uses "_STEEL_THICKNESS_" for its own thickness.
            defProperty = new DefProperty(TortetraSymbolsDef.P_STEEL_THICKNESS_PROP, "_THICKNESS_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defContainer.addTable(defTable);
            m_defProject.addContainer(defContainer);

        }

        /// <summary>
        /// The bolt schema has nine properties: the name at 0 and eight real dimensions and areas
        /// at 1 to 8, in the order added below.
        /// </summary>
        private void createDefSteelBolt()
        {
            uint nFlag = 0;

            DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_BOLT
                                                        , TortetraSymbolsDef.CONTAINER_BOLT
                                                        , false
                                                        , false);

            // The bolt assembly's bolt DefRef uses this identifier string, so the two must stay in
            // step.
            DefTable defTable = new DefTable(Guid.NewGuid()
                                            , TortetraSymbolsDef.TABLE_BOLT
                                            , "EP_Material.EP_Bolt.1"
                                            , "EP_Material.EP_Bolt.1"
                                            , DefBaseTable.TableType.vertical);
            DefProperty defProperty = null;

            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", nFlag++, DefProperty.PropType.STRING));

            defProperty = new DefProperty(TortetraSymbolsDef.P_BORE_HOLE_PROP, "_BORE_HOLE_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_BOLTKEY_DIAMETER_PROP, "_BOLTKEY_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_HEAD_DIAMETER_PROP, "_HEAD_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_DIAGONAL_HEAD_DIAMETER_PROP, "_DIAGONAL_HEAD_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_HEAD_HEIGHT_PROP, "_HEAD_HEIGHT_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_GROSS_CROSSSECTION_AREA_PROP, "_GROSS_CROSSSECTION_AREA_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_TENSILE_STRESS_AREA_PROP, "_TENSILE_STRESS_AREA_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            // The bolt diameter is added last and gets counter value 8. Inserting a property
            // earlier in this method shifts every value after it.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BOLT_DIAMETER_PROP, "_BOLT_DIAMETER_", nFlag++, DefProperty.PropType.REAL);
            defTable.addPropertie(defProperty);

            defContainer.addTable(defTable);
            m_defProject.addContainer(defContainer);

        }

        /// <summary>
        /// The backing plate schema numbers the name 0, a reference table 1, material 2, thickness
        /// 3, top 4 and height 5.
        /// </summary>
        private void createDefBackingPlate()
        {
            uint nFlag = 0;

            DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_BACKINGPLATE
                                                        , TortetraSymbolsDef.CONTAINER_BACKINGPLATE
                                                        , false
                                                        , false);

            DefTable defTable = new DefTable(Guid.NewGuid()
                                            , TortetraSymbolsDef.TABLE_BACKINGPLATE
                                            , "SteelConnection.EP_BackingPlate.1"
                                            , "SteelConnection.EP_BackingPlate.1"
                                            , DefBaseTable.TableType.vertical);
            DefProperty defProperty = null;

            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", nFlag++, DefProperty.PropType.STRING));

            // This call takes slot 1 from the counter even though no DefProperty is created on
            // this line. Material therefore gets 2. The table is passed by ref, so the container
            // below receives whatever defTable holds after the call returns.
            createDefReferenceTable(ref defTable, nFlag++);

            // REF properties carry no value of their own. They name a target through setReferece,
            // which here pairs the material container symbol with its table identifier string.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BACKING_PL_MATERIAL_PROP, "_MATERIAL_", nFlag++, DefProperty.PropType.REF);
            defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_MATERIAL, "EP_Material.EP_Material.1"));
            // This fixed flag value is set after construction on every REF property in this file.
            // It is assigned separately from the counter value given to the constructor.
            defProperty.flag = 131072;
            defTable.addPropertie(defProperty);

            // ENUM properties get a DefEnum built from one member of the enum and its type. Here
            // that is th6 of DbThickness.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BPL_THICKNESS_PROP, "_STEEL_THICKNESS_", nFlag++, DefProperty.PropType.ENUM);
            defProperty.setEnum(new DefEnum(DbThickness.th6, typeof(DbThickness)));
            defTable.addPropertie(defProperty);

            // Top and height are plain reals numbered 4 and 5. Both are added inline without the
            // reusable defProperty variable.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BPL_TOP_PROP, "_TOP_", nFlag++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BPL_HEIGHT_PROP, "_HEIGHT_", nFlag++, DefProperty.PropType.REAL));

            defContainer.addTable(defTable);
            m_defProject.addContainer(defContainer);

        }

        /// <summary>
        /// The bolt assembly schema has sixteen properties numbered 0 to 15. It links to the bolt,
        /// washer and nut containers built by the methods above, using the same table identifier
        /// strings they give their tables.
        /// </summary>
        private void createDefBoltAssembly()
        {
            uint nFlag = 0;

            DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_BOLTASSEMBLY
                                                        , TortetraSymbolsDef.CONTAINER_BOLTASSEMBLY
                                                        , false
                                                        , false);

            DefTable defTable = new DefTable(Guid.NewGuid()
                                            , TortetraSymbolsDef.TABLE_BOLTASSEMBLY
                                            , "SteelConnection.EP_BoltAssembly.1"
                                            , "SteelConnection.EP_BoltAssembly.1"
                                            , DefBaseTable.TableType.vertical);
            DefProperty defProperty = null;

            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", nFlag++, DefProperty.PropType.STRING));

            // This label lacks the trailing underscore that the other labels carry. Any code that
            // looks the property up by this label must use it exactly as written.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_SELECT_SWITCH_PROP, "_SELECT_SWITCH", nFlag++, DefProperty.PropType.BOOL));

            // The bolt reference gets counter value 2, the washer 3 and the nut 4. Each target
            // pairs the container symbol with the identifier string of the table created for that
            // type.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_BOLTREF_PROP, "_BOLT_", nFlag++, DefProperty.PropType.REF);
            defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLT, "EP_Material.EP_Bolt.1"));
            defProperty.flag = 131072;
            defTable.addPropertie(defProperty);

            // The washer and nut references both use the label "_MATERIAL_". They are told apart
            // by their distinct P_BA_ symbols.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_WASHERREF_PROP, "_MATERIAL_", nFlag++, DefProperty.PropType.REF);
            defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_WASHER, "EP_Material.EP_Washer.1"));
            defProperty.flag = 131072;
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_NUTREF_PROP, "_MATERIAL_", nFlag++, DefProperty.PropType.REF);
            defProperty.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NUT, "EP_Material.EP_Nut.1"));
            defProperty.flag = 131072;
            defTable.addPropertie(defProperty);

            // Two BOOL properties follow at 5 and 6, one for a washer at the nut and one at the
            // head.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BA_WASHERATNUT_PROP, "_BA_WASHERATNUT_", nFlag++, DefProperty.PropType.BOOL));

            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BA_WASHERATHEAD_PROP, "_BA_WASHERATHEAD_", nFlag++, DefProperty.PropType.BOOL));

            // The nut grade (7) and bolt grade (8) enums are built from NG_4 and BG_46 of their
            // BoltAssembly enum types.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_NUTGRADE_PROP, "_BA_NUTGRADE_", nFlag++, DefProperty.PropType.ENUM);
            defProperty.setEnum(new DefEnum(BoltAssembly.NutGrade.NG_4, typeof(BoltAssembly.NutGrade)));
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_BOLTGRADE_PROP, "_BA_BOLTGRADE_", nFlag++, DefProperty.PropType.ENUM);
            defProperty.setEnum(new DefEnum(BoltAssembly.BoltGrade.BG_46, typeof(BoltAssembly.BoltGrade)));
            defTable.addPropertie(defProperty);

            // Ultimate tensile strength is a real at 9, between the grade enums and the type enum.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BA_ULTENSTRENGTH_PROP, "_BA_ULTENSTRENGTH_", nFlag++, DefProperty.PropType.REAL));

            // The type (10), standard length (11) and length type (14) are ENUM properties. They
            // use Normal, L_30 and Standard_length from the BoltAssembly enums.
            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_TYPE_PROP, "_BA_TYPE_", nFlag++, DefProperty.PropType.ENUM);
            defProperty.setEnum(new DefEnum(BoltAssembly.BoltType.Normal, typeof(BoltAssembly.BoltType)));
            defTable.addPropertie(defProperty);

            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_LENGTH_PROP, "_BA_LENGTH_", nFlag++, DefProperty.PropType.ENUM);
            defProperty.setEnum(new DefEnum(BoltAssembly.BoltStandardLength.L_30, typeof(BoltAssembly.BoltStandardLength)));
            defTable.addPropertie(defProperty);

            // The lower and upper grip values are reals at 12 and 13, placed between the two
            // length-related enums.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BA_GRIP_LOW_PROP, "_BA_GRIP_LOW_", nFlag++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BA_GRIP_UP_PROP, "_BA_GRIP_UP_", nFlag++, DefProperty.PropType.REAL));

            defProperty = new DefProperty(TortetraSymbolsDef.P_BA_LENGTHTYPE_PROP, "_BA_LENGTHTYPE_", nFlag++, DefProperty.PropType.ENUM);
            defProperty.setEnum(new DefEnum(BoltAssembly.BoltLengthType.Standard_length, typeof(BoltAssembly.BoltLengthType)));
            defTable.addPropertie(defProperty);

            // Delta is the last property and gets counter value 15. Appending new properties after
            // it keeps all earlier numbers unchanged.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BA_DELTA_PROP, "_BA_DELTA_", nFlag++, DefProperty.PropType.REAL));

            defContainer.addTable(defTable);
            m_defProject.addContainer(defContainer);

        }
    }
}

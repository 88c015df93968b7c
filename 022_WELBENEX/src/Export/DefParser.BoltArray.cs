/*
 * Builds the bolt-array definition: one container holding one vertical table, which is then added
 * to the project definition stored in m_defProject. Each property gets its index from a running
 * counter that advances once per property, so the order of the calls below decides every index.
 * The table has a name, a slot filled by createDefReferenceTable, two distances, a reference to
 * the bolt-assembly container, a length, fifty-one row/location pairs and two enum properties. The
 * method takes no input and returns nothing; its only lasting effect is the container added to
 * m_defProject.
 */
using System;

namespace WELBENEX.Export
{
    [Serializable]
    internal abstract partial class DefParser
    {
        /// <summary>
        /// Each call builds a new container and a new table, with a fresh Guid, and adds them to
        /// m_defProject. Because every index comes from the num++ sequence below, inserting,
        /// removing or swapping any property line shifts the index of every property after it.
        /// </summary>
        private void createDefBoltArray()
        {
            // Running property index. Post-increment hands the current value to the property and
            // then advances, so the first property gets 0. Tracing the calls: the name gets 0, the
            // reference-table slot 1, the two distances 2 and 3, the bolt-assembly reference 4,
            // the length 5. Row k gets 2k+4 and location k gets 2k+5. The pattern enum gets 108,
            // the reference enum 109, and num ends at 110.
            uint num = 0u;

            // The container is only created here; it is attached to the project in the last
            // statement, after its table has been filled. The same CONTAINER_BOLTARRAY symbol is
            // passed as both of the first two arguments.
            DefContainer defContainer = new DefContainer(TortetraSymbolsDef.CONTAINER_BOLTARRAY, TortetraSymbolsDef.CONTAINER_BOLTARRAY, false, false);
            // Guid.NewGuid gives the table a different identifier on every call, so the identifier
            // is not stable between runs even though the symbol and the type string are. The type
            // string "SteelConnection.EP_BoltsArray.1" is passed twice, and the table uses the
            // vertical layout.
            DefTable defTable = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_BOLTARRAY, "SteelConnection.EP_BoltsArray.1", "SteelConnection.EP_BoltsArray.1", DefBaseTable.TableType.vertical);
            // item holds properties that need extra setup (a reference or an enum) before they are
            // added. Simple properties are built inline inside addPropertie.
            DefProperty item = null;
            // The name property is a STRING and takes index 0, the first value of num.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", num++, DefProperty.PropType.STRING));
            // num++ is evaluated before the call, so the helper receives index 1 and num is 2
            // afterwards, whatever the helper does with it. defTable is passed by ref, so the
            // helper could replace the variable. All later additions, and the addTable call at the
            // end, use whatever defTable refers to after this call returns.
            createDefReferenceTable(ref defTable, num++);
            // Inner bolt distance, REAL, index 2. The exterior distance on the next line takes
            // index 3.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_INBOLTSDIST_PROP, "_BAR_INBOLTSDIST_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_EXBOLTSDIST_PROP, "_BAR_EXBOLTSDIST_", num++, DefProperty.PropType.REAL));
            // The only REF property in the table, at index 4. It is built into item rather than
            // inline because it needs its target set before it is added.
            item = new DefProperty(TortetraSymbolsDef.P_BAR_BAREF_PROP, "_BAR_BAREF_", num++, DefProperty.PropType.REF);
            // Points this property at the bolt-assembly container, using that container's symbol
            // and its type string. The link resolves only if the project also contains a container
            // registered under CONTAINER_BOLTASSEMBLY.
            item.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTASSEMBLY, "SteelConnection.EP_BoltAssembly.1"));
            // Only this property has its flag assigned here. Every other property keeps whatever
            // flag its constructor gives it.
            item.flag = 131072;
            // The reference and the flag are set before the property is added, so the object is
            // fully set up when the table receives it.
            defTable.addPropertie(item);
            // Length, REAL, index 5. The row/location pairs start right after it.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_LENGTH_PROP, "_BAR_LENGTH_", num++, DefProperty.PropType.REAL));
            // Start of the fifty-one row/location pairs: a BOOL row flag followed by a REAL
            // location. Pair 1 takes indexes 6 and 7; in general, row k takes 2k+4 and location k
            // takes 2k+5. For example, row 3 gets 10 and location 3 gets 11.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_1ROW_PROP, "_1_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_1LOCATION_PROP, "_1_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_2ROW_PROP, "_2_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_2LOCATION_PROP, "_2_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_3ROW_PROP, "_3_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_3LOCATION_PROP, "_3_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_4ROW_PROP, "_4_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_4LOCATION_PROP, "_4_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_5ROW_PROP, "_5_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_5LOCATION_PROP, "_5_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_6ROW_PROP, "_6_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_6LOCATION_PROP, "_6_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_7ROW_PROP, "_7_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_7LOCATION_PROP, "_7_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_8ROW_PROP, "_8_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_8LOCATION_PROP, "_8_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_9ROW_PROP, "_9_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_9LOCATION_PROP, "_9_LOCATION_", num++, DefProperty.PropType.REAL));
            // Pair 10: row 10 gets 2*10+4 = 24 and location 10 gets 25. The symbol constants and
            // the "_k_ROW_" / "_k_LOCATION_" strings must keep the same k on both lines of a pair.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_10ROW_PROP, "_10_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_10LOCATION_PROP, "_10_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_11ROW_PROP, "_11_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_11LOCATION_PROP, "_11_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_12ROW_PROP, "_12_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_12LOCATION_PROP, "_12_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_13ROW_PROP, "_13_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_13LOCATION_PROP, "_13_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_14ROW_PROP, "_14_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_14LOCATION_PROP, "_14_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_15ROW_PROP, "_15_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_15LOCATION_PROP, "_15_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_16ROW_PROP, "_16_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_16LOCATION_PROP, "_16_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_17ROW_PROP, "_17_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_17LOCATION_PROP, "_17_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_18ROW_PROP, "_18_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_18LOCATION_PROP, "_18_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_19ROW_PROP, "_19_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_19LOCATION_PROP, "_19_LOCATION_", num++, DefProperty.PropType.REAL));
            // Pair 20 lands on indexes 44 and 45. Each line must use the constant and string for
            // its own k; copying a line without changing k would give two properties with the same
            // names at different indexes.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_20ROW_PROP, "_20_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_20LOCATION_PROP, "_20_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_21ROW_PROP, "_21_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_21LOCATION_PROP, "_21_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_22ROW_PROP, "_22_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_22LOCATION_PROP, "_22_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_23ROW_PROP, "_23_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_23LOCATION_PROP, "_23_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_24ROW_PROP, "_24_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_24LOCATION_PROP, "_24_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_25ROW_PROP, "_25_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_25LOCATION_PROP, "_25_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_26ROW_PROP, "_26_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_26LOCATION_PROP, "_26_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_27ROW_PROP, "_27_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_27LOCATION_PROP, "_27_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_28ROW_PROP, "_28_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_28LOCATION_PROP, "_28_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_29ROW_PROP, "_29_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_29LOCATION_PROP, "_29_LOCATION_", num++, DefProperty.PropType.REAL));
            // Pair 30 takes indexes 64 and 65, which follows from the same 2k+4 / 2k+5 rule.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_30ROW_PROP, "_30_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_30LOCATION_PROP, "_30_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_31ROW_PROP, "_31_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_31LOCATION_PROP, "_31_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_32ROW_PROP, "_32_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_32LOCATION_PROP, "_32_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_33ROW_PROP, "_33_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_33LOCATION_PROP, "_33_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_34ROW_PROP, "_34_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_34LOCATION_PROP, "_34_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_35ROW_PROP, "_35_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_35LOCATION_PROP, "_35_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_36ROW_PROP, "_36_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_36LOCATION_PROP, "_36_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_37ROW_PROP, "_37_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_37LOCATION_PROP, "_37_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_38ROW_PROP, "_38_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_38LOCATION_PROP, "_38_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_39ROW_PROP, "_39_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_39LOCATION_PROP, "_39_LOCATION_", num++, DefProperty.PropType.REAL));
            // Pair 40 takes indexes 84 and 85.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_40ROW_PROP, "_40_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_40LOCATION_PROP, "_40_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_41ROW_PROP, "_41_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_41LOCATION_PROP, "_41_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_42ROW_PROP, "_42_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_42LOCATION_PROP, "_42_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_43ROW_PROP, "_43_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_43LOCATION_PROP, "_43_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_44ROW_PROP, "_44_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_44LOCATION_PROP, "_44_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_45ROW_PROP, "_45_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_45LOCATION_PROP, "_45_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_46ROW_PROP, "_46_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_46LOCATION_PROP, "_46_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_47ROW_PROP, "_47_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_47LOCATION_PROP, "_47_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_48ROW_PROP, "_48_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_48LOCATION_PROP, "_48_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_49ROW_PROP, "_49_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_49LOCATION_PROP, "_49_LOCATION_", num++, DefProperty.PropType.REAL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_50ROW_PROP, "_50_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_50LOCATION_PROP, "_50_LOCATION_", num++, DefProperty.PropType.REAL));
            // Pair 51 is the last one, at indexes 106 and 107. Adding a fifty-second pair here
            // would push both enum properties up by two.
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_51ROW_PROP, "_51_ROW_", num++, DefProperty.PropType.BOOL));
            defTable.addPropertie(new DefProperty(TortetraSymbolsDef.P_BAR_51LOCATION_PROP, "_51_LOCATION_", num++, DefProperty.PropType.REAL));
            // The pattern enum takes index 108, after all the pairs. Like the reference property,
            // it is built into item so its DefEnum can be attached before it is added.
            item = new DefProperty(TortetraSymbolsDef.P_BAR_BOLTPATTERN_PROP, "_BOLTPATTERN_", num++, DefProperty.PropType.ENUM);
            // The DefEnum is built from the TwoBoltsPerRow member and the BoltPattern enum type.
            // The value and the type must match, since both come from the same nested enum in
            // BoltsArray.
            item.setEnum(new DefEnum(WELBENEX.Structure.Steel.BoltsArray.BoltPattern.TwoBoltsPerRow, typeof(WELBENEX.Structure.Steel.BoltsArray.BoltPattern)));
            defTable.addPropertie(item);
            // The reference enum takes index 109, the last index this method hands out. The same
            // reuse of item applies.
            item = new DefProperty(TortetraSymbolsDef.P_BAR_BOLTREFERENCE_PROP, "_BOLTREFERENCE_", num++, DefProperty.PropType.ENUM);
            // This DefEnum is built from the BottomOfTheBeam member of the BoltsArray.Reference
            // enum, together with that enum's type.
            item.setEnum(new DefEnum(WELBENEX.Structure.Steel.BoltsArray.Reference.BottomOfTheBeam, typeof(WELBENEX.Structure.Steel.BoltsArray.Reference)));
            defTable.addPropertie(item);
            // The table is attached only after all of its properties have been added, so the
            // container receives the complete list. The container holds just this one table.
            defContainer.addTable(defTable);
            // m_defProject is state shared across the partial class and is not set here; it must
            // already refer to an object before this method runs, or this call throws
            // NullReferenceException. Calling the method again adds a second bolt-array container
            // rather than replacing the first.
            m_defProject.addContainer(defContainer);
        }
    }
}

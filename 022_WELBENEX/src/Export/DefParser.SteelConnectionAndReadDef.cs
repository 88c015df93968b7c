/*
 * Builds the definition model that DefParser keeps in m_defProject, and reads and writes it as
 * def_* XML. createDefSteelConnection puts together one container holding one vertical table for a
 * steel connection: enum, boolean, real and reference properties, each given a running position
 * number, and then adds the container to the project. The export constructor sets up an
 * XmlDocument with a declaration before createDefProject runs. readDef fills the model from an
 * existing document, going down through containers, tables, properties, sub-tables and references,
 * and drops any entry whose reader throws. writeDefProject goes the other way and places a
 * def_project root under the document.
 */
using WELBENEX.Structure;
using WELBENEX.Structure.Steel;
using System;
using System.Text;
using System.Xml;
using DBC = WELBENEX.Tools.DBC;
using WELBENEX.Tools;

namespace WELBENEX.Export
{
    abstract partial class DefParser
    {
        #region SteelConnection
        /// <summary>
        /// Properties are numbered in the order they are added, so inserting or removing one shifts
        /// the number of every later property. Name gets 0, the reference table gets 1, the axis
        /// type gets 2, and so on. The last property, at 209, gets 43, which leaves index at 44.
        /// </summary>
        private void createDefSteelConnection()
        {
            // Every property takes index++, so it receives the current value and the counter then
            // moves up by one.
            uint index = 0;
            // The same symbol fills both of the first two arguments. In readDefContainer these
            // positions hold the id and the clsid, and the two booleans hold hetero and then
            // library.
            DefContainer container = new DefContainer(TortetraSymbolsDef.CONTAINER_STEELCONNECTION, TortetraSymbolsDef.CONTAINER_STEELCONNECTION, false, false);

            // The table id comes from Guid.NewGuid, so it changes on every call. The progid and
            // the name get the same string, and the table is laid out vertically.
            DefTable table = new DefTable(Guid.NewGuid(), TortetraSymbolsDef.TABLE_STEELCONNECTION, "SteelConnection.EP_GeneralConnection.1", "SteelConnection.EP_GeneralConnection.1", DefBaseTable.TableType.vertical);
            // This variable is reused. Each block gives it a new DefProperty before setting enum,
            // reference or flag, so no setting carries over from one property to the next.
            DefProperty property = null;

            table.addPropertie(new DefProperty(TortetraSymbolsDef.NAME_PROP, "_NAME_", index++, DefProperty.PropType.STRING));
            // The table is passed by ref, along with position 1. index++ is evaluated before the
            // call, so the axis type below gets 2 whatever the helper adds inside.
            createDefReferenceTable(ref table, index++);

            #region GeneralConnection
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_SC_AXISTYPE_PROP, "_SC_AXISTYPE_", index++, DefProperty.PropType.BOOL));

            // ENUM properties need setEnum after construction. Each DefEnum pairs a member of an
            // enum (here braced) with that enum's Type.
            property = new DefProperty(TortetraSymbolsDef.P_SC_FRAMETYPE_PROP, "_SC_FRAMETYPE_", index++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(SteelConnection.FrameType.braced, typeof(SteelConnection.FrameType)));
            table.addPropertie(property);

            // The left and right connection types are built the same way (positions 4 and 5); only
            // their symbol and label differ.
            property = new DefProperty(TortetraSymbolsDef.P_SC_CONTYPE_L_PROP, "_SC_CONTYPE_L_", index++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(SteelConnection.ConnectionType.FrameBolted, typeof(SteelConnection.ConnectionType)));
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_CONTYPE_R_PROP, "_SC_CONTYPE_R_", index++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(SteelConnection.ConnectionType.FrameBolted, typeof(SteelConnection.ConnectionType)));
            table.addPropertie(property);

            // REF properties need setReferece with the target container symbol and a progid. Every
            // reference in this table sets the same flag value, and readDefProperty reads it back
            // from the flag attribute.
            property = new DefProperty(TortetraSymbolsDef.P_SC_NODEREF_PROP, "_NODE_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_NODE, "DataAddSupport.EP_PointSupportPoint.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            // These three beam references (positions 7 to 9) share the same target container and
            // progid and differ only by symbol and label.
            property = new DefProperty(TortetraSymbolsDef.P_SC_COLLOW_MEMBER_PROP, "_SC_COLLOW_MEMBER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BEAM, "EP_DSG_Elements.EP_Beam.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_LEFT_MEMBER_PROP, "_SC_LEFT_MEMBER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BEAM, "EP_DSG_Elements.EP_Beam.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_RIGHT_MEMBER_PROP, "_SC_RIGHT_MEMBER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BEAM, "EP_DSG_Elements.EP_Beam.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            // The element type at position 10 and _SC_ELTYPE_ at position 31 use the same enum and
            // the same member.
            property = new DefProperty(TortetraSymbolsDef.P_SC_ELEMENT_TYPE_PROP, "_SC_ELEMENT_TYPE_", index++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(SteelConnection.ConnElementType.WeldedPinnedPlate, typeof(SteelConnection.ConnElementType)));
            table.addPropertie(property);

            // The base plate and the end plate both point at the end plate container with the same
            // progid.
            property = new DefProperty(TortetraSymbolsDef.P_SC_BASEPLATE_PROP, "_SC_BASEPLATE_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_ENDPLATE, "SteelConnection.EP_EndPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ENDPLATE_PROP, "_SC_ENDPLATE_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_ENDPLATE, "SteelConnection.EP_EndPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_PINNEDPLATE_PROP, "_SC_PINNEDPLATE_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_PINPLATE, "SteelConnection.EP_PinPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_BACKINGPLATE_PROP, "_SC_BACKINGPLATE_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BACKINGPLATE, "SteelConnection.EP_BackingPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_CLEAT_PROP, "_SC_CLEAT_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CLEAT, "SteelConnection.EP_Cleat.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_FLANGERWIDENERS_PROP, "_SC_FLANGERWIDENERS_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_FLANGEWIDENER, "SteelConnection.EP_FlangeWideners.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_SHEATIRON_PROP, "_SC_SHEATIRON_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_SHEARIRON, "SteelConnection.EP_ShearIron.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_WEBDOUBLER_PROP, "_SC_WEBDOUBLER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_WEBDOUBLER, "SteelConnection.EP_Webdoubler.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            // Top, bottom, haunch and diagonal stiffeners (positions 19 to 22) all point at the
            // stiffener container. The second diagonal stiffener at 166 does too.
            property = new DefProperty(TortetraSymbolsDef.P_SC_TOPSTIFFENER_PROP, "_SC_TOPSTIFFENER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_STIFFENER, "SteelConnection.EP_Stiffener.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_BOTTOMSTIFFENER_PROP, "_SC_BOTTOMSTIFFENER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_STIFFENER, "SteelConnection.EP_Stiffener.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_STIFFENERHAUNCH_PROP, "_SC_STIFFENERHAUNCH_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_STIFFENER, "SteelConnection.EP_Stiffener.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_DIAGONALSTIFFENER_PROP, "_SC_DIAGONALSTIFFENER_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_STIFFENER, "SteelConnection.EP_Stiffener.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_CADHAUNCH_PROP, "_SC_CADHAUNCH_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_CADHAUNCH, "SteelConnection.EP_CadHaunch.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_SCHAUNCH_PROP, "_SC_SCHAUNCH_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_SCHAUNCH, "SteelConnection.EP_Haunch.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_PINBOLTS_PROP, "_SC_PINBOLTS_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_PINBOLT, "SteelConnection.EP_PinBolts.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            // The bolt array and the anchor both point at the bolt array container. The second
            // bolt array and the added bolt sides below use it as well.
            property = new DefProperty(TortetraSymbolsDef.P_SC_BOLTARRAY_PROP, "_SC_BOLTARRAY_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTARRAY, "SteelConnection.EP_BoltsArray.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ANCHOR_PROP, "_SC_ANCHOR_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTARRAY, "SteelConnection.EP_BoltsArray.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            // BOOL and REAL properties need no further setup, so they are added straight from
            // their constructor.
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_SC_UPDATESTIFFENER_PROP, "_SC_UPDATESTIFFENER_", index++, DefProperty.PropType.BOOL));
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_SC_LENSTIFFCLASF_PROP, "_SC_LENSTIFFCLASF_", index++, DefProperty.PropType.REAL));

            property = new DefProperty(TortetraSymbolsDef.P_SC_BSPOSITION_PROP, "_SC_BSPOSITION_", index++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(SteelConnection.BasePlatePosition.Horizontal, typeof(SteelConnection.BasePlatePosition)));
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ELTYPE_PROP, "_SC_ELTYPE_", index++, DefProperty.PropType.ENUM);
            property.setEnum(new DefEnum(SteelConnection.ConnElementType.WeldedPinnedPlate, typeof(SteelConnection.ConnElementType)));
            table.addPropertie(property);

            // Positions 32 to 36 repeat end plate, diagonal stiffener, bolt array, update flag and
            // length value as a second set with their own symbols.
            property = new DefProperty(TortetraSymbolsDef.P_SC_ENDPLATE2_PROP, "_SC_ENDPLATE2_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_ENDPLATE, "SteelConnection.EP_EndPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_DIAGONALSTIFFENER2_PROP, "_SC_DIAGONALSTIFFENER2_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_STIFFENER, "SteelConnection.EP_Stiffener.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_BOLTSARRAY2_PROP, "_SC_BOLTARRAY2_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTARRAY, "SteelConnection.EP_BoltsArray.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_SC_UPDATESTIFFENER2_PROP, "_SC_UPDATESTIFFENER2_", index++, DefProperty.PropType.BOOL));
            table.addPropertie(new DefProperty(TortetraSymbolsDef.P_SC_LENSTIFFCLASF2_PROP, "_SC_LENSTIFFCLASF2_", index++, DefProperty.PropType.REAL));

            // The added side 0 and side 1 references take positions 37 to 42, in the order backing
            // plate, end plate, bolts and pin bolts.
            property = new DefProperty(TortetraSymbolsDef.P_SC_ADDBACKINGPLATESIDE0_PROP, "_SC_ADDBACKINGPLATESIDE0_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BACKINGPLATE, "SteelConnection.EP_BackingPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ADDENDPLATESIDE1_PROP, "_SC_ADDENDPLATESIDE1_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_ENDPLATE, "SteelConnection.EP_EndPlate.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ADDBOLTSIDE0_PROP, "_SC_ADDBOLTSIDE0_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTARRAY, "SteelConnection.EP_BoltsArray.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ADDBOLTSIDE1_PROP, "_SC_ADDBOLTSIDE1_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTARRAY, "SteelConnection.EP_BoltsArray.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ADDPINBOLTSIDE0_PROP, "_SC_ADDPINBOLTSIDE0_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_PINBOLT, "SteelConnection.EP_PinBolts.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            property = new DefProperty(TortetraSymbolsDef.P_SC_ADDPINBOLTSIDE1_PROP, "_SC_ADDPINBOLTSIDE1_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_PINBOLT, "SteelConnection.EP_PinBolts.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            // This is the last property, at position 43. Its symbol and label match the anchor
            // entry at position 27.
            property = new DefProperty(TortetraSymbolsDef.P_SC_ANCHOR_PROP, "_SC_ANCHOR_", index++, DefProperty.PropType.REF);
            property.setReferece(new DefRef(TortetraSymbolsDef.CONTAINER_BOLTARRAY, "SteelConnection.EP_BoltsArray.1"));
            property.flag = 0x00020000; // New Node
            table.addPropertie(property);

            #endregion

            // The table joins the container only after all properties are on it. The container
            // then joins the project behind any containers added earlier.
            container.addTable(table);

            this.m_defProject.addContainer(container);
        }
        #endregion

        /// <summary>
        /// Export constructor. The XML declaration is added before createDefProject runs, and
        /// writeDefProject appends its root later, so the declaration comes first in the document.
        /// The declaration gives the header name of UTF-16.
        /// </summary>
        public DefParser(ProjectInfo _project, ExportMgr.ActionType _action)
        {
            this.m_defProject = new DefProject();
            this.m_defDoc = new XmlDocument();
            this.m_defDoc.AppendChild(this.m_defDoc.CreateXmlDeclaration("1.0", Encoding.Unicode.HeaderName, null));
            this.m_action = _action;
            this.createDefProject(_project);
        }

        /// <summary>
        /// Import constructor. m_defDoc stays null until readDef assigns a document, so
        /// writeDefProject cannot run on an instance built this way before that.
        /// </summary>
        public DefParser()
        {
            this.m_defProject = new DefProject();
            this.m_defDoc = null;
        }

        /// <summary>
        /// Returns whatever document is currently held: the one built by the export constructor,
        /// the one passed to readDef, or null.
        /// </summary>
        public XmlDocument defDocument{get{return this.m_defDoc;}}

        /// <summary>
        /// The parser keeps a reference to the caller's document rather than a copy. The root-tag
        /// check sits outside any try, while each container is read inside one. A container whose
        /// reader throws is left out, and reading goes on with its siblings.
        /// </summary>
        protected void readDef(XmlDocument _defDoc)
        {
            this.m_defDoc = _defDoc;
            XmlElement elementRoot = this.m_defDoc.DocumentElement;
            XmlNodeList elementList = elementRoot.ChildNodes;
            DBC.DBCCond.Invariant(elementRoot.Name == "def_project", "Invalid tag");

            // Comments, text and other nodes that are not elements come back null from the cast.
            // They are skipped along with any element not named def_container.
            for (int i = 0; i < elementList.Count; i++)
            {
                XmlElement element = elementList[i] as XmlElement;
                if (element != null && element.Name == "def_container")
                {
                    try
                    {
                        DefContainer container = this.readDefContainer(element);
                        this.m_defProject.addContainer(container);
                    }catch(Exception){}
                }
            }
        }

        /// <summary>
        /// XmlElement.GetAttribute returns an empty string for a missing attribute. A missing id or
        /// clsid therefore makes new Guid throw a FormatException, and readDef then skips this
        /// whole container.
        /// </summary>
        private DefContainer readDefContainer(XmlElement _root)
        {
            DBC.DBCCond.Invariant(_root.Name == "def_container", "Invalid tag");

            DefContainer container = null;
            String guid = null;
            String clsid = null;
            bool lib = false;
            bool hetero = false;

            guid = _root.GetAttribute("id");
            clsid = _root.GetAttribute("clsid");
            // Only the exact lowercase string yes counts as true. Values such as Yes or no, or a
            // missing attribute, give false.
            lib = _root.GetAttribute("library") == "yes" ? true : false;
            hetero = _root.GetAttribute("hetero") == "yes" ? true : false;

            // The constructor takes hetero before library, which is the reverse of the order in
            // which the attributes were read.
            container = new DefContainer(new Guid(guid), new Guid(clsid), hetero, lib);

            // Tables whose reader throws are dropped one by one. A container can come back with no
            // tables and is still returned.
            XmlNodeList nodeList = _root.ChildNodes;
            for (int i=0; i<nodeList.Count; i++)
            {
                XmlElement element = nodeList[i] as XmlElement;
                if (element != null && element.Name == "def_table")
                {
                    try
                    {
                        DefTable table = this.readDefTable(element);
                        container.addTable(table);
                    }
                    catch (Exception) { }
                }
            }
            return container;
        }

        /// <summary>
        /// Enum.Parse is called with ignoreCase true, so "Vertical" and "vertical" both parse. An
        /// empty or unknown type throws, and readDefContainer then skips the table.
        /// </summary>
        private DefTable readDefTable(XmlElement _root)
        {
            DBC.DBCCond.Invariant(_root.Name == "def_table", "Invalid tag");

            DefTable table = null;
            String guid = null;
            String name = null;
            String clsid = null;
            String progid = null;
            String type = null;

            guid = _root.GetAttribute("id");
            name = _root.GetAttribute("name");
            clsid = _root.GetAttribute("clsid");
            progid = _root.GetAttribute("progid");
            type = _root.GetAttribute("type");

            DefBaseTable.TableType tableType = (DefBaseTable.TableType)Enum.Parse(typeof(DefBaseTable.TableType), type, true);

            // The five-argument constructor takes the progid before the name, while the attributes
            // were read with name before progid.
            table = new DefTable(new Guid(guid), new Guid(clsid), progid, name, tableType);

            XmlNodeList nodeList = _root.ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement element = nodeList[i] as XmlElement;
                if (element != null && element.Name == "def_property")
                {
                    try
                    {
                        DefProperty property = this.readDefProperty(element);
                        table.addPropertie(property);
                    }
                    catch (Exception) { }
                }
            }
            return table;
        }

        /// <summary>
        /// Rebuilds one property from its attributes; the parse calls below throw on bad input. A
        /// missing or empty x makes Convert.ToUInt32 throw a FormatException, and a negative one
        /// such as "-1" throws an OverflowException. Either way the caller drops the property.
        /// </summary>
        private DefProperty readDefProperty(XmlElement _root)
        {
            DBC.DBCCond.Invariant(_root.Name == "def_property", "Invalid tag");

            DefProperty property = null;
            String guid = null;
            String name = null;
            String type = null;
            uint x = 0;
            int flag = 0;
            bool bReadOnly = false;

            guid = _root.GetAttribute("id");
            name = _root.GetAttribute("name");
            type = _root.GetAttribute("type");
            x = Convert.ToUInt32(_root.GetAttribute("x"));
            String flagStr = _root.GetAttribute("flag");
            // The flag attribute is optional. When it is absent or empty, flag stays 0 instead of
            // failing the parse.
            if (flagStr.Length > 0)
                flag = Convert.ToInt32(flagStr);
            bReadOnly = _root.GetAttribute("readonly") == "yes" ? true : false;
            
            // The type is parsed case-insensitively, like the table type. For example, "ref" and
            // "REF" both give PropType.REF.
            DefProperty.PropType propType = (DefProperty.PropType)Enum.Parse(typeof(DefProperty.PropType), type, true);

            property = new DefProperty(new Guid(guid), name, x, propType);
            property.flag = flag;
            property.readOnly = bReadOnly;

            // Only the first child node is used. If that node is not an element, childNode is
            // null, and the TABLE or REF reader throws on it, so the caller drops this property.
            if (_root.HasChildNodes)
            {
                XmlElement childNode = _root.FirstChild as XmlElement;

                switch (propType)
                {
                    case DefProperty.PropType.TABLE:
                        {
                            // readDefSubTable calls back into readDefProperty for its own
                            // properties, so nested TABLE properties are read recursively to any
                            // depth.
                            DefSubTable subTable = this.readDefSubTable(childNode);
                            property.setSubtTable(subTable);
                        }
                        break;
                    // Children of ENUM properties are not read, and no DefEnum is set here.
                    case DefProperty.PropType.ENUM:
                        break;
                    case DefProperty.PropType.REF:
                        {
                            DefRef defRef = this.readDefRef(childNode);
                            property.setReferece(defRef);
                        }
                        break;
                    default:
                        break;
                }
            }
            return property;
        }

        /// <summary>
        /// Builds the reference from the id attribute parsed as a Guid and from progid. A missing
        /// id throws, which drops the owning property.
        /// </summary>
        private DefRef readDefRef(XmlElement _root)
        {
            DBC.DBCCond.Invariant(_root.Name == "def_ref", "Invalid tag");

            String progid = _root.GetAttribute("progid");
            DefRef defRef = new DefRef(new Guid(_root.GetAttribute("id")), progid);
            return defRef;
        }

        /// <summary>
        /// size goes through Convert.ToInt32, so an empty or non-numeric value throws and the
        /// owning property is dropped. The layout type is parsed case-insensitively, as in
        /// readDefTable.
        /// </summary>
        private DefSubTable readDefSubTable(XmlElement _root)
        {
            DBC.DBCCond.Invariant(_root.Name == "def_subtable", "Invalid tag");

            DefSubTable subTable = null;
            String type = _root.GetAttribute("type");
            int size = Convert.ToInt32(_root.GetAttribute("size"));

            subTable = new DefSubTable((DefBaseTable.TableType)Enum.Parse(typeof(DefBaseTable.TableType), type, true), size);

            // Same loop as in readDefTable: each def_property child is read on its own, and one
            // that fails is left out without stopping the others.
            XmlNodeList nodeList = _root.ChildNodes;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlElement element = nodeList[i] as XmlElement;
                if (element != null && element.Name == "def_property")
                {
                    try
                    {
                        DefProperty property = this.readDefProperty(element);
                        subTable.addPropertie(property);
                    }
                    catch (Exception) { }
                }
            }
            return subTable;
        }
        
        /// <summary>
        /// m_defDoc must be set and must not already have a root element. XmlDocument allows only
        /// one document element, so calling this twice, or after readDef, makes AppendChild throw.
        /// </summary>
        protected void writeDefProject()
        {
            XmlElement element_root = this.m_defDoc.CreateElement("def_project");
            // Sets a default namespace attribute on the root element.
            element_root.SetAttribute("xmlns", "http://www.vendor.example");

            // Containers are written in project index order, so the output keeps the order in
            // which they were added. writeDefContainer receives the root as the parent for each
            // container.
            for (int i = 0; i < this.m_defProject.getCount(); i++)
            {
                this.writeDefContainer(this.m_defProject.getContainerByIndex(i), element_root);
            }

            // The root goes into the document only after all containers have been written under
            // it.
            this.m_defDoc.AppendChild(element_root);
        }
    }
}

/*
 * Reads storeys, support conditions, node-based polylines and loops, member reference lists,
 * cross-section spans and haunch parameters from XML into the model held in m_data. Each property
 * element is named "p" plus an index, which the DefTable or DefSubTable turns into a property id
 * that picks the branch to run. Numbers go through parseDoubleString, and angle strings go through
 * converAngleToDouble. Names in storey references, geometry rows and spans are resolved against
 * nodes, members and cross sections already in m_data, so those must be read before these methods
 * run.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
using static WELBENEX.Structure.AddData.ArbitraryProfile;
using static WELBENEX.Structure.AddData.Haunch;

namespace WELBENEX.Export
{
    internal sealed partial class DataParser: DefParser
    {
        /// <summary>
        /// Builds one Storey from an "obj" element and appends it to m_data.storey. It makes two
        /// passes over the children. The first pass gets the name, which the Storey constructor
        /// needs, and the reference sub-table. The second pass fills the level and flag properties
        /// on the Storey that now exists. The Require on the definition only checks that a name
        /// property is defined. If an object has no name element, a Storey named null is still
        /// built.
        /// </summary>
        private void readStoreys(XmlElement _src, DefTable _def)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            
            // Starts empty, so a storey without a reference sub-table ends up with no members.
            string name = null;
            List<CommonRef> references = new List<CommonRef>();
            foreach (var node in _src.ChildNodes)
            {
                XmlElement propElem = node as XmlElement;
                if (propElem != null)
                {
                    // Property elements are named like "p12". Dropping the first character leaves
                    // "12", which is the property's position in the table definition.
                    int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                    DefProperty property = _def.getPropByIndex(propNamePos);
                    if (property.id == TortetraSymbolsDef.NAME_PROP)
                    {
                        name = propElem.GetAttribute("v");
                    }
                    //Members comprising a Building Storey
                    else if (property.id == TortetraSymbolsDef.P_ST_REFSUBTABLE_PROP)
                    {
                        // Uses the variant that can derive a type GUID from a type name, so
                        // references are dropped here only when neither source gives a GUID.
                        references = parseReferenceTable2(propElem, property.subTable);
                    }
                }
            }

            // Each reference is resolved by name in the container that matches its type GUID:
            // beams, slabs, openings or sub-regions. Those containers must already be filled.
            Storey storeyArt = new Storey(name);
            foreach (CommonRef reference in references)
            {
                LogDefs.logger.Debug(reference.name);
                DsEntity dsEntity = null;
                if (reference.guid == TortetraSymbolsDef.CONTAINER_BEAM)
                {
                    dsEntity = m_data.findBeamByName(reference.name);
                }
                else if (reference.guid == TortetraSymbolsDef.CONTAINER_SURFACE)
                {
                    dsEntity = m_data.findSlabByName(reference.name);
                }
                else if (reference.guid == TortetraSymbolsDef.CONTAINER_OPENING)
                {
                    dsEntity = m_data.findOpeningByName(reference.name);
                }
                else if (reference.guid == TortetraSymbolsDef.CONTAINER_SUBREGION)
                {
                    dsEntity = m_data.findSubRegionByName(reference.name);
                }
                else
                {
                    // A reference whose GUID matches none of the four containers is skipped, not
                    // treated as an error.
                    continue;
                }

                // A known container type whose name is not found stops parsing through the
                // contract check, so the storey never holds null members.
                DBCCond.Invariant(dsEntity != null, "Reference to object must be valid");
                
                storeyArt.references.Add(dsEntity);
            }

            //Read storey properties
            foreach (var node in _src.ChildNodes)
            {
                // The second pass sets only the properties it recognizes. Any property missing
                // from the XML keeps the Storey's own default.
                XmlElement propElem = node as XmlElement;
                if (propElem != null)
                {
                    int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                    DefProperty property = _def.getPropByIndex(propNamePos);

                    //Projection depth, level
                    if (property.id == TortetraSymbolsDef.P_ST_ZBOTTOM_PROP)
                    {
                        storeyArt.zBottom = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Floor level
                    else if (property.id == TortetraSymbolsDef.P_ST_HFL_PROP)
                    {
                        storeyArt.hFl = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Floor level based to
                    else if (property.id == TortetraSymbolsDef.P_ST_ALLOCATIONTYPE_PROP)
                    {
                        // The byte is cast straight to the enum with no range check, so an unknown
                        // number is stored as an unnamed enum value.
                        storeyArt.allocationType = (Storey.StAllocationType)Convert.ToByte(propElem.GetAttribute("v"));
                    }
                    //Incorp. members of above story
                    else if (property.id == TortetraSymbolsDef.P_ST_INCLUDEONTOP_PROP)
                    {
                        // Only the exact text "1" means true. Any other value gives false, as do
                        // the two flags that follow.
                        storeyArt.includeMembersTop = propElem.GetAttribute("v") == "1";
                    }
                    //Incorp. members of bottom story
                    else if (property.id == TortetraSymbolsDef.P_ST_INCLUDEONBOTTOM_PROP)
                    {
                        storeyArt.includeMembersBottom = propElem.GetAttribute("v") == "1";
                    }
                    //The currently used activity
                    else if (property.id == TortetraSymbolsDef.P_ST_CURRENT_ACTIVITY_PROP)
                    {
                        storeyArt.currentUsedActivity = propElem.GetAttribute("v") == "1";
                    }
                }
            }

            // The storey is appended even when it has no references.
            m_data.storey.Add(storeyArt);
        }

        /// <summary>
        /// Fills the six support directions, one type and one value per axis, into the caller's
        /// _dst. Because _dst is passed by ref, the assignments land in the caller's variable.
        /// Properties absent from the element leave the matching fields as they were. Unlike the
        /// storey flags, the type values are parsed as bytes with m_numFormat before the cast to
        /// SupportForceType.
        /// </summary>
        private void readSupportImpl(XmlElement _src, DefTable _def, ref SupportImpl _dst)
        {
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            foreach (var node in _src.ChildNodes)
            {
                XmlElement propElem = node as XmlElement;
                if (propElem != null)
                {
                    // The index is taken from the element name in the same way as for storeys, for
                    // example "p3" gives 3.
                    int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                    DefProperty property = _def.getPropByIndex(propNamePos);
                    //Type FX
                    if (property.id == TortetraSymbolsDef.P_ESA_TYPEFX_PROP)
                    {
                        // The byte goes to SupportForceType without validation. The same pattern
                        // repeats for the Y, Z and rotation types below.
                        byte retVale = Convert.ToByte(propElem.GetAttribute("v"), m_numFormat); 
                        _dst.xType = (SupportForceType)retVale;
                    }
                    //X - folder force
                    else if (property.id == TortetraSymbolsDef.P_ESA_FX_PROP)
                    {
                        _dst.x = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Type FY
                    else if (property.id == TortetraSymbolsDef.P_ESA_TYPEFY_PROP)
                    {
                        byte vale = Convert.ToByte(propElem.GetAttribute("v"), m_numFormat);
                        _dst.yType = (SupportForceType)vale;
                    }
                    //Y - folder force
                    else if (property.id == TortetraSymbolsDef.P_ESA_FY_PROP)
                    {
                        _dst.y = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Type Z folded
                    else if (property.id == TortetraSymbolsDef.P_ESA_TYPEFZ_PROP)
                    {
                        byte vale = Convert.ToByte(propElem.GetAttribute("v"), m_numFormat);
                        _dst.zType = (SupportForceType)vale;
                    }
                    //Folder force Z
                    else if (property.id == TortetraSymbolsDef.P_ESA_FZ_PROP)
                    {
                        _dst.z = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Type RX
                    else if (property.id == TortetraSymbolsDef.P_ESA_TYPERX_PROP)
                    {
                        byte vale = Convert.ToByte(propElem.GetAttribute("v"), m_numFormat);
                        _dst.rxType = (SupportForceType)vale;
                    }
                    //RX - force
                    else if (property.id == TortetraSymbolsDef.P_ESA_RX_PROP)
                    {
                        _dst.rx = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Type RY
                    else if (property.id == TortetraSymbolsDef.P_ESA_TYPERY_PROP)
                    {
                        byte vale = Convert.ToByte(propElem.GetAttribute("v"), m_numFormat);
                        _dst.ryType = (SupportForceType)vale;
                    }
                    //RY - force
                    else if (property.id == TortetraSymbolsDef.P_ESA_RY_PROP)
                    {
                        _dst.ry = parseDoubleString(propElem.GetAttribute("v"));
                    }
                    //Type RZ
                    else if (property.id == TortetraSymbolsDef.P_ESA_TYPERZ_PROP)
                    {
                        byte vale = Convert.ToByte(propElem.GetAttribute("v"), m_numFormat);
                        _dst.rzType = (SupportForceType)vale;
                    }
                    //RZ - force
                    else if (property.id == TortetraSymbolsDef.P_ESA_RZ_PROP)
                    {
                        _dst.rz = parseDoubleString(propElem.GetAttribute("v"));
                    }
                }
            }
        }

        /// <summary>
        /// Turns the rows of a geometry sub-table into a Polyline. Each row holds a node reference
        /// and may hold an edge type. Nodes are added in row order. An edge is added only when its
        /// row has an edge property, so the two lists can differ in length. Each edge points to the
        /// node read from the same row.
        /// </summary>
        private Polyline readGeometrySubTabel(Shape _shape, XmlElement _src, DefSubTable _def)
        {
            List<Node> nodes = new List<Node>();
            List<Edge> edges = new List<Edge>();

            foreach (var node in _src.ChildNodes)
            {
                XmlElement rowElem = node as XmlElement;
                if (rowElem != null)
                {
                    if (rowElem.Name == "row")
                    {
                        //read a reference to node
                        string indexer = "tortetra:p" + _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_NODEREF_PROP);

                        // The XPath "tortetra:p<order>" is resolved through m_namespaceMgr. If the
                        // sub-table does not define the property, the order is -1 and the path
                        // matches nothing, so the row is skipped.
                        XmlElement elem = rowElem.SelectSingleNode(indexer, m_namespaceMgr) as XmlElement;
                        if (elem != null)
                        {
                            String nodeName = elem.GetAttribute("n");

                            // The node is matched by its "n" attribute using a linear scan of
                            // m_data.nodes. The first node with an equal name wins, so duplicate
                            // names resolve to the earliest one.
                            Node exNode = null; //find a node in container of external data of tortetra
                            for (int i = 0; i < m_data.nodes.Count; ++i)
                            {
                                if (m_data.nodes[i].name == nodeName)
                                {
                                    exNode = m_data.nodes[i];
                                    break;
                                }
                            }

                            // A name with no matching node stops parsing here, so a polyline never
                            // contains null nodes.
                            DBCCond.Invariant(exNode != null, "Incorrect rference to node");
                            
                            nodes.Add(exNode);

                            //read an attribute to edge
                            indexer = "tortetra:p" + _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_EDGE_PROP);

                            XmlElement prop = rowElem.SelectSingleNode(indexer, m_namespaceMgr) as XmlElement;
                            if (prop != null)
                            {
                                // The edge type is the raw byte from "v" cast to Edge.EdgeType.
                                Edge edge = new Edge();
                                edge.point = exNode;
                                edge.type = (Edge.EdgeType)Convert.ToByte(prop.GetAttribute("v"));
                                edges.Add(edge);
                            }
                        }
                    }
                }
            }

            // An element with no "row" children gives a Polyline built from two empty lists.
            return new Polyline(nodes, edges);
        }

        /// <summary>
        /// Reads rows exactly as the polyline reader does, but builds a Loop and accepts only edge
        /// types that are not circular.
        /// </summary>
        private WELBENEX.Geometry.Loop readGeometryLoopSubTabel(XmlElement _src, DefSubTable _def)
        {
            List<Node> nodes = new List<Node>();
            List<Edge> edges = new List<Edge>();

            foreach (var node in _src.ChildNodes)
            {
                XmlElement rowElem = node as XmlElement;
                if (rowElem != null)
                {
                    if (rowElem.Name == "row")
                    {
                        //read a reference to node
                        string indexer = "tortetra:p" + _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_NODEREF_PROP);

                        XmlElement elem = rowElem.SelectSingleNode(indexer, m_namespaceMgr) as XmlElement;
                        if (elem != null)
                        {
                            String nodeName = elem.GetAttribute("n");

                            Node exNode = null; //find a node in container of external data of tortetra
                            for (int i = 0; i < m_data.nodes.Count; ++i)
                            {
                                if (m_data.nodes[i].name == nodeName)
                                {
                                    exNode = m_data.nodes[i];
                                    break;
                                }
                            }

                            DBCCond.Invariant(exNode != null, "Incorrect rference to node");

                            nodes.Add(exNode);

                            //read an attribute to edge
                            indexer = "tortetra:p" + _def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_EDGE_PROP);

                            XmlElement prop = rowElem.SelectSingleNode(indexer, m_namespaceMgr) as XmlElement;
                            if (prop != null)
                            {
                                Edge edge = new Edge();
                                edge.point = exNode;
                                edge.type = (Edge.EdgeType)Convert.ToByte(prop.GetAttribute("v"));
                                edges.Add(edge);

                                // The edge has already been added when this check fails, but the
                                // exception abandons both lists. One circular edge therefore makes
                                // the whole loop, and the parse, fail with DataParserException.
                                if (edge.type == Edge.EdgeType.Circle_arc || edge.type == Edge.EdgeType.Circle_by_3pts
                                    || edge.type == Edge.EdgeType.Circle_by_centre_and_vertex)
                                {
                                    throw new DataParserException("Unsupported type of edge");
                                }
                            }
                        }
                    }
                }
            }

            // Nodes and edges are handed over in row order, so the loop's vertex sequence follows
            // the XML order.
            return new WELBENEX.Geometry.Loop(nodes, edges);
        }


        /// <summary>
        /// Parses a rotation string into three angles. Each comma-separated token starts with the
        /// two-letter prefix Rx, Ry or Rz, followed by a number. The prefix match is
        /// case-sensitive. A token with an unknown prefix, or an axis that is not named, leaves
        /// that angle at zero. This reads back the "Rx..,Ry..,Rz.." text produced by
        /// converDoublesToAngle.
        /// </summary>
        private void converAngleToDouble(string _angle, out double _degX, out double _degY, out double _degZ)
        {
            DBCCond.Require(_angle != null, "Invalid string");
            DBCCond.Require(_angle.Length > 0, "Invalid string");
           
            _degX = 0;
            _degY = 0;
            _degZ = 0;
            
            //The string is Rz90 or RX30,Ry10,Rz90 or RX30,Ry10 or ERROR string: Rx180 (dll wrote this) 
            var colonPos = _angle.IndexOf(',');
            
            string val = null;
            if (colonPos == -1)
            {
                // With a single token, the first two characters are treated as the axis prefix.
                // For example, "Rz90" leaves "90", so _degZ is 90 and the other two stay 0 from
                // the reset above.
                val = _angle.Remove(0, 2);
                if (_angle.StartsWith("Rx"))
                {
                    _degX = parseDoubleString(val);
                }
                else if (_angle.StartsWith("Ry"))
                {
                    _degY = parseDoubleString(val);
                }
                else if (_angle.StartsWith("Rz"))
                {
                    _degZ = parseDoubleString(val);
                }
                return;
            }
            else
            {
                // colonPos marks where the current token ends. Each pass takes the text between
                // begPos and that comma.
                var begPos = 0;
                string name;
                do 
                {
                    name = _angle.Substring(begPos, colonPos - begPos);
                    val = name.Remove(0, 2);
                    if (name.StartsWith("Rx"))
                    {
                        _degX = parseDoubleString(val);
                    }
                    else if (name.StartsWith("Ry"))
                    {
                        _degY = parseDoubleString(val);
                    }
                    else if (name.StartsWith("Rz"))
                    {
                        _degZ = parseDoubleString(val);
                    }
                    // Worked trace for "Rx30,Ry10,Rz90", which has length 14. The first token is
                    // 0..4, "Rx30". The next comma is at 9, so "Ry10" is read. No comma follows,
                    // so the end becomes 14 and "Rz90" is read. begPos then becomes 15, which ends
                    // the loop.
                    begPos = colonPos + 1;
                    if (begPos < _angle.Length)
                    {
                        colonPos = _angle.IndexOf(',', colonPos + 1);
                        if (colonPos == -1)
                        {
                            // Treating the string end as a final comma lets the last token be cut
                            // with the same Substring call as the others.
                            colonPos = _angle.Length;
                        }
                    }
                } while (begPos <= _angle.Length);
            }
        }

        private string converDoublesToAngle(double _degX, double _degY, double _degZ)
        {
            // Writes all three axes, so converting (30, 0, 90) gives "Rx30,Ry0,Rz90". The numbers
            // are formatted with m_numFormat, the same format used when parsing them back.
            return String.Format(m_numFormat, "Rx{0},Ry{1},Rz{2}", _degX, _degY, _degZ);
        }

        /// <summary>
        /// Every comma becomes a dot before conversion with m_numFormat, so "2,5" and "2.5" are
        /// read the same way. A comma can therefore only act as a decimal mark, never as a group
        /// separator.
        /// </summary>
        private double parseDoubleString(string _value)
        {
            return Convert.ToDouble(_value.Replace(",", "."), m_numFormat);
        }

        /// <summary>
        /// Reads each "row" of a member reference sub-table into a CommonRef. The type is kept as
        /// the raw "v" text, with no GUID derivation. Rows without a member name stop parsing.
        /// </summary>
        private List<CommonRef> parseReferenceTable(XmlElement _root, DefSubTable _subTable)
        {
            List<CommonRef> references = new List<CommonRef>();
            foreach (XmlNode node in _root.ChildNodes)
            {
                if (node.Name == "row")
                {
                    string memberType = null;
                    string memberTypeName = null;
                    // The id stays 0 when a row has no id property.
                    int memberId = 0;
                    string memberName = null;

                    foreach (var propNode in node.ChildNodes)
                    {
                        XmlElement propElem = propNode as XmlElement;
                        if (propElem != null)
                        {
                            // Rows are matched against the sub-table definition, not the outer
                            // table. The "p" index is relative to the sub-table's own property
                            // order.
                            int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                            DefProperty property = _subTable.getPropByIndex(propNamePos);
                            if (property.id == TortetraSymbolsDef.P_MEMBERTYPE_PROP)
                            {
                                memberType = propElem.GetAttribute("v");
                            }
                            else if (property.id == TortetraSymbolsDef.P_MEMBERTYPENAME_PROP)
                            {
                                memberTypeName = propElem.GetAttribute("v");
                            }
                            else if (property.id == TortetraSymbolsDef.P_MEMBERID_PROP)
                            {
                                memberId = Convert.ToInt32(propElem.GetAttribute("v"));
                            }
                            else if (property.id == TortetraSymbolsDef.P_MEMBERNAME_PROP)
                            {
                                memberName = propElem.GetAttribute("v");
                            }
                            else
                            {
                                // Unrecognized properties are logged with the GUID in braced form
                                // and otherwise ignored, so they do not stop the row.
                                LogDefs.logger.Info("Unsupported propertie" + property.id.ToString("B"));
                            }
                        }
                    }
                        // Only the name is mandatory here. The type, type name and id may still be
                        // null or 0 in the stored reference.
                        DBCCond.Require(memberName != null, "Name must be valid");
                        references.Add(new CommonRef(memberType, memberTypeName, memberId, memberName));   
                }
            }

            return references;
        }

        /// <summary>
        /// Reads the reference rows used by storeys. The type GUID comes from the row's type
        /// property if present; otherwise it is derived from the referenced object's type name via
        /// convertProgIdToGuid. Rows where neither source gives a GUID are silently dropped, not
        /// rejected.
        /// </summary>
        private List<CommonRef> parseReferenceTable2(XmlElement _root, DefSubTable _subTable)
        {
            List<CommonRef> references = new List<CommonRef>();
            foreach (XmlNode node in _root.ChildNodes)
            {
                if (node.Name == "row")
                {
                    string guidType = null;
                    string memberTypeName = null;
                    int memberId = 0;
                    string memberName = null;

                    foreach (var propNode in node.ChildNodes)
                    {
                        XmlElement propElem = propNode as XmlElement;
                        if (propElem != null)
                        {
                            int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                            DefProperty property = _subTable.getPropByIndex(propNamePos);
                            if (property.id == TortetraSymbolsDef.P_REFT_TYPE_PROP)
                            {
                                guidType = propElem.GetAttribute("v");
                            }
                            else if (property.id == TortetraSymbolsDef.P_REFT_REF_PROP)
                            {
                                // For this property the type name is taken from the "n" attribute,
                                // not from "v".
                                memberTypeName = propElem.GetAttribute("n");
                                int pos =  Convert.ToInt32(propElem.GetAttribute("i"));
                                
                            }
                            else if (property.id == TortetraSymbolsDef.P_REFT_ID_PROP)
                            {
                                memberId = Convert.ToInt32(propElem.GetAttribute("v"));
                            }
                            else if (property.id == TortetraSymbolsDef.P_REFT_NAME_PROP)
                            {
                                memberName = propElem.GetAttribute("v");
                            }
                            else
                            {
                                LogDefs.logger.Info("Unsupported propertie" + property.id.ToString("B"));
                            }
                        }
                    }
                    // The || short-circuits, so the type name is mapped only when no explicit GUID
                    // was read. An explicit GUID always wins over the mapping.
                    if (guidType != null || convertProgIdToGuid(memberTypeName, ref guidType))
                    {
                        // Once a row is accepted, all three fields must be present. A mapped GUID
                        // with no member name still stops parsing.
                        DBCCond.Require(guidType != null, "Guid must be valid");
                        DBCCond.Require(memberTypeName != null, "Type must be valid");
                        DBCCond.Require(memberName != null, "Name must be valid");
                        references.Add(new CommonRef(guidType, memberTypeName, memberId, memberName));   
                    }
                }
            }

            return references;
        }

        /// <summary>
        /// Maps four fixed type names to the braced string form of the beam, surface, opening and
        /// sub-region container GUIDs. These are the same GUIDs readStoreys uses to pick the lookup
        /// container.
        /// </summary>
        private bool convertProgIdToGuid(string type, ref string guid)
        {
            bool valid = true;
            if (type == "EP_DSG_Elements.EP_Beam.1")
            {
                guid = TortetraSymbolsDef.CONTAINER_BEAM.ToString("B");
            }
            else if (type == "EP_DSG_Elements.EP_Plane.1")
            {
                guid = TortetraSymbolsDef.CONTAINER_SURFACE.ToString("B");
            }
            else if (type == "EP_DSG_Elements.EP_OpenSlab.1")
            {
                guid = TortetraSymbolsDef.CONTAINER_OPENING.ToString("B");
            }
            else if (type == "EP_DSG_Elements.EP_SubSlab.1")
            {
                guid = TortetraSymbolsDef.CONTAINER_SUBREGION.ToString("B");
            }
            else
            {
                // For an unknown name, guid is left untouched and false is returned, so the caller
                // drops the row.
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// Builds one Span per row of a cross-section span sub-table. Length, section kind, start
        /// and end sections, and alignment are read from the row. Any property the row lacks keeps
        /// the default set below.
        /// </summary>
        private List<Span> parseSpanTable(XmlElement _root, DefSubTable _subTable)
        {
            List<WELBENEX.Structure.AddData.ArbitraryProfile.Span> spans = new List<Span>();
            foreach (XmlNode node in _root.ChildNodes)
            {
                if (node.Name == "row")
                {
                    // Defaults are length 0, a prismatic section and the default alignment.
                    double length = 0;
                    CssTypeExp cssTypeExp = CssTypeExp.prismatic;
                    Alignment alignment = Alignment.Default;
                    CrossSection xsStart = null;
                    CrossSection xsEnd = null;

                    foreach (var propNode in node.ChildNodes)
                    {
                        XmlElement propElem = propNode as XmlElement;
                        if (propElem != null)
                        {
                            int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                            DefProperty property = _subTable.getPropByIndex(propNamePos);
                            if (property.id == TortetraSymbolsDef.P_LENGTH_PROP)
                            {
                                length = parseDoubleString(propElem.GetAttribute("v"));
                            }
                            else if (property.id == TortetraSymbolsDef.P_CSSTYPE_PROP)
                            {
                                cssTypeExp = (CssTypeExp)Convert.ToByte(propElem.GetAttribute("v"));
                            }
                            else if (property.id == TortetraSymbolsDef.P_CSSREFSTART_PROP)
                            {
                                string name = propElem.GetAttribute("n");
                                // The reference text is expected to be the section name, a
                                // separator character and then "-", so "IPE200 - steel" gives
                                // "IPE200". A name with no '-', or one that starts with '-', is
                                // used whole.
                                if (name.IndexOf('-') > 0)
                                    name = name.Remove(name.IndexOf('-') - 1);
                                // The trimmed name must match a cross section already in m_data,
                                // or parsing stops.
                                xsStart = m_data.findCssByName(name);
                                DBCCond.Require(xsStart != null, "Cross section is not found");
                            }
                            else if (property.id == TortetraSymbolsDef.P_CSSREFEND_PROP)
                            {
                                string name = propElem.GetAttribute("n");
                                if (name.IndexOf('-') > 0)
                                    name = name.Remove(name.IndexOf('-') - 1);
                                xsEnd = m_data.findCssByName(name);
                                DBCCond.Require(xsEnd != null, "Cross section is not found");
                            }
                            else if (property.id == TortetraSymbolsDef.P_ALIGNMENT_PROP)
                            {
                                alignment = (Alignment)Convert.ToByte(propElem.GetAttribute("v"));
                            }
                            else
                            {
                                LogDefs.logger.Info("Unsupported propertie" + property.id.ToString("B"));
                            }
                        }
                    }

                    // A prismatic span uses only the start section, so any end section read from
                    // the row is not used. Other kinds pass both sections.
                    if (cssTypeExp == CssTypeExp.prismatic)
                    {
                        spans.Add(new WELBENEX.Structure.AddData.ArbitraryProfile.Span(xsStart, alignment, length));
                    }
                    else
                    {
                        spans.Add(new WELBENEX.Structure.AddData.ArbitraryProfile.Span(cssTypeExp, xsStart, xsEnd, alignment, length));
                    }
                }
            }

            return spans;
        }

        /// <summary>
        /// Reads haunch parameters as name and value pairs, one per row, in row order.
        /// </summary>
        private List<Param> parseHaunchParamTable(XmlElement _root, DefSubTable _subTable)
        {
            List<WELBENEX.Structure.AddData.Haunch.Param> haunchparams = new List<Param>();
            foreach (XmlNode node in _root.ChildNodes)
            {
                if (node.Name == "row")
                {
                    // A row missing either property still produces a Param, with an empty name or
                    // a value of 0.
                    string name = "";
                    double val = 0;

                    foreach (var propNode in node.ChildNodes)
                    {
                        XmlElement propElem = propNode as XmlElement;
                        if (propElem != null)
                        {
                            int propNamePos = Convert.ToInt32(propElem.Name.Remove(0, 1));
                            DefProperty property = _subTable.getPropByIndex(propNamePos);
                            if (property.id == TortetraSymbolsDef.P_ESA_SUB_NAME2_PROP)
                            {
                                name = propElem.GetAttribute("v");
                            }
                            else if (property.id == TortetraSymbolsDef.P_LDCCOEFICIENT_PROP)
                            {
                                val = parseDoubleString(propElem.GetAttribute("v"));
                            }
                            else
                            {
                                LogDefs.logger.Info("Unsupported propertie" + property.id.ToString("B"));
                            }
                        }
                    }
                    // No check for duplicate names is made, so repeated names produce repeated
                    // entries.
                    haunchparams.Add(new Param(name, val));
                }
            }

            return haunchparams;
        }
    }
}

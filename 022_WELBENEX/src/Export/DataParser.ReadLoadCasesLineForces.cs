/*
 * Builds load objects (load cases, load combinations, and line forces on slab edges, on free
 * polylines and on beams) from "obj" XML elements and appends each to a list on m_data. Each child
 * element of an object is named with one leading character followed by an index into the DefTable,
 * and the DefProperty at that index tells which field the child holds. Plain values come from the
 * child's "v" attribute, and references to other objects come from its "n" attribute. Most readers
 * make two passes over the children: the first collects the constructor arguments and checks them,
 * and the second sets optional fields on the built object. References are looked up by name in
 * m_data, so load groups, load cases, slabs, subregions, openings, internal edges and beams must
 * already be stored before the objects that refer to them are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WELBENEX.Tools.DBC;
using WELBENEX.Structure;
using WELBENEX.Geometry;
using log4net;
using WELBENEX.Tools.Logger;
using WELBENEX.Structure.Loads;
using WELBENEX.Structure.AddData;

namespace WELBENEX.Export
{
    sealed partial class DataParser : DefParser
    {
#region Containers
        #region Loads
            /// <summary>
            /// Reads one load case: its name, action type, load group and load type in a first
            /// pass, then its description, specification, duration and direction in a second pass.
            /// The result is appended to m_data.loadCases, where the combination and line-force
            /// readers later find it by name.
            /// </summary>
            private void readLoadCase(XmlElement _src, DefTable _def)
            {
                // These checks only confirm that the table defines the needed properties; a given
                // object may still lack a child for one of them, and then the defaults below
                // apply.
                DBCCond.Require(_src.Name == "obj", "Invalid tag");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_ACTIONTYPE_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADGROUPREF_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADTYPE_PROP) != -1, "Table didn't content nesesery property");              
                // If the object has no child for a property, these defaults stay in place:
                // Permanent action and Standard load type. The name and group have no defaults and
                // are checked after the loop.
                string name = null;
                ActionType action = ActionType.Permanent;
                LoadGroup group = null;
                LoadType loadType = LoadType.Standard;         

                // First pass: only children whose property id matches one of the four below are
                // used, and any other child is skipped here. Child order does not matter, because
                // the adjustment to the load type waits until after the loop.
                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        // An element named, for example, "p12" loses its first character and gives
                        // index 12. A remainder that is not an integer makes Convert.ToInt32 throw
                        // a FormatException.
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.NAME_PROP)
                        {
                            name = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_ACTIONTYPE_PROP)
                        {
                            // The byte is cast to the enum without checking that it names a
                            // defined member. An empty or missing "v" attribute makes
                            // Convert.ToByte throw a FormatException, and a value above 255 throws
                            // an OverflowException.
                            action = (ActionType)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_LOADGROUPREF_PROP)
                        {
                            string groupName = element.GetAttribute("n");
                            // The group is looked up by the name in the "n" attribute, so the load
                            // group must already be in m_data. A lookup that finds nothing leaves
                            // group null, which the check after the loop catches.
                            group = m_data.findLoadGroupByName(groupName);
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_LOADTYPE_PROP)
                        {
                            loadType = (LoadType)Convert.ToByte(element.GetAttribute("v"));                           
                        }
                    }
                }
                // The name and group are checked only after every child has been seen, because
                // either may appear anywhere in the child list.
                DBCCond.Invariant(name != null, "Name must correct");
                DBCCond.Invariant(group != null, "LoadGroup must exist");
                // A variable case's load type is written one lower (DataParser.9); add it back.
                if (action == ActionType.Variable)
                {
                    // Adds one to the enum's underlying value, so a stored 2 becomes 3. This
                    // relies on both action and loadType being final, which is why it runs after
                    // the first loop.
                    loadType++;
                }
                

                // Only the required fields go into the constructor; the optional fields below are
                // assigned on the built object.
                LoadCase loadCase = new LoadCase(name, group, action, loadType, null);

                // Second pass over the same children, setting the optional fields. Properties that
                // the first pass already handled fall through every branch and are ignored here.
                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.P_DESCRIPTION_PROP)
                        {
                            loadCase.description = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_SPECIFICATIOIN_PROP)
                        {
                            // Written for variable load cases only; the others keep Standard.
                            loadCase.specification = (LoadSpecification)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_DURATION_PROP)
                        {
                            // The duration and the direction use the same byte-to-enum cast as the
                            // first pass and have the same failure cases.
                            loadCase.duration = (LoadDuration)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_DIRECTION_PROP)
                        {
                            loadCase.direction = (LoadCaseDirection)Convert.ToByte(element.GetAttribute("v"));
                        }
                    }
                }
                // object parsed and add to list of load cases
                m_data.loadCases.Add(loadCase);
            }

            /// <summary>
            /// Reads one load combination: its name, description, type and a nested table of rows,
            /// each pairing a load case with a coefficient. It needs only one pass, because every
            /// field is assigned straight onto the object, and the result goes to
            /// m_data.loadCombinations.
            /// </summary>
            private void readLoadCombination(XmlElement _src, DefTable _def)
            {
                // Only the name and the combination type are required in the table; the
                // description and the load-case table are optional.
                DBCCond.Require(_src.Name == "obj", "Invalid tag");                
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_LDCOMBTYPE_PROP) != -1, "Table didn't content nesesery property");              

                // Starts empty and is filled in place. The name is checked only at the end, so a
                // combination without a name fails after all of its rows have been added.
                LoadCombination loadCombination = new LoadCombination();                

                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.NAME_PROP)
                        {
                            loadCombination.name = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LCOMDESCRIPT_PROP)
                        {
                            loadCombination.description = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LDCOMBTYPE_PROP)
                        {
                            loadCombination.type = (CombinationType)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LDCOMBLC_PROP)
                        {
                            // The cells inside each row are indexed against the property's own
                            // sub-table, not against the outer DefTable.
                            DefSubTable subTable = prop.subTable;
                            foreach (XmlNode rowNode in element.ChildNodes)
                            {
                                // Only "row" and "h" children are handled. Any other child name,
                                // or a text node, matches neither branch and is skipped.
                                if (rowNode.Name == "row") // parse record
                                {
                                    // Reset for each row. A row without a coefficient cell adds
                                    // its load case with a coefficient of 0.
                                    double coeficient = 0;
                                    LoadCase loadCase = null;

                                    foreach (XmlNode cellNode in rowNode)
                                    {
                                        XmlElement cellElem = cellNode as XmlElement;
                                        if (cellElem != null)
                                        {
                                            int index = Convert.ToInt32(cellElem.Name.Remove(0, 1));
                                            DefProperty attribute = subTable.getPropByIndex(index);
                                            if (attribute.id == TortetraSymbolsDef.P_ESA_SUB_NAME2_PROP)
                                            {
                                                // The name cell in a row is not needed, because the
                                                // load case is resolved through the reference cell
                                                // instead.
                                                continue ;
                                            }
                                            else if (attribute.id == TortetraSymbolsDef.P_LDCCOEFICIENT_PROP)
                                            {
                                                coeficient = parseDoubleString(cellElem.GetAttribute("v"));
                                            }
                                            else if (attribute.id == TortetraSymbolsDef.P_LDCOMBLCREF_PROP)
                                            {
                                                string loadCaseName = cellElem.GetAttribute("n");
                                                // Load cases must already be in m_data, so load
                                                // cases have to be read before combinations. A name
                                                // that is not found leaves loadCase null.
                                                loadCase = m_data.findLoadCaseByName(loadCaseName);
                                            } // if attribute
                                        } // ifelem
                                    } // foreach cell

                                    // The check runs once per row, so a single unresolved
                                    // reference stops the combination. Rows already added stay on
                                    // the object, but the object is never appended to the list.
                                    DBCCond.Invariant(loadCase != null, "loadCase must exist");
                                    // Called once for each row. If the same load case appears in
                                    // several rows, each row is passed on, and addLoadCase decides
                                    // how to handle it.
                                    loadCombination.addLoadCase(loadCase, coeficient);
                                }
                                else if (rowNode.Name == "h") // parse table header
                                {
                                    // Header rows describe the columns and hold no data.
                                    continue ;
                                }
                            } // foreach row                            
                        }                        
                    }
                }

                // object parsed and add to list of load combinations
                DBCCond.Invariant(loadCombination.name != null, "Name of combination must set.");
                // Appended only after the name check passes, so a combination without a name never
                // reaches the list.
                m_data.loadCombinations.Add(loadCombination);
            }

            /// <summary>
            /// Reads one line force applied to an edge of a slab, subregion, opening or internal
            /// edge. The edge's owner comes from a reference table and the edge itself from an
            /// index. The first pass resolves the references, the load case, the value and the edge
            /// index; the object is then built for the owner that was found, and a second pass sets
            /// its direction, distribution, positions and coordinate options.
            /// </summary>
            private void readLoadLineForceEdge(XmlElement _src, DefTable _def)
            {
                DBCCond.Require(_src.Name == "obj", "Invalid tag");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");             
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_EDGEIDX_PROP) != -1, "Table didn't content nesesery property");

                // All four possible owners start as null. After the loop at least one of them must
                // be set, and the choice between them is made in a fixed priority order below.
                string name = null;                
                LoadCase loadCase = null;
                double val = 0.0;
                Slab slab = null;
                SubRegion subRegion = null;
                Opening opening = null;
                InternalEdge internalEdge = null;
                uint lineNumber = 0;

                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.NAME_PROP)
                        {
                            name = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP)
                        {
                            // Each entry of the reference table carries a container guid and a
                            // name, and the guid selects which collection in m_data is searched.
                            List<CommonRef> table = parseReferenceTable(element, prop.subTable);
                            for (int i = 0; i < table.Count; ++i)
                                {
                                    // If the table holds several references, each one is resolved.
                                    // A later reference of the same kind overwrites an earlier
                                    // one, and references of different kinds are all kept until
                                    // the choice below.
                                    if (table[i].guid == TortetraSymbolsDef.CONTAINER_SURFACE)
                                    {
                                        slab = m_data.findSlabByName(table[i].name);
                                        // Unlike the load case lookup, a reference that names a
                                        // missing slab, subregion, opening or internal edge is
                                        // reported here with a DataParserException rather than
                                        // being left null.
                                        DBCCond.RequireEx(slab != null, new DataParserException("Referenced slab is not found"));
                                    }
                                    else if (table[i].guid == TortetraSymbolsDef.CONTAINER_SUBREGION)
                                    {
                                        subRegion = m_data.findSubRegionByName(table[i].name);
                                        DBCCond.RequireEx(subRegion != null, new DataParserException("Referenced subregion is not found"));
                                    }
                                    else if (table[i].guid == TortetraSymbolsDef.CONTAINER_OPENING)
                                    {
                                        opening = m_data.findOpeningByName(table[i].name);
                                        DBCCond.RequireEx(opening != null, new DataParserException("Referenced opening is not found"));
                                    }
                                    else if (table[i].guid == TortetraSymbolsDef.CONTAINER_INTERNALEDGE)
                                    {
                                        internalEdge = m_data.findIternalEdgeByName(table[i].name);
                                        DBCCond.RequireEx(internalEdge != null, new DataParserException("Referenced opening is not found"));
                                    }
                                    else
                                    {
                                        // An unknown container guid is logged, written in the
                                        // braced "B" format, and skipped. It does not stop
                                        // parsing, but if nothing else resolves, the check after
                                        // the loop fails.
                                        LogDefs.logger.Error("Invalid reference type " + table[i].guid.ToString("B"));
                                    }
                                }                                                       
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                        {
                            string loadCaseName = element.GetAttribute("n");
                            loadCase = m_data.findLoadCaseByName(loadCaseName);
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                        {
                            val = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_EDGEIDX_PROP)
                        {
                            // Unlike the other numeric reads, the edge index is parsed with the
                            // parser's m_numFormat provider. A negative or non-numeric value makes
                            // Convert.ToUInt32 throw.
                            lineNumber = Convert.ToUInt32(element.GetAttribute("v"), m_numFormat);
                        }
                    }
                }
                DBCCond.Invariant(name != null, "Name must be valid");
                DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
                // At least one owner must have resolved; which one is used is decided next.
                DBCCond.Invariant(slab != null || subRegion != null || opening != null || internalEdge != null, "Invalid reference");

                LineForceEdge loadData = null;

                // Priority is slab, then subregion, then opening, then internal edge. For example,
                // a table that references both a slab and an opening builds the load on the slab,
                // and the opening is ignored.
                if (slab != null)
                {
                    // Force Edge is applicable to slab                    
                    loadData = new LineForceEdge(name, slab, lineNumber, loadCase, val);
                }
                else if (subRegion != null)
                {
                    // Force Edge is applicable to subRegion
                    loadData = new LineForceEdge(name, subRegion, lineNumber, loadCase, val);
                }
                else if (opening != null)
                {
                    // Force Edge is applicable to opening
                    loadData = new LineForceEdge(name, opening, lineNumber, loadCase, val);
                }
                else if (internalEdge != null)
                {
                    // Force Edge is applicable to internal edge
                    loadData = new LineForceEdge(name, internalEdge, lineNumber, loadCase, val);
                }
                else
                {
                    // Reached only when all four owners are null, which is the same condition the
                    // check above tests.
                    throw new DbcException("Invalid reference");
                }

                // Second pass, setting the optional fields on the built edge load. Children
                // already used in the first pass match none of these branches.
                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                        {
                            loadData.direction = (Direction)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                        {
                            loadData.distribution = (Distribution)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                        {
                            // The second value, p2, is parsed the same way as the first value,
                            // val, but is optional. If it is absent, p2 keeps whatever value the
                            // constructor gave it.
                            loadData.p2 = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                        {
                            loadData.coordinateSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_POSITIONX1_PROP)
                        {
                            loadData.position1 = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_POSITIONX2_PROP)
                        {
                            loadData.position2 = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                        {
                            loadData.coorDefinition = (CoordinateDefinition)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                        {
                            loadData.origin = (Origin)Convert.ToByte(element.GetAttribute("v"));
                        }
                    }
                }
               
                // object parsed and add to list of line force edges
                m_data.loadLFE.Add(loadData);
            }

            /// <summary>
            /// Reads one line force defined by its own polyline geometry rather than by a
            /// structural member. The name, load case, value and geometry are required and go into
            /// the constructor. A second pass sets the optional fields, including validity limits
            /// and, when selection is used, the slabs the load is limited to. The result goes to
            /// m_data.loadLFF.
            /// </summary>
            private void readLoadLineForceFree(XmlElement _src, DefTable _def)
            {
                DBCCond.Require(_src.Name == "obj", "Invalid tag");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_LOAD_TBLGEO_PROP) != -1, "Table didn't content nesesery property");

                string name = null;
                LoadCase loadCase = null;
                double val = 0.0;
                // The geometry is built from a nested sub-table by readGeometryLoadSubTabel and
                // must be non-null before the object is built.
                Polyline geometry = null;

                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.NAME_PROP)
                        {
                            name = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                        {
                            string loadCaseName = element.GetAttribute("n");
                            // As elsewhere, a load case name that is not found leaves loadCase
                            // null, and the check after the loop then stops the read.
                            loadCase = m_data.findLoadCaseByName(loadCaseName);
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                        {
                            val = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOAD_TBLGEO_PROP)
                        {
                            geometry = readGeometryLoadSubTabel(element, prop.subTable);
                        }
                    }
                }

                DBCCond.Invariant(name != null, "Name must be valid");
                DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
                // All three checks must pass before construction, because the constructor takes
                // the load case and the geometry directly.
                DBCCond.Invariant(geometry != null, "Geometry must be valid");


                LineForceFree loadData = new LineForceFree(name, loadCase, val, geometry);

                // Second pass over the optional fields. Some branches depend on values set earlier
                // in this same loop, so the order of the children matters here.
                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                        {
                            loadData.direction = (Direction)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                        {
                            loadData.distribution = (Distribution)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                        {
                            loadData.p2 = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_VALIDITY_PROP)
                        {
                            loadData.validity = (Validity)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_VALIDITY_FROM_PROP)
                        {
                            // The validity bounds are parsed on their own. Nothing here relates
                            // them to the validity mode or checks that "from" is not greater than
                            // "to".
                            loadData.validityFrom = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_VALIDITY_TO_PROP)
                        {
                            loadData.validityTo = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOAD_SELECT_PROP)
                        {
                            // The select type set here decides whether the selected-objects branch
                            // below runs. That branch checks selectType in the same loop, so the
                            // select element must come before the selected-objects element in the
                            // child list; otherwise the branch sees the value the constructor set.
                            loadData.selectType = (SelectType)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_SYSTEM_LOAD_PROP)
                        {
                            loadData.coordinateSystem = (LoadCoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOCATION_PROP)
                        {
                            loadData.location = (Location)Convert.ToByte(element.GetAttribute("v"));                            
                        }
                        else if (prop.id == TortetraSymbolsDef.P_SELECTED_OBJ_PROP && loadData.selectType == SelectType.Select)
                        {
                            // Only slabs, identified by the surface container guid, are accepted.
                            // A slab name that is not found is reported, and other guids are
                            // logged and skipped.
                            Slab slab = null;
                            List<CommonRef> table = parseTableOfSelect(element, prop.subTable);
                            for (int i = 0; i < table.Count; ++i)
                            {
                                if (table[i].guid == TortetraSymbolsDef.CONTAINER_SURFACE)
                                {
                                    slab = m_data.findSlabByName(table[i].name);
                                    DBCCond.RequireEx(slab != null, new DataParserException("Referenced slab is not found"));
                                    // Each resolved slab is added in table order, so a table of
                                    // three surface references calls addSlab three times.
                                    loadData.addSlab(slab);
                                }
                                else
                                {
                                    LogDefs.logger.Error("Invalid reference type " + table[i].guid.ToString("B"));
                                }
                            }                            
                        }
                    }
                }                

                // object parsed and add to list of line force free
                m_data.loadLFF.Add(loadData);
            }          

            /// <summary>
            /// Reads one line force on a beam, taken from a reference table that must hold exactly
            /// one beam reference. The name, beam, load case and value go into the constructor, and
            /// a second pass sets the direction, distribution, angles, joint flag, coordinate
            /// options, positions and eccentricities. The result goes to m_data.loadLFL.
            /// </summary>
            private void readLoadLineForceLine(XmlElement _src, DefTable _def)
            {
                DBCCond.Require(_src.Name == "obj", "Invalid tag");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");                
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_REFTABLE_PROP) != -1, "Table didn't content nesesery property");                
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP) != -1, "Table didn't content nesesery property");
                DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_VALUEF_PROP) != -1, "Table didn't content nesesery property");

                string name = null;
                Beam beam = null;
                LoadCase loadCase = null;
                double val = 0.0;
                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.NAME_PROP)
                        {
                            name = element.GetAttribute("v");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_REFTABLE_PROP) 
                        {                            
                            // Unlike the edge reader, this one acts only on a table with exactly
                            // one entry. A table with zero or several entries leaves beam null,
                            // and the check after the loop then fails.
                            List<CommonRef> table = parseReferenceTable(element, prop.subTable);

                            // Expect only one reference
                            if (table.Count == 1)
                            {
                                if (table[0].guid == TortetraSymbolsDef.CONTAINER_BEAM)
                                {
                                    beam = m_data.findBeamByName(table[0].name);
                                    if (beam == null)
                                    {
                                        LogDefs.logger.Error("Referenced beam is not found");
                                        // A beam name that is not found ends the method early: it
                                        // logs an error and adds nothing to m_data. It does not go
                                        // on to the checks after the loop.
                                        return;
                                    }
                                }
                                else
                                {
                                    // A single reference that is not a beam is logged. Because
                                    // beam stays null, the check after the loop then stops the
                                    // read.
                                    LogDefs.logger.Error("Invalid reference type " + table[0].guid.ToString("B"));
                                }
                            }
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP)
                        {
                            string loadCaseName = element.GetAttribute("n");
                            loadCase = m_data.findLoadCaseByName(loadCaseName);
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_VALUEF_PROP)
                        {
                            val = parseDoubleString(element.GetAttribute("v"));
                        }
                    }
                }
                
                DBCCond.Invariant(name != null, "Name must be valid");                
                DBCCond.Invariant(loadCase != null, "LoadCase must be valid");
                // All three checks must pass before construction, because the constructor takes
                // the beam and the load case directly.
                DBCCond.Invariant(beam != null, "Beam must be valid");

                // The name loadCaseData stands for the beam line force built here, not for a load
                // case.
                LineForceLine loadCaseData = new LineForceLine(name, beam, loadCase, val);                         

                foreach (XmlNode xmlNode in _src.ChildNodes)
                {
                    XmlElement element = xmlNode as XmlElement;
                    if (element != null)
                    {
                        int propNumber = Convert.ToInt32(element.Name.Remove(0, 1));
                        DefProperty prop = _def.getPropByIndex(propNumber);
                        if (prop.id == TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP)
                        {
                            loadCaseData.direction = (Direction)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LBDISTRIBUTION_PROP)
                        {
                            loadCaseData.distribution = (Distribution)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_VALUEF2_PROP)
                        {
                            loadCaseData.p2 = parseDoubleString(element.GetAttribute("v"));
                        }                        
                        else if (prop.id == TortetraSymbolsDef.P_ANGLE_PROP)
                        {
                            string str = element.GetAttribute("v");
                            // An empty angle string skips the conversion, so the angles keep the
                            // values the constructor gave them.
                            if (str.Length > 0)
                            {                                
                                double angleX, angleY;
                                double angleZ = 0.0;
                                // converAngleToDouble splits the one string into three angles. Its
                                // out parameters are what get stored, so the starting value given
                                // to angleZ is overwritten.
                                converAngleToDouble(str, out angleX, out angleY, out angleZ);
                                loadCaseData.angleX = angleX;
                                loadCaseData.angleY = angleY;
                                loadCaseData.angleZ = angleZ;
                            }                            
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOADABOVE_JOINT_PROP)
                        {
                            // Only the exact string "1" gives true. Any other value, including an
                            // empty or missing attribute, gives false.
                            loadCaseData.loadAboveJoint = (element.GetAttribute("v") == "1");
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_SYSTEM_PROP)
                        {
                            loadCaseData.coorSystem = (CoordinateSystem)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOCATION_PROP)
                        {
                            loadCaseData.location = (Location)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_POSITIONX1_PROP)
                        {
                            loadCaseData.position1 = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_POSITIONX2_PROP)
                        {
                            loadCaseData.position2 = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ESA_COORDEFINE_PROP)
                        {
                            loadCaseData.coorDefinition = (CoordinateDefinition)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_ORIGIN_PROP)
                        {
                            loadCaseData.origin = (Origin)Convert.ToByte(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOAD_EY_PROP)
                        {
                            // The eccentricities in Y and Z are separate optional properties, each
                            // parsed as a double from its own "v" attribute.
                            loadCaseData.eccentricityY = parseDoubleString(element.GetAttribute("v"));
                        }
                        else if (prop.id == TortetraSymbolsDef.P_LOAD_EZ_PROP)
                        {
                            loadCaseData.eccentricityZ = parseDoubleString(element.GetAttribute("v"));
                        }
                    }
                }
                // Appended only after both passes have finished. The early return for a missing
                // beam skips this line, so no partial object is stored.
                m_data.loadLFL.Add(loadCaseData);
            }
        #endregion
#endregion
    }
}

/*
 * Builds and reads the XML exchange document held in m_doc. On the writing side, writeUcsContainer
 * adds a container with one table whose obj rows hold cells named p plus a column number. The
 * sub-table writers add row elements to an existing property element, and they name each cell from
 * the column order the sub-table definition gives for a property class id. On the reading side,
 * parsing starts at each top-level project element and reads its containers in document order.
 * Each container id is resolved through m_defProject to a class id, and that class id picks the
 * table reader; most table readers then check the table's class before passing every obj row to a
 * row reader. When all containers of one project have been read, generateReport runs.
 */
#region References
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;
using static WELBENEX.Structure.AddData.Haunch;
using static WELBENEX.Structure.AddData.Opening;
using WELBENEX.Tools;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;
using System.Timers;
using System.Text;
using System.Runtime.InteropServices;

#endregion
namespace WELBENEX.Export
{
    /// <summary>
    /// Class static: create DEF to be send to Tortetra
    /// </summary>
    internal sealed partial class DataParser : DefParser
    {
        /// <summary>
        /// Write UCS container 
        /// </summary>
        /// <param name="_src">Source container</param>
        /// <param name="_dst">Destination element</param>
        private void writeUcsContainer(DefContainer _src, XmlElement _dst)
        {
            // The container is appended directly under the destination, so the caller must pass
            // the project element. findInternalObjName later searches the path
            // project/container/table/obj, which is the layout produced here.
            DBCCond.Require(_dst.Name == "project",
                "invalid tag");

            //create container element
            XmlElement elemCont = m_doc.CreateElement("container");

            //create table
            XmlElement elemTable = m_doc.CreateElement("table");

            // Row and cell variables are reused across iterations, but each pass creates a fresh
            // element before filling it, so no element is shared between rows.
            XmlElement elemRow = null;
            XmlElement elemCell = null;

            //contenter attributes
            elemCont.SetAttribute("id", _src.id.ToString("B"));
            // The id above is written as a braced GUID by format "B". The reader side identifies a
            // container by resolving that id through m_defProject, not by reading this t value.
            elemCont.SetAttribute("t", _src.clsId.ToString());

            //get table from container
            DefTable dfElemTables = _src.getTableByIndex(0);

            //set attribut for table
            elemTable.SetAttribute("id", dfElemTables.id.ToString());
            // Only the first table of the source container is used. Its id and progId become the
            // table element's attributes, and its property list sets the columns of every row
            // written below.
            elemTable.SetAttribute("t", dfElemTables.progId);

            //loop on dataset
            for (int i = 0; i < m_data.ucs.Count; i++)
            {
                // Rows follow the order of m_data.ucs. With an empty list the table is still
                // written but holds no obj rows.
                UCS ucs = m_data.ucs[i];

                elemRow = m_doc.CreateElement("obj");

                //id of row is its index += 1
                int id = i + 1;
                // Ids are 1-based positions in the list: the first UCS gets id 1 and the third
                // gets id 3.
                elemRow.SetAttribute("id", id.ToString());
                // The nm attribute is what findInternalObjName matches on, so a UCS name can later
                // be turned back into this numeric id.
                elemRow.SetAttribute("nm", ucs.name);

                //loop in properties
                for (int j = 0; j < dfElemTables.getPropCount(); j++)
                {
                    // Columns are driven by the table definition, not by the UCS fields: each
                    // defined property yields exactly one cell, in definition order.
                    DefProperty dfProp = dfElemTables.getPropByIndex(j);

                    // no index must use the left table index  : p0 => 0 index+1, p1 => index 0+1
                    string name = string.Format("{0}{1:D}", "p", j);

                    // The cell name comes only from the position j ({1:D} prints it as a plain
                    // decimal), so the first defined property becomes p0 and the thirteenth
                    // becomes p12, whatever their property ids are.
                    elemCell = m_doc.CreateElement(name);

                    // The property id is compared against each known UCS property id in turn. A
                    // property that matches none of them still gets its cell, just without a v
                    // attribute.
                    if (TortetraSymbolsDef.NAME_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.name);
                    }
                    else if (TortetraSymbolsDef.P_UCS_X_PROP == dfProp.id)
                    {
                        // The origin coordinates are written with the default ToString of each
                        // component, one cell per axis.
                        elemCell.SetAttribute("v", ucs.orign.x.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Y_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.orign.y.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Z_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.orign.z.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_TYPE_PROP == dfProp.id)
                    {
                        // The UCS type is written as its numeric value by casting the enum to
                        // byte, not as its name.
                        elemCell.SetAttribute("v", ((byte)(ucs.type)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_X_X_PROP == dfProp.id)
                    {
                        // Three axis vectors follow, each written component by component, so a
                        // full UCS row can carry nine axis values besides the three origin values.
                        elemCell.SetAttribute("v", ucs.axesX.x.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_X_Y_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesX.y.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_X_Z_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesX.z.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Y_X_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesY.x.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Y_Y_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesY.y.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Y_Z_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesY.z.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Z_X_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesZ.x.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Z_Y_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesZ.y.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_Z_Z_PROP == dfProp.id)
                    {
                        elemCell.SetAttribute("v", ucs.axesZ.z.ToString());
                    }
                    else if (TortetraSymbolsDef.P_UCS_ROT_X_PROP == dfProp.id)
                    {
                        // Rotation values are written only for an angle-type UCS. For any other
                        // type the rotation cells are still appended, but empty, with no v
                        // attribute.
                        if (ucs.type == UcsType.angle)
                        {
                            elemCell.SetAttribute("v", ucs.rotationXAxes.ToString());
                        }
                    }
                    else if (TortetraSymbolsDef.P_UCS_ROT_Y_PROP == dfProp.id)
                    {
                        if (ucs.type == UcsType.angle)
                        {
                            elemCell.SetAttribute("v", ucs.rotationYAxes.ToString());
                        }
                    }
                    else if (TortetraSymbolsDef.P_UCS_ROT_Z_PROP == dfProp.id)
                    {
                        if (ucs.type == UcsType.angle)
                        {
                            elemCell.SetAttribute("v", ucs.rotationZAxes.ToString());
                        }
                    }

                    // The cell is appended whether or not a value was set, so every row has as
                    // many cells as the definition has properties.
                    elemRow.AppendChild(elemCell);
                }

                // A row is attached to the table only after all of its cells are filled.
                elemTable.AppendChild(elemRow);
            }

            // The table joins the container only after every row is built, and the container joins
            // the destination last. The new container therefore enters the document already
            // complete.
            elemCont.AppendChild(elemTable);

            // add container into destination element
            _dst.AppendChild(elemCont);
        }

        /// <summary>
        /// Write table for geometry data
        /// </summary>
        /// <param name="_prop">properties witch will contain the new table</param>
        /// <param name="_geometry">geometry datas</param>
        /// <param name="_dfProp">property which represent the subtable</param>
        private void writeTableOfGeomety(ref XmlElement _prop, Polyline _geometry, DefProperty _dfProp)
        {
            // Row ids restart at 0 for every sub-table written, unlike the 1-based obj ids of
            // writeUcsContainer.
            UInt32 objId = 0;
            XmlElement elemRow = null;
            XmlElement elemRowProp = null;
            // Both column names are resolved once before the loops. Each is "p" followed by the
            // order the sub-table definition gives for the node-reference and edge property class
            // ids, so the cells follow the definition's column layout.
            string propNameNode = "p" + _dfProp.subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_ESA_NODEREF_PROP).ToString();
            string propNameEdge = "p" + _dfProp.subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_ESA_EDGE_PROP).ToString();

            // Edges are walked in order and the points of each edge are visited in turn. Trace for
            // a polyline with edges A-B and B-C: edge 0 writes A (id 0) and skips B; edge 1 writes
            // B (id 1) and C (id 2). That gives three rows, with a junction point written once.
            for (int i = 0; i < _geometry.getEdgeCount(); i++)
            {
                Curve curve = _geometry.getCurve(i);
                for (int j = 0; j < curve.points.Count; j++)
                {
                    // A point becomes a row unless it is the last point of an edge that is not the
                    // final edge. On the final edge every point, including the end point, is
                    // written.
                    if (i == _geometry.getEdgeCount() - 1 || j != curve.points.Count - 1)
                    {
                        elemRow = m_doc.CreateElement("row");

                        // objId counts only rows actually written, so ids stay consecutive even
                        // when points are skipped.
                        elemRow.SetAttribute("id", objId.ToString());
                        objId++;

                        elemRowProp = m_doc.CreateElement(propNameNode);

                        // Each curve point is accessed as a Structure.Node to reach its index and
                        // name for the reference cell.
                        Structure.Node node = curve.points[j] as Structure.Node;
                        // For the UpdateSGB action only the node name (n) is written. Every other
                        // action also writes the node index (i).
                        if (m_action != ExportMgr.ActionType.UpdateSGB)
                        {
                            elemRowProp.SetAttribute("i", node.index.ToString());
                        }
                        elemRowProp.SetAttribute("n", node.name);

                        elemRow.AppendChild(elemRowProp);
                    }

                    // The edge type is attached to the row of the first point of each edge. In the
                    // A-B, B-C trace, row A carries edge 0's type and row B carries edge 1's type.
                    if (j == 0)
                    {
                        // add type curve only on first point of the edge
                        elemRowProp = m_doc.CreateElement(propNameEdge);
                        // The curve type is written as its numeric enum value through a byte cast.
                        elemRowProp.SetAttribute("v", ((byte)curve.type).ToString());
                        elemRow.AppendChild(elemRowProp);
                    }

                    // When a point was skipped, elemRow still refers to the previous row, which is
                    // already the last child of _prop. Appending a node that is already in the
                    // tree moves it, so appending it again leaves the order unchanged.
                    _prop.AppendChild(elemRow);
                }
            }
        }

        /// <summary>
        /// Write table for geometry data
        /// </summary>
        /// <param name="_prop">properties witch will contain the new table</param>
        /// <param name="_geometry">geometry datas</param>
        /// <param name="_dfProp">property which represent the subtable</param>
        private void writeLoopTableOfGeomety(ref XmlElement _prop, Loop _geometry, DefProperty _dfProp, bool _isClosedCurve)
        {
            // Row ids again start at 0 for this sub-table and count only written rows.
            UInt32 objId = 0;
            XmlElement elemRow = null;
            XmlElement elemRowProp = null;
            // Node-reference and edge-type column names are taken from the sub-table definition,
            // as in the polyline writer.
            string propNameNode = "p" + _dfProp.subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_ESA_NODEREF_PROP).ToString();
            string propNameEdge = "p" + _dfProp.subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_ESA_EDGE_PROP).ToString();

            // Curves of the loop are visited in the order getCurve returns them for indices 0 to
            // getCount() - 1.
            for (int i = 0; i < _geometry.getCount(); i++)
            {
                Curve curve = _geometry.getCurve(i);
                // j stops one short of the last point, so each curve contributes all of its points
                // except the last. For a loop of curves A-B, B-C, C-A this writes rows A, B and C
                // with ids 0, 1 and 2, and the start point A is not written a second time.
                for (int j = 0; j < curve.points.Count - 1; j++)
                {
                    // Because j never reaches points.Count - 1 inside this loop, this test holds
                    // for every visited point, and each visited point becomes a row.
                    if (i == _geometry.getCount() - 1 || j != curve.points.Count - 1)
                    {
                        elemRow = m_doc.CreateElement("row");

                        elemRow.SetAttribute("id", objId.ToString());
                        objId++;

                        // objId has already been incremented, so objId == 1 selects the first row
                        // written. Only that row carries the closed-curve flag with value 1, and
                        // the flag cell comes before the node-reference cell in that row.
                        if (objId == 1 && _isClosedCurve)
                        {
                            // The closed-curve column is looked up only when the flag is actually
                            // written.
                            string propNameClosed = "p" + _dfProp.subTable.getPropOrderByClsId(
                                TortetraSymbolsDef.P_ESA_CLOSEDCURVE_PROP).ToString();
                            elemRowProp = m_doc.CreateElement(propNameClosed);
                            elemRowProp.SetAttribute("v", "1");
                            elemRow.AppendChild(elemRowProp);
                        }

                        // write index and name of connector, if the index is define then the name is not usefull
                        elemRowProp = m_doc.CreateElement(propNameNode);

                        Structure.Node node = curve.points[j] as Structure.Node;
                        // Unlike the polyline writer, the node index is written for every action,
                        // together with the node name.
                        elemRowProp.SetAttribute("i", node.index.ToString());
                        elemRowProp.SetAttribute("n", node.name);

                        elemRow.AppendChild(elemRowProp);


                        // The edge-type cell lands on the row of each curve's first point. In the
                        // A-B, B-C, C-A trace, rows A, B and C each carry the type of the curve
                        // that starts there.
                        if (j == 0 || (j == curve.points.Count - 1 && i == _geometry.getCount() - 1))
                        {
                            elemRowProp = m_doc.CreateElement(propNameEdge);
                            elemRowProp.SetAttribute("v", ((byte)curve.type).ToString());
                            elemRow.AppendChild(elemRowProp);
                        }
                    }

                    // Each built row is appended to the property element passed by the caller.
                    _prop.AppendChild(elemRow);
                }
            }
        }

        /// <summary>
        /// Find Internal Def object id from its name
        /// </summary>
        /// <param name="_name">Name of the internal Def Obj</param>
        /// <returns>The id of the Def object</returns>
        private string findInternalObjName(string _name)
        {
            // When no object matches, the result is an empty string rather than null.
            string objName = "";
            string findStr = null;

            // The absolute path matches only obj elements in tables of containers directly under a
            // root project element. Only containers already appended to m_doc can be found, and
            // sub-table elements named row never match.
            findStr = "/project/container/table/obj";
            XmlNodeList candidates = m_doc.SelectNodes(findStr);

            // An empty node list simply skips the loop and leaves the empty result.
            if (candidates != null)
            {
                foreach (XmlNode candidate in candidates)
                {
                    XmlElement elem = candidate as XmlElement;
                    // The name comparison is ordinal and case-sensitive, and the first match in
                    // document order wins. For the UCS written third by writeUcsContainer, its
                    // name yields "3".
                    if (elem != null && elem.HasAttribute("nm") && elem.GetAttribute("nm") == _name)
                    {
                        // The id attribute is returned as written, so the result is a string such
                        // as "1", not a number.
                        objName = elem.GetAttribute("id");
                        break;
                    }
                }
            }

            return objName;
        }

        /// <summary>
        /// Write reference table for refernce projets
        /// </summary>
        /// <param name="_prop">properties witch will contain the new table</param>
        /// <param name="_references">list of references</param>
        /// <param name="_subTable">property which represent the subtable</param>
        private void writeReferenceTable(ref XmlElement _prop, List<CommonRef> _references, DefSubTable _subTable)
        {
            // Row ids start at 0 for each reference table and increase by one per reference.
            UInt32 objId = 0;
            XmlElement elemRow = null;
            XmlElement elemRowProp = null;

            // All four column names are resolved from the sub-table definition before the loop, so
            // every row uses the same names.
            string propTypeGuid = "p" + _subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_MEMBERTYPE_PROP).ToString();
            string propTypeStr = "p" + _subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_MEMBERTYPENAME_PROP).ToString();
            string propId = "p" + _subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_MEMBERID_PROP).ToString();
            string propName = "p" + _subTable.getPropOrderByClsId(
                TortetraSymbolsDef.P_MEMBERNAME_PROP).ToString();

            //loop on dataset
            for (int i = 0; i < _references.Count; i++)
            {
                //new line
                elemRow = m_doc.CreateElement("row");
                // Each reference becomes one row with four cells in a fixed order: member type
                // GUID, type name, member id and member name.
                elemRow.SetAttribute("id", objId.ToString());
                elemRowProp = null;
                objId++;

                CommonRef reference = _references[i];

                // write member type guid
                elemRowProp = m_doc.CreateElement(propTypeGuid);
                // The type GUID uses the braced "B" format, the same form used for container ids.
                elemRowProp.SetAttribute("v", reference.guid.ToString("B"));
                elemRow.AppendChild(elemRowProp);

                // write member type name
                elemRowProp = m_doc.CreateElement(propTypeStr);
                elemRowProp.SetAttribute("v", reference.type);
                elemRow.AppendChild(elemRowProp);

                // write member id
                elemRowProp = m_doc.CreateElement(propId);
                // The member id is written with its default ToString form.
                elemRowProp.SetAttribute("v", reference.memberId.ToString());
                elemRow.AppendChild(elemRowProp);

                // write member name
                elemRowProp = m_doc.CreateElement(propName);
                // The name is written as held; findInternalObjName can map a written obj name back
                // to its id when one is needed.
                elemRowProp.SetAttribute("v", reference.name);
                elemRow.AppendChild(elemRowProp);

                // An empty reference list leaves _prop without any rows.
                _prop.AppendChild(elemRow);
            }
        }

        /// <summary>
        /// Write span table for arbriraty beam
        /// </summary>
        /// <param name="_prop">properties witch will contain the new table</param>
        /// <param name="_spans">list of spans</param>
        /// <param name="_subTable">property which represent the subtable</param>
        private void writeSpanTable(ref XmlElement _prop, List<ArbitraryProfile.Span> _spans, DefSubTable _subTable)
        {
            // Row ids are 0-based, one row per span, in list order.
            UInt32 objId = 0;
            XmlElement elemRow = null;
            XmlElement elemRowProp = null;

            // Five column names are resolved once from the sub-table definition by property class
            // id.
            string propLength = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_LENGTH_PROP).ToString();
            string propCssType = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_CSSTYPE_PROP).ToString();
            string propCssRefStart = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_CSSREFSTART_PROP).ToString();
            string propCssRefEnd = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_CSSREFEND_PROP).ToString();
            string propAligment = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ALIGNMENT_PROP).ToString();

            //loop on dataset
            for (int i = 0; i < _spans.Count; i++)
            {
                //new line
                elemRow = m_doc.CreateElement("row");
                elemRow.SetAttribute("id", objId.ToString());
                elemRowProp = null;
                objId++;

                ArbitraryProfile.Span span = _spans[i];

                // write length
                elemRowProp = m_doc.CreateElement(propLength);
                // The span length is written with the default ToString form of the value.
                elemRowProp.SetAttribute("v", span.length.ToString());
                elemRow.AppendChild(elemRowProp);

                // write cross-section type
                elemRowProp = m_doc.CreateElement(propCssType);
                // The cross-section type is written as its numeric enum value through a byte cast.
                elemRowProp.SetAttribute("v", ((byte)span.type).ToString());
                elemRow.AppendChild(elemRowProp);


                // write cross-section start
                elemRowProp = m_doc.CreateElement(propCssRefStart);
                // The start cross-section is written as a reference cell carrying both index (i)
                // and name (n), the same shape as node references in the geometry tables.
                elemRowProp.SetAttribute("i", span.firstCrossSection.index.ToString());
                elemRowProp.SetAttribute("n", span.firstCrossSection.name);
                elemRow.AppendChild(elemRowProp);

                // The end reference is written only for two_Css spans. For any other type the row
                // has no end cell at all, not an empty one, so rows in one table can differ in
                // cell count.
                if (span.type == CssTypeExp.two_Css)
                {
                    // write cross-section end
                    elemRowProp = m_doc.CreateElement(propCssRefEnd);
                    elemRowProp.SetAttribute("i", span.secondCrossSection.index.ToString());
                    elemRowProp.SetAttribute("n", span.secondCrossSection.name);
                    elemRow.AppendChild(elemRowProp);
                }

                // write alignment
                elemRowProp = m_doc.CreateElement(propAligment);
                // Alignment is written as its numeric enum value through a byte cast.
                elemRowProp.SetAttribute("v", ((byte)span.aligment).ToString());
                elemRow.AppendChild(elemRowProp);

                // Each finished span row is appended to the property element passed by the caller.
                _prop.AppendChild(elemRow);
            }
        }
        
        /// <summary>
        /// Write parameters table for haunch
        /// </summary>
        /// <param name="_prop">properties witch will contain the new table</param>
        /// <param name="_params">list of parameter</param>
        /// <param name="_subTable">property which represent the subtable</param>
        private void writeHaunchParamTable(ref XmlElement _prop, List<Param> _params, DefSubTable _subTable)
        {
            // Row ids are 0-based and follow the order of the parameter list.
            UInt32 objId = 0;
            XmlElement elemRow = null;
            XmlElement elemRowProp = null;

            // Two columns hold the parameter name and value, each resolved from the sub-table
            // definition by its property class id.
            string propName = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_SUB_NAME2_PROP).ToString();
            string propValue = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_LDCCOEFICIENT_PROP).ToString();

            //loop on dataset
            for (int i = 0; i < _params.Count; i++)
            {
                //new line
                elemRow = m_doc.CreateElement("row");
                // Each parameter becomes one row with exactly two cells.
                elemRow.SetAttribute("id", objId.ToString());
                elemRowProp = null;
                objId++;

                Param param = _params[i];

                // write name
                elemRowProp = m_doc.CreateElement(propName);
                // The parameter name is stored as a v attribute, not as a reference.
                elemRowProp.SetAttribute("v", param.name);
                elemRow.AppendChild(elemRowProp);

                elemRowProp = m_doc.CreateElement(propValue);
                // The value is written with its default ToString form.
                elemRowProp.SetAttribute("v", param.value.ToString());
                elemRow.AppendChild(elemRowProp);

                _prop.AppendChild(elemRow);
            }
        }
        #region Readers

        /// <summary>
        /// Loop on all tags and call right parser
        /// </summary>
        private void readData()
        {
            // loop in the doc 
            foreach (XmlNode node in m_doc.ChildNodes)
            {
                // if node is not project all part whithout <project> tag will be ignore.
                if (node.Name == "project")
                {
                    // Only top-level nodes named project are parsed; nodes such as the XML
                    // declaration or comments are skipped. Because readProject ends by generating
                    // a report, each project element gets its own report.
                    readProject(node as XmlElement);
                }
            }
        }

        /// <summary>
        /// Read project tag
        /// </summary>
        /// <param name="_root">root element</param>
        private void readProject(XmlElement _root)
        {
            // The precondition guards against being handed any element other than project.
            DBCCond.Require(_root.Name == "project",
                "Invalid tag");

            // loop in the child node of root
            foreach (XmlNode node in _root.ChildNodes)
            {
                // if node is container process else drop it!
                if (node.Name == "container")
                {
                    // Containers are read one at a time in document order. Other children,
                    // including def elements, are skipped.
                    readContainer(node as XmlElement);
                }
                else if (node.Name == "def")
                {
                    // definitions are ignored
                }
            }

            // generateReport runs once, after all containers of this project are read. An
            // exception escaping a container reader propagates before this point, and the report
            // is then not generated.
            generateReport();
        }

        /// <summary>
        /// Read container tag
        /// </summary>
        /// <param name="_root">root element</param>
        private void readContainer(XmlElement _root)
        {
            // The precondition requires a container element; table readers below check their own
            // tags the same way.
            DBCCond.Require(_root.Name == "container",
                "Invalid tag");

            // A missing id attribute gives an empty string, and new Guid then throws a
            // FormatException, as it does for any id that is not a GUID.
            string id_s = _root.GetAttribute("id");
            // read the trail type attribute
            string type = _root.GetAttribute("t");

            // The container's class is found by looking up its id in the project definition held
            // by m_defProject, and that class id is compared with the known container class ids
            // below.
            Guid elemClsIdRef = m_defProject.findClsId(new Guid(id_s));

            // Each matched branch hands every table child to the reader for that container class
            // and ignores all other children.
            if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_PROJECT)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readProjectTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LAYER)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLayerTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_MATERIAL)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readMaterialTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_CROSSSECTION)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readCrossSectionTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_ARBITRARYBEAM)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readArbitryProfilTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_NODE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readNodeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_POINTSUPPORTNODE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readSupportPointInNodeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_BEAM)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readBeamTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_HINGE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readHingeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_HINGE2DMEMBERS)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        // For this container a DataParserException from one table is logged and
                        // reading continues with the next table, while any other exception
                        // propagates. The subregion, internal edge and line support edge branches
                        // behave the same way.
                        try
                        {
                            readHinge2dMemberTable(node as XmlElement);
                        }
                        catch (DataParserException ex)
                        {
                            WELBENEX.Tools.Logger.LogDefs.logger.Error(ex);
                        }
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LINESUPPORTLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLineSupportLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_POINTONSUPPORTBEAM)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readPointSupportBeamTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_SURFACE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readSurfaceTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_SUBREGION)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        try
                        {
                            readSubregionTable(node as XmlElement);
                        }
                        catch (DataParserException ex)
                        {
                            WELBENEX.Tools.Logger.LogDefs.logger.Error(ex);
                        }
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_HAUNCH)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readHaunchTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_OPENING)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readOpeningTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_INTERNALEDGE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        try
                        {
                            readInternalEdgeTable(node as XmlElement);
                        }
                        catch (DataParserException ex)
                        {
                            WELBENEX.Tools.Logger.LogDefs.logger.Error(ex);
                        }
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LINESUPPORTEDGE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        try
                        {
                            readLineSupportEdgeTable(node as XmlElement);
                        }
                        catch (DataParserException ex)
                        {
                            WELBENEX.Tools.Logger.LogDefs.logger.Error(ex);
                        }
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADGROUP)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadGroupTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADCASE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadCaseTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADCOMBINATION)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadCombinationTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINEFORCEEDGE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineForceSurfaceTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINEFORCEFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineForceFreeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINEFORCELINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineForceLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTEDGE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineMomentEdgeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineMomentTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINEROTATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineRotationLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINETHERMALLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadLineThermalTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADLINETRANSLATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadTranslationTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointForceFreeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTFORCELINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointForceLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEPOINT)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointForcePointTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointMomentFreeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointMomentLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTPOINT)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointMomentPointTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTROTATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointRotationLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADPOINTTRANSLATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadPointTranslationLineTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCEFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadSurfaceForceFreeTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCESURFACE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadSurfaceForceSurfaceTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_LOADSURFACETHERMALSURFACE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readLoadSurfaceThermalSurfaceTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_UCS)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readUcsTable(node as XmlElement);
                    }
                }
            }
            else if (elemClsIdRef == TortetraSymbolsDef.CONTAINER_STOREYS)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "table")
                    {
                        readStoreysTable(node as XmlElement);
                    }
                }
            }
            else
            {
                // A container whose class matches none of the branches is not parsed. It is
                // logged, then reported with a localized message from the resource manager in
                // Configurator.m_welbenexCulture, with the class id as the message argument.
                LogDefs.logger.Info("Container dropped : " + elemClsIdRef.ToString());
                Report.Info(1, m_resManager.GetString("UNSUPPORTED_CONTAINER_DROPPED",
                    Configurator.m_welbenexCulture), elemClsIdRef);
            }
        }

        /// <summary>
        /// Read table tag which is in project container
        /// </summary>
        /// <param name="_root">root element</param>
        private void readProjectTable(XmlElement _root)
        {
            // The precondition requires a table element; the same check opens each table reader in
            // this region.
            DBCCond.Require(_root.Name == "table",
                "Invalid tag");

            // The table is identified by its id, which is resolved through m_defProject to its
            // definition; the class id of that definition decides whether the rows are read.
            string id_s = _root.GetAttribute("id");
            // read the trail type attribute
            string type = _root.GetAttribute("t");

            DefTable tbl = m_defProject.findTblById(new Guid(id_s));

            // Only a project-data table is read. Each obj row goes to readProjectInfo together
            // with the table definition, and header rows named h are skipped.
            if (tbl.clsId == TortetraSymbolsDef.TABLE_PROJECTDATA)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        readProjectInfo(node as XmlElement, tbl);
                    }
                    else if (node.Name == "h")
                    {
                        // ignore head row
                    }
                }
            }
            else
            {
                // Any other table class is logged as an error with its braced class id, and its
                // rows are skipped. Reading then continues with the caller's next table.
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}",
                       tbl.clsId.ToString("B")));
            }
        }

        /// <summary>
        /// Read table tag which is in layer container
        /// </summary>
        /// <param name="_root">root element</param>
        private void readLayerTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table",
                "Invalid tag");

            string id_s = _root.GetAttribute("id");
            // read the trail type attribute
            string type = _root.GetAttribute("t");

            DefTable tbl = m_defProject.findTblById(new Guid(id_s));

            // Only a layer table is read. Its obj rows are passed with the definition to
            // readLayer, and h header rows are skipped.
            if (tbl.clsId == TortetraSymbolsDef.TABLE_LAYER)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        readLayer(node as XmlElement, tbl);
                    }
                    else if (node.Name == "h")
                    {
                        // ignore head row
                    }
                }
            }
            else
            {
                // A table of another class is logged with its class id and not read.
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}",
                       tbl.clsId.ToString("B")));
            }
        }

        /// <summary>
        /// Read table tag which is in materials container
        /// </summary>
        /// <param name="_root">root element</param>
        private void readMaterialTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table",
                "Invalid tag");

            string id_s = _root.GetAttribute("id");
            // read the trail type attribute
            string type = _root.GetAttribute("t");

            DefTable tbl = m_defProject.findTblById(new Guid(id_s));

            // Unlike the other table readers here, no class check is made: every obj row of any
            // table in a material container goes to readMaterial.
            foreach (XmlNode node in _root.ChildNodes)
            {
                if (node.Name == "obj")
                {
                    readMaterial(node as XmlElement, tbl);
                }
                else if (node.Name == "h")
                {
                    // ignore head row
                }
            }
        }

        /// <summary>
        /// Read table tag which is in crosssection container
        /// </summary>
        /// <param name="_root">root element</param>
        private void readCrossSectionTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table",
                "Invalid tag");

            string id_s = _root.GetAttribute("id");
            // read the trail type attribute
            string type = _root.GetAttribute("t");

            DefTable tbl = m_defProject.findTblById(new Guid(id_s));

            // Only a cross-section table is read. Its obj rows go to readCrossSection with the
            // definition, and h rows are skipped.
            if (tbl.clsId == TortetraSymbolsDef.TABLE_CROSSSECTION)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        readCrossSection(node as XmlElement, tbl);
                    }
                    else if (node.Name == "h")
                    {
                        // ignore head row
                    }
                }
            }
            else
            {
                // A table of another class is logged as an error and its rows are dropped.
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}",
                       tbl.clsId.ToString("B")));
            }
        }

        /// <summary>
        /// Read table tag which is in arbritrary container
        /// </summary>
        /// <param name="_root">root element</param>
        private void readArbitryProfilTable(XmlElement _root)
        {
            DBCCond.Require(_root.Name == "table",
                "Invalid tag");

            string id_s = _root.GetAttribute("id");
            // read the trail type attribute
            string type = _root.GetAttribute("t");

            DefTable tbl = m_defProject.findTblById(new Guid(id_s));

            // Only an arbitrary-beam table is read. Its obj rows go to readArbitraryProfil with
            // the definition, and h rows are skipped.
            if (tbl.clsId == TortetraSymbolsDef.TABLE_ARBITRARYBEAM)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        readArbitraryProfil(node as XmlElement, tbl);
                    }
                    else if (node.Name == "h")
                    {
                        // ignore head row
                    }
                }
            }
            else
            {
                // A table of another class is logged as an error with its braced class id and not
                // read.
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}",
                       tbl.clsId.ToString("B")));
            }
        }
        #endregion

    }
}

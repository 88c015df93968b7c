/*
 * Moves load data between the project model and the exported XML. Three helpers build "row"
 * elements in m_doc, either for a load's geometry or for its list of referenced members. A set of
 * table readers parse "table" elements from the input XML: each takes the table's "id" attribute
 * as a GUID, finds the matching definition in m_defProject, checks that its class id is the one
 * the reader handles, and passes each "obj" child with that definition to a per-object reader.
 * readLoadGroup then maps the obj's "p<n>" children to properties through the definition and
 * appends one LoadGroup to m_data.loadgroups. The table definitions must already be in
 * m_defProject before any reader runs, since every lookup goes through it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using WELBENEX.Geometry;
using WELBENEX.Structure;
using WELBENEX.Structure.Loads;
using WELBENEX.Tools;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;


namespace WELBENEX.Export
{
    /// <summary>
    /// This class parses the input XML (that was created by converting the exported sdb file with xslt),
    /// is able to return an information about project from SDB
    /// </summary>
    internal sealed partial class DataParser : DefParser
    {
        //-----------------------------------------------------------------------------
        #region XmlWriter auxiliary functions
        private void writeTabelOfLoadGeometry(ref XmlElement _prop, Polyline _geometry, DefProperty _dfProp)
        {
            // Row ids come from this counter and not from i or j, because some points write no
            // row. It starts at 0 and grows by one per written row, so ids stay consecutive (0, 1,
            // 2, ...) whatever the edge and point counts.
            uint index = 0;
            // row is declared outside both loops because the edge cell and the final AppendChild
            // in the inner loop can act on a row made in an earlier pass, when the current point
            // wrote none.
            XmlElement row = null;
            XmlElement prop = null;

            // Column element names are "p" plus the column order in the subtable, so they follow
            // the table definition and not a fixed layout. The coordinate columns carry the
            // "tortetra:" prefix and the edge column does not, so the two kinds must keep these
            // separate names.
            String idPropX = "tortetra:p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDX_PROP);
            String idPropY = "tortetra:p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDY_PROP);
            String idPropZ = "tortetra:p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDZ2_PROP);
            String idPropEdgeType = "p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_EDGE_PROP);

            // Shared corners are written once. For a polyline of two edges with points [A, B] and
            // [B, C], edge 0 writes row 0 for A and skips B. Edge 1 then writes row 1 for B and
            // row 2 for C, giving three rows A, B, C.
            for (int i = 0; i < _geometry.getEdgeCount(); i++)
            {
                // Points are read by index from each curve's own list. Only the last curve
                // contributes its final point, so the end point of any other curve gets a row only
                // if the next curve repeats it as its first point.
                Curve curve = _geometry.getCurve(i);
                for (int j = 0; j < curve.points.Count; j++)
                {
                    //if last curve or not last point, add row with coord
                    if (i == _geometry.getEdgeCount() - 1 || j != curve.points.Count - 1)
                    {
                        //add row
                        row = m_doc.CreateElement("row");
                        // The id attribute takes the counter before the increment, so the first
                        // row is "0".
                        row.SetAttribute("id", index.ToString());
                        ++index;

                        //add property
                        Node node = (curve.points[j] as Node);

                        // The three coordinate cells go under the row in X, Y, Z order, each as an
                        // element named by its column with the value in attribute "v". With X at
                        // column order 2, the cell is <tortetra:p2 v="1.5"/>.
                        prop = m_doc.CreateElement(idPropX);
                        // The values are written with the invariant culture's number format,
                        // so the decimal separator does not depend on the machine that runs the export.
                        prop.SetAttribute("v", node.x.ToString(CultureInfo.InvariantCulture));
                        row.AppendChild(prop);

                        prop = m_doc.CreateElement(idPropY);
                        prop.SetAttribute("v", node.y.ToString(CultureInfo.InvariantCulture));
                        row.AppendChild(prop);

                        // The Z cell takes its column from the P_ESA_COORDZ2_PROP class id, while
                        // X and Y use the COORDX and COORDY ids.
                        prop = m_doc.CreateElement(idPropZ);
                        prop.SetAttribute("v", node.z.ToString(CultureInfo.InvariantCulture));
                        row.AppendChild(prop);
                    }

                    // The edge type goes on the row of the curve's first point, so a row carries
                    // the type of the edge that starts there. In the [A, B], [B, C] example, row 0
                    // gets edge 0's type, row 1 gets edge 1's type, and row 2 (C, the end) gets
                    // none.
                    if (j == 0)
                    {
                        //know edge between currebnt and next point - add edge property
                        prop = m_doc.CreateElement(idPropEdgeType);
                        // The attribute holds the text form of curve.type as its ToString gives
                        // it.
                        prop.SetAttribute("v", curve.type.ToString());
                        row.AppendChild(prop);
                    }


                    // When the current point wrote no row, row still refers to the previous one,
                    // which is already the last child of _prop. AppendChild first takes a node out
                    // of its current place, so appending it again leaves the order unchanged and
                    // adds no duplicate.
                    _prop.AppendChild(row);
                }
            }
        }

        /// <summary>
        /// Writes one row per referenced member into _prop, each with four cells: the reference
        /// GUID, its type text, its member id and its name. The columns are looked up in _subTable
        /// by class id, and their element names carry no "tortetra:" prefix.
        /// </summary>
        private void writeTableOfSelect(ref XmlElement _prop, List<CommonRef> _references, DefSubTable _subTable)
        {
            // Every reference gets a row, so the counter always equals i and ids run from 0 to
            // Count - 1.
            uint index = 0;
            XmlElement row = null;
            XmlElement prop = null;

            String idPropSubType = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_SUBTYPE_PROP);
            String idPropSubTypeHumName = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_SUBTYPEHUMNAME_PROP);
            String idPropSubId = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_SUBID_PROP);
            String idPropName = "p" + _subTable.getPropOrderByClsId(TortetraSymbolsDef.P_SUBNAME_PROP);

            for (int i = 0; i < _references.Count; i++)
            {
                CommonRef reference = _references[i];
                //add row
                row = m_doc.CreateElement("row");
                row.SetAttribute("id", index.ToString());
                ++index;

                //add property
                prop = m_doc.CreateElement(idPropSubType);
                // The "B" format writes the GUID in braces with hyphens, as
                // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
                prop.SetAttribute("v", reference.guid.ToString("B"));
                row.AppendChild(prop);

                prop = m_doc.CreateElement(idPropSubTypeHumName);
                // reference.type is written as given into the subtype human-name column, while the
                // GUID above goes into the subtype column.
                prop.SetAttribute("v", reference.type);
                row.AppendChild(prop);

                prop = m_doc.CreateElement(idPropSubId);
                // memberId is written in its ToString form under the sub id column.
                prop.SetAttribute("v", reference.memberId.ToString());
                row.AppendChild(prop);

                prop = m_doc.CreateElement(idPropName);
                prop.SetAttribute("v", reference.name);
                row.AppendChild(prop);

                // References become rows in list order; with an empty list the loop does not run
                // and _prop gets no rows.
                _prop.AppendChild(row);
            }
        }

        /// <summary>
        /// Uses the same row layout as writeTabelOfLoadGeometry, but walks a Loop through getCount
        /// and getCurve. It writes the edge type only on rows that were actually made, including
        /// the row for the final point of the last curve.
        /// </summary>
        private void writeTabelOfLoopLoadGeometry(ref XmlElement _prop, Loop _geometry, DefProperty _dfProp, bool _isClosedCurve)
        {
            // Same counter rule as in the polyline writer: consecutive ids from 0, one per written
            // row.
            uint index = 0;
            XmlElement row = null;
            XmlElement prop = null;

            String idPropX = "tortetra:p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDX_PROP);
            String idPropY = "tortetra:p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDY_PROP);
            String idPropZ = "tortetra:p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_COORDZ2_PROP);
            String idPropEdgeType = "p" + _dfProp.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_EDGE_PROP);

            // Take a loop of three curves [A, B], [B, C], [C, A]. The rows are A with curve 0's
            // type, B with curve 1's type and C with curve 2's type. A last row for A follows, and
            // it also gets curve 2's type because it is the final point of the last curve.
            for (int i = 0; i < _geometry.getCount(); i++)
            {
                Curve curve = _geometry.getCurve(i);
                for (int j = 0; j < curve.points.Count; j++)
                {
                    //if last curve or not last point, add row with coord
                    if (i == _geometry.getCount() - 1 || j != curve.points.Count - 1)
                    {
                        //add row
                        row = m_doc.CreateElement("row");
                        row.SetAttribute("id", index.ToString());
                        ++index;

                        //add property
                        Node node = (curve.points[j] as Node);

                        prop = m_doc.CreateElement(idPropX);
                        prop.SetAttribute("v", node.x.ToString());
                        row.AppendChild(prop);

                        prop = m_doc.CreateElement(idPropY);
                        prop.SetAttribute("v", node.y.ToString());
                        row.AppendChild(prop);

                        prop = m_doc.CreateElement(idPropZ);
                        prop.SetAttribute("v", node.z.ToString());
                        row.AppendChild(prop);

                        // The first test gives each curve's start row its edge type; the second
                        // gives the row of the loop's very last point the last curve's type. When
                        // every curve has exactly two points, every written row therefore carries
                        // an edge cell, while inner points of longer curves get none.
                        if (j == 0 || (j == curve.points.Count - 1 && i == _geometry.getCount() - 1))
                        {
                            //know edge between currebnt and next point - add edge property
                            prop = m_doc.CreateElement(idPropEdgeType);
                            prop.SetAttribute("v", curve.type.ToString());
                            row.AppendChild(prop);
                        }
                    }


                    // As in the polyline writer, re-appending a row from an earlier pass when the
                    // current point wrote none leaves the children of _prop in the same order.
                    _prop.AppendChild(row);
                }
            }
        }
        #endregion // private functions

        
        //-----------------------------------------------------------------------------
        #region Load public functions
        // LoadGroup *********************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADGROUP of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadGroupTable(XmlElement _root)
        {
            // Only a "table" element is accepted; DBCCond.Require checks this before any attribute
            // is read.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            // GetAttribute returns an empty string when "id" is absent, and new Guid throws
            // FormatException on an empty or malformed string, so the table id must be valid GUID
            // text.
            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            // The definition found here is handed to every object reader for this table; it is
            // what turns a child name such as "p3" into a property.
            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            // A table whose definition has another class id is not parsed at all: one error line
            // with that class id in "B" format is logged and nothing is added to m_data.
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADGROUP)
            {
                // Children are handled in document order, so load groups reach m_data.loadgroups
                // in the order of their obj elements. "h" elements and any other children are
                // passed over.
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                        readLoadGroup(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }

        // LoadCase **********************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADCASE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadCaseTable(XmlElement _root)
        {
            // Follows the same steps as readLoadGroupTable, with the load case class id as the
            // accepted table kind.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADCASE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch here: an exception from readLoadCase ends the whole table,
                    // and later obj elements are not read.
                    if (node.Name == "obj")
                        readLoadCase(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadCombination ***************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADCOMBINATION of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadCombinationTable(XmlElement _root)
        {
            // Follows the same steps as readLoadGroupTable, accepting only the load combination
            // class id.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADCOMBINATION)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // As with load cases, an exception from one combination stops the remaining
                    // obj elements of this table.
                    if (node.Name == "obj")
                        readLoadCombination(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineForceSurface **********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINEFORCESURFACE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineForceSurfaceTable(XmlElement _root)
        {
            // Accepts the line-force surface table, but each of its objects is read by
            // readLoadLineForceEdge.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINEFORCESURFACE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // A DataParserException from one obj is logged and the loop moves on to
                        // the next obj, so one bad load does not stop the table. Any other
                        // exception type still leaves the method.
                        try
                        {
                            readLoadLineForceEdge(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineForceFree *************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINEFORCEFREE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineForceFreeTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for free line forces.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINEFORCEFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // Same rule as the line-force surface table: a DataParserException is
                        // logged per obj and reading goes on.
                        try
                        {
                            readLoadLineForceFree(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineForceLine *************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINEFORCELINE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineForceLineTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for line forces on lines.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINEFORCELINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch here, so one failing line-force object ends this table.
                    if (node.Name == "obj")
                        readLoadLineForceLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineMomentEdge ************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINEMOMENTEDGE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineMomentEdgeTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for line moments on edges.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINEMOMENTEDGE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        try
                        {
                            // A DataParserException is logged and the next obj is read; other
                            // exceptions propagate.
                            readLoadLineMomentEdge(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineMoment ****************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINEMOMENT of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineMomentTable(XmlElement _root)
        {
            // Accepts the line moment table and reads each object with readLoadLineMomentLine.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINEMOMENT)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch around this call, so any exception ends the table.
                    if (node.Name == "obj")
                        readLoadLineMomentLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineRotationLine **********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINEROTATIONLINE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineRotationLineTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for line rotations on lines.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINEROTATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // Any exception from one object stops reading this table.
                    if (node.Name == "obj")
                        readLoadLineRotationLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadLineThermal ***************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADLINETHERMAL of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadLineThermalTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for thermal line loads.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADLINETHERMAL)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch, so an exception aborts the remaining thermal objects.
                    if (node.Name == "obj")
                        readLoadLineThermal(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadTranslation ***************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADTRANSLATION of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadTranslationTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for translation loads.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADTRANSLATION)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // Any exception from one translation object ends the table.
                    if (node.Name == "obj")
                        readLoadTranslation(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointForceFree ************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTFORCEFREE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointForceFreeTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for free point forces.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTFORCEFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // A DataParserException for one free point force is logged and the loop
                        // continues.
                        try
                        {
                            readLoadPointForceFree(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointForceLine ************************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTFORCELINE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointForceLineTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for point forces on lines.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTFORCELINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch, so one failing object stops this table.
                    if (node.Name == "obj")
                        readLoadPointForceLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointForcePoint ***********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTFORCEPOINT of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointForcePointTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for point forces at points.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTFORCEPOINT)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // Any exception from readLoadPointForcePoint ends the table.
                    if (node.Name == "obj")
                        readLoadPointForcePoint(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointMomentFree ***********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTMOMENTFREE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointMomentFreeTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for free point moments.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTMOMENTFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // A DataParserException is logged per obj and later objects are still
                        // read.
                        try
                        {
                            readLoadPointMomentFree(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointMomentLine ***********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTMOMENTLINE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointMomentLineTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for point moments on lines.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTMOMENTLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch, so an exception here ends the table.
                    if (node.Name == "obj")
                        readLoadPointMomentLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointMomentPoint **********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTMOMENTPOINT of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointMomentPointTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for point moments at points.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTMOMENTPOINT)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // Any exception stops reading the remaining objects.
                    if (node.Name == "obj")
                        readLoadPointMomentPoint(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointRotationLine *********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTROTATIONLINE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointRotationLineTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for point rotations on lines.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTROTATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // There is no catch around this call.
                    if (node.Name == "obj")
                        readLoadPointRotationLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadPointTranslationLine ******************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADPOINTTRANSLATIONLINE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadPointTranslationLineTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for point translations on lines.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADPOINTTRANSLATIONLINE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    // An exception from one object ends the table.
                    if (node.Name == "obj")
                        readLoadPointTranslationLine(node as XmlElement, tabele);
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadSurfaceForceFree **********************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADSURFACEFORCEFREE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadSurfaceForceFreeTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for free surface forces.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADSURFACEFORCEFREE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // A DataParserException is logged for this obj and the loop continues with
                        // the next.
                        try
                        {
                            readLoadSurfaceForceFree(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadSurfaceForceSurface *******************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADSURFACEFORCESURFACE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadSurfaceForceSurfaceTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for surface forces on surfaces.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADSURFACEFORCESURFACE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // A DataParserException is logged per obj; other exception types leave the
                        // method.
                        try
                        {
                            readLoadSurfaceForceSurface(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        // LoadSurfaceThermalSurface *****************************************
        /// <summary>
        /// This function parse table with ID TABLE_LOADSURFACETHERMALSURFACE of SDB
        /// </summary>
        /// <param name="_root">Root tag of table</param>
        private void readLoadSurfaceThermalSurfaceTable(XmlElement _root)
        {
            // Follows the same steps as the other readers, for thermal surface loads.
            DBCCond.Require(_root.Name == "table", "Invalid tag");

            String strTableGuid = _root.GetAttribute("id");
            String strTableName = _root.GetAttribute("t");

            DefTable tabele = m_defProject.findTblById(new Guid(strTableGuid));
            if (tabele.clsId == TortetraSymbolsDef.TABLE_LOADSURFACETHERMALSURFACE)
            {
                foreach (XmlNode node in _root.ChildNodes)
                {
                    if (node.Name == "obj")
                    {
                        // A DataParserException is logged and the remaining thermal surface
                        // objects are still read.
                        try
                        {
                            readLoadSurfaceThermalSurface(node as XmlElement, tabele);
                        }
                        catch (DataParserException e)
                        {
                            LogDefs.logger.Error(e);
                        }
                    }
                    else if (node.Name == "h")
                    { }
                }
            }
            else
                LogDefs.logger.Error(String.Format("Contain unsupported table {0}", tabele.clsId.ToString("B")));
        }
        #endregion // Load public functions

        #region Load private functions
        //---------------------------------------------------------------------
        // Loads 
        /// <summary>
        /// This function parse tag with type obj of XML file and fills values of m_data 
        /// </summary>
        /// <param name="_src">Xml element, represents final tag (obj)</param>
        /// <param name="_def">Bridge to definition of properties of table, used to parse _src</param>
        private void readLoadGroup(XmlElement _src, DefTable _def)
        {
            // Only an "obj" element is accepted.
            DBCCond.Require(_src.Name == "obj", "Invalid tag");
            // These checks are on the table definition, not on the obj. An obj that lacks the name
            // or ESA load cell still gives a LoadGroup, with the default value for that field.
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.NAME_PROP) != -1, "Table didn't content nesesery property");
            DBCCond.Require(_def.getPropOrderByClsId(TortetraSymbolsDef.P_ESA_LOAD_PROP) != -1, "Table didn't content nesesery property");

            // Defaults are kept when the obj has no cell for a property: an empty name, the
            // Standard relation, the Permanent type and the CatA_Domestic coefficient.
            String name = "";
            LoadRelation loadRelation = LoadRelation.Standard;
            LoadGroupType esaLoad = LoadGroupType.Permanent;
            LoadTypeEC1 lCoef2 = LoadTypeEC1.CatA_Domestic;

            // ChildNodes can hold text or comment nodes; the as cast below turns them into null
            // and they are skipped.
            foreach (object node_iter in _src.ChildNodes)
            {
                XmlElement prop = node_iter as XmlElement;
                if (prop != null)
                {
                    // The column order is the element name without its first character, so "p3"
                    // gives 3. A rest that is not a decimal integer makes Convert.ToInt32 throw
                    // FormatException.
                    int orderindex = Convert.ToInt32(prop.Name.Remove(0, 1));

                    // The order indexes the table definition, and the property's id, not its
                    // position, picks which field is filled. A property id outside the chain below
                    // is ignored.
                    DefProperty def = _def.getPropByIndex(orderindex);
                    // Enum fields read "v" with Convert.ToByte, so the text must be a whole number
                    // from 0 to 255; otherwise FormatException or OverflowException is thrown. The
                    // enum cast does not check that the number is a defined member, and if a
                    // property appears twice the later cell wins.
                    if (def.id == TortetraSymbolsDef.NAME_PROP)
                        name = prop.GetAttribute("v");
                    else if (def.id == TortetraSymbolsDef.P_RELATION_PROP)
                        loadRelation = (LoadRelation)Convert.ToByte(prop.GetAttribute("v"));
                    else if(def.id == TortetraSymbolsDef.P_ESA_LOAD_PROP)
                        esaLoad = (LoadGroupType)Convert.ToByte(prop.GetAttribute("v"));
                    else if (def.id == TortetraSymbolsDef.P_COEFF2_PROP)
                        lCoef2 = (LoadTypeEC1)Convert.ToByte(prop.GetAttribute("v"));
                }
            }

            // One LoadGroup is appended per obj, only after all of its cells are read.
            m_data.loadgroups.Add(new LoadGroup(name, loadRelation, esaLoad, lCoef2));
        }
        #endregion // Load functions
    }
}

/*
 * Builds the XML export for several kinds of point and surface load held in m_data, with one
 * method per load kind. Each method adds one container to the project element it is given. The
 * column layout comes from table 0 of the given DefContainer. Each method walks the matching load
 * list in m_data and emits, for every load, an obj row whose children are named p0, p1, ... after
 * the column position. The load field that fills a column is picked by comparing the column's
 * property id with TortetraSymbolsDef constants in an if/else chain. All elements are created from
 * the shared m_doc, and reference, selection and geometry columns are handed to the class's
 * writeReferenceTable, writeTableOfSelect and writeTabelOfLoopLoadGeometry helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using WELBENEX.Structure;
using WELBENEX.Structure.Loads;
using WELBENEX.Tools.DBC;

namespace WELBENEX
{
    namespace Export
    {
        /// <summary>
        /// TORTETRA Esa4 datas parser
        /// </summary>
        internal sealed partial class DataParser : DefParser
        {
            /// <summary>
            /// Write point force on line from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the point load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing point load datas</param>
            private void writePointForceLineContainer(DefContainer _src, XmlElement _dst)
            {
                // The destination must be the element named project; DBCCond.Require checks this
                // before any element is created, so the check runs before m_doc is asked for
                // anything.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                // Elements made by m_doc.CreateElement belong to the document but stay detached
                // until the final AppendChild calls, so the project element only gains the
                // container after every row has been built.
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                // These two variables are reused across iterations; each pass assigns a freshly
                // created element before use, so a node from an earlier load or column is never
                // appended a second time.
                XmlElement objNode = null;
                XmlElement propNode = null;

                // The container copies the source container's id, formatted with the "B"
                // specifier, and its class id, under the short attribute names id and t that every
                // writer here uses.
                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Only the first table of the container is read; its property list fixes the
                // columns and their order for every row written below.
                DefTable subTable = _src.getTableByIndex(0);
                // The table element records the definition table's id and progId, so the output
                // names the layout its p-elements follow.
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // One obj row per entry of m_data.loadPFL, in list order; an empty list still
                // produces the container with an empty table inside it.
                for (int i = 0; i < m_data.loadPFL.Count; i++)
                {
                    PointForceLine curLoad = m_data.loadPFL[i];
                    objNode = m_doc.CreateElement("obj");
                    // Row ids are 1-based list positions, not ids taken from the loads: the third
                    // load (i = 2) gets id "3", and a reordered list renumbers every row.
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    // Runs once per column and appends once per pass, so every row has exactly
                    // getPropCount() property children, whether or not a column id matches a
                    // branch below.
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        // The element name is p followed by the column index in plain decimal, so
                        // column 0 becomes p0 and column 11 becomes p11; the name carries the
                        // position, not the property id.
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        // Column ids are compared in this order and the first match wins; a column
                        // whose id matches no branch leaves propNode with no attributes.
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            // A point force on a line refers to one member, so the reference table
                            // receives a list with a single entry built from refMember.
                            List<CommonRef> refList = new List<CommonRef>();
                            refList.Add(new CommonRef(curLoad.refMember));
                            // propNode is passed by ref, so the helper may replace the element;
                            // whatever propNode holds after the call is what gets appended to the
                            // row.
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            // Load case columns use two attributes, i for the case index and n for
                            // its name, instead of the single v attribute that the other columns
                            // use.
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            // Casting to byte before ToString writes a number, so a field that
                            // holds an enum member with underlying value 2 is written as "2"
                            // rather than as the member's name.
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // The force magnitude goes into the generic value column
                            // P_ESA_VALUEF_PROP; the other writers put moment, translation or
                            // delta into that same column.
                            propNode.SetAttribute("v", curLoad.force.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ANGLE_PROP == currentProp.id)
                        {
                            // The three angle fields are combined by converDoublesToAngle, and its
                            // single returned string is written to the one angle column.
                            propNode.SetAttribute("v", converDoublesToAngle(curLoad.angleX, curLoad.angleY, curLoad.angleZ));
                        }
                        else if (TortetraSymbolsDef.P_POSITIONX1_PROP == currentProp.id)
                        {
                            // This load kind keeps its location along the member in position1,
                            // which fills the P_POSITIONX1_PROP column.
                            propNode.SetAttribute("v", curLoad.position1.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == currentProp.id)
                        {
                            // The coordinate definition, coordinate system and origin columns each
                            // store the byte value of their field, with the same numeric encoding
                            // as direction.
                            propNode.SetAttribute("v", ((byte)(curLoad.coorDefinition)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.coorSystem)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ORIGIN_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.origin)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOAD_EY_PROP == currentProp.id)
                        {
                            // The eccentricities in Y and Z fill two separate columns, written
                            // with their own ToString.
                            propNode.SetAttribute("v", curLoad.eccentricityY.ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOAD_EZ_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.eccentricityZ.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_REPEAT_PROP == currentProp.id)
                        {
                            // repeat and delta fill the P_ESA_REPEAT_PROP and P_DELTAX_PROP
                            // columns as they stand; no value here depends on another.
                            propNode.SetAttribute("v", curLoad.repeat.ToString());
                        }
                        else if (TortetraSymbolsDef.P_DELTAX_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.delta.ToString());
                        }
                        // Appended even when no branch matched, which keeps one child element per
                        // column in every row.
                        objNode.AppendChild(propNode);

                    }
                    // The row goes into the table only after all its columns exist, so each obj is
                    // complete when attached.
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // Attaching the container last means that an exception while rows are built leaves
                // _dst without a partial container.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write point moment on free from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the point load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing point load datas</param>
            private void writePointMomentFreeContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element precondition as the other writers, checked before this
                // load kind creates anything.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Columns come from table 0 of this container; a free moment has no member
                // reference branch, so its placement is written through coordinates and a slab
                // selection instead.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadPMF, again with 1-based positional ids.
                for (int i = 0; i < m_data.loadPMF.Count; i++)
                {
                    PointMomentFree curLoad = m_data.loadPMF[i];
                    objNode = m_doc.CreateElement("obj");
                    // The row id and the nm attribute repeat what a name column may also hold, so
                    // the load name can appear twice in one row.
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        // The p-element naming follows the column position exactly as in the other
                        // writers, so p3 is always the fourth column of table 0.
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            // The load case is written as index and name in the i and n
                            // attributes, in the same way as in the other writers.
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // For a free moment the value column carries the moment field instead
                            // of a force.
                            propNode.SetAttribute("v", curLoad.moment.ToString());
                        }
                        else if (TortetraSymbolsDef.P_VALIDITY_PROP == currentProp.id)
                        {
                            // validity, validityFrom and validityTo fill three separate columns;
                            // validity is written as its byte value and the two bounds through
                            // their own ToString.
                            propNode.SetAttribute("v", ((byte)curLoad.validity).ToString());
                        }
                        else if (TortetraSymbolsDef.P_VALIDITY_FROM_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.validityFrom.ToString());
                        }
                        else if (TortetraSymbolsDef.P_VALIDITY_TO_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.validityTo.ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOAD_SELECT_PROP == currentProp.id)
                        {
                            // The select type is written as its byte value, in the same numeric
                            // form as validity.
                            propNode.SetAttribute("v", ((byte)curLoad.selectType).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            // The coordinate system comes from coorSystem here; the free surface
                            // writer reads a field named coordinateSystem for the same column id.
                            propNode.SetAttribute("v", ((byte)curLoad.coorSystem).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDX_PROP == currentProp.id)
                        {
                            // The point's coordinates are split across three columns, x, y and z
                            // of geometry; the z value goes to the column whose id is
                            // P_ESA_COORDZ2_PROP.
                            propNode.SetAttribute("v", curLoad.geometry.x.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDY_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.geometry.y.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDZ2_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.geometry.z.ToString());
                        }
                        else if (TortetraSymbolsDef.P_SELECTED_OBJ_PROP == currentProp.id)
                        {
                            // The selection column lists every slab attached to the load, gathered
                            // by index from 0 to getSlabCount() - 1; with no slabs an empty list
                            // is passed on.
                            List<CommonRef> refList = new List<CommonRef>();
                            for (int k = 0; k < curLoad.getSlabCount(); k++)
                            {
                                refList.Add(new CommonRef(curLoad.getSlabAt(k)));
                            }
                            // Selections go through writeTableOfSelect rather than
                            // writeReferenceTable, with the column's subTable, and propNode is
                            // again passed by ref so the appended element may be a replacement.
                            writeTableOfSelect(ref propNode, refList, currentProp.subTable);
                        }
                        // Every column, matched or not, adds one child, so rows of this kind also
                        // have exactly getPropCount() children.
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The finished container is the last thing attached to the project element, after
                // all rows of loadPMF are in place.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write point moment on line from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the point load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing point load datas</param>
            private void writePointMomentLineContainer(DefContainer _src, XmlElement _dst)
            {
                // The destination must be the project element, as for every writer in this class.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // The layout is read from table 0, and every row of this load kind follows its
                // column order.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadPML, one obj per point moment on a line, ids starting
                // at 1.
                for (int i = 0; i < m_data.loadPML.Count; i++)
                {
                    PointMomentLine curLoad = m_data.loadPML[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            List<CommonRef> refList = new List<CommonRef>();
                            // Like the point force on a line, this load refers to a single member
                            // taken from refMember.
                            refList.Add(new CommonRef(curLoad.refMember));
                            // The reference helper receives the column's subTable, and the element
                            // it leaves in propNode is what gets appended.
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            // Case index and case name go into the i and n attributes.
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // In this writer the value column is filled from the force field of
                            // PointMomentLine.
                            propNode.SetAttribute("v", curLoad.force.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            // Coordinate system and coordinate definition are written as byte
                            // values.
                            propNode.SetAttribute("v", ((byte)(curLoad.coorSystem)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.coorDefinition)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOCATION_PROP == currentProp.id)
                        {
                        }
                        else if (TortetraSymbolsDef.P_POSITIONX1_PROP == currentProp.id)
                        {
                            // A single position field fills the position column here, where the
                            // point force on a line uses position1.
                            propNode.SetAttribute("v", curLoad.position.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.coorDefinition)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ORIGIN_PROP == currentProp.id)
                        {
                            // The origin is written as its byte value, as in the point force
                            // writer.
                            propNode.SetAttribute("v", ((byte)(curLoad.origin)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_REPEAT_PROP == currentProp.id)
                        {
                            // repeat and delta fill the P_ESA_REPEAT_PROP and P_DELTAX_PROP
                            // columns with their ToString form.
                            propNode.SetAttribute("v", curLoad.repeat.ToString());
                        }
                        else if (TortetraSymbolsDef.P_DELTAX_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.delta.ToString());
                        }
                        // One child per column, so the p-index stays equal to the column index.
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The container for loadPML joins the project element only once the whole table is
                // built.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write point moment on poin from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the point load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing point load datas</param>
            private void writePointMomentPointContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element check as the other writers.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Table 0 supplies the columns; this load kind fills the fewest of them.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadPMP, numbered from 1 by position.
                for (int i = 0; i < m_data.loadPMP.Count; i++)
                {
                    PointMomentPoint curLoad = m_data.loadPMP[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    // Only name, member reference, load case, direction, value and system columns
                    // are filled here; any other column in table 0 still gets an empty p-element
                    // in its slot.
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            List<CommonRef> refList = new List<CommonRef>();
                            // A point moment on a point refers to one member through refMember, so
                            // the list has one entry.
                            refList.Add(new CommonRef(curLoad.refMember));
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // The value column carries the moment.
                            propNode.SetAttribute("v", curLoad.moment.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            // The coordinate system is written as its byte value.
                            propNode.SetAttribute("v", ((byte)(curLoad.coorSystem)).ToString());
                        }
                        objNode.AppendChild(propNode);
                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // Attaching happens last, as in the other writers.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write point rotation on line from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the point load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing point load datas</param>
            private void writePointRotationLineContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element precondition.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // The columns come from table 0 of the container passed in.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadPRL, one per point rotation on a line.
                for (int i = 0; i < m_data.loadPRL.Count; i++)
                {
                    PointRotationLine curLoad = m_data.loadPRL[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            List<CommonRef> refList = new List<CommonRef>();
                            // A single-member reference built from refMember, written by
                            // writeReferenceTable through the by-ref propNode.
                            refList.Add(new CommonRef(curLoad.refMember));
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            // Load case index and name use the i and n attributes.
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // The value column is filled from the force field of
                            // PointRotationLine.
                            propNode.SetAttribute("v", curLoad.force.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.coorSystem)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOCATION_PROP == currentProp.id)
                        {
                        }
                        else if (TortetraSymbolsDef.P_POSITIONX1_PROP == currentProp.id)
                        {
                            // The position along the line goes to the P_POSITIONX1_PROP column.
                            propNode.SetAttribute("v", curLoad.position.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == currentProp.id)
                        {
                            // Coordinate definition and origin are written as byte values.
                            propNode.SetAttribute("v", ((byte)(curLoad.coorDefinition)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ORIGIN_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.origin)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_REPEAT_PROP == currentProp.id)
                        {
                            // repeat and delta fill their own columns unchanged.
                            propNode.SetAttribute("v", curLoad.repeat.ToString());
                        }
                        else if (TortetraSymbolsDef.P_DELTAX_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.delta.ToString());
                        }
                        // One child per column keeps the positional p-names aligned with table 0.
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The container for loadPRL is attached only after all of its rows exist.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write point translation on line from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the point load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing point load datas</param>
            private void writePointTranslationLineContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element precondition.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Table 0 gives the column layout for the translation rows.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadPTL, numbered from 1 by list position.
                for (int i = 0; i < m_data.loadPTL.Count; i++)
                {
                    PointTranslationLine curLoad = m_data.loadPTL[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            List<CommonRef> refList = new List<CommonRef>();
                            // A single-member reference taken from refMember.
                            refList.Add(new CommonRef(curLoad.refMember));
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            // Load case index and name go into the i and n attributes.
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // For a translation load the value column holds the translation field.
                            propNode.SetAttribute("v", curLoad.translation.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                        }
                        else if (TortetraSymbolsDef.P_LOCATION_PROP == currentProp.id)
                        {
                        }
                        else if (TortetraSymbolsDef.P_POSITIONX1_PROP == currentProp.id)
                        {
                            // The position, coordinate definition and origin columns follow the
                            // same pattern as in the rotation writer.
                            propNode.SetAttribute("v", curLoad.position.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.coorDefinition)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ORIGIN_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.origin)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_REPEAT_PROP == currentProp.id)
                        {
                            // repeat and delta are written with ToString into their columns.
                            propNode.SetAttribute("v", curLoad.repeat.ToString());
                        }
                        else if (TortetraSymbolsDef.P_DELTAX_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.delta.ToString());
                        }
                        // Appended whether or not a branch matched, one per column.
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The finished container joins the project element last.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write surface force on free from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the surface load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing surface load datas</param>
            private void writeSurfaceForceFreeContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element precondition, for the free surface force.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Table 0 gives the columns; this writer fills the most of them.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadSFF, with 1-based positional ids.
                for (int i = 0; i < m_data.loadSFF.Count; i++)
                {
                    SurfaceForceFree curLoad = m_data.loadSFF[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            // Direction is written as its byte value.
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_SURDISTRIBUTION_PROP == currentProp.id)
                        {
                            // The distribution uses the P_SURDISTRIBUTION_PROP column, where the
                            // thermal surface writer uses P_LBDISTRIBUTION_PROP.
                            propNode.SetAttribute("v", ((byte)(curLoad.distribution)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOAD_Q_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.q1.ToString());
                        }
                        else if (TortetraSymbolsDef.P_Q1_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.q1.ToString());
                        }
                        else if (TortetraSymbolsDef.P_Q2_PROP == currentProp.id)
                        {
                            // q2 and q3 each fill their own column from the fields of the same
                            // name.
                            propNode.SetAttribute("v", curLoad.q2.ToString());
                        }
                        else if (TortetraSymbolsDef.P_Q3_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.q3.ToString());
                        }
                        else if (TortetraSymbolsDef.P_VALIDITY_PROP == currentProp.id)
                        {
                            // The validity mode is written as its byte value, and its from and to
                            // bounds follow in their own columns.
                            propNode.SetAttribute("v", ((byte)(curLoad.validity)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_VALIDITY_FROM_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.validityFrom.ToString());
                        }
                        else if (TortetraSymbolsDef.P_VALIDITY_TO_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.validityTo.ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOAD_SELECT_PROP == currentProp.id)
                        {
                            // The select type is written as its byte value.
                            propNode.SetAttribute("v", ((byte)(curLoad.selectType)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            // The coordinate system is read from coordinateSystem here, not from
                            // coorSystem as in the point writers.
                            propNode.SetAttribute("v", ((byte)(curLoad.coordinateSystem)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOCATION_PROP == currentProp.id)
                        {
                            // The location is written as its byte value.
                            propNode.SetAttribute("v", ((byte)(curLoad.location)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_LOAD_TBLGEO_PROP == currentProp.id)
                        {
                            // The load's outline geometry is written by
                            // writeTabelOfLoopLoadGeometry, which receives the whole property
                            // definition rather than only its subTable, plus a true flag, and may
                            // replace propNode through ref.
                            writeTabelOfLoopLoadGeometry(ref propNode, curLoad.geometry, currentProp, true);
                        }
                        else if (TortetraSymbolsDef.P_SELECTED_OBJ_PROP == currentProp.id)
                        {
                            // Every slab attached to the load is listed by index from 0 to
                            // getSlabCount() - 1; with no slabs an empty list reaches
                            // writeTableOfSelect.
                            List<CommonRef> refList = new List<CommonRef>();
                            for (int k = 0; k < curLoad.getSlabCount(); k++)
                            {
                                refList.Add(new CommonRef(curLoad.getSlabAt(k)));
                            }
                            writeTableOfSelect(ref propNode, refList, currentProp.subTable);
                        }
                        // One child per column, as in every writer.
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The container for loadSFF is attached after all rows exist.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write surface force on surface from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the surface load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing surface load datas</param>
            private void writeSurfaceForceSurfaceContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element precondition, for surface force on a surface.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Table 0 gives the column layout.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadSFS, numbered from 1 by position.
                for (int i = 0; i < m_data.loadSFS.Count; i++)
                {
                    SurfaceForceSurface curLoad = m_data.loadSFS[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            // The referenced member depends on where the load sits: a slab when
                            // isOnSlab is set, otherwise a sub-region when isOnSubRegion is set;
                            // isOnSlab is tested first, so a load with both flags refers to its
                            // slab.
                            CommonRef common = null;
                            if (curLoad.isOnSlab)
                            {
                                common = new CommonRef(curLoad.refMemberSlab);
                            }
                            else if (curLoad.isOnSubRegion)
                            {
                                common = new CommonRef(curLoad.refMemberSubRegion);
                            }
                            else
                            {
                                // When neither flag is set, an error naming the load is written
                                // through the shared logger.
                                Tools.Logger.LogDefs.logger.Error("Invalid member reference in : " + curLoad.name);
                            }
                            List<CommonRef> refList = new List<CommonRef>();
                            refList.Add(common);
                            // The one-entry list goes to writeReferenceTable with the column's
                            // subTable, through the by-ref propNode.
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            // Load case index and name use the i and n attributes.
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LNDIRECTION_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", ((byte)(curLoad.direction)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // The value column holds the force field.
                            propNode.SetAttribute("v", curLoad.force.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_SYSTEM_PROP == currentProp.id)
                        {
                            // The coordinate system is written from coorSystem as a byte value.
                            propNode.SetAttribute("v", ((byte)(curLoad.coorSystem)).ToString());
                        }
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The container is attached to the project element last.
                _dst.AppendChild(containerNode);
            }

            /// <summary>
            /// Write surface thermal on surface from esa structure to arborescence xml document.
            /// </summary>
            /// <param name="_src"><see cref="DefContainer"/> the surface load.</param>
            /// <param name="_dst"><see cref="XmlElement"/> xml containing surface load datas</param>
            private void writeSurfaceThermalSurfaceContainer(DefContainer _src, XmlElement _dst)
            {
                // The same project-element precondition, for thermal load on a surface.
                DBCCond.Require((_dst.Name == "project"), "invalid tag");
                XmlElement containerNode = m_doc.CreateElement("container");
                XmlElement listNode = m_doc.CreateElement("table");
                XmlElement objNode = null;
                XmlElement propNode = null;

                containerNode.SetAttribute("id", _src.id.ToString("B"));
                containerNode.SetAttribute("t", _src.clsId.ToString());

                // Table 0 gives the columns for the thermal rows.
                DefTable subTable = _src.getTableByIndex(0);
                listNode.SetAttribute("id", subTable.id.ToString());
                listNode.SetAttribute("t", subTable.progId);
                // Rows come from m_data.loadSTS, with 1-based positional ids.
                for (int i = 0; i < m_data.loadSTS.Count; i++)
                {
                    SurfaceThermalSurface curLoad = m_data.loadSTS[i];
                    objNode = m_doc.CreateElement("obj");
                    objNode.SetAttribute("id", (i + 1).ToString());
                    objNode.SetAttribute("nm", curLoad.name);
                    for (int j = 0; j < subTable.getPropCount(); j++)
                    {
                        DefProperty currentProp = subTable.getPropByIndex(j);
                        String prop_node_name = (String.Format("{0}{1:D}", "p", j));
                        propNode = m_doc.CreateElement(prop_node_name);
                        if (TortetraSymbolsDef.NAME_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.name);
                        }
                        else if (TortetraSymbolsDef.P_REFTABLE_PROP == currentProp.id)
                        {
                            // Member choice follows the same order as in the surface force writer:
                            // the slab when isOnSlab is set, else the sub-region, else an error is
                            // logged.
                            CommonRef common = null;
                            if (curLoad.isOnSlab)
                            {
                                common = new CommonRef(curLoad.refMemberSlab);
                            }
                            else if (curLoad.isOnSubRegion)
                            {
                                common = new CommonRef(curLoad.refMemberSubRegion);
                            }
                            else
                            {
                                Tools.Logger.LogDefs.logger.Error("Invalid member reference in : " + curLoad.name);
                            }
                            List<CommonRef> refList = new List<CommonRef>();
                            refList.Add(common);
                            writeReferenceTable(ref propNode, refList, currentProp.subTable);
                        }
                        else if (TortetraSymbolsDef.P_ESA_LOADCASEREF_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("i", curLoad.loadCase.index.ToString());
                            propNode.SetAttribute("n", curLoad.loadCase.name);
                        }
                        else if (TortetraSymbolsDef.P_LBDISTRIBUTION_PROP == currentProp.id)
                        {
                            // The distribution goes to the P_LBDISTRIBUTION_PROP column as a byte
                            // value.
                            propNode.SetAttribute("v", ((byte)(curLoad.distribution)).ToString());
                        }
                        else if (TortetraSymbolsDef.P_ESA_VALUEF_PROP == currentProp.id)
                        {
                            // For the thermal load the generic value column carries delta.
                            propNode.SetAttribute("v", curLoad.delta.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ZTOP_PROP == currentProp.id)
                        {
                            // plusZ fills the P_ZTOP_PROP column and minusZ fills P_ZBOTTOM_PROP.
                            propNode.SetAttribute("v", curLoad.plusZ.ToString());
                        }
                        else if (TortetraSymbolsDef.P_ZBOTTOM_PROP == currentProp.id)
                        {
                            propNode.SetAttribute("v", curLoad.minusZ.ToString());
                        }
                        // One child per column, so row shape matches table 0.
                        objNode.AppendChild(propNode);

                    }
                    listNode.AppendChild(objNode);
                }
                containerNode.AppendChild(listNode);
                // The thermal container is the last element this writer attaches to the project
                // element.
                _dst.AppendChild(containerNode);
            }
        }
    }
}

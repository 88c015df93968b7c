/*
 * Serializes the model's hinges, hinges on 2D members, slabs, internal edges, openings,
 * sub-regions, haunches and scaffold attributes into XML under a "project" element, with one
 * container appended per call. Every writer builds the same shape: a container tagged with the
 * definition's id and class id, one table taken from definition table 0, one "obj" row per item of
 * a list in m_data, and one cell per table property named "p" plus the property's position. A
 * cell's content is picked by comparing the property id with TortetraSymbolsDef constants.
 * Properties with no matching branch still get an empty cell, so the pN numbering stays
 * continuous. The slab, internal edge, opening and sub-region writers store the row number back on
 * the model object, and the internal edge writer copies its slabs' index values, so those values
 * must be final before it runs.
 */
using System.Collections.Generic;
using System.Xml;
using log4net;
using WELBENEX.Tools.DBC;
using WELBENEX.Structure;
using WELBENEX.Structure.AddData;

namespace WELBENEX.Export
{
    /// <summary>
    /// Parsovani dat
    /// </summary>
    internal sealed partial class DataParser
        : DefParser
    {

        /// <summary>
        /// Builds the hinge container from m_data.hinges. Each row holds the hinge name, its one
        /// member reference, a position code, and the three u and three fi values, each with its
        /// own type code.
        /// </summary>
        private void writeHingeContainer(DefContainer _src, XmlElement _dst)
        {
            // The contract check rejects any target other than the project element, which is the
            // element the finished container is appended to at the end.
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            // Container identity comes from the definition, not from the data: "id" is the
            // definition id in "B" format and "t" is its class id.
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky 
            DefTable t = _src.getTableByIndex(0);
            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            // Table identity comes from definition table 0, as its id and progId. Any further
            // tables in the definition are not written by this method.
            table.SetAttribute("t", t.progId);

            // An empty hinge list still produces a container holding an empty table.
            for (int i = 0; i < m_data.hinges.Count; i++)
            {
                Hinge data = m_data.hinges[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                // Row ids are 1-based list positions, so the hinge at i = 0 becomes obj id="1".
                // They are not stored back on the hinge.
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());
                // The name is written twice: here as the row's nm attribute, and again as the
                // value of the name cell if the definition has a name property.
                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    // Cells follow the order of the table definition, not the hinge's fields, so
                    // reordering the definition changes which pN element holds each value.
                    DefProperty p = t.getPropByIndex(j);
                    // "{1:D}" prints j as a plain integer, which gives the element names p0, p1
                    // and p2 for the first three properties.
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    // Exactly one element is created per property for each row, before its value
                    // is known.
                    cell = m_doc.CreateElement(name);

                    // The branches are tested in order against the property id. If the id matches
                    // none of them, the cell gets no attributes but is still appended below.
                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_REFTABLE_PROP == p.id)
                    {
                        // The reference sub-table takes a list, so the hinge's single member
                        // reference is wrapped in a one-element list and laid out by p.subTable.
                        List<CommonRef> tmp = new List<CommonRef>();
                        tmp.Add(new CommonRef(data.refMember));
                        // Because cell is passed by ref, the helper may fill it or reassign it.
                        // Whatever element the variable holds after the call is the one appended
                        // to the row.
                        writeReferenceTable(ref cell, tmp, p.subTable);
                    }
                    else if (TortetraSymbolsDef.P_ESA_POSITION_PROP == p.id)
                    {
                        // Enum-typed values are cast to byte, so the attribute holds the numeric
                        // code rather than the member name. A member with underlying value 2 is
                        // written as "2".
                        cell.SetAttribute("v", ((byte)(data.position)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FUX_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.uX.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEUX_PROP == p.id)
                    {
                        // The type codes of all six u and fi values use the same byte cast as the
                        // position.
                        cell.SetAttribute("v", ((byte)(data.uXType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FUY_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.uY.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEUY_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.uYType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FUZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.uZ.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEUZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.uZType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FFIX_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.fiX.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEFIX_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.fiXType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FFIY_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.fiY.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEFIY_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.fiYType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FFIZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.fiZ.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEFIZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.fiZType)).ToString());
                    }
                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }

        /// <summary>
        /// Builds the container for hinges on 2D members from m_data.hingesOn2dMember, with 1-based
        /// row ids that are not stored back. Besides the hinge values, each row carries an edge
        /// index, two positions, and byte codes for the coordinate definition and the origin.
        /// </summary>
        private void writeHingeOn2dMemberContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky 
            DefTable t = _src.getTableByIndex(0);
            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            // The loop structure matches the plain hinge writer. Only the source list and the set
            // of handled properties differ.
            for (int i = 0; i < m_data.hingesOn2dMember.Count; i++)
            {
                HingeOn2dMember data = m_data.hingesOn2dMember[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());
                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_REFTABLE_PROP == p.id)
                    {
                        List<CommonRef> tmp = new List<CommonRef>();
                        // Exactly one owner reference is added. The flags are checked in the order
                        // slab, sub-region, opening, so if more than one flag is set the slab
                        // reference wins.
                        if (data.isOnSlab)
                        {
                            tmp.Add(new CommonRef(data.refMemberSlab));
                        }
                        else if (data.isOnSubRegion)
                        {
                            tmp.Add(new CommonRef(data.refMemberSubRegion));
                        }
                        else if (data.isOnOpening)
                        {
                            tmp.Add(new CommonRef(data.refMemberOpening));
                        }
                        else
                        {
                            // This branch is reached only when none of the three flags is set, and
                            // the contract check reports the unknown reference kind.
                            DBCCond.Ensure(false, "Unknof reference type");
                        }
                        // The reference table is written after the ownership test whichever branch
                        // ran.
                        writeReferenceTable(ref cell, tmp, p.subTable);

                    }
                    else if (TortetraSymbolsDef.P_EDGEIDX_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.edgeIdx.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FUX_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.uX.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEUX_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.uXType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FUY_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.uY.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEUY_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.uYType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FUZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.uZ.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEUZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.uZType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FFIX_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.fiX.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEFIX_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.fiXType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FFIY_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.fiY.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEFIY_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.fiYType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_FFIZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.fiZ.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPEFIZ_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.fiZType)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_POSITIONX1_PROP == p.id)
                    {
                        // position1 and position2 are written as their own text, while the
                        // coordinate definition and origin below are cast to byte codes.
                        cell.SetAttribute("v", data.position1.ToString());
                    }
                    else if (TortetraSymbolsDef.P_POSITIONX2_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.position2.ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.coorDefinition)).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ORIGIN_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)(data.origin)).ToString());
                    }
                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }

        /// <summary>
        /// Builds the slab container from m_data.slabs. Besides scalar and byte-coded properties,
        /// it writes the material by name and catalog id, variable-thickness data, an optional
        /// layer reference, a loop geometry table, and a nested table of the internal nodes whose
        /// member name matches the slab.
        /// </summary>
        private void writeSurfaceContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky
            DefTable t = _src.getTableByIndex(0);

            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            for (int i = 0; i < m_data.slabs.Count; i++)
            {
                Slab data = m_data.slabs[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");

                // Adds the 1-based position to the slab's current index and keeps the result on
                // the slab. With index 0 beforehand, the third slab (i = 2) ends with index 3. The
                // row id below is printed from this stored value.
                data.index += i + 1;

                // The reader keeps the row's id as the slab index.
                obj.SetAttribute("id", data.index.ToString());
                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_MATERIAL_REF_PROP == p.id)
                    {
                        // Material cells carry two attributes instead of "v": "n" holds the
                        // esaMaterial text and "i" holds the catalog id.
                        cell.SetAttribute("n", data.dbMaterial.esaMaterial);
                        cell.SetAttribute("i", data.dbMaterial.esaCatalogId.ToString());
                    }
                    else if (TortetraSymbolsDef.P_SLABTYPE_PROP == p.id)
                    {
                        // Slab type, FEM model, thickness type, system plane position and
                        // direction are all written as byte codes. Eccentricity and thickness are
                        // written as plain numeric text.
                        cell.SetAttribute("v", ((byte)data.type).ToString());
                    }
                    else if (TortetraSymbolsDef.P_FEM_MODEL_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.femModel).ToString());
                    }
                    else if (TortetraSymbolsDef.P_THICKNESS_TYPE_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.thicknessType).ToString());
                    }
                    else if (TortetraSymbolsDef.P_MEMBER_SYSTEM_PLANE_AT_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.memberSystemLineAt).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ECCENTRICITY_Z_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.eccentricityZ.ToString());
                    }
                    else if (TortetraSymbolsDef.P_THICKNESS_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.thickness.ToString());
                    }
                    else if (TortetraSymbolsDef.P_DIRECTION_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.direction).ToString());
                    }
                    else if (TortetraSymbolsDef.P_THICKNESS2_PROP == p.id)
                    {
                        // The second thickness and the two defining points are filled only for
                        // variable thickness. For any other thickness type these three cells are
                        // emitted empty but keep their positions in the row.
                        if (data.thicknessType == ThicknessType.variable)
                        {
                            cell.SetAttribute("v", data.thickness2.ToString());
                        }
                    }
                    else if (TortetraSymbolsDef.P_POINT1_PROP == p.id)
                    {
                        // Points are written as references, with "i" holding the node's index and
                        // "n" its name. Material and layer references follow the same pattern.
                        if (data.thicknessType == ThicknessType.variable)
                        {
                            cell.SetAttribute("i", data.node1.index.ToString());
                            cell.SetAttribute("n", data.node1.name);
                        }
                    }
                    else if (TortetraSymbolsDef.P_POINT2_PROP == p.id)
                    {
                        if (data.thicknessType == ThicknessType.variable)
                        {
                            cell.SetAttribute("i", data.node2.index.ToString());
                            cell.SetAttribute("n", data.node2.name);
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP == p.id)
                    {
                        // Geometry goes out as a loop table. Openings and sub-regions pass the
                        // same final true argument, while internal edges use writeTableOfGeomety
                        // instead.
                        writeLoopTableOfGeomety(ref cell, data.geometry, p, true);
                    }
                    else if (TortetraSymbolsDef.P_LAYERREF_PROP == p.id)
                    {
                        // A slab without a layer gets an empty layer cell rather than a reference.
                        if (data.layer != null)
                        {
                            cell.SetAttribute("i", data.layer.index.ToString());
                            cell.SetAttribute("n", data.layer.name);
                        }
                    }
                    else if (TortetraSymbolsDef.P_INTERNALNODESTABLE_PROP == p.id)
                    {
                        // write list of inertanal points
                        uint count = 0;
                        // tmpRow and tmpCell are only working variables. Each matching node gets
                        // freshly created elements, so rows do not share nodes.
                        XmlElement tmpRow = null;
                        XmlElement tmpCell = null;

                        // Column names inside the nested table come from the sub-table's own
                        // ordering of the index and node-reference properties. Orders 0 and 1 give
                        // p0 and p1.
                        string pIdx = "p" + p.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_INDEX_PROP).ToString();
                        string pNodeIdx = "p" + p.subTable.getPropOrderByClsId(TortetraSymbolsDef.P_NODEREF_PROP).ToString();

                        // Every internal node in the model is scanned for each slab, so the work
                        // grows with slabs times internal nodes. A node whose member name matches
                        // no slab is not written by this method.
                        for (int r = 0; r < m_data.internalNode.Count; ++r)
                        {
                            InternalNode iNode = m_data.internalNode[r];
                            // Ownership is decided by comparing names alone, so two slabs with the
                            // same name both receive every internal node that refers to that name.
                            if (data.name == iNode.refMember.name)
                            {
                                // row
                                tmpRow = m_doc.CreateElement("row");
                                // The row id is taken before the increment and the index value
                                // after it. The first matching node gets row id "0" with index
                                // value "1", and the second gets id "1" with value "2".
                                tmpRow.SetAttribute("id", count.ToString());
                                ++count;

                                // first cell
                                tmpCell = m_doc.CreateElement(pIdx);
                                tmpCell.SetAttribute("v", count.ToString());
                                tmpRow.AppendChild(tmpCell);

                                // second cell
                                tmpCell = m_doc.CreateElement(pNodeIdx);
                                // Only Node points can be written. The contract check flags any
                                // other geometry before the cast, since "as" yields null for a
                                // non-Node.
                                DBCCond.Ensure(iNode.point is Node, "Invalid geometry reference");
                                Node point = iNode.point as Node;
                                // The node's index is copied as it stands now, so node indexes
                                // must already be assigned when slabs are written.
                                tmpCell.SetAttribute("i", point.index.ToString());
                                tmpCell.SetAttribute("n", point.name);
                                tmpRow.AppendChild(tmpCell);

                                // add row
                                cell.AppendChild(tmpRow);
                            }

                        }
                    }
                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }
        /// <summary>
        /// Builds the internal edge container from m_data.internalEdge. An edge with a second slab
        /// is marked as an intersection and gets a second reference cell under the same element
        /// name.
        /// </summary>
        private void writeInternalEdgeContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;
            // Holds the extra reference cell for the second slab. It is non-null only between its
            // creation and its append within one property pass.
            XmlElement cell2 = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky
            DefTable t = _src.getTableByIndex(0);

            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            for (int i = 0; i < m_data.internalEdge.Count; i++)
            {
                InternalEdge data = m_data.internalEdge[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());
                // The 1-based row number is kept on the edge object, replacing whatever index it
                // had before.
                data.index = id;

                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_INTERSECTION_PROP == p.id)
                    {
                        // 0 = member, 1 = intersection
                        cell.SetAttribute("v", (data.secondSlab != null) ? "1" : "0");
                    }
                    else if (TortetraSymbolsDef.P_2DELMREF_PROP == p.id)
                    {
                        // The first slab's index and name are copied as text, so they must already
                        // be final. A first slab with index 3 gives i="3".
                        cell.SetAttribute("i", data.firstSlab.index.ToString());
                        cell.SetAttribute("n", data.firstSlab.name);
                        if (data.secondSlab != null)
                        {
                            // Rebuilding the name yields the same "p" + j string. Both slab
                            // references therefore appear as consecutive sibling elements with one
                            // name, told apart by "x": 0 for the first slab and 1 for the second.
                            name = string.Format(
                                "{0}{1:D}",
                                "p",
                                j);
                            cell2 = m_doc.CreateElement(name);
                            cell2.SetAttribute("i", data.secondSlab.index.ToString());
                            cell2.SetAttribute("n", data.secondSlab.name);
                            //set sign
                            cell.SetAttribute("x", "0");
                            cell2.SetAttribute("x", "1");
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP == p.id)
                    {
                        // Edges use the plain geometry table writer rather than the loop variant
                        // used for slabs, openings and sub-regions.
                        writeTableOfGeomety(ref cell, data.geometry, p);
                    }

                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                    // cell2 is appended right after its partner and then cleared, so a later
                    // property in the same row cannot append it again.
                    if (cell2 != null)
                    {
                        // pripoji bunku 2
                        obj.AppendChild(cell2);
                        cell2 = null;
                    }
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }

        /// <summary>
        /// Builds the opening container from m_data.opening. Each row holds one owner reference,
        /// three boolean flags and a loop geometry table, and the 1-based row number is stored back
        /// on the opening.
        /// </summary>
        private void writeOpeningContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky
            DefTable t = _src.getTableByIndex(0);

            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            for (int i = 0; i < m_data.opening.Count; i++)
            {
                Opening data = m_data.opening[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());
                // The assignment replaces any earlier index on the opening, so the first opening
                // always ends with index 1.
                data.index = id;

                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_REFTABLE_PROP == p.id)
                    {
                        List<CommonRef> tmp = new List<CommonRef>();
                        tmp.Add(new CommonRef(data.refMember));
                        // The opening's single owner is wrapped in a one-element list, as for
                        // hinges.
                        writeReferenceTable(ref cell, tmp, p.subTable);
                    }
                    else if (TortetraSymbolsDef.P_PANEL_PROP == p.id)
                    {
                        // Booleans are written as "1" for true and "0" for false. The next two
                        // flags follow the same rule.
                        cell.SetAttribute("v", (data.panel) ? "1" : "0");
                    }
                    else if (TortetraSymbolsDef.P_CUT1DMEMBER_PROP == p.id)
                    {
                        cell.SetAttribute("v", (data.cut1DMember) ? "1" : "0");
                    }
                    else if (TortetraSymbolsDef.P_CONVERINTO1DMEMBER_PROP == p.id)
                    {
                        cell.SetAttribute("v", (data.convertInTo1DMember) ? "1" : "0");
                    }
                    else if (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP == p.id)
                    {
                        // The loop geometry uses the same helper and flag as slabs.
                        writeLoopTableOfGeomety(ref cell, data.geometry, p, true);
                    }

                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }

        /// <summary>
        /// Builds the sub-region container from m_data.subregion. Material, thickness, plane,
        /// eccentricity, direction and geometry are handled as for slabs, and a reference to the
        /// owning member is added. The sub-region writer has no slab type, FEM model, layer or
        /// internal-node cells.
        /// </summary>
        private void writeSubRegion(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky
            DefTable t = _src.getTableByIndex(0);

            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            for (int i = 0; i < m_data.subregion.Count; i++)
            {
                SubRegion data = m_data.subregion[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());
                // Unlike the slab writer, the index is assigned outright rather than added to, so
                // the first sub-region always ends with index 1.
                data.index = id;

                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_MATERIAL_REF_PROP == p.id)
                    {
                        // Material is read from the material field here, while slabs use
                        // dbMaterial. Both write the same "n" and "i" attributes.
                        cell.SetAttribute("n", data.material.esaMaterial);
                        cell.SetAttribute("i", data.material.esaCatalogId.ToString());
                    }
                    else if (TortetraSymbolsDef.P_REFTABLE_PROP == p.id)
                    {
                        List<CommonRef> tmp = new List<CommonRef>();
                        tmp.Add(new CommonRef(data.refMember));
                        writeReferenceTable(ref cell, tmp, p.subTable);
                    }
                    else if (TortetraSymbolsDef.P_THICKNESS_TYPE_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.thicknessType).ToString());
                    }
                    else if (TortetraSymbolsDef.P_MEMBER_SYSTEM_PLANE_AT_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.memberSystemLineAt).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ECCENTRICITY_Z_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.eccentricityZ.ToString());
                    }
                    else if (TortetraSymbolsDef.P_THICKNESS_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.thickness.ToString());
                    }
                    else if (TortetraSymbolsDef.P_DIRECTION_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.direction).ToString());
                    }
                    else if (TortetraSymbolsDef.P_THICKNESS2_PROP == p.id)
                    {
                        // As for slabs, the second thickness and the two points are written only
                        // for variable thickness, and are empty cells otherwise.
                        if (data.thicknessType == ThicknessType.variable)
                        {
                            cell.SetAttribute("v", data.thickness2.ToString());
                        }
                    }
                    else if (TortetraSymbolsDef.P_POINT1_PROP == p.id)
                    {
                        if (data.thicknessType == ThicknessType.variable)
                        {
                            cell.SetAttribute("i", data.node1.index.ToString());
                            cell.SetAttribute("n", data.node1.name);
                        }
                    }
                    else if (TortetraSymbolsDef.P_POINT2_PROP == p.id)
                    {
                        if (data.thicknessType == ThicknessType.variable)
                        {
                            cell.SetAttribute("i", data.node2.index.ToString());
                            cell.SetAttribute("n", data.node2.name);
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_TBLOFGEO_PROP == p.id)
                    {
                        writeLoopTableOfGeomety(ref cell, data.geometry, p, true);
                    }

                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }
        /// <summary>
        /// Builds the haunch container from m_data.haunch with 1-based row ids that are not stored
        /// back. Each row references a cross-section and a beam, and carries three byte-coded
        /// settings, a length and a nested parameter table.
        /// </summary>
        private void writeHaunch(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky
            DefTable t = _src.getTableByIndex(0);

            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            for (int i = 0; i < m_data.haunch.Count; i++)
            {
                Haunch data = m_data.haunch[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());

                obj.SetAttribute("nm", data.name);

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    if (TortetraSymbolsDef.NAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_CSSREF_PROP == p.id)
                    {
                        // In the cross-section reference, "i" is the index and "n" is the name
                        // followed by " - " and def.LOOKUP_DELMITER. A name "A" gives "A - " plus
                        // that delimiter text.
                        cell.SetAttribute("i", data.crossSection.index.ToString());
                        string value = string.Format("{0} - {1}", data.crossSection.name, def.LOOKUP_DELMITER);
                        cell.SetAttribute("n", value);
                    }
                    else if (TortetraSymbolsDef.P_REFTABLE_PROP == p.id)
                    {
                        List<CommonRef> tmp = new List<CommonRef>();
                        // The beam is the haunch's only reference and is wrapped in a one-element
                        // list, like other single-owner references.
                        tmp.Add(new CommonRef(data.beam));
                        writeReferenceTable(ref cell, tmp, p.subTable);
                    }
                    else if (TortetraSymbolsDef.P_HAUNCHPOSITION_PROP == p.id)
                    {
                        // Position, alignment and coordinate definition are each written as byte
                        // codes.
                        cell.SetAttribute("v", ((byte)data.position).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ALIGNMENT_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.aligment).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == p.id)
                    {
                        cell.SetAttribute("v", ((byte)data.coordinate).ToString());
                    }
                    else if (TortetraSymbolsDef.P_ESA_POSSX_PROP == p.id)
                    {
                        // The POSSX property receives the haunch's length.
                        cell.SetAttribute("v", data.length.ToString());
                    }
                    else if (TortetraSymbolsDef.P_HAUNCHPARAM_PROP == p.id)
                    {
                        // Parameter rows are written by writeHaunchParamTable using this
                        // property's sub-table layout.
                        writeHaunchParamTable(ref cell, data.parameters, p.subTable);
                    }
                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }

        /// <summary>
        /// Builds the scaffold attribute container from m_data.scaffoldAttr. Rows get 1-based ids
        /// but, unlike the other writers, no "nm" attribute.
        /// </summary>
        private void writeScaffoldAttributes(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");

            // Container
            XmlElement root = m_doc.CreateElement("container");

            // Tabulka
            XmlElement table = m_doc.CreateElement("table");

            // Radek tabulky
            XmlElement obj = null;

            // Bunky tabulky
            XmlElement cell = null;

            // Container atributy
            root.SetAttribute("id", _src.id.ToString("B"));
            root.SetAttribute("t", _src.clsId.ToString());

            // definice tabulky
            DefTable t = _src.getTableByIndex(0);

            // Tabulka atributy
            table.SetAttribute("id", t.id.ToString());
            table.SetAttribute("t", t.progId);

            for (int i = 0; i < m_data.scaffoldAttr.Count; i++)
            {
                ScaffoldTempAttribute data = m_data.scaffoldAttr[i];

                // prida radek do tabulky
                obj = m_doc.CreateElement("obj");
                int id = i + 1;
                obj.SetAttribute("id", id.ToString());

                // bunky
                for (int j = 0; j < t.getPropCount(); j++)
                {
                    DefProperty p = t.getPropByIndex(j);
                    string name = string.Format(
                        "{0}{1:D}",
                        "p",
                        j);
                    cell = m_doc.CreateElement(name);

                    // The object name goes into the REFOBJNAME property, since this writer has no
                    // NAME branch.
                    if (TortetraSymbolsDef.P_REFOBJNAME_PROP == p.id)
                    {
                        cell.SetAttribute("v", data.name);
                    }
                    else if (TortetraSymbolsDef.P_REFOBJGUID_PROP == p.id)
                    {
                        // The referenced-object id cell is the same constant for every row,
                        // CONTAINER_BEAM in "B" format, whatever the attribute's data.
                        cell.SetAttribute("v", TortetraSymbolsDef.CONTAINER_BEAM.ToString("B"));
                    }
                    else if (TortetraSymbolsDef.P_COMPID_PROP == p.id)
                    {
                        // The component id is written as plain text.
                        cell.SetAttribute("v", data.componentId.ToString());
                    }
                    else if (TortetraSymbolsDef.P_GROUPTYPE_PROP == p.id)
                    {
                        // groupType is narrowed to a byte before printing, which gives its numeric
                        // code.
                        byte t3 = (byte)data.groupType;
                        cell.SetAttribute("v", t3.ToString());
                    }

                    // pripoji bunku do tabulka
                    obj.AppendChild(cell);
                }

                // pripoji radek tabulky
                table.AppendChild(obj);
            }

            // Pripoji tabulka do Containeru
            root.AppendChild(table);

            // pripojeni containeru do nadrazene struktury
            _dst.AppendChild(root);
        }
    }
}

/*
 * Builds line objects from deserialized XML line records and writes each line back out as a
 * fixed-width text record keyed for meshing. The two base constructors copy the record's id, index
 * and persistence flag, then resolve node ids either through a section geometry or through a Nodes
 * collection. Inline points in Items become new nodes that are also listed in
 * nodeDiscardedFromMesh, while plain uint items are kept as ids. Subclasses mostly forward to a
 * base constructor, and Conical_line and Nurbs_line also read their own geometry.
 * GetTypeKeyForMesh then chooses a record layout by runtime subclass, and the start/end helpers
 * treat an ellipse as closed.
 */
using Newtonsoft.Json;
using Serilog;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;


namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Line
        {
            /// <summary>
            /// Builds a line whose nodes are looked up through the section geometry. No exception
            /// is thrown when definition nodes are missing, so the node list can stay empty, and
            /// rotation is not set here.
            /// </summary>
            public Line(line_base RFL, ref Section_geometry VDSG, int index)
            {
                // The checked cast throws OverflowException for an id above int.MaxValue instead
                // of wrapping to a negative id.
                id = checked((int)RFL.id);
                ix = index;
                if (RFL.persistentSpecified)
                    this.persistent = RFL.persistent;

                {
                    // definition_nodes is read by its name rather than through a typed member and
                    // cast to uint[]. A null result leaves the node list empty.
                    uint[] defnods = (uint[])SolverMc.Functions.GetObjectValueDyName(RFL, "definition_nodes");
                    if (defnods != null)
                        for (int i = 0; i < defnods.Length; i++)
                            node.Add(VDSG.NodeById(checked((int)defnods[i])));
                }
                // Nodes on the line are resolved to Node objects in their given order, and these
                // are the ids later written after the INS keyword.
                if (RFL.nodes_on_line != null)
                    for (int i = 0; i < RFL.nodes_on_line.Length; i++)
                        node_on_line.Add(VDSG.NodeById(checked((int)RFL.nodes_on_line[i])));
                // Integrated items are kept as converted ids, not as resolved objects.
                if (RFL.integrated_nodes_independent != null)
                    for (int i = 0; i < RFL.integrated_nodes_independent.Length; i++)
                        integrated_nodes_independent.Add(ConvertUint(RFL.integrated_nodes_independent[i]));
                if (RFL.integrated_lines_independent != null)
                    for (int i = 0; i < RFL.integrated_lines_independent.Length; i++)
                        integrated_lines_independent.Add(ConvertUint(RFL.integrated_lines_independent[i]));
                // Every item must be either a point_3d or a uint. A null item matches neither test
                // and fails at GetType with a NullReferenceException before the
                // NotImplementedException is built.
                if (RFL.Items != null)
                    for (int mp3 = 0; mp3 < RFL.Items.Length; mp3++)
                    {
                        if (RFL.Items[mp3] is point_3d MP3)
                        {
                            // The point becomes a new node in the section geometry, and the value
                            // returned for it is stored in addnodes and also recorded in
                            // nodeDiscardedFromMesh.
                            addnodes.Add(VDSG.nodes.AddNode(VDSG, MP3));
                            VDSG.nodes.nodeDiscardedFromMesh.Add(addnodes.Last());
                            continue;
                        }
                        else if (RFL.Items[mp3] is uint)
                        {
                            addnodes.Add(ConvertUint((uint)RFL.Items[mp3]));
                            continue;
                        }
                        throw new NotImplementedException("Type " + RFL.Items[mp3].GetType().ToString() + " at section_geometry id=" +
                            VDSG.id.ToString() + ", line id=" + id.ToString() + " is not implemented.");
                    }
            }

            /// <summary>
            /// Builds a line whose nodes are looked up through a Nodes collection, and it is the
            /// constructor every subclass's Nodes overload forwards to. Unlike the section-geometry
            /// constructor, it rejects a missing definition_nodes for every record except
            /// duplicate_line and cut_line, and it sets rotation at the end.
            /// </summary>
            public Line(SolverMi.XML.line_base RFL, Nodes nodes, int index, bool node_YZ = false)
            {
                id = checked((int)RFL.id);
                ix = index;
                if (RFL.persistentSpecified)
                    this.persistent = RFL.persistent;
                
                {
                    // If definition_nodes is null on a duplicate or cut line, node stays empty, so
                    // later First or Last calls on it throw InvalidOperationException.
                    uint[] defnods = (uint[])SolverMc.Functions.GetObjectValueDyName(RFL, "definition_nodes");
                    if (defnods != null)
                        for (int i = 0; i < defnods.Length; i++)
                            node.Add(nodes.GetNodeById(checked((int)defnods[i])));
                    else if (!(RFL is SolverMi.XML.duplicate_line) && !(RFL is SolverMi.XML.cut_line))
                        throw new Exception("Missing definition_nodes at line " + id.ToString() + "!"); // No points on line!
                }
                if (RFL.nodes_on_line != null)
                    for (int i = 0; i < RFL.nodes_on_line.Length; i++)
                        node_on_line.Add(nodes.GetNodeById(checked((int)RFL.nodes_on_line[i])));
                if (RFL.integrated_nodes_independent != null)
                    for (int i = 0; i < RFL.integrated_nodes_independent.Length; i++)
                        integrated_nodes_independent.Add(ConvertUint(RFL.integrated_nodes_independent[i]));
                if (RFL.integrated_lines_independent != null)
                    for (int i = 0; i < RFL.integrated_lines_independent.Length; i++)
                        integrated_lines_independent.Add(ConvertUint(RFL.integrated_lines_independent[i]));
                if (RFL.Items != null)
                    for (int mp3 = 0; mp3 < RFL.Items.Length; mp3++)
                    {
                        if (RFL.Items[mp3] is point_3d MP3)
                        {
                            // node_YZ is passed on to AddNode along with the point, and the result
                            // is again recorded as discarded from the mesh.
                            addnodes.Add(nodes.AddNode(MP3, node_YZ));
                            nodes.nodeDiscardedFromMesh.Add(addnodes.Last());
                            continue;
                        }
                        else if (RFL.Items[mp3] is uint)
                        {
                            addnodes.Add(ConvertUint((uint)RFL.Items[mp3]));
                            continue;
                        }
                        throw new NotImplementedException("Type " + RFL.Items[mp3].GetType().ToString() + " at line id=" + id.ToString() + " is not implemented.");
                    }

                // Rotation is built from the record's angle and help node, with null passed as the
                // middle argument.
                rotation = (AddRotation1d(RFL.rotation_angle, null, RFL.rotation_help_node));
            }

            public int GetId() { return id; }

            /// <summary>
            /// Applies a duplicate_line record onto an existing line: id, persistence, node lists
            /// and rotation. Ids are resolved through VelkaData rather than through a Nodes
            /// collection, and addnodes and the integrated lists are left untouched.
            /// </summary>
            public void OverwriteBasicInfo(duplicate_line dl, VelkaData VD)
            {
                this.id = checked((int)dl.id);
                if (dl.persistentSpecified)
                    this.persistent = dl.persistent;

                // Definition nodes and nodes on the line are replaced only when the duplicate
                // lists its own, otherwise the current ones are kept.
                if (dl.definition_nodes != null)
                {
                    // A new list is assigned rather than the old one being cleared, so any code
                    // still holding the previous list keeps the old nodes.
                    node = new List<Node>();
                    // As in the constructor, the duplicate may come without definition_nodes.
                    for (int i = 0; i < dl.definition_nodes.Length; i++)
                        node.Add(VD.GetNodeById(checked((int)dl.definition_nodes[i])));
                }
                if (dl.nodes_on_line != null)
                {
                    node_on_line = new List<Node>();
                    for (int i = 0; i < dl.nodes_on_line.Length; i++)
                        node_on_line.Add(VD.GetNodeById(checked((int)dl.nodes_on_line[i])));
                }

                // Rotation is recomputed every time, even when the duplicate gives no angle or
                // help node.
                rotation = (AddRotation1d(dl.rotation_angle, null, dl.rotation_help_node));
            }

            /// <summary>
            /// Sets id and index together without any checks, so the caller has to keep them unique
            /// and consistent with whatever collection the line sits in.
            /// </summary>
            public void ChangeIdIx(int id, int ix)
            {
                this.id = id;
                this.ix = ix;
            }

            /// <summary>
            /// Classifies the runtime subclass as curved or straight. Any subclass not named in
            /// either arm throws, so a new line type has to be added here as well as in
            /// GetTypeKeyForMesh.
            /// </summary>
            public bool IsCurve()
            {
                return this switch
                {
                    Conical_line or Circle_line or Arc_line or
                    Spline_line or B_spline_line or Bezier_spline_line or Nurbs_line or Local_cubic_spline_line or Traject_line
                        => true,
                    Duplicated_line or On_surface_line or Inter_section_line or Straight_line or Poly_line
                        => false,
                    _ => throw new Exception("Unknown line type \"" + this.GetType().ToString() + "\"!"),
                };
            }

            /// <summary>
            /// Writes one mesh record for this line. Most types write a keyword followed by their
            /// definition node ids, with addnodes placed right after the first node, and when nodes
            /// on the line exist, a second line starting with INS lists them. For example, nodes
            /// [1, 5] with addnodes [9] give "    1    9    5". Doubles are appended with the
            /// current culture's default formatting.
            /// </summary>
            public string GetTypeKeyForMesh()
            {
                // The header pads the keyword left-aligned to five characters and the id
                // right-aligned to five. For example, id 12 on a non-persistent line gives "LINE
                // 12 ", and a persistent one gives "LINP    12 ".
                string str = $"{(persistent ? "LINP" : "LINE"),-5}{id,5} ";
                switch (this)
                {
                    // The duplicate record names the original line id after DUPL and lists its own
                    // nodes after USES.
                    case Duplicated_line l4:
                        str += " DUPL   " + l4.originalId + "    USES";
                        for (int i = 0; i < l4.node.Count; i++)
                        {
                            str += "    " + l4.node[i].GetId();
                            if (i == 0 && l4.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l4.addnodes.Count; i2++)
                                {
                                    str += "    " + l4.addnodes[i2];
                                }
                        }
                        if (l4.node_on_line.Count > 0)
                        {
                            // For a duplicate, the INS line repeats the addnodes before the nodes
                            // on the line, so addnodes then appear both after the first node and
                            // on this line.
                            str += Environment.NewLine + "    INS";
                            for (int i2 = 0; i2 < l4.addnodes.Count; i2++)
                                str += "    " + l4.addnodes[i2];
                            for (int j = 0; j < l4.node_on_line.Count; j++)
                                str += "    " + l4.node_on_line[j].GetId();
                        }
                        break;
                    case Straight_line l:
                        str += "STRL";
                        for (int i = 0; i < l.node.Count; i++)
                        {
                            str += "    " + l.node[i].GetId();
                            if (i == 0 && l.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l.addnodes.Count; i2++)
                                {
                                    str += "    " + l.addnodes[i2];
                                }
                        }
                        if (l.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l.node_on_line.Count; j++)
                                str += "    " + l.node_on_line[j].GetId();
                        }
                        break;
                    case Poly_line l2:
                        str += "POLY";
                        for (int i = 0; i < l2.node.Count; i++)
                        {
                            str += "    " + l2.node[i].GetId();
                            if (i == 0 && l2.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l2.addnodes.Count; i2++)
                                {
                                    str += "    " + l2.addnodes[i2];
                                }
                        }
                        if (l2.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l2.node_on_line.Count; j++)
                                str += "    " + l2.node_on_line[j].GetId();
                        }
                        break;
                    case Arc_line l5:
                        str += "ARCH";
                        for (int i = 0; i < l5.node.Count; i++)
                        {
                            str += "    " + l5.node[i].GetId();
                            if (i == 0 && l5.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l5.addnodes.Count; i2++)
                                {
                                    str += "    " + l5.addnodes[i2];
                                }
                        }
                        if (l5.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l5.node_on_line.Count; j++)
                                str += "    " + l5.node_on_line[j].GetId();
                        }
                        break;
                    case Circle_line l43:
                        str += "CIRC";
                        for (int i = 0; i < l43.node.Count; i++)
                        {
                            str += "    " + l43.node[i].GetId();
                            if (i == 0 && l43.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l43.addnodes.Count; i2++)
                                {
                                    str += "    " + l43.addnodes[i2];
                                }
                        }
                        if (l43.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l43.node_on_line.Count; j++)
                                str += "    " + l43.node_on_line[j].GetId();
                        }
                        break;
                    // Conic records span several lines: the header with its type code and nodes,
                    // then the INS ids followed by the start point, then the x axis, the y axis,
                    // the parameter range and the two constants.
                    case Conical_line l7:
                        string insList = string.Empty;
                        str += "CNCS";
                        // The written code is one more than the enum value, so Ellipse (0) writes
                        // 1 and Spline (3) writes 4.
                        switch (l7.type)
                        {
                            case Conical_line.conicalLineType.Ellipse:
                                str += " 1";
                                break;
                            case Conical_line.conicalLineType.Parabola:
                                str += " 2";
                                break;
                            case Conical_line.conicalLineType.Hyperbola:
                                str += " 3";
                                break;
                            case Conical_line.conicalLineType.Spline:
                                str += " 4";
                                break;
                            default: throw new Exception("Unknown conical_line_type: \"" + l7.type.ToString() + "\".");
                        }
                        // Only the first node is written here; the end is chosen below. An empty
                        // node list makes First throw.
                        str += "    " + l7.node.First().GetId() + "    ";
                        // A conic whose parameter span is exactly 2π is treated as closed, so its
                        // end node is written as the start node again and every node after the
                        // first goes into the INS list instead. The comparison allows a small
                        // tolerance, so a rounded span like 6.2831 is still treated as closed.
                        if (Math.Abs(Math.Abs(l7.parameters.Last() - l7.parameters.First()) - 2 * Math.PI) < 1e-3)
                        {
                            str += l7.node.First().GetId();
                            insList = "    INS";
                            for (int n = 1; n < l7.node.Count; n++)
                            {
                                insList += "    " + l7.node[n].GetId();
                            }
                        }
                        else
                            str += l7.node.Last().GetId();
                        // Unlike the other types, the added nodes come after both end ids.
                        for (int n = 0; n < l7.addnodes.Count; n++)
                            str += "    " + l7.addnodes[n];
                        str += Environment.NewLine;
                        // insList is empty unless the conic is closed, so for an open conic this
                        // adds nothing after the line break.
                        str += insList;
                        if (l7.node_on_line.Count > 0)
                        {
                            // For a closed conic the INS keyword was already written through
                            // insList, so node_on_line ids just continue that list.
                            if (insList == string.Empty)
                                str += "    INS";
                            for (int n = 0; n < l7.node_on_line.Count; n++)
                                str += "    " + l7.node_on_line[n].GetId();
                        }
                        // The start point has no line break before it, so its three coordinates
                        // continue the INS line, or stand alone on the new line when that line has
                        // no INS entries.
                        str += "    " + l7.start_point[0] + "    " + l7.start_point[1] + "    " + l7.start_point[2];
                        str += Environment.NewLine;
                        str += "    " + l7.xAxis[0] + "    " + l7.xAxis[1] + "    " + l7.xAxis[2];
                        str += Environment.NewLine;
                        str += "    " + l7.yAxis[0] + "    " + l7.yAxis[1] + "    " + l7.yAxis[2];
                        str += Environment.NewLine;
                        switch (l7.type) {
                            case Conical_line.conicalLineType.Ellipse:
                            case Conical_line.conicalLineType.Hyperbola:
                                // Ellipse and hyperbola parameters are turned from radians to
                                // degrees, so a range of [0, π/2] is written as 0 and 90.
                                str += "    " + (l7.parameters.First() / Math.PI * 180.0) + "    " + (l7.parameters.Last() / Math.PI * 180.0);
                                break;
                            case Conical_line.conicalLineType.Parabola:
                            case Conical_line.conicalLineType.Spline:
                                // Parabola and spline parameters are written unchanged.
                                str += "    " + l7.parameters.First() + "    " + l7.parameters.Last();
                                break;
                            default: throw new Exception("Unknown conical_line_type: \"" + l7.type.ToString() + "\".");
                        }
                        str += Environment.NewLine;
                        // Only the first and last constants are written. An empty constants array
                        // throws InvalidOperationException here, and an empty parameters array
                        // already throws in the closure test above.
                        str += "    " + l7.constants.First() + "    " + l7.constants.Last();
                        break;
                    // Spline_line is written with the same LINE keyword used in the header, and
                    // otherwise follows the common node layout.
                    case Spline_line l6:
                        str += "LINE";
                        for (int i = 0; i < l6.node.Count; i++)
                        {
                            str += "    " + l6.node[i].GetId();
                            if (i == 0 && l6.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l6.addnodes.Count; i2++)
                                {
                                    str += "    " + l6.addnodes[i2];
                                }
                        }
                        if (l6.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l6.node_on_line.Count; j++)
                                str += "    " + l6.node_on_line[j].GetId();
                        }
                        break;
                    case B_spline_line l3:
                        // The degree follows the keyword after one space, before the node ids.
                        str += "BSPL " + l3.degree;
                        for (int i = 0; i < l3.node.Count; i++)
                        {
                            str += "    " + l3.node[i].GetId();
                            if (i == 0 && l3.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l3.addnodes.Count; i2++)
                                {
                                    str += "    " + l3.addnodes[i2];
                                }
                        }
                        if (l3.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l3.node_on_line.Count; j++)
                                str += "    " + l3.node_on_line[j].GetId();
                        }
                        break;
                    case Bezier_spline_line l2:
                        str += "BEZ  ";
                        for (int i = 0; i < l2.node.Count; i++)
                        {
                            str += "    " + l2.node[i].GetId();
                            if (i == 0 && l2.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l2.addnodes.Count; i2++)
                                {
                                    str += "    " + l2.addnodes[i2];
                                }
                        }
                        if (l2.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l2.node_on_line.Count; j++)
                                str += "    " + l2.node_on_line[j].GetId();
                        }
                        break;
                    // NURBS records put the control point ids after the first definition node,
                    // where other types put addnodes. KNOT and WGHT lists follow on the same line
                    // as the INS list, or on the node line when there is none.
                    case Nurbs_line l8:
                        str += "NRBS " + l8.degree;
                        for (int i = 0; i < l8.node.Count; i++)
                        {
                            str += "    " + l8.node[i].GetId();
                            if (i == 0 && l8.node_nurbs.Count > 0)
                                for (int nnur = 0; nnur < l8.node_nurbs.Count; nnur++)
                                {
                                    str += "    " + l8.node_nurbs[nnur].id;
                                }
                        }
                        if (l8.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l8.node_on_line.Count; j++)
                                str += "    " + l8.node_on_line[j].GetId();
                        }
                        str += "    KNOT";
                        for (int us = 0; us < l8.knot.Length; us++)
                            str += "    " + l8.knot[us];
                        str += "    WGHT";
                        // The weights are in the order the constructor built them, so they line up
                        // with the printed ids: first definition node, control points, then the
                        // remaining definition nodes.
                        for (int hm = 0; hm < l8.node_weight.Count; hm++)
                            str += "    " + l8.node_weight[hm];
                        break;
                    case Local_cubic_spline_line l3:
                        str += "CSPL";
                        for (int i = 0; i < l3.node.Count; i++)
                        {
                            str += "    " + l3.node[i].GetId();
                            if (i == 0 && l3.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l3.addnodes.Count; i2++)
                                {
                                    str += "    " + l3.addnodes[i2];
                                }
                        }
                        if (l3.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l3.node_on_line.Count; j++)
                                str += "    " + l3.node_on_line[j].GetId();
                        }
                        break;
                    // The surface is followed by the start and end parametric coordinates, then
                    // only the first and last definition node ids, so any middle definition nodes
                    // are not written.
                    case On_surface_line l9:
                        SolverMc.Ui.Notify("[WARNING]: On_surface_line is NOT tested.");
                        str += "ONSF " + l9.surface;
                        for (int i1 = 0; i1 < l9.parametric_coordinate_start.Length; i1++)
                            str += "    " + l9.parametric_coordinate_start[i1];
                        for (int i1 = 0; i1 < l9.parametric_coordinate_end.Length; i1++)
                            str += "    " + l9.parametric_coordinate_end[i1];
                        str += "    " + l9.node.First().GetId() + "    " + l9.node.Last().GetId();
                        for (int n = 0; n < l9.addnodes.Count; n++)
                            str += "    " + l9.addnodes[n];
                        if (l9.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l9.node_on_line.Count; j++)
                                str += "    " + l9.node_on_line[j].GetId();
                        }
                        break;
                    // The rotation angle and trajectory definition come before the node ids.
                    case Traject_line l13:
                        SolverMc.Ui.Notify("[WARNING]: Traject_line is NOT tested.");
                        str += "TRAJ " + l13.angle_rotation + "    " + l13.definition_trajectory;
                        for (int i = 0; i < l13.node.Count; i++)
                        {
                            str += "    " + l13.node[i].GetId();
                            if (i == 0 && l13.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l13.addnodes.Count; i2++)
                                {
                                    str += "    " + l13.addnodes[i2];
                                }
                        }
                        if (l13.node_on_line.Count > 0)
                        {
                            str += Environment.NewLine + "    INS";
                            for (int j = 0; j < l13.node_on_line.Count; j++)
                                str += "    " + l13.node_on_line[j].GetId();
                        }
                        break;
                    // Only the first and last surfaces are written after the accuracy value, and
                    // this layout has no INS line even when nodes on the line exist.
                    case Inter_section_line l14:
                        str += "SECT " + l14.accuracy_penetration + "    " + l14.surfaces[0] + "    " + l14.surfaces.Last();
                        for (int i = 0; i < l14.node.Count; i++)
                        {
                            str += "    " + l14.node[i].GetId();
                            if (i == 0 && l14.addnodes.Count > 0)
                                for (int i2 = 0; i2 < l14.addnodes.Count; i2++)
                                {
                                    str += "    " + l14.addnodes[i2];
                                }
                        }
                        break;
                    default: throw new Exception("Unknown line type \"" + this.GetType().ToString() + "\"!");
                }
                // Every record ends with a line break, so records can be joined directly.
                str += Environment.NewLine;
                return str;
            }
            public (Node, Node) GetStartAndEndNodes()
            {
                (Node, Node) nodes = (this.node.First(), this.node.Last());
                // Only an ellipse is treated as closed, so its end node equals its start node, as
                // in GetStartAndEndNodesInts.
                if (this is Conical_line && ((Conical_line)this).type == Conical_line.conicalLineType.Ellipse)
                    nodes.Item2 = nodes.Item1;
                // Closure here depends only on the type, while GetTypeKeyForMesh decides closure
                // from the parameter span, so a non-ellipse conic with a 2π span is open here.
                return nodes;
            }
            public (int, int) GetStartAndEndNodesInts()
            {
                (int, int) nodes = (this.node.First().id, this.node.Last().id);
                // Returns the same pair as GetStartAndEndNodes, but as node ids.
                if (this is Conical_line && ((Conical_line)this).type == Conical_line.conicalLineType.Ellipse)
                    nodes.Item2 = nodes.Item1;
                return nodes;
            }
            /// <summary>
            /// Lists the start id, the end id unless the line is an ellipse, then the ids of nodes
            /// on the line. For example, a straight line with nodes [3, 7] and on-line node [5]
            /// gives [3, 7, 5], and an ellipse with nodes [3, 7] gives [3, 5]. Middle definition
            /// nodes of a polyline are not included.
            /// </summary>
            public List<int> GetNodes()
            {
                List<int> list = new List<int>(2);
                list.Add(this.node.First().id);
                if (!(this is Conical_line) || ((Conical_line)this).type != Conical_line.conicalLineType.Ellipse)
                    list.Add(this.node.Last().id);
                list.AddRange(this.node_on_line.Select(x => x.id));
                return list;
            }
        }

        [Serializable]
        public class Duplicated_line : Line
        {
            public int originalId
            {
                get;
                private set;
            }

            /// <summary>
            /// The record is passed to the base as a line_base, and being a duplicate_line lets it
            /// have no definition_nodes without throwing. originalId is set only after the base
            /// constructor has finished.
            /// </summary>
            public Duplicated_line(ref duplicate_line l, Nodes nodes, int index, bool node_YZ = false) : base((line_base)l, nodes, index, node_YZ)
            {
                originalId = checked((int)l.original);
            }
        }

        [Serializable]
        public class Straight_line : Line
        {
            /// <summary>
            /// Adds nothing to the base and only picks the Nodes-based constructor.
            /// </summary>
            public Straight_line(ref line_base RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
            }
        }
        [Serializable]
        public class Poly_line : Line
        {
            public Poly_line(ref line_base RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
            }
        }

        [Serializable]
        public class Arc_line : Line
        {
            /// <summary>
            /// Arc_line can be built either from a section geometry or from a Nodes collection. The
            /// section-geometry overload sets no rotation and does not require definition nodes.
            /// </summary>
            public Arc_line(ref line_base RFL, ref Section_geometry VdSg, int index) : base(RFL, ref VdSg, index)
            {
            }
            public Arc_line(ref line_base RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
            }
        }

        [Serializable]
        public class Circle_line : Line
        {
            public Circle_line(ref line_base RFL, Nodes nodes, int index, bool node_YZ = false) : base(RFL, nodes, index, node_YZ)
            {
            }
        }

        [Serializable]
        public class Conical_line : Line
        {
            /// <summary>
            /// These enum values are not the codes written to the mesh record, which are the value
            /// plus one.
            /// </summary>
            public enum conicalLineType
            {
                Ellipse = 0,
                Parabola = 1,
                Hyperbola = 2,
                Spline = 3,
            }
            public conicalLineType type
            {
                get;
                private set;
            }

            public double[] start_point { get; private set; } = new double[3];
            public double[] xAxis { get; private set; } = new double[3];
            public double[] yAxis { get; private set; } = new double[3];
            /// <summary>
            /// Parameters and constants default to empty arrays, which GetTypeKeyForMesh cannot
            /// write, so a conic needs both from its record.
            /// </summary>
            public double[] parameters { get; private set; } = new double[0];
            public double[] constants { get; private set; } = new double[0];

            /// <summary>
            /// After the base constructor resolves the nodes, the conic's start point, local axes,
            /// type, parameters and constants are read from the record. A line_type outside the
            /// four handled values throws.
            /// </summary>
            public Conical_line(ref conical_line RFL, Nodes nodes, int index, bool node_YZ = false) : base((line_base)RFL, nodes, index, node_YZ)
            {
                start_point = ConvertPoint(RFL.start_point);
                xAxis = ConvertVector(RFL.local_axis_x);
                yAxis = ConvertVector(RFL.local_axis_y);

                switch (RFL.line_type)
                {
                    case line_type.ELLIPSE: type = conicalLineType.Ellipse; break;
                    case line_type.HYPERBOLA: type = conicalLineType.Hyperbola; break;
                    case line_type.PARABOLA: type = conicalLineType.Parabola; break;
                    case line_type.SPLINE: type = conicalLineType.Spline; break;
                    default: throw new Exception("Unknown line_type: \"" + RFL.line_type.ToString() + "\".");
                }

                if (RFL.parameters != null)
                    parameters = RFL.parameters;
                if (RFL.constants != null)
                    constants = RFL.constants;
            }
        }

        [Serializable]
        public class Nurbs_line : Line
        {
            public int degree { get; private set; }
            public double[] knot { get; private set; } = new double[0];
            public List<double> node_weight { get; private set; } = new List<double>();
            public List<Node> node_nurbs { get; private set; } = new List<Node>();

            /// <summary>
            /// Builds node_weight in the same order GetTypeKeyForMesh writes ids. For example,
            /// definition weights [1, 1] with two control points of weight 0.7 give [1, 0.7, 0.7,
            /// 1]. definition_node_weights must have at least one entry, because index 0 is read
            /// without a check.
            /// </summary>
            public Nurbs_line(ref nurbs_line RFL, Nodes nodes, int index, bool node_YZ = false) : base((line_base)RFL, nodes, index, node_YZ)
            {
                degree = checked((int)RFL.degree);
                knot = ConvertDoubleArray(RFL.knot);
                node_weight.Add(RFL.definition_node_weights[0]);
                if (RFL.control_point_nurbs != null)
                    for (int i = 0; i < RFL.control_point_nurbs.Length; i++)
                    {
                        // Each control point is added as a new node marked as discarded from the
                        // mesh, and then resolved back to a Node by the returned id.
                        node_nurbs.Add(nodes.GetNodeById(nodes.AddNodeAndDiscardedFromMesh(ref nodes, RFL.control_point_nurbs[i])));
                        node_weight.Add(RFL.control_point_nurbs[i].weight);
                    }
                for (int i = 1; i < RFL.definition_node_weights.Length; i++)
                {
                    node_weight.Add(RFL.definition_node_weights[i]);
                }
            }
        }

        [Serializable]
        public class Spline_line : Line
        {
            /// <summary>
            /// Adds nothing to the base and only picks the Nodes-based constructor.
            /// </summary>
            public Spline_line(ref spline_line RFL, Nodes nodes, int index, bool node_YZ = false) : base((line_base)RFL, nodes, index, node_YZ)
            {
            }
        }
    }
}

/*
 * Computes polygon areas from chained mesh lines and locates nodes inside 1D, 2D and 3D elements
 * or inside the element range of a macro. The 1D and 2D lookups pass a point list to
 * Functions.NodeIn together with a vector from FileTR. In that list the probe point is local index
 * 0 and the element nodes follow as 1..n. NodeIn returns local coordinates and a deviation ov, and
 * the macro searches keep the element with the smallest |ov|. 3D containment uses a bounding box
 * and a split into tetrahedra, while 3D natural coordinates come from per-shape FEM routines. The
 * dimension of a model is read from its .GEO file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Mesh
        {


            /// <summary>
            /// Absolute value of OrientedAreaFromPolygon, so the result does not depend on the
            /// direction in which the lines are walked.
            /// </summary>
            public static double AreaFromPolygon(Mesh mesh, List<int> linesIds)
            {
                var res = OrientedAreaFromPolygon(mesh, linesIds);
                return Math.Abs(res);
            }

            /// <summary>
            /// Chains the lines head to tail and sums each line's per-edge trapezoid terms. The
            /// pieces add up to the closed polygon's area when the last line ends where the first
            /// begins. The first line is never reversed, so its direction fixes the sign. An empty
            /// linesIds gives 0.
            /// </summary>
            public static double OrientedAreaFromPolygon(Mesh mesh, List<int> linesIds)
            {
                double area = 0;
                int lastNodeId = 0;
                for (int i = 0; i < linesIds.Count; i++)
                {
                    List<int> nodesIds = mesh.lin.GetNodesOnLine(linesIds[i]);
                    if (i != 0)
                    {
                        // A line whose first node is not the previous line's last node is
                        // reversed, so lines stored in either direction join up.
                        if (lastNodeId != nodesIds[0])
                            nodesIds.Reverse();
                    }
                    // Read before OrientedAreaFromPolygonNodes strips zeros, so a trailing 0 entry
                    // becomes the value the next line is matched against.
                    lastNodeId = nodesIds.Last();
                    area += OrientedAreaFromPolygonNodes(mesh, nodesIds);
                }
                return area;
            }

            /// <summary>
            /// https://www.themathdoctors.org/polygon-coordinates-and-areas/
            /// nodesIds must be in CW or CCW sense
            /// </summary>
            public static double OrientedAreaFromPolygonNodes(Mesh mesh, List<int> nodesIds)
            {
                // Strips gap zeros in place, which changes the caller's list. It then sums
                // (x2-x1)(y2+y1)/2 over consecutive pairs only, so a closed ring must repeat its
                // first node at the end. Example: (0,0),(1,0),(1,1),(0,1),(0,0) gives terms
                // 0,0,-2,0, hence -1, so counterclockwise order in x-y is negative.
                nodesIds.RemoveAll(x=> x==0);
                double area = 0;
                int elemCount = nodesIds.Count - 1;

                for (int i = 0; i < elemCount; i++)
                {
                    int node1Id = nodesIds[i] - 1;
                    int node2Id = nodesIds[i + 1] - 1;

                    // Ids are 1-based, hence the -1; only columns 0 and 1 of mesh.xyz are used, so
                    // z is ignored and current rather than original coordinates apply.
                    area += (mesh.xyz.node[node2Id,0] - mesh.xyz.node[node1Id,0]) * (mesh.xyz.node[node2Id,1] + mesh.xyz.node[node1Id,1]);
                }

                area *= 0.5;

                return area;
            }

            /// <summary>
            /// Tests whether node, or the point nodeXYZ when given, lies on 1D element elem, and
            /// returns local coordinates in xp. The point list and
            /// fileTr.GetTrMatrixOf1dElement(elem) are passed to Functions.NodeIn. xp is written by
            /// NodeIn even when false is returned, and stays null when selfNode is set.
            /// </summary>
            public bool FindNaturalCoordinatesForNodeIn1DElem(FileTR fileTr, int node, int elem, out bool selfNode, out double[] xp, double[] nodeXYZ = null, bool useOrigMesh = true, bool calc_outside_edges = false)
            {
                bool isIn = false;
                selfNode = false;
                double minDiff = Double.PositiveInfinity; // it is absolute OV
                List<int> node_of_elemen = new() { 0 };
                List<double> elem_XYZ = new((int)dimension);

                if (nodeXYZ != null)
                    elem_XYZ.AddRange(nodeXYZ.ToList());
                else
                    elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node) : xyz.GetNodeXYZ(node));
                xp = null;
                node_of_elemen = node_of_elemen.GetRange(0, 1);
                elem_XYZ = elem_XYZ.GetRange(0, (int)dimension);
                List<int> node_of_elem1d = elem1d.GetNodes(elem);
                // Only without an explicit point does membership of node in the element
                // short-circuit; with nodeXYZ the point is always run through NodeIn.
                if ((nodeXYZ == null) && node_of_elem1d.Contains(node))
                {
                    isIn = true;
                    selfNode = true;
                }
                else
                {
                    for (int i = 0; i < node_of_elem1d.Count; i++)
                    {
                        node_of_elemen.Add(i + 1);
                        elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node_of_elem1d[i]) : xyz.GetNodeXYZ(node_of_elem1d[i]));
                    }

                    double[] trVec_1d = fileTr.GetTrMatrixOf1dElement(elem);
                    if (Functions.NodeIn(node_of_elemen, elem_XYZ, 0, trVec_1d, out xp, out double ov, out bool edgeNode, calc_outside_edges))
                    {
                        // minDiff is still +infinity here, so this rejects only an infinite or NaN
                        // ov; edgeNode is not checked in the 1D case.
                        if (Math.Abs(ov) < minDiff)
                            isIn = true;
                    }
                }
                return isIn;
            }
            /// <summary>
            /// Scans elements firstElem..lastElem of the 1D macro (first 10 and last 14 give 5
            /// elements) and returns the one with the smallest NodeIn |ov|, skipping hits flagged
            /// edgeNode. Returns -1 if none qualifies. An element that contains the node ends the
            /// scan at once with selfNode set.
            /// </summary>
            public int FindElemForNodeInMacro1D(FileTR fileTr, int node, int marco, out bool selfNode, out double[] xyz_p, bool useOrigMesh = true)
            {
                int idElem = -1;
                selfNode = false;
                double minDiff = Double.PositiveInfinity;
                List<int> node_of_elemen = new List<int>() { 0 };
                List<double> elem_XYZ = new List<double>((int)dimension);
                elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node) : xyz.GetNodeXYZ(node));
                xyz_p = null;
                Mto.Macro1d m1d = mto.GetMacro1d(marco);
                int count = m1d.lastElem - m1d.firstElem + 1;
                for (int ie = 0; ie < count; ie++)
                {
                    // Cuts the lists back to the leading 0 and the first (int)dimension
                    // coordinates before this element's nodes are added.
                    node_of_elemen = node_of_elemen.GetRange(0, 1);
                    elem_XYZ = elem_XYZ.GetRange(0, (int)dimension);
                    int elemId = m1d.firstElem + ie;

                    List<int> node_of_elem1d = elem1d.GetNodes(elemId);
                    if (node_of_elem1d.Contains(node))
                    {
                        idElem = elemId;
                        selfNode = true;
                        break;
                    }
                    for (int i = 0; i < node_of_elem1d.Count; i++)
                    {
                        node_of_elemen.Add(i + 1);
                        elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node_of_elem1d[i]) : xyz.GetNodeXYZ(node_of_elem1d[i]));
                    }

                    double[] trVec_1d = fileTr.GetTrMatrixOf1dElement(elemId);
                    if (Functions.NodeIn(node_of_elemen, elem_XYZ, 0, trVec_1d, out var nodeInRefFrame, out double ov, out var edgeNode, true))
                    {
                        // Strict < keeps the earlier element when two give the same |ov|.
                        if (Math.Abs(ov) < minDiff && !edgeNode)
                        {
                            idElem = elemId;
                            minDiff = Math.Abs(ov);
                            xyz_p = Functions.CopyArray(nodeInRefFrame);
                        }
                    }
                }
                return idElem;
            }
            /// <param name="node"> use as 1 based </param>
            public bool FindNaturalCoordinatesForNodeIn2DElem(FileTR fileTr, int node, int elem, out bool selfNode, out double[] xp, double[] nodeXYZ = null, bool useOrigMesh = true, bool useEdges = false)
            {
                // Same scheme as the 1D test, using the 2D element vector. Membership of node in
                // elem short-circuits even when nodeXYZ is given. A hit flagged edgeNode counts
                // only when useEdges is true. xp is set by NodeIn even when false is returned.
                bool isIn = false;
                selfNode = false;
                double minDiff = Double.PositiveInfinity;
                List<int> node_of_elemen = new() { 0 };
                List<double> elem_XYZ = new((int)dimension);
                if (nodeXYZ != null)
                    elem_XYZ.AddRange(nodeXYZ.ToList());
                else
                    elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node) : xyz.GetNodeXYZ(node));
                xp = null;
                List<int> node_of_elem2d = elem2d.GetNodes(elem);
                if (node_of_elem2d.Contains(node))
                {
                    isIn = true;
                    selfNode = true;
                }
                else
                {
                    for (int i = 0; i < node_of_elem2d.Count; i++)
                    {
                        node_of_elemen.Add(i + 1);
                    }
                    // GetNodesXYZ returns three values per node in element order, matching local
                    // indices 1..n added above.
                    elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodesXYZ(node_of_elem2d) : xyz.GetNodesXYZ(node_of_elem2d));

                    double[] trVec_2d = fileTr.GetTrMatrixOf2dElement(elem);
                    if (Functions.NodeIn(node_of_elemen, elem_XYZ, 3, trVec_2d, out xp, out double ov, out bool edgeNode, useEdges))
                    {
                        if (Math.Abs(ov) < minDiff)
                        {
                            if (useEdges || (!useEdges && !edgeNode))
                                isIn = true;
                        }
                    }
                }
                return isIn;
            }
            /// <summary>
            /// Best-fit search over the 2D macro's element range, like FindElemForNodeInMacro1D,
            /// except that edge hits are accepted when useEdges is true; returns -1 if nothing
            /// qualifies.
            /// </summary>
            public int FindElemForNodeInMacro2D(FileTR fileTr, int node, int marco, out bool selfNode, out double[] xyz_p, bool useOrigMesh = true, bool useEdges = false)
            {
                int idElem = -1;
                xyz_p = null;
                selfNode = false;
                double minDiff = Double.PositiveInfinity;
                List<int> node_of_elemen = new List<int>() { 0 };
                List<double> elem_XYZ = new List<double>((int)dimension);
                elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node) : xyz.GetNodeXYZ(node));
                Mto.Macro2d m2d = mto.GetMacro2d(marco);
                int count = m2d.lastElem - m2d.firstElem + 1;
                for (int ie = 0; ie < count; ie++)
                {
                    int elemId = m2d.firstElem + ie;

                    List<int> node_of_elem2d = elem2d.GetNodes(elemId);
                    // From the second element on, the lists are cut back to the leading 0 and the
                    // first (int)dimension coordinates, so the previous element's nodes are not
                    // carried over.
                    if (ie > 0)
                    {
                        node_of_elemen.RemoveRange(1, node_of_elemen.Count - 1);
                        elem_XYZ.RemoveRange((int)dimension, elem_XYZ.Count - (int)dimension);
                    }
                    if (node_of_elem2d.Contains(node))
                    {
                        idElem = elemId;
                        selfNode = true;
                        break;
                    }
                    for (int i = 0; i < node_of_elem2d.Count; i++)
                    {
                        node_of_elemen.Add(i + 1);
                    }
                    elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodesXYZ(node_of_elem2d) : xyz.GetNodesXYZ(node_of_elem2d));
                    double[] trVec_2d = fileTr.GetTrMatrixOf2dElement(elemId);
                    if (Functions.NodeIn(node_of_elemen, elem_XYZ, 3, trVec_2d, out var nodeInRefFrame, out double ov, out bool edgeNode, useEdges))
                    {
                        if (Math.Abs(ov) < minDiff)
                        {
                            if (useEdges || (!useEdges && !edgeNode))
                            {
                                idElem = elemId;
                                minDiff = Math.Abs(ov);
                                xyz_p = Functions.CopyArray(nodeInRefFrame);
                            }
                        }
                    }
                }
                return idElem;
            }

            /// <param name="xp">local coordinate vectro (csi,eta,zeta)</param>
            public bool FindNaturalCoordinatesForNodeIn3DElem(int node, int elem, double[] nodeXYZ, out bool selfNode, out double[] xp, bool useOrigMesh = true)
            {
                // Returns true with the natural coordinates in xp for every supported element,
                // without testing whether xp lies inside it; containment is what NodeInElem3D
                // decides. A node of the element gives selfNode with xp null, and here nodeXYZ
                // does not bypass that check.
                bool isIn = false;
                xp = null;
                selfNode = false;

                List<int> node_of_elem3d = GetElement3dNodes(elem, true);

                if (node_of_elem3d.Contains(node))
                {
                    isIn = true;
                    selfNode = true;
                }
                else
                {
                    List<int> node_of_elemen = new List<int>() { 0 };
                    // Sized for the probe plus every node; the probe's coordinates come first,
                    // then all element nodes, and this is the layout the FEM routines receive.
                    List<double> elem_XYZ = new List<double>((node_of_elem3d.Count + 1) * (int)dimension);
                    if (nodeXYZ != null)
                        elem_XYZ.AddRange(nodeXYZ.ToList());
                    else
                        elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodeXYZ(node) : xyz.GetNodeXYZ(node));

                    for (int ie = 0; ie < node_of_elem3d.Count; ie++)
                    {
                        node_of_elemen.Add(ie + 1);
                    }

                    elem_XYZ.AddRange(useOrigMesh ? xyz0.GetNodesXYZ(node_of_elem3d) : xyz.GetNodesXYZ(node_of_elem3d));

                    double[] rho;
                    // The node count picks the shape routine for 4, 5, 6 or 8 nodes; any other
                    // count throws.
                    switch (node_of_elem3d.Count)
                    {
                        case 4:
                            rho = Functions.FEM.Tetrahedron.FindNaturalCoordinates(elem_XYZ);
                            break;
                        case 5:
                            rho = Functions.FEM.Pyramid.FindNaturalCoordinates(elem_XYZ);
                            break;
                        case 6:
                            rho = Functions.FEM.Pentahedron.FindNaturalCoordinates(elem_XYZ);
                            break;
                        case 8:
                            rho = Functions.FEM.Hexahedron.FindNaturalCoordinates(elem_XYZ);
                            break;
                        default:
                            throw new Exception($"Unknown solid element with {node_of_elemen.Count} nodes.");
                    }
                    xp = rho;
                    isIn = true;

                }
                return isIn;
            }
            /// <summary>
            /// Returns the first element of the 3D macro, in GetElements order, that NodeInElem3D
            /// reports as containing the node, or -1. Unlike the 1D and 2D searches, it does no
            /// best-fit ranking.
            /// </summary>
            public int FindElemForNodeInMacro3D(int node, int marco, out bool selfNode, bool useOrigMesh = true)
            {
                int idElem = -1;
                selfNode = false;

                Mto.Macro3d m3d = mto.GetMacro3d(marco);
                foreach (var elemId in m3d.GetElements())
                {
                    if (NodeInElem3D(node, elemId, out var _selfNode, true))
                    {
                        selfNode = _selfNode;
                        idElem = elemId;
                        break;
                    }
                }
                return idElem;
            }
            public bool NodeInElem3D(int node, int elem, out bool selfNode, bool useOrigMesh = true)
            {
                // With Det3x3 giving the determinant of three vectors, each G is six times the
                // signed volume of the point with three vertices. The point is inside or on the
                // element when G2, -G1, G0 and -G share one sign. Both patterns are checked, so
                // either vertex ordering works, and r allows a tiny tolerance. Unit tetrahedron
                // with point (0.1,0.1,0.1): G2 = 0.7, G = -0.1, the first pattern.
                bool pointInsideTetrahedron(double[,] coorTet, double[] nodeCoor)
                {
                    double r = 1e-17;
                    // Use Barycentric Coordinates
                    double[] a1 = { coorTet[0, 0] - nodeCoor[0], coorTet[0, 1] - nodeCoor[1], coorTet[0, 2] - nodeCoor[2] };
                    double[] a2 = { coorTet[1, 0] - nodeCoor[0], coorTet[1, 1] - nodeCoor[1], coorTet[1, 2] - nodeCoor[2] };
                    double[] a3 = { coorTet[2, 0] - nodeCoor[0], coorTet[2, 1] - nodeCoor[1], coorTet[2, 2] - nodeCoor[2] };
                    double[] a4 = { coorTet[3, 0] - nodeCoor[0], coorTet[3, 1] - nodeCoor[1], coorTet[3, 2] - nodeCoor[2] };
                    double G2 = Functions.Det3x3(a2, a3, a4);
                    double G1 = Functions.Det3x3(a1, a3, a4);
                    double G0 = Functions.Det3x3(a1, a2, a4);
                    double G = Functions.Det3x3(a1, a2, a3);

                    bool is_positiv = G2 >= 0 - r && G1 <= 0 + r && G0 >= 0 - r && G <= 0 + r;
                    bool is_negativ = G2 <= 0 + r && G1 >= 0 - r && G0 <= 0 + r && G >= 0 - r;
                    bool res = is_positiv || is_negativ;
                    return res;
                }

                bool isIn = false;
                selfNode = false;
                double[] nodeCoor = GetNodeCoordinate(node, useOrigMesh);
                List<int> elemNodes = GetElement3dNodes(elem, false);
                // A node that belongs to the element counts as inside with no geometry test.
                isIn = elemNodes.Contains(node);
                if (isIn)
                    selfNode = true;
                else
                {
                    // Cube find
                    List<double[]> coorElem = new List<double[]>(8);
                    double minX = Double.MaxValue;
                    double minY = Double.MaxValue;
                    double minZ = Double.MaxValue;
                    double maxX = Double.MinValue;
                    double maxY = Double.MinValue;
                    double maxZ = Double.MinValue;
                    int elemNodesCount = elemNodes.Count;
                    for (int iNode = 0; iNode < elemNodesCount; iNode++)
                    {
                        // A 0 entry ends the node list, so elemNodesCount becomes the number of
                        // real nodes and picks the split below.
                        if (elemNodes[iNode] == 0)
                        {
                            elemNodesCount = iNode;
                            break;
                        }

                        double[] coor = GetNodeCoordinate(elemNodes[iNode], useOrigMesh);
                        if (minX > coor[0]) minX = coor[0];
                        if (minY > coor[1]) minY = coor[1];
                        if (minZ > coor[2]) minZ = coor[2];
                        if (maxX < coor[0]) maxX = coor[0];
                        if (maxY < coor[1]) maxY = coor[1];
                        if (maxZ < coor[2]) maxZ = coor[2];
                        coorElem.Add(coor);
                    }
                    // jedine ak node je vo vnutri cube sa rata - urychlenie vypoctu
                    if (!(minX > nodeCoor[0] || minY > nodeCoor[1] || minZ > nodeCoor[2]
                         || maxX < nodeCoor[0] || maxY < nodeCoor[1] || maxZ < nodeCoor[2]))
                    {

                        // Splits by local node index. A 4-node element is used as is. A 5-node
                        // element gives two tetrahedra sharing node 4, a 6-node element three, and
                        // an 8-node element five (the central 1,3,4,6 plus four corners). Any
                        // other count leaves ids empty and the result false.
                        List<int[]> ids = new List<int[]>(6);
                        switch (elemNodesCount)
                        {
                            case 4:
                                ids.Add(new int[4] { 0, 1, 2, 3 });
                                break;
                            case 5:
                                ids.Add(new int[4] { 0, 1, 2, 4 });
                                ids.Add(new int[4] { 0, 2, 3, 4 });
                                break;
                            case 6:
                                ids.Add(new int[4] { 0, 1, 2, 3 });
                                ids.Add(new int[4] { 1, 2, 3, 4 });
                                ids.Add(new int[4] { 2, 3, 4, 5 });
                                break;
                            case 8:
                                ids.Add(new int[4] { 1, 3, 4, 6 });
                                ids.Add(new int[4] { 0, 1, 3, 4 });
                                ids.Add(new int[4] { 1, 2, 3, 6 });
                                ids.Add(new int[4] { 3, 4, 6, 7 });
                                ids.Add(new int[4] { 1, 4, 5, 6 });
                                break;

                        }

                        double[,] coorTet = new double[4, 3];
                        for (int i = 0; i < ids.Count; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                coorTet[j, 0] = coorElem[ids[i][j]][0];
                                coorTet[j, 1] = coorElem[ids[i][j]][1];
                                coorTet[j, 2] = coorElem[ids[i][j]][2];
                            }
                            // The first tetrahedron that contains the point ends the search.
                            isIn = pointInsideTetrahedron(coorTet, nodeCoor);
                            if (isIn == true)
                                break;
                        }
                    }
                }

                return isIn;
            }

            /// <summary>
            /// Returns the dimension from the first line whose first token is PROG followed by an
            /// integer. A missing file, a zero-length one that Mlink.IsSymbolic does not report, or
            /// a file without such a line gives three.
            /// </summary>
            public static e_dimension ReadDimension(string folder, string name)
            {
                e_dimension dim = e_dimension.three;
                string file = Path.Combine(folder, name + ".GEO");
                if (!File.Exists(file) || (!Mlink.IsSymbolic(file) && new FileInfo(file).Length == 0))
                    return dim;
                try
                {
                    bool found = false;
                    using (StreamReader sr = new StreamReader(File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read)))
                    {
                        while (!sr.EndOfStream && !found)
                        {
                            string[] named = sr.ReadLine().Split(new char[0], StringSplitOptions.RemoveEmptyEntries);
                            if (named[0] == "PROG" && named.Length > 1 && int.TryParse(named[1], out int prog))
                            {
                                dim = ConvertToDimension(prog);
                                found = true;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to read file " + file + "\n" + ex.ToString() + "\n");
                }
                return dim;
            }

            public static e_dimension ConvertToDimension(int prog)
            {
                e_dimension dim;
                // Prog values 10 and 15 map to two, and every other value maps to three.
                if (prog == 10 || prog == 15)
                    dim = e_dimension.two;
                else
                    dim = e_dimension.three;
                return dim;
            }
        }
    }
}

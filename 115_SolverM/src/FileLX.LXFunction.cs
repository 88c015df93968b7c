using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;

namespace SolverM
{
    public partial class FileLX
    {
        public partial class LXFunction
        {
            #region Element geometry

            /// <summary>The coordinates of the nodes of the 2D element, by axis.</summary>
            public static void GetCoordinateSurfaceNodes(int element_id, VelkaData.Mesh mesh, out List<double> x, out List<double> y, out List<double> z, bool useOrigMesh = true)
            {
                GetCoordinateSurfaceNodesXYZ(element_id, mesh, out var points, useOrigMesh);
                x = points.Select(p => p[0]).ToList();
                y = points.Select(p => p[1]).ToList();
                z = points.Select(p => p[2]).ToList();
            }

            /// <summary>The coordinates of the nodes of the 2D element, by node.</summary>
            public static void GetCoordinateSurfaceNodesXYZ(int element_id, VelkaData.Mesh mesh, out List<double[]> coordinates, bool useOrigMesh = true)
                => coordinates = mesh.GetElement2dNodes(element_id).Select(n => mesh.GetNodeCoordinate(n, useOrigMesh)).ToList();

            /// <summary>The coordinates of the nodes of the 2D element, by axis, with their count.</summary>
            public static void GetCoordinateSurfaceNodesArray(int element_id, VelkaData.Mesh mesh, out double[] x, out double[] y, out double[] z, out int count, bool useOrigMesh = true)
            {
                GetCoordinateSurfaceNodes(element_id, mesh, out var lx, out var ly, out var lz, useOrigMesh);
                x = lx.ToArray();
                y = ly.ToArray();
                z = lz.ToArray();
                count = x.Length;
            }

            /// <summary>
            /// The area of the polygon (the given corners, or those of the 2D element of the mesh), over the chosen
            /// axes: all three give the area in space, two its projection onto their plane. False without corners.
            /// </summary>
            public static bool TryGetAreaSurface(int element_id, List<double[]> coordinates, VelkaData.Mesh act_grid, out double area, bool gx = true, bool gy = true, bool gz = true)
            {
                area = 0;
                if (coordinates == null && act_grid != null && element_id > 0)
                    GetCoordinateSurfaceNodesXYZ(element_id, act_grid, out coordinates, true);
                if (coordinates == null || coordinates.Count < 3) return false;
                double[] n = new double[3];
                for (int i = 0; i < coordinates.Count; i++)
                {
                    double[] a = coordinates[i], b = coordinates[(i + 1) % coordinates.Count];
                    double az = a.Length > 2 ? a[2] : 0, bz = b.Length > 2 ? b[2] : 0;
                    n[0] += (a[1] - b[1]) * (az + bz);
                    n[1] += (az - bz) * (a[0] + b[0]);
                    n[2] += (a[0] - b[0]) * (a[1] + b[1]);
                }
                // the normal component of a plane is the projection onto it: yz → x, zx → y, xy → z
                double sx = gy && gz ? n[0] : 0, sy = gx && gz ? n[1] : 0, sz = gx && gy ? n[2] : 0;
                area = 0.5 * Math.Sqrt(sx * sx + sy * sy + sz * sz);
                return true;
            }

            /// <summary>Distance of the node from the axis through the two points.</summary>
            public static double GetDistanceAxisToNode(double[] axis_node_1, double[] axis_node_2, double[] node)
            {
                double[] axis = SolverMc.Functions.CreateVectorAB(axis_node_1, axis_node_2);
                double[] v = SolverMc.Functions.CreateVectorAB(axis_node_1, node);
                double l = SolverMc.Functions.CalcLenghtOfVector(axis);
                return l == 0 ? SolverMc.Functions.CalcLenghtOfVector(v) : SolverMc.Functions.CalcLenghtOfVector(SolverMc.Functions.VectorSoucin(axis, v)) / l;
            }

            #endregion

            /// <summary>The sum of two value arrays; a missing one counts as zeros.</summary>
            public static double[] AddValues(double[] a, double[] b) => SolverMc.Functions.SumTwoArrays(a, b);

            /// <summary>The thermal expansion coefficient of the 2D element's stiffness type; 0 when it has none.</summary>
            public static double GetElem2DAlfaT(int element_id, FilPXDS filPXDS, VelkaData.model_type model_type)
            {
                if (filPXDS?.element_2D == null || !filPXDS.element_2D.stiffness_type_id.TryGetValue(element_id, out int type_id)) return 0;
                var stiffness = filPXDS.element_2D.stiffness.FirstOrDefault(x => x.Value == type_id).Key;
                return stiffness?.AlfaT ?? 0;
            }

            /// <summary>
            /// Adds a force (direction x..z) or moment (phi_x..phi_z) to the node: in the element's axes (TR) when
            /// the load is not projected, else in the rotation's axes, else in the global axes. With an offset and
            /// a table for eccentric loads it goes there instead.
            /// </summary>
            public static void AddForceAtNode(int node, double value, direction? dir, projection? proj, VelkaData.Rotation rotation, double[] TR, double[] plane_rotation,
                SortedDictionary<Tuple<int, int>, double> nodal_load_force, load_mass_conversion? mass_conversion, bool? global_axis_down,
                double[] eccentricity, SortedDictionary<Tuple<int, int, int>, (double[], double)> nodal_load_force_ecc)
            {
                int position = DirectionPozitionAdd(dir);
                if (position < 0 || nodal_load_force == null) return;
                double[] v = new double[3];
                v[position % 3] = value;
                if (proj == null && TR != null && TR.Length >= 9)
                    v = SolverMc.Functions.MatrixTransXVector(TR.Take(9).ToArray(), v);
                else if (rotation != null)
                    v = SolverMc.Functions.MatrixXVector(rotation.AssignRotationMatrixArray(true), v);
                int first = position < 3 ? 1 : 4;
                for (int i = 0; i < 3; i++)
                {
                    if (v[i] == 0) continue;
                    if (eccentricity != null && nodal_load_force_ecc != null)
                    {
                        var key = Tuple.Create(node, first + i, nodal_load_force_ecc.Count + 1);
                        nodal_load_force_ecc[key] = (eccentricity, v[i]);
                    }
                    else
                        NodalLoad.NodalLoadBase.AddValue(node, first + i, v[i], nodal_load_force);
                }
            }

            /// <summary>
            /// Spreads a point force in the plane of axes plane_id_1 and plane_id_2 onto the nodes of the element it
            /// lies on: all to a node it stands on, to the two nodes of an edge by the distance along it, or to all
            /// corners by the element's shape functions.
            /// </summary>
            public static bool TryRozloz(int plane_id_1, int plane_id_2, int element_id, double[] point, List<double[]> coordinate_surface, double value,
                FreeLoad.pozition_force position, VelkaData.Mesh mesh, out List<int> node_nums, out List<double> load_convert)
            {
                var nodes = mesh.GetElement2dNodes(element_id);
                node_nums = new List<int>();
                load_convert = new List<double>();
                if (position == FreeLoad.pozition_force.OutSide || nodes.Count < 3) return false;
                double[] P(int i) => new[] { coordinate_surface[i][plane_id_1], coordinate_surface[i][plane_id_2] };
                double px = point[plane_id_1], py = point[plane_id_2];
                const double eps = 1e-9;
                int n = Math.Min(nodes.Count, coordinate_surface.Count);
                for (int i = 0; i < n; i++)
                {
                    double[] a = P(i);
                    if (Math.Abs(a[0] - px) < eps && Math.Abs(a[1] - py) < eps)
                    {
                        node_nums.Add(nodes[i]);
                        load_convert.Add(value);
                        return true;
                    }
                }
                for (int i = 0; i < n; i++)
                {
                    double[] a = P(i), b = P((i + 1) % n);
                    double dx = b[0] - a[0], dy = b[1] - a[1], l2 = dx * dx + dy * dy;
                    if (l2 == 0) continue;
                    double t = ((px - a[0]) * dx + (py - a[1]) * dy) / l2;
                    double d = Math.Abs((px - a[0]) * dy - (py - a[1]) * dx) / Math.Sqrt(l2);
                    if (d < eps && t > -eps && t < 1 + eps)
                    {
                        node_nums.AddRange(new[] { nodes[i], nodes[(i + 1) % n] });
                        load_convert.AddRange(new[] { value * (1 - t), value * t });
                        return true;
                    }
                }
                var elem = new List<double> { px, py, 0 };
                for (int i = 0; i < n; i++) elem.AddRange(new[] { P(i)[0], P(i)[1], 0.0 });
                var slots = Enumerable.Range(0, n + 1).ToList();
                if (!VelkaData.Functions.NodeIn(slots, elem, 3, null, out double[] xp, out _, out _, true)) return false;
                double[] N = n == 3 ? SolverMc.Functions.FEM.Triangle.ShapeFunctions3(xp[0], xp[1]) : SolverMc.Functions.FEM.Quadrangle.ShapeFunctions4(xp[0], xp[1]);
                for (int i = 0; i < n; i++)
                {
                    node_nums.Add(nodes[i]);
                    load_convert.Add(value * N[i]);
                }
                return true;
            }
        }
    }
}

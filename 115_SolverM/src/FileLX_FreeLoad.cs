/*
 * Spreads a single concentrated load, given as a point on a plane, onto the nodes of the meshed
 * surfaces. CreatePolygonLoad turns the plane's points into a keyed dictionary of 3D coordinates
 * and reports which two coordinate indices span the plane. InfluenceLoad and FreeConcentrateLoad
 * take the first of those points and walk the element range of each surface's macro. For
 * Plane_definable_with_limit, LoadInIntervalPlaneDefinable first moves each element's coordinates
 * into the plane's frame and applies the plane's z limit, and PozitionOnSurface then locates the
 * point. InfluenceLoad either adds a force at the nearest node or stores an influence record on
 * the FileLX, while FreeConcentrateLoad splits the value over element nodes into nodal_load_force.
 * PlaneRotation and ConvertPointPlaneTo3D are standalone helpers that the other methods here do
 * not call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FileLX
    {

        public partial class FreeLoad
        {
            #region[PlaneRotation]
            /// <summary>
            /// Transponovana matice rotace vybrane roviny
            /// </summary>
            public static double[] PlaneRotation(direction? dir, double[] force, double[] rotation)
            {

                // rotation is read as a row-major 3x3 matrix: one force component scales one
                // matrix row. For example, dir = y, force = {0, 5, 0} gives 5 * {rotation[3],
                // rotation[4], rotation[5]}.
                double[] result = new double[3];
                // A translation direction and its matching rotation direction (x and phi_x) pick
                // the same component and row.
                switch (dir)
                {
                    case direction.x:
                    case direction.phi_x:
                        result[0] = force[0] * rotation[0];
                        result[1] = force[0] * rotation[1];
                        result[2] = force[0] * rotation[2];
                        break;
                    case direction.y:
                    case direction.phi_y:
                        result[0] = force[1] * rotation[3];
                        result[1] = force[1] * rotation[4];
                        result[2] = force[1] * rotation[5];
                        break;
                    case direction.z:
                    case direction.phi_z:
                        result[0] = force[2] * rotation[6];
                        result[1] = force[2] * rotation[7];
                        result[2] = force[2] * rotation[8];
                        break;
                    // A null dir, or any other direction, matches no case and leaves the result as
                    // the zero vector.
                    default:
                        break;
                }

                return result;
            }
            #endregion

            /// <summary>
            /// Returns false only when a Plane_definable_with_limit has a limit that the
            /// transformed element fails. Every other plane returns true and leaves the coordinates
            /// untouched. Callers depend on the in-place transform, because later position tests
            /// compare the list against the plane's own x and y.
            /// </summary>
            public static bool LoadInIntervalPlaneDefinable(Plane plane, ref List<double[]> coordinate_element, double[] plane_rotation, ref double[] teziste_globalni)
            {
                bool result_interval = true;
                // The global value is taken before the transform below, so it stays in global
                // coordinates. The callers in this file pass null, so for them it is never
                // computed.
                if (plane is Plane_definable_with_limit plane_def_limit)
                {
                    if(teziste_globalni != null)
                    {
                        teziste_globalni = Functions.teziste(coordinate_element);
                    }
                    // Each list entry is replaced in place with its coordinates relative to the
                    // plane origin and plane_rotation. The caller's list therefore leaves this
                    // method in the plane's frame.
                    for (int i = 0; i < coordinate_element.Count; i++)
                    {
                        coordinate_element[i] = FileLX.LXFunction.transformation_coordinate(plane_def_limit.rotation.coordinate_origin, plane_rotation, coordinate_element[i]);
                    }

                    // The limit test uses the z of Functions.teziste over the transformed nodes,
                    // which is the offset from the plane in its own frame.
                    if (plane_def_limit.limit != null)
                    {
                        // A value of exactly 0 passes both one-sided limits: Axis_z_negativ
                        // rejects only z > 0, and Axis_z_positive rejects only z < 0.
                        var xx = Functions.teziste(coordinate_element);
                        switch (plane_def_limit.limit)
                        {
                            case limit_force.Axis_z_negativ:
                                if (xx[2] > 0.0)
                                {
                                    result_interval = false;
                                }                               
                                break;
                            case limit_force.Axis_z_positive:
                                if (xx[2] < 0.0)
                                {
                                    result_interval = false;
                                }
                                break;
                            // The interval bounds are inclusive. With interval {0, 2}, z = 2 is
                            // kept and z = 2.5 makes the method return false.
                            case limit_force.Interval_in_z:
                                if (plane_def_limit.interval[0] > xx[2] || plane_def_limit.interval[1] < xx[2])
                                {
                                    result_interval = false;
                                }
                                break;
                            default:
                                break;
                        }
                    }                    
                }
                else// pro ostatni plochy vypocte teziste
                {
                    if (teziste_globalni != null)
                    {
                        teziste_globalni = Functions.teziste(coordinate_element);
                    }
                }

                // The result is still true when limit is null or has a value that no case handles.
                return result_interval;
            }

            /// <summary>
            /// Places an in-plane point into 3D by moving it along the plane's axis until it meets
            /// the element plane through elem_first_point with normal norma_vect. calc reports
            /// whether that succeeded.
            /// </summary>
            public static double[] ConvertPointPlaneTo3D(Plane plane, double[] point, double[] norma_vect, double[] elem_first_point, out bool calc)
            {
                double[] result_point_3d = new double[3];
                double[] normal = new double[3];
                calc = false;

                // The axis named by the plane keeps the out-of-plane coordinate at 0, and normal
                // becomes the unit vector along that axis. Any other plane type leaves normal as
                // all zeros, which makes mEo 0.
                if (plane is Plane_definable_with_limit || plane is Plane_xy)
                {
                    result_point_3d[0] = point[0];
                    result_point_3d[1] = point[1];

                    normal[2] = 1;
                }
                else if (plane is Plane_yz)
                {
                    result_point_3d[1] = point[1];
                    result_point_3d[2] = point[2];

                    normal[0] = 1;
                }
                else if (plane is Plane_xz)
                {
                    result_point_3d[0] = point[0];
                    result_point_3d[2] = point[2];

                    normal[1] = 1;
                }

                // mEo is the dot product of the axis and the element normal. It is the scale that
                // turns a signed distance along norma_vect into a step along the axis.
                double mEo = normal[0] * norma_vect[0] + normal[1] * norma_vect[1] + normal[2] * norma_vect[2];//mEo - prusecik roviny + elementu
                // Only a dot product above 1e-6 counts. An element parallel to the axis, or one
                // whose normal points the other way, leaves calc false.
                if (mEo > 1e-6)
                {
                    double deep = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        // This takes the projection onto norma_vect of the vector from the point
                        // to the element's first node. For example, plane xy, point (1, 2),
                        // element through (0, 0, 5) with normal (0, 0, 1) gives deep = 5 and the
                        // result (1, 2, 5).
                        deep += (elem_first_point[i] - result_point_3d[i]) * norma_vect[i];
                    }
                    deep = deep / mEo; // pozice bodu vzhledem k ploše (]0 - 1[)

                    for (int i = 0; i < 3; i++)
                    {
                        // Only the out-of-plane coordinate changes, because normal is zero in the
                        // two in-plane indices.
                        result_point_3d[i] = result_point_3d[i] + deep * normal[i];
                    }

                    calc = true;
                    return result_point_3d;
                }
                else
                {
                    // On failure the point still holds the in-plane values with 0 out of plane.
                    return result_point_3d;
                }
            }

            /// <summary>
            /// Vgenerování polygónu zadaného zatížení
            /// </summary>
            public static bool CreatePolygonLoad(Plane plane, VelkaData.direction? dir, polygon_type polygon_type, out int plane_id_1, out int plane_id_2, out List<int> node_id, out List<double[]> coordinate, out Dictionary<int, double[]> coordinate_polygon)
            {
                // Gives a point without an id a negative key from its index, so index 0 becomes -1
                // and index 1 becomes -2. Dictionary.Add throws if an explicit id repeats or
                // equals a key generated here.
                int AddIdorI(int? id, int n)
                {
                    int id_point = 0;
                    if (id != null)
                        id_point = id.Value;
                    else
                        id_point = -n - 1;

                    return id_point;
                }

                coordinate = new List<double[]>();
                node_id = new List<int>();
                coordinate_polygon = new Dictionary<int, double[]>();
                plane_id_1 = -1;
                plane_id_2 = -1;
                bool calc_load = true;

                // plane_id_1 and plane_id_2 are the coordinate indices that span the plane. The
                // definable plane uses x and y because its points are given in its own frame. A
                // plane that matches no case leaves both at -1 and the dictionary empty. The
                // callers read First(), so the plane must carry at least one point.
                switch (plane)
                {
                    case Plane_xy plane_xy:
                        plane_id_1 = 0; // index X
                        plane_id_2 = 1;// index Y

                        for (int i = 0; i < plane_xy.points.Count; i++)
                        {
                            coordinate_polygon.Add(AddIdorI(plane_xy.points[i].id, i), new double[3] { plane_xy.points[i].x, plane_xy.points[i].y, 0 });
                        }
                        break;
                    case Plane_yz plane_yz:
                        plane_id_1 = 1;// index Y
                        plane_id_2 = 2; // index Z

                        for (int i = 0; i < plane_yz.points.Count; i++)
                        {
                            coordinate_polygon.Add(AddIdorI(plane_yz.points[i].id, i), new double[3] { 0, plane_yz.points[i].y, plane_yz.points[i].z });
                        }
                        break;
                    case Plane_xz plane_xz:
                        plane_id_1 = 0; // index X
                        plane_id_2 = 2;// index Z

                        for (int i = 0; i < plane_xz.points.Count; i++)
                        {
                            coordinate_polygon.Add(AddIdorI(plane_xz.points[i].id, i), new double[3] { plane_xz.points[i].x, 0, plane_xz.points[i].z });
                        }
                        break;
                    case Plane_definable_with_limit plane_definable:
                        plane_id_1 = 0; // index X
                        plane_id_2 = 1;// index Y

                        for (int i = 0; i < plane_definable.points.Count; i++)
                        {
                            coordinate_polygon.Add(AddIdorI(plane_definable.points[i].id, i), new double[3] { plane_definable.points[i].x, plane_definable.points[i].y, 0 });
                        }
                        break;
                }

                // Only Rectangular changes the points. The other polygon types keep them as given.
                switch (polygon_type)
                {
                    case polygon_type.Rectangular:
                        // A rectangle is given by two opposite corners. With any other count, the
                        // points stay as entered.
                        if (coordinate_polygon.Count != 2)
                            break;
                        var coordinate_polygon_temp = new Dictionary<int, double[]>();
                        double[] first_last_point = new double[3];
                        double[] last_first_point = new double[3];

                        // The two corners that were not given are built by swapping the in-plane
                        // coordinates of the given corners. For example, in plane xy, (0, 0) and
                        // (4, 2) give (4, 0) and (0, 2). The out-of-plane coordinate stays 0.
                        first_last_point[plane_id_1] = coordinate_polygon.Last().Value[plane_id_1];
                        first_last_point[plane_id_2] = coordinate_polygon.First().Value[plane_id_2];

                        last_first_point[plane_id_1] = coordinate_polygon.First().Value[plane_id_1];
                        last_first_point[plane_id_2] = coordinate_polygon.Last().Value[plane_id_2];
                        coordinate_polygon_temp.Add(coordinate_polygon.First().Key, coordinate_polygon.First().Value);
                        // The keys -3 and -4 do not collide with the -1 and -2 that AddIdorI gives
                        // to two unnamed corners. They are inserted between the corners so that
                        // the four points run around the rectangle.
                        coordinate_polygon_temp.Add(-3, first_last_point);
                        coordinate_polygon_temp.Add(coordinate_polygon.Last().Key, coordinate_polygon.Last().Value);
                        coordinate_polygon_temp.Add(-4, last_first_point);

                        coordinate_polygon = coordinate_polygon_temp;
                        break;
                    case polygon_type.Concentrate:

                        break;
                    case polygon_type.Circle:
                    case polygon_type.Polygon:
                    case polygon_type.Line:
                        break;
                }
                return calc_load;
            }

            #region[InfluenceLoad]
            /// <summary>
            /// Rozložení zatížení v ploše
            /// </summary>
            public static void InfluenceLoad(ref FileLX lx, int quantity, double value, int load_type, int? node_id, direction? dir, projection? proj, Plane plane, Rotation rotation, SortedDictionary<Tuple<int, int>, double> nodal_load_force, VelkaData.Mesh mesh, Surface[] surfaces, FileTR fileTR)
            {
                // With no surfaces there is nothing to load, and the method returns without
                // effect.
                if (surfaces.Length > 0)
                {
                    if (load_type == 1)// surface_load
                    {
                        // Exactly one of node_id and plane must be given. Any other combination
                        // reaches the throw below.
                        if (node_id != null && plane == null)
                        {
                            // The value is scaled by 1000 on both load_type 1 paths, while the
                            // load_type 0 path passes value unscaled.
                            value *= 1000;
                            LXFunction.AddForceAtNode((int)node_id, value, dir, proj, rotation, null, null, nodal_load_force, null, null, null, null);
                        }
                        else if (plane != null && node_id == null)
                        {
                            CreatePolygonLoad(plane, dir, FreeLoad.polygon_type.Concentrate,
                                out int plane_id_1, out int plane_id_2, out List<int> node_number, out List<double[]> coordinate, out Dictionary<int, double[]> coordinate_of_load9);
                            GetPlane(plane, dir, out int normal_index, out bool orientation_yz, out bool orientation_xz, out bool orientation_xy, out double[] normal, out double[] normalized_length, out bool is_definable);

                            // Element coordinates here stay global and no plane limit is checked,
                            // unlike the load_type 0 path.
                            for (int i = 0; i < surfaces.Length; i++)
                            {
                                if (mesh.mto.macro2d.TryGetValue(surfaces[i].id, out VelkaData.Mesh.Mto.Macro2d temp))
                                {
                                    // firstElem and lastElem are both inclusive, so a macro with
                                    // firstElem 10 and lastElem 12 visits elements 10, 11 and 12.
                                    for (int k = 0; k < temp.lastElem - temp.firstElem + 1; k++)
                                    {
                                        int element_number = temp.firstElem + k;
                                        FileLX.LXFunction.GetCoordinateSurfaceNodesXYZ(element_number, mesh, out List<double[]> coordinate_surface, false);                             
                                        FileLX.LXFunction.TryGetAreaSurface(element_number, null, mesh,out double averaged_length, orientation_yz, orientation_xz, orientation_xy);
                                        // Only the first point of the plane is used as the load
                                        // position.
                                        if (FileLX.LXFunction.PozitionOnSurface(plane_id_1, plane_id_2, coordinate_of_load9.First().Value, coordinate_surface) != FreeLoad.pozition_force.OutSide)
                                        {
                                            int node_number_local = 0;
                                            var node_number_temp = mesh.GetElement2dNodes(element_number);
                                            double result_distance = 0;
                                            // This picks the element node closest to the load
                                            // point. It starts from the first node and replaces it
                                            // only on a strictly smaller distance, so ties keep
                                            // the earlier node.
                                            for (int j = 0; j < coordinate_surface.Count; j++)
                                            {
                                                double zx = VelkaData.Mesh.CalcDistanceTwoPoints(coordinate_of_load9.First().Value, coordinate_surface[j], orientation_yz, orientation_xz, orientation_xy);
                                                if (j == 0 || result_distance > zx)
                                                {
                                                    result_distance = zx;
                                                    node_number_local = node_number_temp[j];
                                                }
                                            }

                                            FileLX.LXFunction.AddForceAtNode(node_number_local, value * 1000, dir, proj, rotation, null, null, nodal_load_force, null, null, null, null);
                                            // break ends the search only inside the current
                                            // surface. The outer loop goes on, so every listed
                                            // surface that contains the point adds its own nodal
                                            // force.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Both node_id and plane null, or both set, end here.
                            throw new Exception($"Wrong input data for surface_influence. Can no combinate node_id and plane!");
                        }
                    }
                    else if (load_type == 0)
                    {
                        // A load_type other than 0 or 1 does nothing.
                        CreatePolygonLoad(plane, dir, FreeLoad.polygon_type.Concentrate,
                             out int plane_id_1, out int plane_id_2, out List<int> node_number, out List<double[]> coordinate, out Dictionary<int, double[]> coordinate_of_load);

                        GetPlane(plane, dir, out int normal_index, out bool orientation_yz, out bool orientation_xz, out bool orientation_xy, out double[] normal, out double[] normalized_length, out bool is_definable);
                        double[] plane_rotation = null;
                        if (!is_definable)
                            plane_rotation = normal; // jenom pro Plane_definable_with_limit

                        Dictionary<int, int> added_point = new Dictionary<int, int>();
                        Dictionary<double[], int> added_points = new Dictionary<double[], int>();
                        // Element number 0 doubles as "not found", so the test below relies on
                        // element numbers being nonzero.
                        int surface_influance_element = 0;
                        int surface_influance_node = 0;
                        for (int i = 0; i < surfaces.Length; i++)
                        {
                            if (mesh.mto.macro2d.TryGetValue(surfaces[i].id, out VelkaData.Mesh.Mto.Macro2d temp))
                            {
                                for (int k = 0; k < temp.lastElem - temp.firstElem + 1; k++)
                                {
                                    int element_number = temp.firstElem + k;
                                    FileLX.LXFunction.GetCoordinateSurfaceNodesXYZ(element_number, mesh, out var coordinate_surface, false);
                                    double[] teziste = null;
                                    // Passing a null reference leaves teziste unset. The call
                                    // transforms coordinate_surface for definable planes and may
                                    // reject the element by the plane limit.
                                    if (LoadInIntervalPlaneDefinable(plane, ref coordinate_surface, normal, ref teziste))
                                    {                                        
                                        if (FileLX.LXFunction.PozitionOnSurface(plane_id_1, plane_id_2, coordinate_of_load.First().Value, coordinate_surface) != FreeLoad.pozition_force.OutSide)
                                        {
                                            surface_influance_element = element_number;
                                            var node_number_temp = mesh.GetElement2dNodes(element_number);
                                            double result_distance = 0;
                                            for (int j = 0; j < coordinate_surface.Count; j++)
                                            {
                                                double zx = VelkaData.Mesh.CalcDistanceTwoPoints(coordinate_of_load.First().Value, coordinate_surface[j], orientation_yz, orientation_xz, orientation_xy);
                                                if (j == 0 || result_distance> zx)
                                                {
                                                    result_distance = zx;
                                                    surface_influance_node = node_number_temp[j];
                                                }
                                            }
                                            // This stops at the first element of the surface that
                                            // contains the point, after its nearest node has been
                                            // recorded.
                                            break;
                                        }
                                    }
                                }
                                // The first surface that contains the point decides the result,
                                // and the return skips every later surface.
                                if (surface_influance_element != 0)
                                {
                                    // Collects the elements of this surface's macro that share the
                                    // chosen node. These, together with the node, define the
                                    // influence record.
                                    var elements2 = mesh.elem2d.ElementsContainsNode(surface_influance_node, temp.firstElem, temp.lastElem + 1);
                                    var elements3 = mesh.elem3d.ElementsContainsNode(surface_influance_node);
                                    // The list found in elem3d is replaced by an empty one, so
                                    // only 2D elements reach InfluanceCalcLoad.
                                    elements3 = new List<int>();
                                    // Instead of writing nodal forces, this path stores its result
                                    // on the FileLX passed by reference.
                                    lx.influence = new SurfaceLoad.InfluanceCalcLoad(quantity, surface_influance_node, value, elements2, elements3);
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            #endregion
            #region[AddConcetratedValueOnPlaneToFile]    
            /// <summary>
            /// Unlike InfluenceLoad, this method does not stop at the first element found. Every
            /// element that contains the point receives its share, and boundary nodes are
            /// deduplicated across all surfaces.
            /// </summary>
            public static void FreeConcentrateLoad(double value, direction? dir, projection? proj, Plane plane, Rotation rotation, SortedDictionary<Tuple<int, int>, double> nodal_load_force, VelkaData.Mesh mesh, Surface[] surfaces, FileTR fileTR, load_mass_conversion? mass_conversion = null, bool? global_axis_down = null, SortedDictionary<int[], SortedDictionary<Tuple<int, int>, double>> mvl_nodal_load_force = null)
            {
                if (surfaces.Length > 0)
                {
                    CreatePolygonLoad(plane, dir, FreeLoad.polygon_type.Concentrate,
                        out int plane_id_1, out int plane_id_2, out List<int> node_number, out List<double[]> coordinate, out Dictionary<int, double[]> coordinate_of_load);

                    GetPlane(plane, dir, out int normal_index, out bool orientation_yz, out bool orientation_xz, out bool orientation_xy, out double[] normal, out double[] normalized_length, out bool is_definable);
                    double[] plane_rotation = null;
                    if (!is_definable)
                        plane_rotation = normal; // jenom pro Plane_definable_with_limit

                    // added_point holds the node numbers already loaded. added_points holds their
                    // coordinates, so a different node at the same location is also skipped.
                    Dictionary<int, int> added_point = new Dictionary<int, int>();
                    // Keys are double[] and compare by reference, which is why the lookup below
                    // scans them with SequenceEqual instead of using a key lookup.
                    Dictionary<double[], int> added_points = new Dictionary<double[], int>();

                    for (int i = 0; i < surfaces.Length; i++)
                    {
                        if (mesh.mto.macro2d.TryGetValue(surfaces[i].id, out VelkaData.Mesh.Mto.Macro2d temp))
                        {
                            for (int k = 0; k < temp.lastElem - temp.firstElem + 1; k++)
                            {
                                int element_number = temp.firstElem + k;
                                FileLX.LXFunction.GetCoordinateSurfaceNodesXYZ(element_number, mesh, out var coordinate_surface, false);
                                double[] teziste = null;
                                // An element on the wrong side of a definable plane's limit is
                                // skipped before the position test. For definable planes, the
                                // coordinates it hands back are in the plane's frame.
                                if (LoadInIntervalPlaneDefinable(plane, ref coordinate_surface, normal, ref teziste))
                                {
                                    pozition_force pozice_in_plane = FileLX.LXFunction.PozitionOnSurface(plane_id_1, plane_id_2, coordinate_of_load.First().Value, coordinate_surface);

                                    if (pozice_in_plane != pozition_force.OutSide)
                                    {
                                        // TryRozloz returns the nodes that take part and their
                                        // shares of value, index for index. These two lists drive
                                        // both branches below.
                                        FileLX.LXFunction.TryRozloz(plane_id_1, plane_id_2, element_number, coordinate_of_load.First().Value, coordinate_surface, value, pozice_in_plane, mesh, out List<int> node_nums, out List<double> load_convert);
                                        double[] TR = null;
                                        // The element's transformation matrix is fetched only when
                                        // no projection is given. Otherwise TR stays null for
                                        // AddForceAtNode.
                                        if (proj == null)
                                        {
                                            TR = fileTR.GetTrMatrixOf2dElement(element_number);
                                        }

                                        SortedDictionary<Tuple<int, int>, double> nodal_load_force1 = null;
                                        // A fresh per-element map is made only when the caller
                                        // collects forces per node set, so nodal_load_force1 is
                                        // null otherwise.
                                        if (mvl_nodal_load_force != null)
                                            nodal_load_force1 = new SortedDictionary<Tuple<int, int>, double>();

                                        // A point on an edge or at a node is found in each
                                        // neighbouring element. Without the checks below, each
                                        // shared node would be loaded once per element.
                                        if (pozice_in_plane == pozition_force.Boundary_node || pozice_in_plane == pozition_force.Boundary_strip)
                                        {
                                            for (int j = 0; j < node_nums.Count; j++)
                                            {
                                                if (!added_point.TryGetValue(node_nums[j], out int value1))
                                                {
                                                    double[] coordinate_node = mesh.GetNodeCoordinate(node_nums[j], true);
                                                    // This linear scan catches coincident nodes with
                                                    // different numbers, such as matching nodes of two
                                                    // surfaces.
                                                    bool found = added_points.Keys.Any(key => key.SequenceEqual(coordinate_node));
                                                    if (!found)
                                                    {
                                                        added_point.Add(node_nums[j], node_nums[j]);
                                                        added_points.Add(coordinate_node, node_nums[j]);
                                                        FileLX.LXFunction.AddForceAtNode(node_nums[j], load_convert[j], dir, proj, rotation, TR, plane_rotation, nodal_load_force, mass_conversion, global_axis_down, null, null);
                                                        if (mvl_nodal_load_force != null)
                                                        {
                                                            FileLX.LXFunction.AddForceAtNode(node_nums[j], load_convert[j], dir, proj, rotation, TR, plane_rotation, nodal_load_force1, mass_conversion, global_axis_down, null, null);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (pozice_in_plane == pozition_force.Element)
                                        {
                                            // A point strictly inside an element belongs only to
                                            // that element, so its nodes are loaded without
                                            // checking earlier entries.
                                            for (int j = 0; j < node_nums.Count; j++)
                                            {
                                                FileLX.LXFunction.AddForceAtNode(node_nums[j], load_convert[j], dir, proj, rotation, TR, plane_rotation, nodal_load_force, mass_conversion, global_axis_down, null, null);
                                                if (mvl_nodal_load_force != null)
                                                {
                                                    FileLX.LXFunction.AddForceAtNode(node_nums[j], load_convert[j], dir, proj, rotation, TR, plane_rotation, nodal_load_force1, mass_conversion, global_axis_down, null, null);
                                                }
                                            }
                                        }                                        

                                        // When every boundary node had already been loaded, no
                                        // call reaches nodal_load_force1, and nothing is recorded
                                        // for this element. The key is the element's node-number
                                        // array.
                                        if (mvl_nodal_load_force != null && nodal_load_force1?.Count > 0)
                                        {
                                            mvl_nodal_load_force.Add(node_nums.ToArray(), nodal_load_force1);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }            
            }
            #endregion
        }
    }
}

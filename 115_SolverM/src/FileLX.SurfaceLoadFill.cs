using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Linq;
using Serilog;
using SolverM;
using SolverMc;

namespace SolverM
{
    public partial class FileLX
    {
        #region Nested Classes

        public partial class SurfaceLoad
        {
            public partial class SurfaceLoadBase
            {
                #region FX

                /// <summary>
                /// Creates a surface load based on existing surface loads.
                /// </summary>
                /// <param name="elem_id">The member which load is manuald</param>
                /// <param name="size">The size of the array with forces.</param>
                /// <param name="force">The array with forces.</param>
                /// <param name="deformation">The array with deformations.</param>
                /// <param name="load">Existing surface loads.</param>
                public static void AddLoad(int elem_id, int[] size, double[] force, double[] deformation, SortedDictionary<int, SurfaceLoadBase> load)
                {
                    // A length that differs from size[0] is accepted as is; the check has no
                    // effect, and the summing loop below uses force.Length.
                    if (force != null)
                    {
                        if (force.Length != size[0])
                        {
                        }
                    }
                    else
                    {
                        // A null force becomes a zero array of size[0], so callers passing null!
                        // for one kind of load still add a zero contribution of the right length.
                        force = new double[size[0]];
                    }

                    if (deformation != null)
                    {
                        if (deformation.Length != size[1])
                        {
                        }
                    }
                    else
                    {
                        // A null deformation becomes a zero array of size[1]; element 0 of the
                        // sizes is the force length and element 1 the deformation length.
                        deformation = new double[size[1]];
                    }

                    // Loads on the same element from several surfaces or load definitions are
                    // summed component by component rather than replaced.
                    if (load.ContainsKey(elem_id))
                    {
                        for (int k = 0; k < force.Length; k++)
                        {
                            // Adding into the existing entry assumes its values_force is at least
                            // force.Length long; a longer incoming array throws
                            // IndexOutOfRangeException.
                            load[elem_id].values_force[k] += force[k];
                        }

                        // This loop runs to size[1] rather than deformation.Length, so a
                        // deformation array shorter than size[1] throws here, while the force loop
                        // above uses the array's own length.
                        for (int k = 0; k < size[1]; k++)
                        {
                            load[elem_id].values_deformation[k] += deformation[k];
                        }
                    }
                    else
                    {
                        // A new entry keeps the caller's arrays as passed (or the zero arrays made
                        // above); whether SurfaceLoadBase copies them is not shown here, so
                        // callers that reuse one array for several elements should not assume
                        // independence.
                        load.Add(elem_id, new SurfaceLoadBase(elem_id, elem_id, force, deformation));
                    }
                }

                /// <summary>
                /// Remembers the size of the variable load is used in multiphysics solution.
                /// </summary>
                /// <param name="elem_id">The ID of member.</param>
                /// <param name="size">The size of the array.</param>
                /// <param name="force">The values of the load.</param>
                /// <param name="deformation">The deformation.</param>
                /// <param name="load">The existing surface loads.</param>
                public static void AddLoad(int elem_id, int[] size, double[] force, double[] deformation, SortedDictionary<int, (SurfaceLoadBase, Dictionary<Tuple<int, int>, double>)> load)
                {
                    if (force != null)
                    {
                        if (force.Length != size[0])
                        {
                        }
                    }
                    else
                    {
                        force = new double[size[0]];
                    }

                    if (deformation != null)
                    {
                        if (deformation.Length != size[1])
                        {
                        }
                    }
                    else
                    {
                        deformation = new double[size[1]];
                    }

                    // Repeated loads on one element accumulate in Item1; the paired dictionary is
                    // not touched by this method.
                    if (load.ContainsKey(elem_id))
                    {
                        for (int k = 0; k < force.Length; k++)
                        {
                            load[elem_id].Item1.values_force[k] += force[k];
                        }

                        // Unlike the single-dictionary overload, this loop runs to
                        // deformation.Length, so both sums follow the incoming array lengths.
                        for (int k = 0; k < deformation.Length; k++)
                        {
                            load[elem_id].Item1.values_deformation[k] += deformation[k];
                        }
                    }
                    else
                    {
                        // A new element gets an empty coordinate-to-value dictionary alongside its
                        // load; existing entries keep their dictionary untouched when values are
                        // summed.
                        load.Add(elem_id, (new SurfaceLoadBase(elem_id, elem_id, force, deformation), new Dictionary<Tuple<int, int>, double>()));
                    }
                }

                /// <summary>
                /// The function compares two arrays and checks whether they are the same
                /// </summary>
                /// <param name="val_1">The array 1</param>
                /// <param name="val_2">The array 2</param>
                /// <returns>Returns True if arrays are the same, False - if not</returns>
                public static bool comparedouble(double[] val_1, double[] val_2)
                {
                    bool same = false;
                    if (val_1.Length == val_2.Length)
                    {
                        // Two empty arrays count as equal; arrays of different length are never
                        // equal.
                        if (val_1.Length == 0) same = true;
                        for (int _ = 0; _ < val_1.Length; ++_)
                        {
                            // Two values within 1e-8 of each other count as equal, so tiny
                            // floating-point differences do not make arrays differ.
                            double tolerance = 0.00000001;
                            if (Math.Abs(val_1[_] - val_2[_]) < tolerance)
                            {
                                same = true;
                            }
                            else
                            {
                                same = false;
                                // Setting the index to the length ends the loop at the first
                                // mismatch, so same stays false.
                                _ = val_1.Length;
                            }
                        }
                    }
                    return same;
                }

                /// <summary>
                /// Exact element-by-element equality of two int arrays with the same rules as
                /// comparedouble: empty arrays are equal, different lengths never are, and the
                /// first mismatch ends the scan.
                /// </summary>
                public static bool compareInt(int[] val_1, int[] val_2)
                {
                    bool same = false;
                    if (val_1.Length == val_2.Length)
                    {
                        if (val_1.Length == 0) same = true;
                        for (int _ = 0; _ < val_1.Length; ++_)
                        {
                            if (val_1[_].Equals(val_2[_]))
                            { 
                                same = true;
                            }
                            else
                            {
                                same = false;
                                _ = val_1.Length;
                            }
                        }
                    }
                    return same;
                }

                /// <summary>
                /// Exact element-by-element equality of two short arrays; the first mismatch ends
                /// the scan by pushing the index past the end.
                /// </summary>
                public static bool compareShort(short[] val_1, short[] val_2)
                {
                    bool same = false;
                    if (val_1.Length == val_2.Length)
                    {
                        if (val_1.Length == 0) same = true;
                        for (int _ = 0; _ < val_1.Length; ++_)
                        {
                            if (val_1[_].Equals(val_2[_]))
                            {
                                same = true;
                            }
                            else
                            {
                                same = false;
                                _ = val_1.Length;
                            }
                        }
                    }
                    return same;
                }

                /// <summary>
                /// Creates a local surface load based on a given set of load data.
                /// </summary>
                /// <param name="values">The value of load - force and deformation.</param>
                /// <param name="lc_factor">Coefficient load case.</param>
                /// <param name="model_type">The model type of project.</param>
                /// <param name="loadType">the type of load - "F" - force or "D" - deformation</param>
                /// <param name="surface_load_local">Existing surface load local.</param>
                /// <param name="mesh">Mesh 2D with set of elements.</param>
                /// <param name="surface">Set of 2D elements with which the input data are associated.</param>
                /// <param name="elements">2D element set ID</param>
                public static void FillSurfaceLoadLocal(double[] values, double lc_factor, VelkaData.model_type model_type, LoadType loadType, SortedDictionary<int, SurfaceLoadBase> surface_load_local, VelkaData.Mesh mesh, List<VelkaData.Surface> surface, List<int> elements)
                {
                    for (int k = 0; k < surface.Count; k++)
                    {
                        if (mesh.mto.macro2d.TryGetValue(surface[k].id, out VelkaData.Mesh.Mto.Macro2d macro2d))
                        {
                            // Sizes depend only on model_type, so every element gets arrays of the
                            // same length; values longer than size[0] or size[1] would throw
                            // below.
                            int[] size = GetSizeForceAndDeformationArray(model_type);
                            double[] values_force = new double[size[0]];
                            double[] values_deformation = new double[size[1]];

                            switch (loadType)
                            {
                                // Self-weight and temperature copy nothing here, so these load
                                // types add zero arrays of the right size.
                                case LoadType.OwnLoad:
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                    }
                                    break;

                                case LoadType.Force:
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        // The load case factor is applied once here, before the
                                        // same array is added to every element.
                                        values_force[i] = values[i] * lc_factor;
                                    }
                                    break;

                                case LoadType.Deformation:
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                        values_deformation[i] = values[i] * lc_factor;
                                    }
                                    break;

                                case LoadType.Temperature:
                                    for (int i = 0; i < values.Length; i++)
                                    {
                                    }
                                    break;

                                default:
                                    break;
                            }

                            if (elements == null)
                            {
                                // lastElem is inclusive; each surface's macro covers the
                                // contiguous ID range firstElem to lastElem.
                                for (int elem_id = macro2d.firstElem; elem_id < macro2d.lastElem + 1; elem_id++)
                                {
                                    AddLoad(elem_id, size, values_force, values_deformation, surface_load_local);
                                }
                            }
                            else
                            {
                                foreach (int item in elements)
                                {
                                    AddLoad(item, size, values_force, values_deformation, surface_load_local);
                                }
                                // When an explicit element list is given, it is loaded once and
                                // the outer loop is ended, so the other surfaces are not visited;
                                // the list is not filtered by surface.
                                k = surface.Count;
                            }
                        }
                    }
                }

                /// <summary>
                /// Creates a physical surface load based on a given set of load data.
                /// </summary>
                /// <param name="values_1">The value of load first field <see cref="VelkaData.SurfaceLoadPhysical.values_1"/>.</param>
                /// <param name="values_2">The value of load second field <see cref="VelkaData.SurfaceLoadPhysical.values_2"/>.</param>
                /// <param name="lc_factor">Coefficient load case</param>
                /// <param name="load_distribution">Type of load distribution taken from <see cref="VelkaData.SurfaceLoadPhysical.load_distribution"/>.</param>
                /// <param name="nodes">Set of nodes for creating variable load taken from <see cref="VelkaData.SurfaceLoadPhysical.nodes"/>.</param>
                /// <param name="axis_node_1">The starting node of axis.</param>
                /// <param name="axis_node_2">The final node of axis.</param>
                /// <param name="dir">Direction of load.</param>
                /// <param name="lin_dir">Direction of load for line.</param>
                /// <param name="fileLX">LX file.</param>
                /// <param name="fileSUPX">SUPrx file containing information about the boundary conditions, namely about the nodal load.</param>
                /// <param name="mesh">Mesh 2D with set of elements.</param>
                /// <param name="surface">Set of 2D elements with which the input data are associated.</param>
                /// <param name="help_calc"><see langword="true"/>, if load has been used on the help calc.</param>
                /// <param name="load_case">
                /// ID of the load case (number <c>1</c> of the tupple), ID of the extra load case (number <c>2</c> of the tupple).
                /// Defining load case in which the surface load will be applied.
                /// </param>
                public static void FillSurfaceLoadPhysical(double[] values_1, double[]? values_2, double lc_factor, LoadDistribution? load_distribution, int[]? nodes, double[]? axis_node_1,
                    double[]? axis_node_2, VelkaData.direction? dir, VelkaData.direction? lin_dir, VelkaData.SurfaceLoad_Multiphysics.e_type type, FileLX fileLX, FileSUPX fileSUPX, VelkaData.Mesh mesh, List<VelkaData.Surface> surface, bool help_calc = false, (int, int)? load_case = null
                    )
                {
                    (int, int) load_case_local = load_case ?? LoadCaseKey(load_case_extra.imperfection);
                    // pos is the zero-based index of dir; the solver receives pos + 1 as a
                    // one-based degree of freedom.
                    int pos = LXFunction.DirectionPozition(dir);
                    double coef = 0;
                    double coef_value_1 = 0;
                    double[] node_coordinate_ref = null;
                    double[]? first_node_tria = null;
                    double[]? second_node_tria = null;
                    double[]? third_node_tria = null;
                    int plane = -1;
                    // With no node-based distribution the first value is used as a constant for
                    // every node.
                    double value = values_1.First();
                    double value_2 = 0;
                    double coef_value_2 = 0;
                    // This fills the slope and offset for a linear or axis distribution, or the
                    // plane points for a three-point distribution; the values it produces are used
                    // per node below.
                    LXFunction.TryGetLoadValueFromVariableLoad(load_distribution, values_1, LXFunction.VariableLoadCoordinateNodes(nodes, mesh), axis_node_1, axis_node_2, lin_dir, out coef_value_1, out coef, out first_node_tria, out second_node_tria, out third_node_tria, out plane);

                    // A second field counts only when it is present and its first entry is not
                    // NaN; otherwise coef_2 stays 1 so the transfer products below reduce to the
                    // first field alone.
                    bool is_values_2 = values_2 != null && !double.IsNaN(values_2.First());
                    double coef_2 = is_values_2 ? values_2.First() : 1;
                    if (is_values_2)
                    {
                        LXFunction.TryGetLoadValueFromVariableLoad(load_distribution, values_2!, LXFunction.VariableLoadCoordinateNodes(nodes, mesh), axis_node_1, axis_node_2, lin_dir, out coef_value_2, out value_2, out _, out _, out _, out _);
                    }

                    for (int i2d = 0; i2d < surface.Count; i2d++) //Macros
                    {
                        if (mesh.mto.macro2d.TryGetValue(surface[i2d].id, out VelkaData.Mesh.Mto.Macro2d macro2d))
                        {
                            // added is reset for each surface, so a node on the border of two
                            // surfaces can still receive one state value from each surface.
                            HashSet<int> added = new HashSet<int>();

                            for (int elem = 0; elem < macro2d.lastElem - macro2d.firstElem + 1; elem++) //Single elems
                            {
                                int elem_id = macro2d.firstElem + elem;
                                List<int> nodes_id = mesh.GetElement2dNodes(elem_id);
                                // All three global components are included, so this is the
                                // element's true area rather than a projection.
                                LXFunction.TryGetAreaSurface(elem_id, null, act_grid: mesh, out double area, gx: true, gy: true, gz: true);
                                // Each node of an element gets an equal share of the element area;
                                // for a 4-node element of area 2.0 each node carries 0.5.
                                double area_n = area / nodes_id.Count;

                                foreach (int node in nodes_id)
                                {
                                    if (nodes is not null)
                                    {
                                        node_coordinate_ref = mesh.GetNodeCoordinate(node);
                                        if (axis_node_1 == null)
                                        {
                                            if (nodes!.Length == 3)
                                            {
                                                // With three reference nodes the value is read off
                                                // the plane through the three lifted points,
                                                // evaluated at this node.
                                                value = GetValueForSurfaceLoad3Node(node_coordinate_ref, first_node_tria, second_node_tria, third_node_tria);
                                            }
                                            else
                                            {
                                                // plane is recomputed from lin_dir here, overriding
                                                // what the variable-load helper returned.
                                                plane = LXFunction.DirectionPozition(lin_dir);
                                                // Linear variation: the value at the first reference
                                                // node plus the slope times this node's offset from
                                                // it along lin_dir; for a start value 10, slope 2
                                                // and offset 3 the result is 16.
                                                value = values_1[0] + (coef * (node_coordinate_ref[plane] - mesh.xyz.node[nodes[0] - 1, plane]));
                                                if (is_values_2) coef_2 = values_2![0] + (value_2 * (node_coordinate_ref[plane] - mesh.xyz.node[nodes[0] - 1, plane]));
                                            }

                                        }
                                        else
                                        {
                                            // Along an axis the value grows linearly with the
                                            // node's distance from the line through the two axis
                                            // points, starting from the offset at distance zero.
                                            if (is_values_2) coef_2 = (value_2 * LXFunction.GetDistanceAxisToNode(axis_node_1, axis_node_2, node_coordinate_ref)) + coef_value_2;
                                            value = (coef * LXFunction.GetDistanceAxisToNode(axis_node_1, axis_node_2, node_coordinate_ref)) + coef_value_1;
                                        }
                                    }

                                    switch (type)
                                    {
                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.Temperature:
                                            // Temperature, pressure and deformation are state
                                            // values, so a node shared by several elements of one
                                            // surface is written only once per surface.
                                            if (!added.Contains(node))
                                            {
                                                FileLX.NodalLoad.NodalLoadBase.AddPhysicInNode(def_type.thermal, 2, surface[i2d].id, node, pos + 1, value * lc_factor, fileLX, load_case_local);
                                                added.Add(node);
                                            }
                                            break;

                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.HeatFlux:
                                            // Flux values are per area, so each element adds its
                                            // per-node area share; a node shared by several
                                            // elements therefore collects flux from each of them.
                                            FileLX.NodalLoad.NodalLoadBase.AddPhysicInNode(def_type.thermal_flux, 2, surface[i2d].id, node, 1, value * lc_factor * area_n, fileLX, load_case_local);
                                            break;

                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.HeatTransfer:
                                            // Transfer loads multiply the first field by the
                                            // second (or by 1 when there is no second field)
                                            // before the area share.
                                            FileLX.NodalLoad.NodalLoadBase.AddPhysicInNode(def_type.thermal_flux, 2, surface[i2d].id, node, 1, value * coef_2 * lc_factor * area_n, fileLX, load_case_local);
                                            break;

                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.Pressure:

                                            if (!added.Contains(node))
                                            {
                                                FileLX.NodalLoad.NodalLoadBase.AddPhysicInNode(def_type.fluid, 2, surface[i2d].id, node, pos + 1, value * lc_factor, fileLX, load_case_local);
                                                added.Add(node);
                                            }
                                            break;

                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.FluidFlux:
                                            FileLX.NodalLoad.NodalLoadBase.AddPhysicInNode(def_type.fluid_flux, 2, surface[i2d].id, node, 1, value * lc_factor * area_n, fileLX, load_case_local);
                                            break;

                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.FluidTransfer:
                                            FileLX.NodalLoad.NodalLoadBase.AddPhysicInNode(def_type.fluid_flux, 2, surface[i2d].id, node, 1, value * coef_2 * lc_factor * area_n, fileLX, load_case_local);
                                            break;

                                        case VelkaData.SurfaceLoad_Multiphysics.e_type.Deformation:
                                            if (!added.Contains(node))
                                            {
                                                // In the helper calculation the deformation goes
                                                // straight into fileLX.nodal_load_deformation
                                                // instead of the support-file route used otherwise.
                                                if (help_calc)
                                                {
                                                    FileLX.NodalLoad.NodalLoadBase.AddValue(node, pos + 1, value * lc_factor, fileLX.nodal_load_deformation);
                                                }
                                                else
                                                {
                                                    FileLX.NodalLoad.NodalLoadBase.AddDeformationInNode(fileSUPX, 2, surface[i2d].id, node, pos + 1, value * lc_factor, fileLX, load_case_local);
                                                }
                                                added.Add(node);
                                            }
                                            break;

                                        default:
                                            break;
                                    }

                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Builds the plane through the three points, each moved along the unit normal of
                /// triangle ABC by its load value; the outputs are that plane's normal, its point
                /// over A, and the unit normal. The return value is always false.
                /// </summary>
                public static bool TryGetDataForceOnSurface3Points(double[] point_A, double[] point_B, double[] point_C, double[] values, out double[] soucinPQR, out double[] P, out double[] jednot)
                {
                    bool success = false;
                    int size = 3;
                    jednot = new double[size];
                    P = new double[size];
                    double[] soucinQR = new double[size];
                    double[] soucinX = new double[3];

                    double[] soucinBC = Functions.VectorSoucin(Functions.CreateVectorAB(point_A, point_B), Functions.CreateVectorAB(point_A, point_C));
                    // A degenerate triangle (collinear or repeated points) has a zero cross
                    // product and gives NaN components after this division.
                    double velikos_vektor = Math.Sqrt(soucinBC[0] * soucinBC[0] + soucinBC[1] * soucinBC[1] + soucinBC[2] * soucinBC[2]);

                    for (int i = 0; i < size; i++)
                    {
                        jednot[i] = soucinBC[i] / velikos_vektor;
                        P[i] = point_A[i] + values[0] * jednot[i];
                        soucinQR[i] = point_B[i] + values[1] * jednot[i];
                        soucinX[i] = point_C[i] + values[2] * jednot[i];
                    }
                    // The normal of the lifted plane, later used to intersect a line through a
                    // query point with that plane.
                    soucinPQR = Functions.VectorSoucin(Functions.CreateVectorAB(P, soucinQR), Functions.CreateVectorAB(P, soucinX));

                    return success;
                }

                /// <summary>
                /// Distance along the unit normal from coordinate_X to the plane through P with
                /// normal soucinPQR, i.e. the interpolated load at that point; for the three
                /// original points it returns their load values.
                /// </summary>
                public static double GetValueForSurfaceLoad3Node(double[] coordinate_X, double[] soucinPQR, double[] P, double[] jednot)
                {
                    double soucinA = 0, soucinB = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        soucinA += (P[i] - coordinate_X[i]) * soucinPQR[i];
                        soucinB += jednot[i] * soucinPQR[i];
                    }
                    // If the lifted plane's normal is perpendicular to the unit normal the
                    // denominator is zero and the result is infinite or NaN.
                    return soucinA / soucinB;
                }

                /// <summary>
                /// Creates a variable surface load based on a given set of load data.
                /// </summary>
                /// <param name="values">The value of load - force or deformation.</param>
                /// <param name="values_x">The value of load in X direction in 3D space.</param>
                /// <param name="values_y">The value of load  in Y direction in 3D space.</param>
                /// <param name="rotation">Load direction rotation.</param>
                /// <param name="lc_factor">Coefficient load case</param>
                /// <param name="load_distribution">Type of load distribution taken from <see cref="VelkaData.SurfaceLoad_Variable.load_distribution"/>.</param>
                /// <param name="nodes">Set of nodes for creating variable load taken from <see cref="VelkaData.SurfaceLoad_Variable.nodes"/>.</param>
                /// <param name="axis_node_1">The starting node of axis.</param>
                /// <param name="axis_node_2">The final node of axis.</param>
                /// <param name="dir">Direction of load.</param>
                /// <param name="lin_dir">
                /// Direction of load for line.
                /// When the value is not <see langword="null"/> the <paramref name="dir"/> should be equal as <see cref="VelkaData.direction"/>, which is perpendicular to the <paramref name="lin_dir"/>.
                /// </param>
                /// <param name="model_type">The model type of project.</param>
                /// <param name="projection">Application of the load. If <see langword="null"/> the load is applied as <see cref="VelkaData.projection.Section"/>.</param>
                /// <param name="loadType">Type of load.</param>
                /// <param name="filPXDS">PPKS file with element information.</param>
                /// <param name="fileTR">TRF file with macro information.</param>
                /// <param name="surface_load_local">Existing surface load local.</param>
                /// <param name="mesh">Mesh 2D with set of elements.</param>
                /// <param name="surface">Set of 2D elements with which the input data are associated.</param>
                /// <param name="sections">Section data.</param>
                /// <param name="mat">Material data.</param>
                /// <param name="ESC">Element DLL results.</param>
                public static void FillSurfaceLoadVar(double[] values, double[] values_x, double[] values_y, VelkaData.Rotation rotation, double lc_factor, LoadDistribution? load_distribution, int[]? nodes, double[]? axis_node_1, double[]? axis_node_2, VelkaData.direction? dir, VelkaData.direction? lin_dir, VelkaData.model_type model_type, VelkaData.projection? projection, LoadType loadType, FilPXDS filPXDS, FileTR fileTR, SortedDictionary<int, SurfaceLoadBase> surface_load_local, VelkaData.Mesh mesh, List<VelkaData.Surface> surface, VelkaData.Sections sections, VelkaData.Materials? mat = null, ElementsSpecialChar? ESC = null)
                {
                    int value_size = values.Length;
                    double[] values_2 = new double[value_size];
                    int pos = -1;
                    double coef = 0;
                    double coef_2 = 0;
                    double[] first_node_tria = null;
                    double[] second_node_tria = null;
                    double[] third_node_tria = null;
                    double[] node_coordinate_ref = null;
                    int plane = -1;
                    double value = 0;

                    // The helper's outputs are received in a different order than in
                    // FillSurfaceLoadPhysical; the three-point call below passes them in the
                    // matching order.
                    LXFunction.TryGetLoadValueFromVariableLoad(load_distribution, values_x, LXFunction.VariableLoadCoordinateNodes(nodes, mesh), axis_node_1, axis_node_2, lin_dir, out coef_2, out coef, out second_node_tria, out third_node_tria, out first_node_tria, out plane);

                    pos = LXFunction.DirectionPozition(dir);
                    for (int i2d = 0; i2d < surface.Count; i2d++) //Macros
                    {
                        if (mesh.mto.macro2d.TryGetValue(surface[i2d].id, out VelkaData.Mesh.Mto.Macro2d macro2d))
                        {
                            for (int elem = 0; elem < macro2d.lastElem - macro2d.firstElem + 1; elem++) //Single elems
                            {
                                int elem_id = macro2d.firstElem + elem;
                                int centroid_plane = 0;
                                // The load is evaluated at the element centroid, not per node, so
                                // each element carries one constant value.
                                LXFunction.GetCoordinateSurfaceNodesArray(elem_id, mesh, out double[] nodesx, out double[] nodesy, out double[] nodesz, out centroid_plane, false);
                                node_coordinate_ref = new double[3];
                                Functions.teziste_pxtyt(centroid_plane, nodesx, nodesy, nodesz, out _, out node_coordinate_ref[0], out node_coordinate_ref[1], out node_coordinate_ref[2]);
                                int elem_id_temp = elem_id;
                                if (nodes is not null)
                                {
                                    if (axis_node_1 == null)
                                    {
                                        if (nodes!.Length == 3)
                                        {
                                            value = GetValueForSurfaceLoad3Node(node_coordinate_ref, second_node_tria, third_node_tria, first_node_tria);
                                        }
                                        else
                                        {
                                            plane = LXFunction.DirectionPozition(lin_dir);
                                            value = values_x[0] + (coef * (node_coordinate_ref[plane] - mesh.xyz.node[nodes[0] - 1, plane]));
                                        }
                                    }
                                    else
                                    {
                                        value = (coef * LXFunction.GetDistanceAxisToNode(axis_node_1, axis_node_2, node_coordinate_ref)) + coef_2;
                                    }
                                    // Expands the scalar into a vector of value_size with the
                                    // value at the component for dir; values is replaced, so later
                                    // elements start from this vector.
                                    values = SolidLoad.SolidLoadBase.SolidLoadForceValue(value, dir, value_size);
                                }
                                // values_2 refers to the same array as values; the steps below
                                // replace values_2 with new arrays rather than writing into it, so
                                // values is left unchanged.
                                values_2 = values;

                                filPXDS.element_2D.stiffness_type_id.TryGetValue(elem_id_temp, out int stiffness_type_id);
                                FilPXDS.Elements_2D.Stiffness? stiffness = FilPXDS.Elements_2D.GetStiffnesByValue(filPXDS.element_2D.stiffness, stiffness_type_id);

                                // Without a stiffness record for the element the self-weight and
                                // temperature scaling is skipped and the raw values are used.
                                if (stiffness != null)
                                {
                                    switch (loadType)
                                    {
                                        case LoadType.Force:
                                            break;

                                        case LoadType.Deformation:
                                            break;

                                        case LoadType.OwnLoad:
                                            int id_elem = elem_id_temp;
                                            int sec_id = surface[i2d].GetSurfaceSectionId(elem_id);
                                            // H_own_load takes priority over H as the density when
                                            // it is set.
                                            double dens = stiffness.H_own_load ?? stiffness.H;
                                            values_2 = Functions.MultiplyVector(VelkaData.Sections.GetSectionWeight(id_elem, sec_id, dens, stiffness, sections, mat, ESC), values_2);
                                            break;

                                        case LoadType.Temperature:
                                            double elem2DAlfaT = LXFunction.GetElem2DAlfaT(elem_id_temp, filPXDS, model_type);
                                            double membraneAlfaT = stiffness.H;

                                            if (dir != null)
                                            {
                                                switch (dir)
                                                {
                                                    case VelkaData.direction.x:
                                                        // For x the value goes into the first two components
                                                        // scaled by the element alpha.
                                                        values_2 = new double[] { values_2[pos] * elem2DAlfaT, values_2[pos] * elem2DAlfaT, 0.0, 0.0 };
                                                        break;
                                                    case VelkaData.direction.y:
                                                        // For y the value goes into the last two components
                                                        // and is also divided by the membrane H; an H of
                                                        // zero gives infinite or NaN components.
                                                        values_2 = new double[] { 0.0, 0.0, values_2[pos] * elem2DAlfaT / membraneAlfaT, values_2[pos] * elem2DAlfaT / membraneAlfaT };
                                                        break;
                                                    case VelkaData.direction.z:
                                                        // For z both parts come straight from values_x, with
                                                        // values_x[0] feeding the first pair and values_x[1]
                                                        // the second, ignoring the centroid value.
                                                        values_2 = new double[] { values_x[0] * elem2DAlfaT, values_x[0] * elem2DAlfaT, values_x[1] * elem2DAlfaT / membraneAlfaT, values_x[1] * elem2DAlfaT / membraneAlfaT };
                                                        break;
                                                    default:
                                                        break;
                                                }
                                            }
                                            break;

                                        default:
                                            break;
                                    }
                                }

                                // A factor of exactly 1 skips the multiplication; the result is
                                // the same either way.
                                if (lc_factor != 1d)
                                {
                                    values_2 = Functions.MultiplyVector(lc_factor, values_2);
                                }

                                if (rotation != null)
                                {
                                    // A projected load is scaled by the ratio of the element area
                                    // projected on the load direction to its full area, so a
                                    // surface tilted 60 degrees to the load keeps half of it.
                                    if ((bool)(projection != null && projection == VelkaData.projection.Projection))
                                    {
                                        bool gx = true;
                                        bool gy = true;
                                        bool gz = true;
                                        LXFunction.TryGetAreaSurface(elem_id_temp, null, act_grid: mesh, out double areaG, gx: gx, gy: gy, gz: gz);
                                        LXFunction.GetDirectionForce(dir, out gx, out gy, out gz);
                                        LXFunction.TryGetAreaSurface(elem_id_temp, null, act_grid: mesh, out double area, gx: gx, gy: gy, gz: gz);
                                        values_2 = Functions.MultiplyVector(area / areaG, values_2);
                                    }
                                    // The global load vector is turned into the element's local
                                    // axes before it is stored.
                                    values_2 = Functions.MatrixXVector(rotation.AssignRotationMatrixArray(transposition: true), values_2);
                                }

                                // Sizes are looked up per element with the projection, and an
                                // incoming array longer than these sizes throws in AddLoad.
                                int[] size_variable = GetSizeForceAndDeformationArray(model_type, projection);

                                switch (loadType)
                                {
                                    case LoadType.OwnLoad:
                                    case LoadType.Force:
                                        AddLoad(elem_id, size_variable, values_2, null!, surface_load_local);
                                        break;

                                    case LoadType.Deformation:
                                        AddLoad(elem_id, size_variable, null!, values_2, surface_load_local);
                                        break;

                                    case LoadType.Temperature:
                                        // Temperature values are stored in the deformation array,
                                        // like prescribed deformations.
                                        AddLoad(elem_id, size_variable, null!, values_2, surface_load_local);
                                        break;

                                    default:
                                        break;
                                }

                            }
                        }
                    }
                }

                /// <summary>
                /// Creates a variable surface load along the perimeter of a given set of load data.
                /// </summary>
                /// <param name="values">The value of load - force or deformation.</param>
                /// <param name="lc_factor">Coefficient load case.</param>
                /// <param name="rotation">System rotation data for force assignments from global to local or vice versa.</param>
                /// <param name="varying_load">Load values taken from <see cref="VelkaData.SurfaceLoad_Variable.varying_load"/>.</param>
                /// <param name="dir">Direction of load.</param>
                /// <param name="model_type">The model type of project.</param>
                /// <param name="projection">Application of the load. If <see langword="null"/> the load is applied as <see cref="VelkaData.projection.Section"/>.</param>
                /// <param name="loadType">Type of the load - "F" - force or "D" - deformation.</param>
                /// <param name="fileTR">TRF file with macro information.</param>
                /// <param name="surface_load_local">Existing surface load local.</param>
                /// <param name="mesh">Mesh 2D with set of elements.</param>
                /// <param name="surface">Set of 2D elements with which the input data are associated.</param>
                public static void FillSurfaceLoadVariable(double[] values, double lc_factor, VelkaData.Rotation rotation, VelkaData.VaryingLoad varying_load, VelkaData.direction? dir, VelkaData.model_type model_type, VelkaData.projection? projection, LoadType loadType, FileTR fileTR, SortedDictionary<int, SurfaceLoadBase> surface_load_local, VelkaData.Mesh mesh, List<VelkaData.Surface> surface, FilPXDS filPXDS)
                {
                    int pos = -1;
                    double[] values_2 = new double[values.Length];
                    double[] coordinate = null;
                    bool is_in = false;
                    pos = LXFunction.DirectionPozition(dir);

                    for (int i2d = 0; i2d < surface.Count; i2d++) //Macros
                    {
                        if (mesh.mto.macro2d.TryGetValue(surface[i2d].id, out VelkaData.Mesh.Mto.Macro2d macro2d))
                        {
                            for (int elem = 0; elem < macro2d.lastElem - macro2d.firstElem + 1; elem++) //Single elems
                            {
                                is_in = false;
                                int elem_id = macro2d.firstElem + elem;
                                values_2 = new double[values.Length];
                                LXFunction.GetCoordinateSurfaceNodes(elem_id, mesh, out List<double> nodesx, out List<double> nodesy, out List<double> nodesz);
                                // The centroid here is the plain mean of the node coordinates.
                                coordinate = new double[] { Functions.Sum(nodesx) / nodesx.Count, Functions.Sum(nodesy) / nodesy.Count, Functions.Sum(nodesz) / nodesz.Count, };

                                switch (varying_load)
                                {
                                    case VelkaData.VaryingLoad_along_perimeter _:
                                        break;

                                    case VelkaData.VaryingLoad_in_direction vardir_no:
                                        int pos_2;
                                        pos_2 = LXFunction.DirectionPozition(vardir_no.direction);
                                        if (vardir_no.rotation is not null)
                                        {
                                            // The centroid is moved into the varying load's own
                                            // coordinate system before it is compared with the
                                            // distances.
                                            coordinate = LXFunction.transformation_coordinate(vardir_no.rotation.coordinate_origin, vardir_no.rotation.AssignRotationMatrixArray(transposition: false), coordinate);
                                        }
                                        // An element counts as inside only when its coordinate
                                        // lies strictly between the first and last distances with
                                        // the first greater than the last; centroids exactly on
                                        // either end never match.
                                        if (vardir_no.coordinate_dis.First() > coordinate[pos_2] && vardir_no.coordinate_dis.Last() < coordinate[pos_2])
                                        {
                                            is_in = true;
                                            int vardir_count = vardir_no.coordinate_dis.Length;
                                            for (int _ = 0; _ < vardir_count; ++_)
                                            {
                                                if (vardir_no.coordinate_dis[_] < coordinate[pos_2])
                                                {
                                                    // Linear interpolation between the previous and
                                                    // current station; at _ equal to 0 this reads
                                                    // coef[-1] and throws.
                                                    values_2[pos] = vardir_no.coef[_ - 1] + (((vardir_no.coef[_] - vardir_no.coef[_ - 1]) / (vardir_no.coordinate_dis[_] - vardir_no.coordinate_dis[_ - 1])) * (coordinate[pos_2] - vardir_no.coordinate_dis[_ - 1]));
                                                    // Setting the index to the count stops the scan at
                                                    // the first matching station.
                                                    _ = vardir_count;
                                                }
                                                else if (vardir_no.coordinate_dis[_] == coordinate[pos_2])
                                                {
                                                    // A centroid exactly on a station takes that
                                                    // station's coefficient without interpolation.
                                                    values_2[pos] = vardir_no.coef[_];
                                                    _ = vardir_count;
                                                }
                                            }
                                        }
                                        break;

                                    default:
                                        break;
                                }

                                // Elements outside the varying range, or with a perimeter-type
                                // variation, get no load at all.
                                if (is_in == true)
                                {
                                    if (lc_factor != 1d) values_2 = Functions.MultiplyVector(lc_factor, values_2);
                                    int[] size_variable = GetSizeForceAndDeformationArray(model_type, projection);

                                    if (rotation is not null)
                                    {
                                        values_2 = Functions.MatrixXVector(rotation.AssignRotationMatrixArray(transposition: true), values_2);
                                    }

                                    switch (loadType)
                                    {
                                        case LoadType.Force:
                                        case LoadType.OwnLoad:
                                            AddLoad(elem_id, size_variable, values_2, null!, surface_load_local);
                                            break;

                                        case LoadType.Deformation:
                                            AddLoad(elem_id, size_variable, null!, values_2, surface_load_local);
                                            break;

                                        case LoadType.Temperature:
                                            AddLoad(elem_id, size_variable, null!, values_2, surface_load_local);
                                            break;

                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            /// <summary>
            /// The class defines settings to store surface nonlinear type of loads.
            /// </summary>
            public class SurfaceNonlinLoadBase
            {
                public int elem_start_id { get; private set; }
                public int elem_end_id { get; private set; }

                /// <summary>
                /// The two info entries hold the nonlinear load type and function number.
                /// </summary>
                public short[] values_info { get; private set; } = new short[2];
                /// <summary>
                /// The four entries hold the factored value, magnitude, load parameter and
                /// cohesion, in that order.
                /// </summary>
                public double[] values_nonlin_load { get; private set; } = new double[4];

                public SurfaceNonlinLoadBase()
                {
                }

                public SurfaceNonlinLoadBase(int elem_start_id, int elem_end_id, short[] values_info, double[] values_force)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;
                    this.values_info = Functions.CopyArray<short>(values_info);
                    this.values_nonlin_load = Functions.CopyArray<double>(values_force);
                }

                /// <summary>
                /// Reads one record from a byte buffer: two Int32 element IDs, size_info Int16
                /// values, then size_force Single values, starting at start_index.
                /// </summary>
                public SurfaceNonlinLoadBase(int start_index, byte[] array, int size_info, int size_force)
                {
                    this.elem_start_id = BitConverter.ToInt32(array, start_index); start_index += 4;
                    this.elem_end_id = BitConverter.ToInt32(array, start_index); start_index += 4;

                    // size_info and size_force larger than the default arrays (2 and 4) throw; the
                    // readers do not resize them.
                    for (int i = 0; i < size_info; i++, start_index += 2)
                    {
                        this.values_info[i] = BitConverter.ToInt16(array, start_index);
                    }

                    for (int i = 0; i < size_force; i++, start_index += 4)
                    {
                        // Going through decimal turns the float into its shortest decimal form, so
                        // a stored 0.1f reads back as 0.1 rather than 0.100000001490116.
                        this.values_nonlin_load[i] = (double)(decimal)BitConverter.ToSingle(array, start_index);
                    }
                }

                #region FX

                /// <summary>
                /// Creates a nonlinear surface load based on existing nonlinear surface loads.
                /// </summary>
                /// <param name="elem_id">The ID of member.</param>
                /// <param name="size">The size of the array with forces.</param>
                /// <param name="info">ID of load type.</param>
                /// <param name="force">The array with forces.</param>
                /// <param name="load">Existing nonlinear surface loads.</param>
                public static void AddNonlinearLoad(int elem_id, int[] size, short[] info, double[] force, SortedDictionary<int, SurfaceNonlinLoadBase> load)
                {
                    if (force != null)
                    {
                        // A mismatched length is accepted; the summing loop below follows
                        // force.Length.
                        if (force.Length != size[1])
                        {
                        }
                    }
                    else
                    {
                        force = new double[size[1]];
                    }

                    if (load.ContainsKey(elem_id))
                    {
                        for (int k = 0; k < info.Length; k++)
                        {
                            // Info entries are identifiers, not loads, so a second nonlinear load
                            // on the same element sets the type and function numbers instead of
                            // adding them.
                            load[elem_id].values_info[k] = info[k];
                        }

                        for (int k = 0; k < force.Length; k++)
                        {
                            load[elem_id].values_nonlin_load[k] += force[k];
                        }
                    }
                    else
                    {
                        // The constructor copies info and force, so later changes to the caller's
                        // arrays do not reach the stored load.
                        load.Add(elem_id, new SurfaceNonlinLoadBase(elem_id, elem_id, info, force));
                    }
                }

                /// <summary>
                /// The function compares two arrays and checks whether they are the same
                /// </summary>
                /// <param name="val_1">The array 1</param>
                /// <param name="val_2">The array 2</param>
                /// <returns>True if arrays are the same, False - if not</returns>
                public static bool comparedouble(double[] val_1, double[] val_2)
                {
                    bool same = false;
                    if (val_1.Length == val_2.Length)
                    {
                        if (val_1.Length == 0) same = true;
                        for (int _ = 0; _ < val_1.Length; ++_)
                        {
                            double tolerance = 0.00000001;
                            if (Math.Abs(val_1[_] - val_2[_]) < tolerance)
                            {
                                same = true;
                            }
                            else
                            {
                                same = false;
                                _ = val_1.Length;
                            }
                        }
                    }
                    return same;
                }

                public static bool compareInt(int[] val_1, int[] val_2)
                {
                    bool same = false;
                    if (val_1.Length == val_2.Length)
                    {
                        if (val_1.Length == 0) same = true;
                        for (int _ = 0; _ < val_1.Length; ++_)
                        {
                            if (val_1[_].Equals(val_2[_]))
                            {
                                same = true;
                            }
                            else
                            {
                                same = false;
                                _ = val_1.Length;
                            }
                        }
                    }
                    return same;
                }

                public static bool compareShort(short[] val_1, short[] val_2)
                {
                    bool same = false;
                    if (val_1.Length == val_2.Length)
                    {
                        if (val_1.Length == 0) same = true;
                        for (int _ = 0; _ < val_1.Length; ++_)
                        {
                            if (val_1[_].Equals(val_2[_]))
                            {
                                same = true;
                            }
                            else
                            {
                                same = false;
                                _ = val_1.Length;
                            }
                        }
                    }
                    return same;
                }

                /// <summary>
                /// Creates a local nonlinear surface load based on a given set of load data.
                /// </summary>
                /// <param name="nonlinear_load_type">Type of nonlinear load.</param>
                /// <param name="function_number">Number of function.</param>
                /// <param name="value">The value of load.</param>
                ///  <param name="value_magn">The value of magnitude.</param>
                ///  <param name="load_parameter">Load parameter.</param>
                /// <param name="load_cohesion">Load cohesion.</param>
                /// <param name="lc_factor">Coefficient load case.</param>
                /// <param name="surface_load">Existing surface load.</param>
                /// <param name="mesh">Mesh 2D with set of elements.</param>
                /// <param name="surface">Set of 2D elements with which the input data are associated.</param>
                public static void FillSurfaceLoadNonlinear(short nonlinear_load_type, short function_number, double value, double value_magn, double load_parameter, double load_cohesion, double lc_factor, SortedDictionary<int, SurfaceNonlinLoadBase> surface_load, VelkaData.Mesh mesh, List<VelkaData.Surface> surface)
                {
                    for (int i2d = 0; i2d < surface.Count; i2d++) //Macros
                    {
                        if (mesh.mto.macro2d.TryGetValue(surface[i2d].id, out VelkaData.Mesh.Mto.Macro2d macro2d))
                        {
                            int[] size = GetSizeForceAndDeformationArrayNonlinLoad();
                            short[] values_info = new short[size[0]];
                            double[] values_force = new double[size[1]];

                            values_info[0] = nonlinear_load_type;
                            values_info[1] = function_number;

                            // Only the value is scaled by the load case factor; magnitude,
                            // parameter and cohesion are stored as given.
                            values_force[0] = value * lc_factor;
                            values_force[1] = value_magn;
                            values_force[2] = load_parameter;
                            values_force[3] = load_cohesion;

                            // Every element of each macro from firstElem to lastElem inclusive
                            // receives the same nonlinear load.
                            for (int elem_id = macro2d.firstElem; elem_id < macro2d.lastElem + 1; elem_id++)
                            {
                                AddNonlinearLoad(elem_id, size, values_info, values_force, surface_load);
                            }
                        }
                    }
                }
                #endregion
            }

            #region classes
            /// <summary>
            /// Defines parameters for storing influence surface data.
            /// </summary>
            public class InfluanceCalcLoad
            {
                /// <summary>
                /// Gets the ID of the load case.
                /// </summary>
                public int analysis_id { get; private set; }
                /// <summary>
                /// Gets the ID of the internal footquantit (<see cref="FilPXIF.compound_data.internal_foquantity_id"/>).
                /// </summary>
                public int internal_foquantity_id { get; private set; }
                /// <summary>
                /// Gets the ID of the coordinate field in each station.
                /// </summary>
                public int node_id { get; private set; }
                /// <summary>
                /// Gets the value of the influence surface loads.
                /// </summary>
                public double value { get; private set; }
                /// <summary>
                /// Gets IDs of 2D in project that contain node with <see cref="node_id"/>
                /// </summary>
                public List<int> elem_2D_with_node = new List<int>();
                /// <summary>
                /// Gets IDs of 3D in project that contain node with <see cref="node_id"/>
                /// </summary>
                public List<int> elem_3D_with_node = new List<int>();

                public InfluanceCalcLoad()
                {
                }

                public InfluanceCalcLoad(int internal_foquantity_id, int node_id, double value, List<int> elem_2D_with_node, List<int> elem_3D_with_node)
                {
                    this.internal_foquantity_id = internal_foquantity_id;
                    this.node_id = node_id;
                    // The value is split equally among the 2D elements that share the node; an
                    // empty list gives an infinite or NaN value, and the list is kept by
                    // reference, not copied.
                    this.value = value / elem_2D_with_node.Count;
                    this.elem_2D_with_node = elem_2D_with_node;
                    this.elem_3D_with_node = elem_3D_with_node;
                }
            }
            #endregion
        }

        [Serializable]
        public partial class FreeLoad
        {

            /// <summary>
            /// Sets the type of 2D element based on the set plane on which the 2D element is located.
            /// </summary>
            /// <param name="plane">Defined plane with the 2D elements.</param>
            /// <param name="dir">Defined direction of the 
            /// Assigned to load parameters <see cref="VelkaData.Load_in_direction_on_Plane.direction"/>, <see cref="VelkaData.Load_on_Macro2D_Plane.direction"/>.</param>
            /// <param name="rovina">Identifies the type of 2D element.</param>
            /// <param name="dir_x">
            ///     The direction of load in <b>global x</b> axe.<br/>
            ///     Defined true when load is not on plane in x axe.
            /// </param>
            /// <param name="dir_y">
            ///     The direction of load in <b>global y</b> axe.<br/>
            ///     Defined true when load is not on plane in y axe.
            /// </param>
            /// <param name="dir_z">
            ///     The direction of load in <b>global z</b> axe.<br/>
            ///     Defined true when load is not on plane in z axe.
            /// </param>
            /// <param name="plane_rotation">Rotation, represents the coordinate system of the plane, can be null.</param>
            public static void GetPlane(VelkaData.Plane plane, VelkaData.direction? dir,
                out int rovina, out bool dir_x, out bool dir_y, out bool dir_z,
                out double[] plane_rotation, out double[] local_coordinate_zero, out bool load_projection_global)
            {
                // Every direction starts as included; each plane case then excludes the axis
                // normal to it.
                dir_x = true;
                dir_y = true;
                dir_z = true;
                plane_rotation = null;
                local_coordinate_zero = new double[3];
                load_projection_global = false;
                // rovina is 1 for xy, 2 for yz and 3 for xz; a definable plane and any other plane
                // keep 1.
                rovina = 1;
                switch (plane)
                {
                    case VelkaData.Plane_xy _:
                        dir_z = false;
                        rovina = 1;
                        break;
                    case VelkaData.Plane_yz _:
                        dir_x = false;
                        rovina = 2;
                        break;
                    case VelkaData.Plane_xz _:
                        dir_y = false;
                        rovina = 3;
                        break;
                    case VelkaData.Plane_definable_with_limit plane_def:
                        // A definable plane is treated like xy in its own axes, so its local z is
                        // excluded.
                        dir_z = false;
                        switch (plane_def.load_on)
                        {
                            case VelkaData.projection.Element:
                                break;
                            case VelkaData.projection.Projection:
                                load_projection_global = true;
                                break;
                            default:
                                break;
                        }
                        // The matrix is built local-to-global, and local_coordinate_zero takes the
                        // plane's origin.
                        plane_rotation = plane_def.rotation.AssignRotationMatrixArray(transposition: false);
                        local_coordinate_zero = plane_def.rotation.coordinate_origin;
                        break;
                }
            }

            /// <summary>
            /// Converts global coordinates of 2D element nodes to local 2D element coordinates.
            /// </summary>
            /// <param name="plane">Defined plane with the 2D elements.</param>
            /// <param name="coordinate_element">The coordinates of element nodes in the global coordinate system.</param>
            /// <returns>Array of local coordinates of 2D element.</returns>
            public static List<double[]> PlaneCoordinate(VelkaData.Plane plane, List<double[]> coordinate_element)
            {
                List<double[]> local_coordinate = new List<double[]>();
                // Only definable planes produce coordinates; for the three global planes and any
                // other plane the returned list is empty, not a copy of the input.
                switch (plane)
                {
                    case VelkaData.Plane_xy _:
                        break;
                    case VelkaData.Plane_yz _:
                        break;
                    case VelkaData.Plane_xz _:
                        break;
                    case VelkaData.Plane_definable_with_limit plane_def:
                        double[] rot = plane_def.rotation.AssignRotationMatrixArray(transposition: false);
                        for (int i = 0; i < coordinate_element.Count; i++)
                        {
                            // Each node is transformed with the plane's origin and rotation, in
                            // the same order as the input list.
                            local_coordinate.Add(LXFunction.transformation_coordinate(plane_def.rotation.coordinate_origin, rot, coordinate_element[i]));
                        }
                        break;
                }
                return local_coordinate;
            }
        }
        #endregion
    }
}

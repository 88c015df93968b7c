/*
 * Turns uniform, variable and self-weight loads on members, surfaces and solids into per-element
 * mass values, and reads and writes those values in a compact binary form. The Fill methods walk
 * each macro object's element range from mesh.mto and build a three-component force. They bring
 * that force to global axes by a transformation matrix or a rotation, then reduce it with
 * MassLocalConvertion according to the conversion mode. The result is added into a caller-owned
 * SortedDictionary keyed by element id, while directional masses go instead into LoadMassCompoment
 * entries keyed by element id and K1. CombinateMassLoad sums factored dictionaries, and WriteMass
 * and ReadMassLoad pack runs of consecutive elements with equal values into range records and
 * expand them back.
 */
using Serilog;
using SolverM;
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.FileLX;
using static SolverM.FileLX.MassLoad.LoadMassBase;
using static SolverMc.Functions;
using static SolverMc.Functions.Mathematical;
using static SolverM.VelkaData;
using Newtonsoft.Json;

namespace SolverM {
    public partial class FileLX {

        public partial class MassLoad {
            public partial class LoadMassBase {


                /// <summary>
                /// Keeps only the components the conversion mode turns into mass and returns them
                /// as a vector, with the components it drops left at 0 and signs kept. For
                /// AllLoadsToMass the input array itself is returned rather than a new one. values
                /// needs at least three entries.
                /// </summary>
                public static double[] MassLocalConvertion(double[] values, VelkaData.load_mass_conversion mass_conversion, bool global_axis_down)
                {
                    double[] result = new double[3];

                    switch (mass_conversion)
                    {
                        case VelkaData.load_mass_conversion.AllLoadsToMass:
                            result = values;
                            break;
                        case VelkaData.load_mass_conversion.ZComponentsOfLoadsToMass:
                            result[2] = values[2];
                            break;
                        case VelkaData.load_mass_conversion.LoadsInDirectionOfGravityToMass:
                            // Gravity points along +z when global_axis_down is true and along -z
                            // otherwise, so only a z component pointing that way counts. For
                            // example z = -4 is kept with global_axis_down false and dropped with
                            // it true.
                            if ((global_axis_down && values[2] > 0) || (!global_axis_down && values[2] < 0))
                            {
                                result[2] = values[2];
                            }
                            break;
                        case VelkaData.load_mass_conversion.None:
                            break;
                    }

                    values = SolverMc.Functions.Mathematical.AbsArray(values);

                    return result;
                }


                /// <summary>
                /// Scalar form of the conversion: it selects components as the vector overload
                /// does, takes their absolute values, and returns either their Euclidean norm or
                /// their plain sum. For (3, 0, -4) with AllLoadsToMass this gives 5 with sum_vector
                /// true and 7 with it false. ZComponentsOfLoadsToMass gives 4 either way, and None
                /// gives 0.
                /// </summary>
                public static double MassLocalConvertion(double[] values, VelkaData.load_mass_conversion mass_conversion, bool global_axis_down, bool sum_vector = true) {
                    double result = 0;

                    double[] values1 = new double[3];
                    switch (mass_conversion) {
                        case VelkaData.load_mass_conversion.AllLoadsToMass:
                            values1 = values;
                            break;
                        case VelkaData.load_mass_conversion.ZComponentsOfLoadsToMass:
                            values1[2] = values[2];
                            break;
                        case VelkaData.load_mass_conversion.LoadsInDirectionOfGravityToMass:
                            if ((global_axis_down && values[2] > 0) || (!global_axis_down && values[2] < 0)) {
                                values1[2] = values[2];
                            }
                            break;
                        case VelkaData.load_mass_conversion.None:
                            break;
                    }
                    // Absolute values make the sum branch add magnitudes, so opposite signs never
                    // cancel.
                    values1 = SolverMc.Functions.Mathematical.AbsArray(values1);

                    if (sum_vector) {
                        for (int i = 0; i < values1.Length; i++) {
                            result += Math.Pow(values1[i], 2);
                        }
                        result = Math.Sqrt(result);
                    }
                    else {
                        result = values1.Sum();


                    }



                    return result;

                }

                /// <summary>
                /// Spreads one scalar mass to all three directions, so a scalar of 5 becomes {5, 5,
                /// 5}.
                /// </summary>
                public static double[] MassLocalConvertionAllDirection(double[] values, VelkaData.load_mass_conversion mass_conversion, bool global_axis_down, bool sum_vector = true) { 
                    double value = MassLocalConvertion(values, mass_conversion, global_axis_down, sum_vector);
                    return new double[3] { value, value, value };
                }





                /// <summary>
                /// Uniform load on members: for each 1D element of each member it puts valueI in
                /// the dir slot of a local force and brings that force to global axes. It then
                /// reduces the force to a scalar with the Euclidean norm and adds that value times
                /// ms_lenght to load. Members missing from mesh.mto.macro1d are skipped, and a null
                /// member list does nothing.
                /// </summary>
                public static void FillMassUniformMember(double valueI, VelkaData.direction? dir, VelkaData.projection? projection, VelkaData.Rotation rotation, FileTR fileTR, VelkaData.Mesh mesh, List<VelkaData.Member> member, SortedDictionary<int, double> load, VelkaData.load_mass_conversion mass_conversion, bool global_axis_down) {
                    double value = 0;
                    if (member != null) {
                        for (int i = 0; i < member.Count; i++) {
                            VelkaData.Mesh.Mto.Macro1d mtoElem;
                            if (!mesh.mto.macro1d.TryGetValue(member[i].id, out mtoElem)) {
                                continue;
                            }
                            // Length factor, which stays 1 unless the Projection branch replaces
                            // it with the projected length over the true length.
                            double ms_lenght = 1;

                            int first0dElem = 0;
                            int last0dElem = 0;

                            // A nonzero first0dElem or last0dElem leaves the first or last element
                            // of the member's range out. For firstElem 10 and lastElem 14 with
                            // both set, j runs from 1 to 3 and only elements 11 to 13 get mass.
                            if (mtoElem.first0dElem != 0) {
                                first0dElem = 1;
                            }
                            if (mtoElem.last0dElem != 0) {
                                last0dElem = 1;
                            }

                            for (int j = first0dElem; j < mtoElem.lastElem + 1 - mtoElem.firstElem - last0dElem; j++) {
                                int elem1dId = mtoElem.firstElem + j;

                                value = valueI;

                                double[] forcellocal = new double[3];
                                double[] forceGlobal = new double[3];

                                // DirectionPozition gives the vector slot for dir, and an index
                                // outside 0 to 2 throws here.
                                forcellocal[FileLX.LXFunction.DirectionPozition(dir)] = value;

                                if (projection != null) {
                                    switch (projection) {
                                        // Element projection treats the given vector as already
                                        // global, so no transformation is applied and ms_lenght
                                        // stays 1.
                                        case VelkaData.projection.Element:
                                            forceGlobal = forcellocal;

                                            break;
                                        // Projection scales the mass by the share of the element
                                        // length seen along the axes that GetDirectionForce flags
                                        // for dir. ms_lenght is the distance over the flagged axes
                                        // divided by the full distance, so an element 5 long whose
                                        // flagged-axis distance is 3 carries 0.6 of the load.
                                        case VelkaData.projection.Projection:
                                            bool xx = true;
                                            bool yy = true;
                                            bool zz = true;

                                            double delkaprirustek = mesh.GetElem1dLenght(elem1dId, true); //Vzdálenost nosníku
                                            double delkaprirustekTrue = 0;

                                            FileLX.LXFunction.GetDirectionForce(dir, out xx, out yy, out zz);
                                            // With a rotation, both end nodes are first
                                            // transformed into the rotated system, so the
                                            // flagged-axis length is measured there. The full
                                            // length is recomputed from the same points, and the
                                            // force is turned by the same rotation matrix.
                                            if (rotation != null) {
                                                // Rows of mesh.elem1d.beam are indexed by elem1dId -
                                                // 1, and columns 0 and 1 hold the two end node ids.
                                                double[] coordinate1 = FileLX.LXFunction.transformation_coordinate(rotation.coordinate_origin, rotation.AssignRotationMatrixArray(false), mesh.GetNodeCoordinate(mesh.elem1d.beam[elem1dId - 1, 0], true));
                                                double[] coordinate2 = FileLX.LXFunction.transformation_coordinate(rotation.coordinate_origin, rotation.AssignRotationMatrixArray(false), mesh.GetNodeCoordinate(mesh.elem1d.beam[elem1dId - 1, 1], true));
                                                delkaprirustekTrue = VelkaData.Mesh.CalcDistanceTwoPoints(coordinate1, coordinate2, xx, yy, zz);
                                                delkaprirustek = VelkaData.Mesh.CalcDistanceTwoPoints(coordinate1, coordinate2, true, true, true);


                                                ms_lenght = delkaprirustekTrue / delkaprirustek;
                                                forceGlobal = SolverMc.Functions.MatrixTransXVector(rotation.AssignRotationMatrixArray(false), forcellocal);
                                            }
                                            else {
                                                // Without a rotation the force stays as given, and
                                                // both lengths come from the mesh, the full one from
                                                // the GetElem1dLenght call above.
                                                forceGlobal = forcellocal;

                                                delkaprirustekTrue = mesh.GetElem1dLenghtXYZ(elem1dId, xx, yy, zz, true);
                                                ms_lenght = delkaprirustekTrue / delkaprirustek;
                                            }

                                            break;
                                        default:
                                            break;
                                    }
                                }
                                else {
                                    // Without a projection the load is in element axes, so it is
                                    // multiplied by the element's transformation matrix, taken
                                    // without eccentricity, to get global components.
                                    var TmiG = fileTR.GetTrMatrixOf1dElementWithoutEcc(elem1dId);
                                    forceGlobal = SolverMc.Functions.MatrixTransXVector(TmiG, forcellocal); //matice TR od jedničkýho
                                }


                                // sum_vector true means the components chosen by mass_conversion
                                // combine as the square root of the sum of their squares.
                                value = MassLocalConvertion(forceGlobal, mass_conversion, global_axis_down, true);

                                AddValue(elem1dId, value * ms_lenght, load);

                            }
                        }
                    }
                }





                /// <summary>
                /// Uniform load on surfaces: for each 2D element of each surface it sets valueI,
                /// scaled for Projection, in the dir slot, or transforms it from element axes when
                /// projection is null. It then reduces the vector to its Euclidean-norm scalar and
                /// adds that to load. surface must not be null, surfaces missing from
                /// mesh.mto.macro2d are skipped, and unlike members no end elements are left out.
                /// </summary>
                public static void FillMassUniformSurface(double valueI, VelkaData.direction? dir, VelkaData.projection? projection, FilPXDS filPXDS, FileTR fileTR, VelkaData.Mesh mesh, List<VelkaData.Surface> surface, SortedDictionary<int, double> load, VelkaData.load_mass_conversion mass_conversion, bool global_axis_down) {
                    for (int i = 0; i < surface.Count; i++) {
                        VelkaData.Mesh.Mto.Macro2d mtoElemSur;

                        if (mesh.mto.macro2d.TryGetValue(surface[i].id, out mtoElemSur)) {
                            for (int j = 0; j < mtoElemSur.lastElem - mtoElemSur.firstElem + 1; j++) {
                                int elem2DId = mtoElemSur.firstElem + j;
                                double value = 0;
                                int elemId = elem2DId;

                                double[] forceGlobal = new double[3];
                                if (projection != null) {
                                    if (projection != null) {
                                        switch (projection.GetValueOrDefault()) {
                                            case VelkaData.projection.Element:
                                                value = valueI;
                                                break;
                                            case VelkaData.projection.Projection:
                                                bool dirX = true;
                                                bool dirY = true;
                                                bool dirZ = true;

                                                double area_gloval = 0;
                                                double area_local = 0;

                                                // area_gloval is measured with all three flags still
                                                // true, before GetDirectionForce overwrites them, so
                                                // it is the full element area. area_local then
                                                // covers only the flagged axes, so an element of
                                                // area 4 whose flagged-axis area is 2 gets half of
                                                // valueI.
                                                FileLX.LXFunction.TryGetAreaSurface(elemId, null, mesh, out area_gloval, dirX, dirY, dirZ);

                                                FileLX.LXFunction.GetDirectionForce(dir, out dirX, out dirY, out dirZ);

                                                FileLX.LXFunction.TryGetAreaSurface(elemId, null, mesh, out area_local, dirX, dirY, dirZ);

                                                value = valueI * area_local / area_gloval; // pro jistotu napsáno jako tohle, mohl bych tam nechat delit osetreny od nuly... je na to funkce..

                                                break;
                                            default:
                                                break;
                                        }
                                    }
                                    // With a projection the value goes straight into the global
                                    // vector. A projection other than Element or Projection leaves
                                    // value 0, so that element adds 0.
                                    forceGlobal[FileLX.LXFunction.DirectionPozition(dir)] = value;
                                }
                                else {
                                    double[] forcell = new double[3];
                                    double[] Tsig = fileTR.GetTrMatrixOf2dElement(elemId);
                                    forcell[FileLX.LXFunction.DirectionPozition(dir)] = valueI;
                                    forceGlobal = SolverMc.Functions.MatrixTransXVector(Tsig, forcell); //matice TR od jedničkýho

                                }


                                value = MassLocalConvertion(forceGlobal, mass_conversion, global_axis_down, true);

                                AddValue(elemId, value, load);

                            }

                        }
                    }
                }

                /// <summary>
                /// Mass given directly as a value rather than derived from a force is assigned to
                /// members, surfaces and solids. When dir_eff is all or mass_one_dir is false it
                /// goes as a scalar into load. Otherwise it acts in one direction and goes to
                /// nodal_load_mass for members, or to load_component with K1 0 for surfaces and
                /// solids. Null lists are skipped.
                /// </summary>
                public static void FillMassUni(double value, VelkaData.direction dir_eff, bool mass_one_dir,
                VelkaData.projection? proj, VelkaData.direction? dir_proj, VelkaData.Mesh mesh, FileTR fileTR,
                List<VelkaData.Member> member, List<VelkaData.Surface> surface, List<VelkaData.Solid> solid,
                SortedDictionary<int, double> load, SortedDictionary<(int, int), MassLoad.LoadMassCompoment> load_component, SortedDictionary<Tuple<int, int>, double> nodal_load_mass = null) {
                    // Taking the absolute value first makes negative input add positive mass.
                    value = Math.Abs(value);

                    if (member != null) {
                        for (int i = 0; i < member.Count; i++) {
                            VelkaData.Mesh.Mto.Macro1d mtoElem;
                            if (!mesh.mto.macro1d.TryGetValue(member[i].id, out mtoElem)) {
                                continue;
                            }

                            for (int j = mtoElem.firstElem; j < mtoElem.lastElem + 1; j++) {
                                bool print = true;
                                // Same end-element rule as FillMassUniformMember, written with
                                // absolute element ids: the first or last element is dropped when
                                // the member has a 0d element at that end.
                                if (j == mtoElem.firstElem) {
                                    if (mtoElem.first0dElem != 0) {
                                        print = false;
                                    }
                                }
                                if (j == mtoElem.lastElem) {
                                    if (mtoElem.last0dElem != 0) {
                                        print = false;
                                    }
                                }
                                if (print) {
                                    if (dir_eff == VelkaData.direction.all || !mass_one_dir) {
                                        AddValue(j, value, load);
                                    }
                                    else if (mass_one_dir) {
                                        // Only x, y and z direct a one-direction mass, so any
                                        // other dir_eff combined with mass_one_dir adds nothing.
                                        if (dir_eff == VelkaData.direction.x || dir_eff == VelkaData.direction.y || dir_eff == VelkaData.direction.z) {
                                            int elemId = j;
                                            // One-direction member mass is lumped to the end
                                            // nodes, with each node getting value × length / 2 in
                                            // that component; mass 10 on an element 3 long puts 15
                                            // on each node. All three components, zeros included,
                                            // are passed with a 1-based index d + 1.
                                            int nodeI = mesh.elem1d.beam[j - 1, 0];
                                            int nodeJ = mesh.elem1d.beam[j - 1, 1];
                                            double lenght = mesh.CalcDistance(nodeI, nodeJ);

                                            double[] forcell = new double[3];
                                            forcell[FileLX.LXFunction.DirectionPozition(dir_eff)] = value * lenght / 2;
                                            for (int d = 0; d < 3; d++) {
                                                NodalLoad.NodalLoadBase.AddValue(nodeI, d + 1, Math.Abs(forcell[d]), nodal_load_mass);
                                                NodalLoad.NodalLoadBase.AddValue(nodeJ, d + 1, Math.Abs(forcell[d]), nodal_load_mass);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (surface != null) {
                        for (int i = 0; i < surface.Count; i++) {
                            VelkaData.Mesh.Mto.Macro2d mtoElemSur;

                            if (mesh.mto.macro2d.TryGetValue(surface[i].id, out mtoElemSur)) {
                                for (int j = mtoElemSur.firstElem; j < mtoElemSur.lastElem + 1; j++) {
                                    // With a projection, the surface mass is stored as a global
                                    // component vector in load_component and scaled by the
                                    // projected-area ratio. Without one it is a scalar in load or,
                                    // for one direction, an untransformed component vector.
                                    if (proj != null) {//load componnet

                                        double[] forcell = new double[3];

                                        double area_rati = 1;

                                        double[] forceGlobal;

                                        if (proj != null) {
                                            switch (proj.GetValueOrDefault()) {
                                                case VelkaData.projection.Element:
                                                    break;
                                                case VelkaData.projection.Projection:
                                                    bool dirX = true;
                                                    bool dirY = true;
                                                    bool dirZ = true;

                                                    double area_gloval = 0;

                                                    // Full area is taken with all flags true, then the
                                                    // area over the axes GetDirectionForce picks for
                                                    // dir_proj. area_rati is their quotient, so 2 over 4
                                                    // gives 0.5, while the Element case keeps area_rati
                                                    // at 1.
                                                    FileLX.LXFunction.TryGetAreaSurface(j, null, mesh, out area_gloval, dirX, dirY, dirZ);

                                                    FileLX.LXFunction.GetDirectionForce(dir_proj, out dirX, out dirY, out dirZ);

                                                    double area_mass = 0;

                                                    FileLX.LXFunction.TryGetAreaSurface(j, null, mesh, out area_mass, dirX, dirY, dirZ);

                                                    area_rati = area_mass / area_gloval;

                                                    break;
                                                default:
                                                    break;
                                            }


                                        }

                                        {
                                            // A non-directional mass puts the same scaled value in
                                            // all three slots.
                                            if (dir_eff == VelkaData.direction.all || !mass_one_dir) {
                                                forcell[0] = value * area_rati;
                                                forcell[1] = value * area_rati;
                                                forcell[2] = value * area_rati;


                                            }
                                            else if (mass_one_dir) {
                                                if (dir_eff == VelkaData.direction.x || dir_eff == VelkaData.direction.y || dir_eff == VelkaData.direction.z) {
                                                    forcell[FileLX.LXFunction.DirectionPozition(dir_eff)] = value * area_rati;

                                                }
                                            }
                                        }

                                        forceGlobal = new double[3];
                                        // Only dir_eff all with three equal components skips the
                                        // element transformation. Every other vector goes through
                                        // the element's transformation matrix, including equal
                                        // ones that come from mass_one_dir false.
                                        if (dir_eff == VelkaData.direction.all && forcell[0] == forcell[1] && forcell[0] == forcell[2]) {
                                            forceGlobal = forcell;
                                        }
                                        else {
                                            double[] Tsig = fileTR.GetTrMatrixOf2dElement(j);
                                            forceGlobal = SolverMc.Functions.MatrixTransXVector(Tsig, forcell); //matice TR od jedničkýho

                                        }
                                        // The vector is stored with K1 0, and
                                        // LoadMassCompoment.AddValue does not add an all-zero
                                        // vector.
                                        LoadMassCompoment.AddValue(j, 0, forceGlobal, load_component);

                                    }
                                    else {
                                        if (dir_eff == VelkaData.direction.all || !mass_one_dir) {
                                            AddValue(j, value, load);
                                        }
                                        else if (mass_one_dir) {

                                            // Without a projection the one-direction vector is
                                            // stored along dir_eff as given, with no
                                            // transformation.
                                            if (dir_eff == VelkaData.direction.x || dir_eff == VelkaData.direction.y || dir_eff == VelkaData.direction.z) {
                                                double[] forcell = new double[3];
                                                forcell[FileLX.LXFunction.DirectionPozition(dir_eff)] = value;
                                                LoadMassCompoment.AddValue(j, 0, forcell, load_component);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Solids follow the same scalar or one-direction rule as surfaces without a
                    // projection, applied over each 3D element in the solid's range.
                    if (solid != null) {
                        for (int j = 0; j < solid.Count; j++) {
                            VelkaData.Mesh.Mto.Macro3d mtoElemSol;
                            mesh.mto.macro3d.TryGetValue(solid[j].id, out mtoElemSol);

                            for (int i = mtoElemSol.firstElem; i < mtoElemSol.lastElem + 1; i++) {
                                if (dir_eff == VelkaData.direction.all || !mass_one_dir) {
                                    AddValue(i, value, load);
                                }
                                else if (mass_one_dir) {
                                    if (dir_eff == VelkaData.direction.x || dir_eff == VelkaData.direction.y || dir_eff == VelkaData.direction.z) {
                                        double[] forcell = new double[3];
                                        forcell[FileLX.LXFunction.DirectionPozition(dir_eff)] = value;
                                        LoadMassCompoment.AddValue(i, 0, forcell, load_component);
                                    }
                                }
                            }
                        }
                    }
                }

                /// <summary>
                /// Linearly varying surface load: TryGetLoadValueFromVariableLoad first derives,
                /// once, a base value, a gradient factor, reference node coordinates and the
                /// gradient axis. Each 2D element of each surface then takes the value at its
                /// centroid and is scaled for projection or transformed from element axes. The
                /// result is reduced to a scalar mass and added to surface_mass times lc_factor.
                /// mass_conversion and global_axis_down must be given, because .Value on a null
                /// nullable throws InvalidOperationException.
                /// </summary>
                public static void FillMassSurfaceVar(double[] values_x, double[] values_y, VelkaData.Rotation rotation, double lc_factor, int[] nodes, double[] axis_node_1, double[] axis_node_2, VelkaData.direction? dir, VelkaData.direction? lin_dir, VelkaData.projection? projection, FileLX.LoadDistribution load_distribution,
                FilPXDS filPXDS, FileTR fileTR, SortedDictionary<int, double> surface_mass, VelkaData.Mesh mesh, List<VelkaData.Surface> surface, VelkaData.load_mass_conversion? mass_conversion = null, bool? global_axis_down = null) {


                    int direction = FileLX.LXFunction.DirectionPozition(dir);
                    double value;
                    double eff_value = 0;

                    double area_gloval = 1;
                    double area_mass = 1;

                    double[] coordinate;

                    double factor = 0;

                    int dir_grad = -1;

                    double delta = 0;

                    double values = 0;


                    double[] coordinate_node1, coordinate_node2, coordinate_node3;



                    FileLX.LXFunction.TryGetLoadValueFromVariableLoad(load_distribution, values_x, FileLX.LXFunction.VariableLoadCoordinateNodes(nodes, mesh), axis_node_1, axis_node_2, lin_dir, out values, out factor, out coordinate_node1, out coordinate_node2, out coordinate_node3, out dir_grad);


                    for (int i = 0; i < surface.Count; i++) {
                        VelkaData.Mesh.Mto.Macro2d mtoElemSur;

                        if (mesh.mto.macro2d.TryGetValue(surface[i].id, out mtoElemSur)) {
                            for (int jj = 0; jj < mtoElemSur.lastElem - mtoElemSur.firstElem + 1; jj++) {
                                int j = mtoElemSur.firstElem + jj;

                                List<double> sur_x, sur_y, sur_z;
                                FileLX.LXFunction.GetCoordinateSurfaceNodes(j, mesh, out sur_x, out sur_y, out sur_z);
                                // The centroid is the plain mean of the element's node
                                // coordinates, so nodes at x 0, 2, 2, 0 give x 1.
                                coordinate = new double[3]
                                {
                                sur_x.Sum()/sur_x.Count,
                                sur_y.Sum()/sur_y.Count,
                                sur_z.Sum()/sur_z.Count
                                };




                                // With nodes null, eff_value is never set and stays at its initial
                                // 0 for every element.
                                if (nodes != null) {


                                    if (axis_node_1 == null) {
                                        // With three reference nodes, the value at the centroid
                                        // comes from GetValueForSurfaceLoad3Node using the three
                                        // node coordinates.
                                        if (nodes.Length == 3) {
                                            eff_value = FileLX.SurfaceLoad.SurfaceLoadBase.GetValueForSurfaceLoad3Node(coordinate, coordinate_node1, coordinate_node2, coordinate_node3);

                                        }
                                        else {
                                            // Otherwise the load varies along axis dir_grad from
                                            // the first node, as values_x[0] + factor × (centroid
                                            // coordinate - node coordinate); for example 2 + 0.5 ×
                                            // (5 - 1) = 4. Node ids are 1-based rows of
                                            // mesh.xyz.node.
                                            delta = coordinate[dir_grad] - mesh.xyz.node[nodes[0] - 1, dir_grad];


                                            eff_value = values_x[0] + factor * delta;
                                        }
                                    }
                                    else {
                                        // With an axis, the value starts from values and grows by
                                        // factor times the centroid's distance from the axis given
                                        // by axis_node_1 and axis_node_2.
                                        eff_value = values + factor * FileLX.LXFunction.GetDistanceAxisToNode(axis_node_1, axis_node_2, coordinate);
                                    }


                                }
                                value = eff_value;

                                int urciElemFilPxds;
                                if (projection != null) {//load componnet
                                    if (projection != null) {

                                        switch (projection.GetValueOrDefault()) {
                                            case VelkaData.projection.Element:
                                                break;
                                            case VelkaData.projection.Projection:
                                                bool dirX = true;
                                                bool dirY = true;
                                                bool dirZ = true;

                                                FileLX.LXFunction.TryGetAreaSurface(j, null, mesh, out area_gloval, dirX, dirY, dirZ);

                                                FileLX.LXFunction.GetDirectionForce(dir, out dirX, out dirY, out dirZ);

                                                FileLX.LXFunction.TryGetAreaSurface(j, null, mesh, out area_mass, dirX, dirY, dirZ);

                                                break;
                                            default:
                                                break;
                                        }

                                    }
                                    // The value is scaled only when the two areas differ, by
                                    // area_mass over area_gloval, so 2 over 4 halves it.
                                    if (area_mass != area_gloval) {
                                        value = value * area_mass / area_gloval;
                                    }

                                    double[] forcell = new double[3];

                                    // A projected load is already global, so no transformation
                                    // matrix is applied before the conversion.
                                    forcell[FileLX.LXFunction.DirectionPozition(dir)] = value;

                                    value = MassLocalConvertion(forcell, mass_conversion.Value, global_axis_down.Value, true);
                                }
                                else {
                                    double[] forcell = new double[3];
                                    double[] forceGlobal = new double[3];
                                    double[] Tsig = fileTR.GetTrMatrixOf2dElement(j);
                                    forcell[FileLX.LXFunction.DirectionPozition(dir)] = eff_value;
                                    forceGlobal = SolverMc.Functions.MatrixTransXVector(Tsig, forcell); //matice TR od jedničkýho

                                    value = MassLocalConvertion(forceGlobal, mass_conversion.Value, global_axis_down.Value, true);
                                }

                                filPXDS.element_2D.stiffness_type_id.TryGetValue(j, out urciElemFilPxds);



                                // lc_factor is applied after the conversion to mass.
                                AddValue(j, value * lc_factor, surface_mass);



                            }
                        }
                    }
                }


                /// <summary>
                /// Self-weight of one surface: each 2D element with a nonzero stiffness type in
                /// filPXDS takes the thickness H_own_load if it is set and H otherwise.
                /// GetSectionWeight gives the element's weight, and value × weight is added to
                /// load. Elements without a stiffness entry, or with type id 0, receive nothing.
                /// </summary>
                public static void FillOwnMassSurface(double value, VelkaData.Mesh mesh, FilPXDS filPXDS, VelkaData.Surface surface, SortedDictionary<int, double> load, VelkaData.Materials mat, VelkaData.Sections sections, ElementsSpecialChar ESC) {
                    VelkaData.Mesh.Mto.Macro2d mtoElemSur;

                    if (mesh.mto.macro2d.TryGetValue(surface.id, out mtoElemSur)) {
                        for (int j = mtoElemSur.firstElem; j < mtoElemSur.lastElem + 1; j++) {
                            int elem2DId = j;
                            int sectionId;
                            if (filPXDS.element_2D.stiffness_type_id.TryGetValue(elem2DId, out sectionId) && sectionId != 0) {
                                FilPXDS.Elements_2D.Stiffness stiff2D = FilPXDS.Elements_2D.GetStiffnesByValue(filPXDS.element_2D.stiffness, sectionId);
                                var thick = (stiff2D.H_own_load == null) ? stiff2D.H : stiff2D.H_own_load.GetValueOrDefault();
                                double weight = VelkaData.Sections.GetSectionWeight(elem2DId, surface.GetSurfaceSectionId(elem2DId), thick, stiff2D, sections, mat, ESC);

                                AddValue(j, value * weight, load);

                            }
                        }

                    }
                }


                /// <summary>
                /// Adds input scaled by factor into result, entry by entry, through AddValue. A
                /// null or empty input leaves result unchanged.
                /// </summary>
                public static void CombinateMassLoad(double factor, SortedDictionary<int, double> input, SortedDictionary<int, double> result) {
                    if (input != null && input.Count > 0) {
                        foreach (var item in input) {
                            AddValue(item.Key, item.Value * factor, result);
                        }
                    }
                }


                /// <summary>
                /// Reads n records starting at byte adress, each 12 bytes: int32 first element,
                /// int32 last element, float32 value. Every element from first to last inclusive
                /// gets that value. SortedDictionary.Add throws ArgumentException if an element id
                /// is already in load.
                /// </summary>
                public static void ReadMassLoad(byte[] array, int adress, int n, SortedDictionary<int, double> load) {
                    int index = adress;
                    for (int j = 0; j < n; j++) {
                        int elem_id1 = BitConverter.ToInt32(array, index); index += 4;
                        int elem_id2 = BitConverter.ToInt32(array, index); index += 4;
                        double value = BitConverter.ToSingle(array, index); index += 4;

                        for (int i = elem_id1; i < elem_id2 + 1; i++) {
                            load.Add(i, value);
                        }



                    }
                }

                /// <summary>
                /// Writes load as range records in the layout ReadMassLoad reads, merging
                /// consecutive element ids whose absolute values differ by less than 1e-06. It
                /// stores the stream position of the first record and the record count in
                /// header_array. A null or empty load writes nothing and leaves header_array
                /// unchanged.
                /// </summary>
                public static void WriteMass(System.IO.BinaryWriter br, ref int[] header_array, int header_pozition_adress, int header_pozition_number,
                    SortedDictionary<int, double> load) {
                    long header_adress = br.BaseStream.Position;
                    int number_load = 0;



                    // Each record writes the absolute value as float32 and counts itself in
                    // number_load.
                    void write(int start_elem, int end_elem, double value) {

                        br.Write(start_elem);
                        br.Write(end_elem);
                        br.Write((float)Math.Abs(value));

                        number_load++;

                    }

                    if (load != null && load.Count > 0) {
                        List<int> keyList = load.Keys.ToList();
                        int count = keyList.Count;
                        int beg_key = keyList[0];
                        int elem_id, elem_id2; elem_id = elem_id2 = 0;
                        // Each step compares an id with the one before it, and a value change or a
                        // gap in ids closes the open run at the earlier id; the last step also
                        // closes the final run. For ids 1, 2, 3, 5 all with value 2, the gap at
                        // step 3 writes 1 to 3, then 5 to 5 is written as the last run. For ids 1,
                        // 2 with values 2 and 3, it writes 1 to 1 and then 2 to 2.
                        for (int i = 1; i < count; i++) {
                            int key = keyList[i - 1];
                            int key2 = keyList[i];
                            bool compare = Math.Abs(Math.Abs(load[key]) - Math.Abs(load[key2])) < 1e-06;

                            if (!compare || (key2 - key > 1)) {
                                elem_id2 = keyList[i - 1];
                                elem_id = elem_id2;
                                write(beg_key, elem_id, load[elem_id]);
                                beg_key = keyList[i];
                            }
                            else {
                                if (count - 1 == i & compare) {
                                    elem_id2 = keyList[i];
                                    elem_id = elem_id2;
                                    write(beg_key, elem_id, load[elem_id]);
                                    beg_key = keyList[i];
                                }
                            }


                            if (count - 1 == i && compare == false) {
                                elem_id2 = keyList[i];
                                elem_id = elem_id2;
                                write(beg_key, elem_id, load[elem_id]);
                                beg_key = keyList[i];
                            }
                            else if (count - 1 == i & compare == true && key2 - key > 1) {
                                beg_key = keyList[i];
                                elem_id2 = keyList[i];
                                elem_id = elem_id2;

                                write(beg_key, elem_id, load[elem_id]);
                            }


                        }
                        // A single entry has no pairs to compare, so it is written as a
                        // one-element run.
                        if (count == 1) {
                            elem_id2 = keyList[0];
                            elem_id = elem_id2;
                            write(beg_key, elem_id, load[elem_id]);

                        }


                        // checked throws OverflowException if the start position exceeds
                        // int.MaxValue.
                        header_array[header_pozition_adress] = checked((int)header_adress);
                        header_array[header_pozition_number] = number_load;

                    }
                }
            }

            /// <summary>
            /// Directional mass of one element: a three-component value plus K1 to K4, stored in
            /// dictionaries keyed by (elem_id, K1). The parameterless constructor keeps the zeroed
            /// three-slot value that ReadMassLoad fills in. The three-argument constructor leaves
            /// K2 to K4 at 0.
            /// </summary>
            public class LoadMassCompoment {

                public int elem_id { get; private set; }
                public double[] value { get; private set; } = new double[3];

                /// <summary>
                /// WriteMass writes each K as a single byte, so their absolute values must not
                /// exceed 255.
                /// </summary>
                public int K1 { get; private set; }
                public int K2 { get; private set; }
                public int K3 { get; private set; }
                public int K4 { get; private set; }

                public LoadMassCompoment() {

                }
                public LoadMassCompoment(int elem_id, int K1, int K2, int K3, int K4, double[] value) {
                    this.elem_id = elem_id;
                    this.K1 = K1;
                    this.K2 = K2;
                    this.K3 = K3;
                    this.K4 = K4;
                    this.value = value;
                }

                public LoadMassCompoment(int elem_id, int K1, double[] value) {
                    this.elem_id = elem_id;
                    this.K1 = K1;
                    this.value = value;
                }




                /// <summary>
                /// Adds value component by component to the entry for (elem_id, K1), or creates
                /// that entry. An all-zero value is ignored, so no empty entries appear. A new
                /// entry holds the passed array itself, so later additions write into that same
                /// array.
                /// </summary>
                public static void AddValue(int elem_id, int K1, double[] value, SortedDictionary<(int, int), LoadMassCompoment> load) {
                    if (value.Any(x => x != 0)) {
                        if (load.ContainsKey((elem_id, K1))) {
                            for (int i = 0; i < load[(elem_id, K1)].value.Length; i++) {
                                load[(elem_id, K1)].value[i] += value[i];
                                load[(elem_id, K1)].K1 = K1;
                            }
                        }
                        else {
                            load.Add((elem_id, K1), new MassLoad.LoadMassCompoment(elem_id, K1, value));
                        }
                    }

                }


                /// <summary>
                /// Adds each input vector multiplied by factor into result under the same key. A
                /// null or empty input does nothing.
                /// </summary>
                public static void CombinateMassLoad(double factor, SortedDictionary<(int, int), LoadMassCompoment> input, SortedDictionary<(int, int), LoadMassCompoment> result) {
                    if (input != null && input.Count > 0) {
                        foreach (var item in input) {
                            AddValue(item.Key.Item1, item.Key.Item2, SolverMc.Functions.MultiplyVector(factor, item.Value.value), result);
                        }
                    }
                }

                /// <summary>
                /// Reads n records of 24 bytes each: int32 first element, int32 last element, four
                /// signed bytes K1 to K4, then three float32 values. It adds an entry for every
                /// element in the range, keyed by (element, K1), and a key already present makes
                /// Add throw.
                /// </summary>
                public static void ReadMassLoad(byte[] array, int adress, int n, SortedDictionary<(int, int), LoadMassCompoment> load) {
                    int index = adress;
                    for (int j = 0; j < n; j++) {
                        MassLoad.LoadMassCompoment single = new MassLoad.LoadMassCompoment();
                        int elem_id1 = BitConverter.ToInt32(array, index); index += 4;
                        int elem_id2 = BitConverter.ToInt32(array, index); index += 4;
                        single.K1 = Convert.ToInt32((sbyte)array[index]);
                        index++;
                        single.K2 = Convert.ToInt32((sbyte)array[index]);
                        index++;
                        single.K3 = Convert.ToInt32((sbyte)array[index]);
                        index++;
                        single.K4 = Convert.ToInt32((sbyte)array[index]);
                        index++;

                        single.value[0] = BitConverter.ToSingle(array, index); index += 4;
                        single.value[1] = BitConverter.ToSingle(array, index); index += 4;
                        single.value[2] = BitConverter.ToSingle(array, index); index += 4;

                        for (int i = elem_id1; i < elem_id2 + 1; i++) {
                            load.Add((i, single.K1), new MassLoad.LoadMassCompoment(i, single.K1, single.K2, single.K3, single.K4, single.value));
                        }



                    }
                }

                /// <summary>
                /// Uses the same run merging as the scalar WriteMass, except that neighbours merge
                /// only if all three components match within 1e-06 and their K1 values are equal. A
                /// run takes K1 to K4 and the value of the entry that closes it. Records follow the
                /// layout the component ReadMassLoad reads.
                /// </summary>
                public static void WriteMass(System.IO.BinaryWriter br, ref int[] header_array, int header_pozition_adress, int header_pozition_number,
                    SortedDictionary<(int, int), LoadMassCompoment> load) {
                    long header_adress = br.BaseStream.Position;
                    int number_load = 0;



                    void write(int start_elem, int end_elem, int K1, int K2, int K3, int K4, double[] value) {

                        br.Write(start_elem);
                        br.Write(end_elem);
                        // checked throws OverflowException when an absolute K exceeds 255, and
                        // both K values and components are written as absolute values.
                        br.Write(checked((byte)Math.Abs(K1)));
                        br.Write(checked((byte)Math.Abs(K2)));
                        br.Write(checked((byte)Math.Abs(K3)));
                        br.Write(checked((byte)Math.Abs(K4)));

                        for (int i = 0; i < value.Length; i++) {
                            br.Write((float)Math.Abs(value[i]));
                        }
                        number_load++;

                    }

                    if (load != null && load.Count > 0) {
                        List<(int, int)> keyList = load.Keys.ToList();
                        int count = keyList.Count;
                        int beg_key = keyList[0].Item1;
                        int elem_id, elem_id2; elem_id = elem_id2 = 0;
                        for (int i = 1; i < count; i++) {
                            (int, int) key = keyList[i - 1];
                            (int, int) key2 = keyList[i];
                            bool compare = SolverMc.Functions.CompareTwoArrays(load[key].value, load[key2].value, 1e-06) && load[key].K1 == load[key2].K1;

                            if (!compare || (key2.Item1 - key.Item1 > 1)) {
                                elem_id2 = keyList[i - 1].Item1;
                                elem_id = elem_id2;
                                write(beg_key, elem_id, load[key].K1, load[key].K2, load[key].K3, load[key].K4, load[key].value);
                                beg_key = keyList[i].Item1;
                            }
                            else {
                                if (count - 1 == i & compare) {
                                    elem_id2 = keyList[i].Item1;
                                    elem_id = elem_id2;
                                    write(beg_key, elem_id, load[key2].K1, load[key2].K2, load[key2].K3, load[key2].K4, load[key2].value);
                                    beg_key = keyList[i].Item1;
                                }
                            }


                            if (count - 1 == i && compare == false) {
                                elem_id2 = keyList[i].Item1;
                                elem_id = elem_id2;
                                write(beg_key, elem_id, load[key2].K1, load[key2].K2, load[key2].K3, load[key2].K4, load[key2].value);
                                beg_key = keyList[i].Item1;
                            }
                            else if (count - 1 == i & compare == true && key2.Item1 - key.Item1 > 1) {
                                beg_key = keyList[i].Item1;
                                elem_id2 = keyList[i].Item1;
                                elem_id = elem_id2;

                                write(beg_key, elem_id, load[key2].K1, load[key2].K2, load[key2].K3, load[key2].K4, load[key2].value);
                            }


                        }
                        if (count == 1) {
                            elem_id2 = keyList[0].Item1;
                            elem_id = elem_id2;
                            write(beg_key, elem_id, load[keyList[0]].K1, load[keyList[0]].K2, load[keyList[0]].K3, load[keyList[0]].K4, load[keyList[0]].value);

                        }


                        header_array[header_pozition_adress] = checked((int)header_adress);
                        header_array[header_pozition_number] = number_load;

                    }
                }
            }

        }
    }
}

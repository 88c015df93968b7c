/*
 * Converts member line loads into nodal masses, and holds the helpers this uses.
 * FillNodalMassFromVariableMemberLoads walks the mesh elements of each member and turns the load
 * into point forces at distances along the member. Concentrated loads are used as given; variable
 * loads go through scratch member loads and CalcVariableLoatIntoConcentrateForce. Each point force
 * is split between the two end nodes of the element that contains it, and the magnitudes are added
 * to lx.nodal_load_mass through AddValue or NodalMassAddToNodes. MemberLoad.direction_type
 * supplies both the direction code for the scratch loads and the force component index. PROH
 * separately computes four end values for numbered load cases on a beam with shear flexibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData;
using SolverMc;
using SolverM;
using Functions = SolverMc.Functions;
namespace SolverM
{
    public partial class FileLX
    {
        public partial class NodalLoad
        {
            public partial class NodalLoadBase
            {
                /// <summary>
                /// One nodal load record: a node, a parameter and system code, a load case held as
                /// a pair of ints, a type, an entity id and the value.
                /// </summary>
                internal struct NodalLoadEntry{
                public int node_id;
                public int parameter;
                public int system;
                public (int, int) load_case;
                public int type;
                public int entity_id;
                public double value;
                }

                /// <summary>
                /// Shape of a line load along a member. FillNodalMassFromVariableMemberLoads builds
                /// point forces only for concentrate and variable, so uniform adds no mass there.
                /// </summary>
                public enum line_load_type { uniform, variable, concentrate }

                /// <summary>
                /// For each member, builds point forces from Ivalues scaled by coeficient and from
                /// Idistances. Each force is split to the end nodes of the element that contains
                /// it, and the absolute shares are added to lx.nodal_load_mass. Amounts are added
                /// on top of whatever lx already holds.
                /// </summary>
                public static void FillNodalMassFromVariableMemberLoads(double[] Ivalues, double[] Idistances, double coeficient, direction? direction, bool mass_one_dir, line_load_type load_distribution, distance_type? distance_type, projection? proj, Rotation rotation, FileTR fileTR, VelkaData.Mesh mesh, List<Member> member, load_mass_conversion mass_conversion, bool global_axis_down, Manager.e_system system, FileLX lx)
                {
                    for (int m = 0; m < member.Count; m++)
                    {
                        var local_Ivalues = Functions.MultiplyVector(coeficient, Ivalues);
                        var local_distances = Functions.CopyArray(Idistances);
                        List<double> axial_distance = new List<double>();
                        List<double> axial_value = new List<double>();

                        var m1d = mesh.mto.GetMacro1d(member[m].id);
                        bool x = true, y = true, z = true;
                        // Element lengths of this macro measured in all three axes. They are kept
                        // in lenghts because the variable case later goes back to these full
                        // lengths.
                        double[] lenghts = mesh.GetMacro1dLenghtsXYZ(member[m].id, x, y, z);
                        var member_lenghts = lenghts;
                        double lenght_total = Functions.Sum(member_lenghts);
                        
                        // When proj is Projection, only the axes given by the load direction count
                        // toward the lengths. Any other non-null proj recomputes with all three
                        // axes and gets the same lengths.
                        if (proj != null)
                        {
                            if (proj == projection.Projection)
                            {
                                LXFunction.GetDirectionForce(direction, out x, out y, out z);
                            }

                            member_lenghts = mesh.GetMacro1dLenghtsXYZ(member[m].id, x, y, z);
                            lenght_total = Functions.Sum(member_lenghts);
                        }

                        // Percentage distances are fractions of the total length. For example,
                        // 0.25 on a member of total length 8 becomes 2.
                        if (distance_type != null)
                        {
                            switch (distance_type)
                            {
                                case VelkaData.distance_type.Percentage:
                                    for (int j = 0; j < local_distances.Length; j++)
                                    {
                                        local_distances[j] *= (lenght_total);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }

                        // When the macro has a first or last 0d element, the first or last mesh
                        // element is skipped in both loops below. Its length is then not counted
                        // in the running distance.
                        int start_0dElem;
                        int end_0dElem;
                        start_0dElem = 0;
                        end_0dElem = 0;
                        if (m1d.first0dElem != 0)
                        {
                            start_0dElem = 1;
                        }

                        if (m1d.last0dElem != 0)
                        {
                            end_0dElem = 1;
                        }

                        // Each case fills axial_distance and axial_value, which hold the point
                        // forces as distances from the member start. Uniform leaves both empty, so
                        // the distribution loop adds nothing.
                        switch (load_distribution)
                        {
                            // Point loads pass through unchanged and are paired by index, so
                            // Ivalues and Idistances need matching lengths.
                            case line_load_type.concentrate:
                                for (int j = 0; j < local_distances.Length; j++)
                                {
                                    axial_distance.Add(local_distances[j]);
                                    axial_value.Add(local_Ivalues[j]);
                                }
                                break;
                            case line_load_type.variable:
                                // A scratch FileLX receives the member loads in place of lx.
                                FileLX work_lx = new FileLX();
                                
                                    var distance_work = new List<double>();
                                    var value_work = new List<double>();

                                // The direction code passed on is negative when a projection is
                                // given and positive otherwise.
                                int forsland = -1;
                                if (proj == null)
                                    forsland = 1;
                                // Member loads are built for the whole member list. The loop below
                                // keeps only entries whose element_number lies in this macro.
                                MemberLoad.FillMemberLoadBase(null, null, null, null, 0, 3, MemberLoad.direction_type(direction, forsland), 3, Functions.MultiplyVector(coeficient, Ivalues), Idistances, 1, false, false, fileTR, null, distance_type, proj, mesh, member, null, null, null, system, work_lx);
                                var temp = work_lx.member_load;
                                double actual_distance = 0f;
                                // Goes back to the unprojected lengths, which the distribution
                                // loop also uses for this member.
                                member_lenghts = lenghts;
                                var distance_member = member_lenghts;
                                // distance_1 and distance_2 are scaled by the element length and
                                // offset by the running start, which turns element-relative
                                // positions into distances along the member. For elements of
                                // length 2 and 3, an entry on the second element with distance_1
                                // of 0.5 gives 2 + 0.5*3 = 3.5.
                                for (int el = start_0dElem; el < m1d.lastElem - m1d.firstElem + 1 - end_0dElem; el++)
                                {
                                    var ele = m1d.firstElem + el;
                                    for (int j = 0; j < temp.Count; j++)
                                    {
                                        if (temp[j].element_number == ele)
                                        {
                                            var dist1 = actual_distance + temp[j].distance_1 * distance_member[el];
                                            var dist2 = actual_distance + temp[j].distance_2 * distance_member[el];

                                            distance_work.Add(dist1);
                                            distance_work.Add(dist2);
                                            value_work.Add(temp[j].value_1);
                                            value_work.Add(temp[j].value_2);
                                        }
                                        else if (temp[j].element_number > ele)
                                        {
                                            // Ends the inner scan once entries pass the current
                                            // element, which presumes temp is ordered by
                                            // element_number.
                                            j = temp.Count;
                                        }
                                    }
                                    // The running start advances by the full element length. The
                                    // collected pairs are then reduced to point forces by
                                    // CalcVariableLoatIntoConcentrateForce.
                                    actual_distance += distance_member[el];
                                }

                                // calculation diagram of construction
                                CalcVariableLoatIntoConcentrateForce(distance_work, value_work, out axial_distance, out axial_value);

                                break;
                            case line_load_type.uniform:
                                break;
                        }

                        int j1 = 0;
                        double actual_dist_lineload = 0;
                        // Maps the x, y and z direction codes 1, 2 and 3 to indices 0, 1 and 2. A
                        // null direction or all gives code 1, so index 0.
                        int force_dir = Math.Abs(MemberLoad.direction_type(direction, 1)) - 1;

                        // Walks the element ends cumulatively. j1 only moves forward, so
                        // axial_distance is expected in ascending order.
                        for (int el = start_0dElem; el < m1d.lastElem + 1 - m1d.firstElem - end_0dElem; el++)
                        {
                            int ele = m1d.firstElem + el;
                            actual_dist_lineload += member_lenghts[el];

                            // A point within 1e-10 of the current element end is snapped to
                            // exactly that end, so the >= tests below count it as inside this
                            // element.
                            double acc = 1e-10;
                            if ((j1 < axial_distance.Count) && Math.Abs(actual_dist_lineload - axial_distance[j1]) < acc)
                            {
                                axial_distance[j1] = DeepClone(actual_dist_lineload);
                            }

                            // Every point at or before the current end is consumed here. Points
                            // lying before this element's start are consumed without adding mass.
                            while (j1 < axial_distance.Count && actual_dist_lineload >= axial_distance[j1])
                            {
                                if (actual_dist_lineload - member_lenghts[el] <= axial_distance[j1] && actual_dist_lineload >= axial_distance[j1])
                                {
                                    double distForce = 0;
                                    if (axial_distance[j1] != 0)
                                    {
                                        // Lever rule: the start node gets the share proportional
                                        // to the distance from the point to the element end. Value
                                        // 10 at 0.5 into an element of length 2 gives 10*1.5/2 =
                                        // 7.5 to the start node and 2.5 as rest to the end node.
                                        distForce = axial_value[j1] * (actual_dist_lineload - axial_distance[j1]) / member_lenghts[el];
                                    }
                                    else
                                    {
                                        // A point at distance zero goes wholly to the start node,
                                        // which is what the formula above gives when the element
                                        // begins at zero.
                                        distForce = axial_value[j1];
                                    }

                                    var distributeForcePerNodes = new double[3];
                                    distributeForcePerNodes[force_dir] = distForce;
                                    var rest = new double[3];
                                    rest[force_dir] = axial_value[j1] - distForce;

                                    // For direction all, the same split is placed in all three
                                    // components instead of one.
                                    if (direction == VelkaData.direction.all)
                                    {
                                        for (int i = 0; i < 3; i++)
                                        {
                                            distributeForcePerNodes[i] = distForce;
                                            rest[i] = axial_value[j1] - distForce;
                                        }
                                    }

                                    // Without a projection, both shares go through
                                    // MatrixTransXVector with the element's matrix without
                                    // eccentricity. With a projection they go through the given
                                    // rotation matrix if there is one, and are otherwise left as
                                    // they are.
                                    if (proj == null)
                                    {
                                        var trmatrix = fileTR.GetTrMatrixOf1dElementWithoutEcc(ele);
                                        distributeForcePerNodes = Functions.MatrixTransXVector(trmatrix, distributeForcePerNodes);
                                        rest = Functions.MatrixTransXVector(trmatrix, rest);
                                    }
                                    else if (rotation != null)
                                    {
                                        var trmatrix = rotation.AssignRotationMatrixArray(false);
                                        distributeForcePerNodes = Functions.MatrixTransXVector(trmatrix, distributeForcePerNodes);
                                        rest = Functions.MatrixTransXVector(trmatrix, rest);
                                    }


                                    //global or local axes
                                    distributeForcePerNodes = MassLoad.LoadMassBase.MassLocalConvertion(distributeForcePerNodes, mass_conversion, global_axis_down);
                                    // Start and end shares pass through the same mass conversion,
                                    // so the later pairing of start and end stays aligned per
                                    // component.
                                    rest = MassLoad.LoadMassBase.MassLocalConvertion(rest, mass_conversion, global_axis_down);

                                    //add point to nodes
                                    if (!mass_one_dir)
                                    {
                                        // Each nonzero component adds its magnitude to all three
                                        // mass parts of both element nodes. A split with two
                                        // nonzero components therefore adds to every part twice.
                                        for (int j = 0; j < 3; j++)
                                        {
                                            var divide = new double[] { distributeForcePerNodes[j], rest[j] };
                                            if (divide.Any(x => x != 0))
                                            {
                                                NodalMassAddToNodes(ele, divide, lx.nodal_load_mass, mesh.elem1d);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Element ids are 1-based in the beam table; column 0
                                        // holds the start node and column 1 the end node.
                                        var startnode = mesh.elem1d.beam[ele - 1, 0];
                                        var endnode = mesh.elem1d.beam[ele - 1, 1];

                                        // Each component goes only to its own part, 1 to 3. The
                                        // start node gets the absolute start share and the end
                                        // node the absolute rest.
                                        for (int j = 0; j < 3; j++)
                                        {
                                            AddValue(startnode, j + 1, Math.Abs(distributeForcePerNodes[j]), lx.nodal_load_mass);
                                            AddValue(endnode, j + 1, Math.Abs(rest[j]), lx.nodal_load_mass);
                                        }
                                    }
                                }

                                // The point is consumed whether or not it fell inside this
                                // element.
                                j1++;
                            }
                        }
                    }
                }


                /// <summary>
                /// Adds the absolute value of calc_value[0] to the start node and of calc_value[1]
                /// to the end node of 1-based element elem_id, the same amount in each of parts 1
                /// to 3. For example, {4, -1} adds 4 to each part of the start node and 1 to each
                /// part of the end node.
                /// </summary>
                public static void NodalMassAddToNodes(int elem_id, double[] calc_value, SortedDictionary<Tuple<int, int>, double> nodal_load_mass, VelkaData.Mesh.Beams elem1d)
                {
                    for (int i = 0; i < 2; i++)
                    {
                        var nodeID = elem1d.beam[elem_id - 1, i];
                        double m_value = Math.Abs(calc_value[i]);
                        double[] dev_parts = new double[] { m_value, m_value, m_value };
                        for (int part = 0; part < dev_parts.Length; part++)
                        {
                            //node, part(1-3), value
                            AddValue(nodeID, part + 1, dev_parts[part], nodal_load_mass);
                        }
                    }
                }

                private static void PROH(int I, double U, double W, double L, double GA, double EI, out double[] PRI)
                {

                    PRI = new double[4];
                    double b, a, d, e, f, c;
                    double A = U / L;
                    a = 12.0 * EI / (GA * L * L);
                    b = 1 / (1 + a);

                    switch (I)
                    {
                        // For L=2, U=1, W=3, EI=1 and GA=6: A=0.5, a=0.5 and b=2/3. That gives
                        // c=-1.5, d=0.75, e=-3, f=3 and PRI = {1.5, 0.75, 1.5, -0.75}, with
                        // PRI[0]+PRI[2] equal to W.
                        case 25:
                            double A2 = A * A;
                            double WB = W * b;
                            double WL = W * L;
                            double WLB = W * L * b;
                            //PRVEK 25 BETOVA SILA ZATIZENI POD LIBOVOLNYM UHLEM
                            // .CELKOVA DELKA PRUTU, U  .POS. SILY OD PRVNIHO KONCE
                            // .VELIKOST NAPADAJICI SILY,  I = 25 STLACOVACI NAPR.
                            //GF(W;U,V)X 89.2375 GF(VSE;U,V)Y 89.2375 GF(V;U,V)Y 89.2375
                            c = -WB * (A2 * (3.0 - 2.0 * A) + a * A);
                            d = WLB * (A2 * (1.0 - A) + 0.5 * a * A * (1.0 - A));
                            e = -W * L * A;
                            f = W;
                            break;
                        case 29:
                            A2 = A * A;
                            WL = W * L;
                            WLB = W * L * b;
                            c = -WLB / 2.0 * (A * A * A * (2.0 - A) + a * A2);
                            d = WLB * L / 12.0 * (A * A * A * (4.0 - 3.0 * A) + a * A2 * (3.0 - 2.0 * A));
                            e = -W * L * L * A2 / 2.0;
                            f = WL * A; ;
                            break;
                        case 33:
                            A2 = A * A;//PRVEK 33 TROJUH. ZATIZENI - VEL. LOKALNI Y
                            double WLA = W * L * A; // GF(WA;U,V)Y 97.6586 GF(VSE pOLE VSE;U,V)Y 10
                            WLB = W * L * b;
                            c = -WLB / 20.0 * (15.0 * A * A * A - 8.0 * A * A * A * A + 20.0 / 3.0 * a * A2);
                            d = -WLB * L / 20.0 * (10.0 * (1.0 + a / 4.0) * A * A * A - (15.0 * A * A * A - 4.0 * A * A * A * A + (10.0 / 3.0) * a * A2));
                            e = -W * L * L * A * A / 3.0;
                            f = WLA / 2.0;
                            break;
                        case 37:
                            A2 = A * A;
                            WB = W * b;
                            c = -6.0 * WB / L * A * (1.0 - A);//PRVEK 37 ROVNOMERNY OHREV ZKRUTU
                            d = WB * (2.0 * A - 3.0 * A2 - a * A);// GF(MOMENTA;U,V)X 7.4412
                            e = -W; // GF(SILU_Y;U,V)Y 7.4412
                            f = 0.0;// GF(MOMENTA;U,V)Y 7.4412
                            break;
                        case 41:
                            A2 = A * A;//PRVEK 41 PARAB. OHREV - VEL. LOC. Y-ZKRUTACI
                            WL = W * L * A;
                            WB = W * b;
                            WLB = W * L * b;
                            c = WB * A2 * (2.0 * A - 3.0);
                            d = 0.5 * WLB * A2 * (2.0 - 2.0 * A - a);
                            e = -WL;
                            f = 0.0;
                            break;
                        case 45:
                            A2 = A * A;
                            WB = W * b;
                            WLB = W * L * b;
                            c = 0.5 * WB * A2 * (3.0 * A - 4.0);
                            d = 1.0 / 12.0 * WLB * A2 * (8.0 - 9.0 * A - 4.0 * a);
                            e = -W * L * A / 2.0;
                            f = 0.0;
                            break;
                        case 49:
                            // Case 49 does not use A, so U has no effect on its result.
                            WB = W * b;
                            c = -12 * EI / Math.Pow(L, 3) * WB;
                            d = 6 * EI / (L * L) * WB;
                            e = 0;
                            f = 0;
                            break;
                        case 53:
                            WL = W * b * A; //PRVEK 53 TRAPEZ.OHREV - PREVEDE SILU ZADANOU NA JEDNU STRANU PRUTU
                            c = -12 * EI / (L * L) * WL;
                            d = 6 * EI / L * WL;
                            e = 0;
                            f = 0;
                            break;
                        case 57:
                            WL = W * b * A; //PRVEK 57 TREJUH. MOMETOVY OHREV - PREVEDE SILU ZADANOU NA JEDNU STRANU PRUTU
                            c = -6 * EI / (L * L) * WL;
                            d = 3 * EI / L * WL;
                            e = 0;
                            f = 0;
                            break;
                        case 61:
                            WB = W * b;
                            c = 12 * EI / (L * L) * WB * (A - 0.5);//PRVEK 61 ROVN. MOMENT. ZATIZENI - VEL. LOK. Y - OHYBOVY
                            d = EI / L * WB * (2 - 6 * A - a);
                            e = 0;
                            f = 0;
                            break;
                        case 65:
                            WL = W * b * A; //PRVEK 65 ROVNOM. ZKRUT. - PREVEDE MOMENT ZADANY NA JEDNU STRANU PRUTU
                            c = -6 * EI / L * W * b * A * (1 - A);
                            d = -EI * WL * (3 * A - 2 + a);
                            e = 0;
                            f = 0;
                            break;
                        case 69:
                            WL = W * b * A; //PRVEK 69 TREJUH. MOMENTOVE ZAT. PREVEDE MOMENT NA JEDNU STRANU
                            c = -EI / L * WL * (3 - 4 * A);
                            d = 0.5 * EI * WL * (2 - 4 * A - a);
                            e = 0;
                            f = 0;
                            break;
                        default:
                            Console.WriteLine("Invalid function code");
                            return;
                    }

                    // PRI[1] equals d + L*c - e. PRI[2] and PRI[3] are c and d negated, so PRI[0]
                    // + PRI[2] reduces to f.
                    PRI[0] = c + f;
                    PRI[1] = -(-d - L * c + e);
                    PRI[2] = -c;
                    PRI[3] = -d;
                }

                /// <summary>
                /// Reduces consecutive (distance, value) points of a piecewise linear load to point
                /// resultants. Each segment becomes a rectangle at its midpoint plus, if its ends
                /// differ, a triangle at its centroid. Results are new lists in segment order.
                /// </summary>
                public static void CalcVariableLoatIntoConcentrateForce(List<double> distance_work, List<double> value_work, out List<double> distance, out List<double> value)
                {
                    distance = new List<double>();
                    value = new List<double>();

                    // Every consecutive pair is treated as a segment, including pairs that span
                    // two input entries. When one entry ends where the next starts, that segment
                    // has zero length and is skipped.
                    for (int i = 0; i < distance_work.Count - 1; i++)
                    {
                        if (distance_work[i] != distance_work[i + 1])
                        {
                            //calculation of lenght of load
                            double dist_lenght = distance_work[i + 1] - distance_work[i];
                            double dist_glob = distance_work[i];
                            var value1 = Math.Abs(value_work[i]);
                            var value2 = Math.Abs(value_work[i + 1]);
                            double acc = 0.00000001;

                            // The rectangle uses the end with the smaller magnitude, and the
                            // triangle of the difference sits two thirds of the way toward the
                            // larger end. Distances 0 and 2 with values 1 and 3 give 2 at 1 and 2
                            // at 4/3.
                            if (value_work[i] != value_work[i + 1])
                            {
                                if (value1 < value2)
                                {
                                    // A rectangle is dropped when the magnitude of its end value
                                    // is at or below 1e-8.
                                    if (value1 > acc)
                                    {
                                        value.Add(value_work[i] * dist_lenght);
                                        distance.Add(dist_glob + dist_lenght / 2);
                                    }

                                    double value_mom = (value_work[i + 1] - value_work[i]) * dist_lenght / 2;
                                    double distance_mom = (dist_lenght / 3) * 2;
                                    if (value_mom != 0)
                                    {
                                        value.Add(value_mom);
                                        distance.Add(dist_glob + distance_mom);
                                    }
                                }
                                else
                                {
                                    // Mirror case with falling magnitude: the triangle sits at one
                                    // third of the segment. Values 3 and 1 over 0 to 2 give 2 at 1
                                    // and 2 at 2/3.
                                    if (value2 > acc)
                                    {
                                        value.Add(value_work[i + 1] * dist_lenght);
                                        distance.Add(dist_glob + dist_lenght / 2);
                                    }

                                    double value_mom = (value_work[i] - value_work[i + 1]) * dist_lenght / 2;
                                    double distance_mom = (dist_lenght / 3) * 1;
                                    if (value_mom != 0)
                                    {
                                        value.Add(value_mom);
                                        distance.Add(dist_glob + distance_mom);
                                    }
                                }
                            }
                            else
                            {
                                // A constant segment gives one rectangle, value times length, at
                                // the midpoint.
                                if (value1 > acc)
                                {
                                    value.Add(value_work[i] * dist_lenght);
                                    distance.Add(dist_glob + dist_lenght / 2);
                                }
                            }
                        }
                    }
                }

            }
        }
        //end of NodalLoad
        [Serializable]
        public partial class MemberLoad
        {
            /// <summary>
            /// Multiplies the base code direction by 1, 2 or 3 for x, y or z and their rotations;
            /// null or any other value returns it unchanged. direction_type(y, -1) gives -2, and
            /// direction_type(all, 1) gives 1.
            /// </summary>
            public static int direction_type(direction? dir, int direction)
            {
                if (dir != null)
                {
                    switch (dir)
                    {
                        case VelkaData.direction.x:
                        case VelkaData.direction.phi_x:
                            direction = direction;
                            break;
                        case VelkaData.direction.y:
                        case VelkaData.direction.phi_y:
                            direction *= 2;
                            break;
                        case VelkaData.direction.z:
                        case VelkaData.direction.phi_z:
                            direction *= 3;
                            break;
                    }
                }
                return direction;
            }
            /// <summary>
            /// Returns 0 for force directions and 1 for rotational ones. Null or any other value
            /// throws.
            /// </summary>
            public static int load_type_force_moment(direction? dir)
            {
                int direction = 0;
                switch (dir)
                {
                    case VelkaData.direction.x:
                    case VelkaData.direction.y:
                    case VelkaData.direction.z:
                        direction = 0;
                        break;
                    case VelkaData.direction.phi_x:
                    case VelkaData.direction.phi_y:
                    case VelkaData.direction.phi_z:
                        direction = 1;
                        break;
                    default:
                        throw new Exception("Unknow direction for load type force/moment!");
                }
                return direction;
            }
            // END OF member_load
        }
    }
}

/*
 * Reads, writes, merges and scales loads on 1D beam elements held in a binary load file, and
 * splits a load that varies along one coordinate axis into per-element pieces. A record has a
 * 24-byte core: a 4-byte element number, four signed-byte codes, then two values with their two
 * relative positions as floats. The IMP variant adds a 4-byte limit, the ECC variant adds 8 bytes
 * of eccentricity, and 16-bit flags are kept in a separate array. ReadMemberLoad turns records
 * into MemberLoadBase objects. WriteMemberLoad merges, filters and sorts loads before writing
 * records, then flags, and fills header slots with addresses and counts.
 * FillMemberLoadVariableInDirection interpolates a piecewise-linear profile at element ends and
 * emits either trapezoidal segments or nodal masses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static SolverM.VelkaData;
using SolverMc;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FileLX
    {
        public partial class MemberLoad
        {
            /// <summary>
            /// Picks the record layout: MemberLoad is the 24-byte core, MemberLoadIMP adds n_lim,
            /// and MemberLoadECC adds one eccentricity pair.
            /// </summary>
            public enum load_type
            {
                MemberLoad,
                MemberLoadECC,
                MemberLoadIMP
            }

            /// <summary>
            /// One load on one element: a linear run from value_1 at distance_1 to value_2 at
            /// distance_2, plus its type codes and the optional limit, eccentricity and flag.
            /// </summary>
            public class MemberLoadBase
            {
                public int element_number { get; private set; }
                public int load_type { get; private set; }
                public int force_type { get; private set; }
                public int direction { get; private set; }
                public int load_degree { get; private set; }
                public double value_1 { get; private set; }
                /// <summary>
                /// The NaN initialisers only hold where a constructor leaves the member unset. Of
                /// these, only n_lim stays NaN, in the byte constructor for non-IMP layouts.
                /// </summary>
                public double value_2 { get; private set; } = double.NaN;
                public double distance_1 { get; private set; }
                public double distance_2 { get; private set; } = double.NaN;
                /// <summary>
                /// NaN means no limit. DoesEquals treats two NaN limits as equal.
                /// </summary>
                public double n_lim { get; private set; } = double.NaN;
                /// <summary>
                /// Null unless the load is read as ECC or the eccentricity is passed in explicitly.
                /// DeleteEcc, CreateBinaryData and WriteMemberLoad all need these arrays for ECC
                /// data.
                /// </summary>
                public double[]? ecc_start { get; private set; }
                public double[]? ecc_end { get; private set; }
                public int flag { get; private set; }

                /// <summary>
                /// When n_lim is left out it is 0, not NaN, so such a load does not match a
                /// byte-read non-IMP load in DoesEquals.
                /// </summary>
                public MemberLoadBase(int element_number, int load_type, int force_type, int direction, int load_degree, double value_1, double value_2, double distance_1, double distance_2, double n_lim = 0, double[]? ecc_start = null, double[]? ecc_end = null, int flag = 0)
                {
                    this.element_number = element_number;
                    this.load_type = load_type;
                    this.force_type = force_type;
                    this.direction = direction;
                    this.load_degree = load_degree;
                    this.value_1 = value_1;
                    // Both distances are rounded to 8 decimals, so nearly equal positions match
                    // within DoesEquals' default eps and in the byte keys used by WriteMemberLoad.
                    this.distance_1 = Math.Round(distance_1, 8);
                    this.value_2 = value_2;
                    this.distance_2 = Math.Round(distance_2, 8);
                    this.n_lim = n_lim;
                    this.ecc_start = ecc_start;
                    this.ecc_end = ecc_end;
                    this.flag = flag;
                }

                /// <summary>
                /// Copies every field from memberload except the two values. Each distance is
                /// replaced only when given, and a given distance is used as is, without the
                /// rounding of the first constructor. The eccentricity arrays are shared by
                /// reference with memberload, not duplicated.
                /// </summary>
                public MemberLoadBase(MemberLoadBase memberload, double value_1, double value_2, double? distance_1 = null, double? distance_2 = null)
                {
                    this.element_number = memberload.element_number;
                    this.load_type = memberload.load_type;
                    this.force_type = memberload.force_type;
                    this.direction = memberload.direction;
                    this.load_degree = memberload.load_degree;
                    this.value_1 = value_1;
                    // A null argument keeps the source distance, so CombinateMemberLoad can scale
                    // values alone.
                    this.distance_1 = distance_1 != null ? (double)distance_1 : memberload.distance_1;
                    this.value_2 = value_2;
                    this.distance_2 = distance_2 != null ? (double)distance_2 : memberload.distance_2;
                    this.n_lim = memberload.n_lim;
                    this.ecc_start = memberload.ecc_start;
                    this.ecc_end = memberload.ecc_end;
                    this.flag = memberload.flag;
                }

                /// <summary>
                /// start_index points at the record's first byte; adress_flag points at this
                /// record's 16-bit flag in the separate flag array. Both are needed because
                /// ReadMemberLoad advances them at different strides.
                /// </summary>
                public MemberLoadBase(byte[] array, int start_index, int adress_flag, load_type load_type)
                {
                    this.element_number = BitConverter.ToInt32(array, start_index);
                    start_index += 4;
                    // The byte is cast to sbyte first so that codes above 127 come back negative.
                    // This mirrors the sbyte writes in WriteMemberLoad.
                    this.load_type = Convert.ToInt32(unchecked((sbyte)array[start_index]));
                    start_index += 1;
                    this.force_type = Convert.ToInt32(unchecked((sbyte)array[start_index]));
                    start_index += 1;
                    this.direction = Convert.ToInt32(unchecked((sbyte)array[start_index]));
                    start_index += 1;
                    this.load_degree = Convert.ToInt32(unchecked((sbyte)array[start_index]));
                    start_index += 1;
                    // Offsets 8, 12, 16 and 20 hold value_1, distance_1, value_2 and distance_2 as
                    // 32-bit floats, widened to double here.
                    this.value_1 = BitConverter.ToSingle(array, start_index);
                    start_index += 4;
                    this.distance_1 = BitConverter.ToSingle(array, start_index);
                    start_index += 4;

                    this.value_2 = BitConverter.ToSingle(array, start_index);
                    start_index += 4;
                    this.distance_2 = BitConverter.ToSingle(array, start_index);
                    start_index += 4;

                    // After the core, start_index sits at byte 24, where the variant-specific
                    // fields begin.
                    switch (load_type)
                    {
                        default:
                            break;
                        case load_type.MemberLoad:
                            // Plain loads take their flag from the separate flag array, not from
                            // the record.
                            this.flag = BitConverter.ToInt16(array, adress_flag);
                            break;
                        case load_type.MemberLoadIMP:
                            // IMP records carry n_lim at byte 24 and read no flag, so flag stays
                            // 0, matching WriteMemberLoad, which writes no flag array for IMP.
                            this.n_lim = BitConverter.ToSingle(array, start_index);
                            start_index += 4;
                            break;
                        case load_type.MemberLoadECC:
                            // The file stores a single eccentricity pair at bytes 24 and 28.
                            this.ecc_start = new double[2];
                            this.ecc_start[0] = BitConverter.ToSingle(array, start_index);
                            start_index += 4;
                            this.ecc_start[1] = BitConverter.ToSingle(array, start_index);
                            start_index += 4;
                            // ecc_end is the same array object as ecc_start, not a copy, so a
                            // change through either one shows in both.
                            this.ecc_end = this.ecc_start;
                            this.flag = BitConverter.ToInt16(array, adress_flag);
                            break;
                    }
                }
                //#################################################################################
                public void SumValues(MemberLoadBase A)
                {
                    // Adds A's values into this load in place. WriteMemberLoad uses this to fold
                    // loads that share a key into the first of them.
                    this.value_1 += A.value_1;
                    this.value_2 += A.value_2;
                }

                /// <summary>
                /// Overwrites both end values while keeping the distances and codes.
                /// </summary>
                public void SetValues(double value_1, double value_2)
                {
                    this.value_1 = value_1;
                    this.value_2 = value_2;
                }

                /// <summary>
                /// Scales both ends, which scales the whole linear run; for example (2, 4) with
                /// coef 1.5 becomes (3, 6).
                /// </summary>
                public void MultiplyValues(double coef)
                {
                    this.value_1 *= coef;
                    this.value_2 *= coef;
                }

                /// <summary>
                /// Scales only the start value, which changes the slope of the run.
                /// </summary>
                public void MultiplyValues_1(double coef)
                {
                    this.value_1 *= coef;
                }

                /// <summary>
                /// Scales only the end value.
                /// </summary>
                public void MultiplyValues_2(double coef)
                {
                    this.value_2 *= coef;
                }

                /// <summary>
                /// Two loads match when their codes, positions, limit, eccentricity and flag match.
                /// Values are compared only when ignore_values is false, so by default two loads
                /// that differ only in magnitude count as equal.
                /// </summary>
                public static bool DoesEquals(MemberLoadBase A, MemberLoadBase B, double eps = 1e-9, bool ignore_values = true)
                {
                    // The integer codes must match exactly; the doubles are then checked within
                    // eps.
                    if (A.element_number == B.element_number &&
                        A.load_type == B.load_type &&
                        A.force_type == B.force_type &&
                        A.direction == B.direction &&
                        A.load_degree == B.load_degree)
                    {
                        // Distances are compared whatever ignore_values says, so the same element
                        // loaded over another interval never matches.
                        if (ignore_values || Math.Abs(A.value_1 - B.value_1) < eps)
                        {
                            if (Math.Abs(A.distance_1 - B.distance_1) < eps)
                            {
                                if (ignore_values || Math.Abs(A.value_2 - B.value_2) < eps)
                                {
                                    if (Math.Abs(A.distance_2 - B.distance_2) < eps)
                                    {
                                        // A NaN limit on only one side fails, because any
                                        // difference involving NaN gives NaN, and NaN < eps is
                                        // false.
                                        if ((double.IsNaN(A.n_lim) && double.IsNaN(B.n_lim)) || (Math.Abs(A.n_lim - B.n_lim) < eps))
                                        {
                                            // Eccentricities are compared with a tolerance of 0.0,
                                            // not with eps.
                                            if (Functions.CompareTwoArrays(A.ecc_start, B.ecc_start, 0.0))
                                            {
                                                if (Functions.CompareTwoArrays(A.ecc_end, B.ecc_end, 0.0))
                                                {
                                                    // All other fields match, so the flag decides.
                                                    return A.flag == B.flag;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return false;
                }
                //#################################################################################

                public void DeleteEcc()
                {
                    // Expects both arrays to be present; on a load without eccentricity the
                    // null-forgiving access throws NullReferenceException. For byte-read ECC loads
                    // both names refer to one array, so each element is zeroed twice.
                    for (int i = 0; i < this.ecc_start!.Length; i++)
                    {
                        this.ecc_start[i] = 0;
                        this.ecc_end![i] = 0;
                    }
                }

                /// <summary>
                /// Builds a byte image of this load in the record layout of lt, followed by the
                /// flag. With use_values false both values are written as 0, so the bytes identify
                /// a load apart from its magnitudes; WriteMemberLoad uses them as a dictionary key
                /// that way.
                /// </summary>
                public byte[] CreateBinaryData(load_type lt, bool use_values = true)
                {
                    int array_lenght;
                    switch (lt)
                    {
                        case MemberLoad.load_type.MemberLoad:
                            // Record lengths: 24 for plain, 28 for IMP, 32 for ECC. The 4 extra
                            // bytes allocated below hold the flag.
                            array_lenght = 24;
                            break;
                        case MemberLoad.load_type.MemberLoadIMP:
                            array_lenght = 24 + 4;
                            break;
                        case MemberLoad.load_type.MemberLoadECC:
                            array_lenght = 24 + 8;
                            break;
                        default:
                            throw new Exception($"Unknown FileLX.MemberLoad.load_type {lt}.");
                    }

                    // For ECC the image is 36 bytes: core 0..23, eccentricity 24..31, flag 32..35.
                    byte[] array = new byte[array_lenght + 4];
                    Buffer.BlockCopy(BitConverter.GetBytes(this.element_number), 0, array, 0, 4);
                    // GetBytes on the short yields 2 bytes and only the first is copied, which on
                    // little-endian machines is the sbyte code itself.
                    Buffer.BlockCopy(BitConverter.GetBytes((short)(sbyte)this.load_type), 0, array, 4, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes((short)(sbyte)this.force_type), 0, array, 5, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes((short)(sbyte)this.direction), 0, array, 6, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes((short)(sbyte)this.load_degree), 0, array, 7, 1);

                    // Zeroing the values, not the distances, lets loads on the same interval with
                    // different magnitudes produce identical keys.
                    Buffer.BlockCopy(BitConverter.GetBytes(use_values ? (float)this.value_1 : 0.0f), 0, array, 8, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((float)this.distance_1), 0, array, 12, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes(use_values ? (float)this.value_2 : 0.0f), 0, array, 16, 4);
                    Buffer.BlockCopy(BitConverter.GetBytes((float)this.distance_2), 0, array, 20, 4);

                    // The flag is part of the image here even though the file keeps it in a
                    // separate array. Loads that differ only in flag therefore never merge.
                    switch (lt)
                    {
                        default:
                            break;
                        case MemberLoad.load_type.MemberLoad:
                            // Written as a 4-byte int, not as the 16-bit form used in the file.
                            Buffer.BlockCopy(BitConverter.GetBytes(this.flag), 0, array, 24, 4);
                            break;
                        case MemberLoad.load_type.MemberLoadIMP:
                            // The IMP image includes the flag, although WriteMemberLoad writes no
                            // flag array for IMP.
                            Buffer.BlockCopy(BitConverter.GetBytes((float)this.n_lim), 0, array, 24, 4);
                            Buffer.BlockCopy(BitConverter.GetBytes(this.flag), 0, array, 28, 4);
                            break;
                        case MemberLoad.load_type.MemberLoadECC:
                            // The file holds one eccentricity pair, so start and end
                            // eccentricities are averaged; for example, start (0.1, 0) and end
                            // (0.3, 0.2) give (0.2, 0.1).
                            Buffer.BlockCopy(BitConverter.GetBytes((float)((this.ecc_start![0] + this.ecc_end![0]) / 2)), 0, array, 24, 4);
                            Buffer.BlockCopy(BitConverter.GetBytes((float)((this.ecc_start![1] + this.ecc_end![1]) / 2)), 0, array, 28, 4);
                            Buffer.BlockCopy(BitConverter.GetBytes(this.flag), 0, array, 32, 4);
                            break;
                    }
                    return array;
                }

            }

            /// <summary>
            /// distances lists positions along one global axis in descending order (calc relies on
            /// First being the largest), with values giving the load at each position. For every
            /// element of every listed member, the profile is clipped to the element's extent along
            /// that axis and rewritten as relative positions 0..1 measured from the element's first
            /// node. The pieces then become trapezoidal member loads or lumped nodal masses,
            /// depending on type_load. The parameters ecc_start and load_degree are overwritten
            /// inside for force loads.
            /// </summary>
            public static void FillMemberLoadVariableInDirection(direction? dir_value, Rotation rotation, coordinete_system? coordinete_system_ecc,
                double[] ecc_start, double[] ecc_end, int load_type, int force_type, int direction, int load_degree, double[] values, double[] distances,
                bool flag_b, FilPXDS filPXDS, FileTR fileTR, distance_type? distance_type, projection? proj, VelkaData.Mesh mesh,
                List<Member> member, LoadType type_load,
                Dictionary<int, LineSupport> line_support, FileLX lx, load_mass_conversion? mass_conversion = null, bool? global_axis_down = null)
            {
                // Index of the coordinate component that distances refer to.
                int value_pozition = LXFunction.DirectionPozition(dir_value);

                for (int i = 0; i < member.Count; i++)
                {
                    // A member maps to a contiguous range of 1D elements, firstElem..lastElem,
                    // each handled on its own.
                    VelkaData.Mesh.Mto.Macro1d m = mesh.mto.GetMacro1d(member[i].id);
                    bool change_coordinates = false;
                    // The loop runs lastElem - firstElem + 1 times, once per element; for example,
                    // firstElem 5 and lastElem 7 gives elements 5, 6 and 7.
                    for (int j = 0; j < m.lastElem - m.firstElem + 1; j++)
                    {
                        bool on_interval = false;
                        int elem = m.firstElem + j;
                        var tr_matrix = fileTR.GetTrMatrixOf1dElementWithoutEcc(elem);

                        // Element numbers are 1-based while beam rows are 0-based, hence elem - 1.
                        // Column 0 is the start node and column 1 the end node.
                        double[] coordinate_1 = mesh.GetNodeCoordinate(mesh.elem1d.beam[elem - 1, 0], true);
                        double[] coordinate_2 = mesh.GetNodeCoordinate(mesh.elem1d.beam[elem - 1, 1], true);
                        // With a rotation, node coordinates are moved into the rotated system so
                        // that value_pozition picks the axis the profile was given in.
                        if (rotation != null)
                        {
                            coordinate_1 = LXFunction.transformation_coordinate(rotation.coordinate_origin, rotation.AssignRotationMatrixArray(), coordinate_1);
                            coordinate_2 = LXFunction.transformation_coordinate(rotation.coordinate_origin, rotation.AssignRotationMatrixArray(), coordinate_2);
                        }

                        // type_ecc tells AddMemberLoadToListVar which end of the member this
                        // element lies on when flag_b is set: 1 first, 2 last, 3 when a single
                        // element is both, 0 otherwise.
                        int type_ecc = 0;
                        if (flag_b)
                        {
                            if (elem == m.firstElem)
                            {
                                type_ecc = 1;
                            }
                            else if (elem == m.lastElem)
                            {
                                type_ecc = 2;
                            }
                            if (elem == m.firstElem && elem == m.lastElem)
                            {
                                type_ecc = 3;
                            }
                        }
                        // Each list stays empty when the element lies outside the profile, in
                        // which case no force segments are made.
                        List<double> values_1 = [];
                        List<double> distances_1 = [];
                        // Passes only if at least one node lies at or below the top of the profile
                        // (distances.First()).
                        if (!(distances.First() < coordinate_1[value_pozition] && distances.First() < coordinate_2[value_pozition]))
                        {
                            // Passes only if at least one node lies at or above the bottom
                            // (distances.Last()). Together the two tests mean the element overlaps
                            // the profile's range.
                            if (!(distances.Last() > coordinate_1[value_pozition] && distances.Last() > coordinate_2[value_pozition]))
                            {
                                var distance_on = 0d;
                                on_interval = true;

                                // Interpolates the profile at one coordinate and also returns the
                                // index of the first sample at or below it. Outside the range it
                                // returns value 0 and index 0.
                                void calc(double[] coordinate, out int pozition, out double valueee)
                                {
                                    valueee = 0;
                                    pozition = 0;
                                    // Within range, sample 0 is never strictly below the
                                    // coordinate, so p - 1 below is at least 0.
                                    if (distances.First() >= coordinate[value_pozition] && distances.Last() <= coordinate[value_pozition])
                                    {
                                        on_interval = true;
                                        int length = distances.Length;
                                        for (int p = 0; p < length; p++)
                                        {
                                            // The first sample below the coordinate brackets it
                                            // together with the previous one. Example: distances
                                            // [10, 5, 0], values [2, 4, 6], coordinate 7 stops at
                                            // p = 1 and gives 2 + (4 - 2) / (5 - 10) * (7 - 10) =
                                            // 3.2.
                                            if (distances[p] < coordinate[value_pozition])
                                            {
                                                // Linear interpolation between samples p - 1 and p.
                                                valueee = values[p - 1] + ((values[p] - values[p - 1]) / (distances[p] - distances[p - 1])
                                                    * (coordinate[value_pozition] - distances[p - 1]));
                                                pozition = p;
                                                p = length;
                                            }
                                            else if (distances[p] == coordinate[value_pozition])
                                            {
                                                valueee = values[p];
                                                pozition = p;
                                                p = length;
                                            }
                                        }
                                    }
                                }

                                // An element perpendicular to the axis sees one profile value
                                // along its whole length, so it gets a uniform load over 0..1.
                                if (coordinate_1[value_pozition] == coordinate_2[value_pozition])
                                {
                                    calc(coordinate_1, out _, out distance_on);
                                    // A zero interpolated value, including a node outside the
                                    // range, adds no load.
                                    if (distance_on != 0)
                                    {
                                        values_1.Add(distance_on);
                                        distances_1.Add(0);
                                        values_1.Add(distance_on);
                                        distances_1.Add(1);
                                    }
                                }
                                else
                                {
                                    bool change = true;
                                    double[] coordinate_max = null!;
                                    double[] coordinate_min = null!;

                                    // Points are first collected from the higher node toward the
                                    // lower one, because distances descends. change records
                                    // whether the higher node is node 1.
                                    if (coordinate_1[value_pozition] < coordinate_2[value_pozition])
                                    {
                                        change = false;
                                        coordinate_max = Functions.CopyArray(coordinate_2);
                                        coordinate_min = Functions.CopyArray(coordinate_1);
                                    }
                                    else
                                    {
                                        coordinate_max = Functions.CopyArray(coordinate_1);
                                        coordinate_min = Functions.CopyArray(coordinate_2);
                                    }

                                    int point = distances.Length;
                                    int pp = 0;

                                    // pp becomes the first sample below the higher node, so the
                                    // loop below picks up only the interior samples.
                                    calc(coordinate_max, out pp, out distance_on);
                                    // The higher node gets an interpolated point at relative 0
                                    // only when it lies inside the profile. Otherwise the profile
                                    // starts partway along the element.
                                    if (distances.First() >= coordinate_max[value_pozition])
                                    {
                                        values_1.Add(distance_on);
                                        distances_1.Add(0);
                                    }

                                    // Each interior sample above the lower node is added at its
                                    // fractional distance from the higher node. The loop stops at
                                    // the first sample at or below the lower node.
                                    for (int p = pp; p < point; p++)
                                    {
                                        if (coordinate_min[value_pozition] < distances[p])
                                        {
                                            values_1.Add(values[p]);
                                            // xsize can be negative, so Abs keeps the fraction in
                                            // 0..1. Example: nodes 2 and 8 with a sample at 5 give
                                            // |(5 - 8) / (8 - 2)| = 0.5.
                                            var xsize = coordinate_2[value_pozition] - coordinate_1[value_pozition];
                                            var xsize_1 = distances[p] - coordinate_max[value_pozition];
                                            distances_1.Add(Math.Abs(xsize_1 / xsize));
                                        }
                                        else
                                        {
                                            p = point;
                                        }
                                    }
                                    // The lower node gets an interpolated point at relative 1 only
                                    // when it lies inside the profile.
                                    calc(coordinate_min, out pp, out distance_on);
                                    // Example: distances [10, 5, 0], values [2, 4, 6], nodes 2 and
                                    // 8 give the points (2.8 at 0), (4 at 0.5), (5.2 at 1), all
                                    // measured from node 8.
                                    if (distances.Last() <= coordinate_min[value_pozition])
                                    {
                                        values_1.Add(distance_on);
                                        distances_1.Add(1);
                                    }

                                    // When node 2 is the higher node, the points are reversed and
                                    // mirrored (1 - d) so positions run from node 1. In the
                                    // example this yields 5.2 at 0, 4 at 0.5 and 2.8 at 1.
                                    if (!change)
                                    {
                                        values_1.Reverse();
                                        distances_1.Reverse();
                                        List<double> distances_1a = [];
                                        for (int z = 0; z < distances_1.Count; z++)
                                        {
                                            distances_1a.Add(1 - distances_1[z]);
                                        }
                                        distances_1 = distances_1a;
                                    }
                                }
                            }
                        }
                        int f;
                        switch (type_load)
                        {
                            case LoadType.Force:
                                {
                                    // Each neighbouring pair of points becomes one trapezoidal
                                    // segment, so n points give n - 1 segments. For example, three
                                    // points give 0..0.5 and 0.5..1.
                                    for (f = 0; f < values_1.Count - 1; f++)
                                    {
                                        double n_lim = 0;
                                        // Every segment is passed without eccentricity arrays,
                                        // with load_degree 3 and n_lim 0, whatever was passed in.
                                        // WriteMemberLoad later drops degree-3 segments of zero
                                        // length.
                                        ecc_start = null!;
                                        double[] ecc_end_1 = null!;
                                        load_degree = 3;
                                        // The beam length is measured between the element's two
                                        // nodes and passed along with the relative positions.
                                        var lenght_beam = mesh.CalcDistance(mesh.elem1d.beam[elem - 1, 0], mesh.elem1d.beam[elem - 1, 1], true, null);
                                        AddMemberLoadToListVar(elem, load_type, force_type, direction, load_degree, values_1[f], values_1[f + 1], distances_1[f], distances_1[f + 1], coordinete_system_ecc, ecc_start, ecc_end_1, n_lim, double.NaN, double.NaN, type_ecc, tr_matrix, lx, fileTR, change_coordinates, mesh, lenght_beam, null, null, null, null);
                                    }
                                    break;
                                }
                            case LoadType.Mass:
                                {
                                    // Relative positions are scaled by the element length to
                                    // absolute ones before the profile is reduced to point forces.
                                    var lenght = mesh.GetElem1dLenght(elem, true, null);
                                    distances_1 = (Functions.MultiplyVector(lenght, distances_1.ToArray())).ToList();
                                    // Gives positions distA and forces valA; each force is then
                                    // shared between the element's two nodes.
                                    NodalLoad.NodalLoadBase.CalcVariableLoatIntoConcentrateForce(distances_1, values_1, out List<double> distA, out List<double> valA); //distA, valA pozice a sila
                                    for (int g = 0; g < valA.Count; g++)
                                    {
                                        double value_value = 0;
                                        // Lever rule: the start node gets valA * (L - d) / L and
                                        // the end node the rest. Example: L = 4 and a force of 10
                                        // at d = 1 gives 7.5 to the start node and 2.5 to the end
                                        // node. At d = 0 the whole force goes to the start node.
                                        if (distA[g] != 0)
                                        {
                                            value_value = valA[g] * (lenght - distA[g]) / lenght;
                                        }
                                        else
                                        {
                                            value_value = valA[g];
                                        }
                                        // The vector path is taken only for a positive direction
                                        // with both the conversion and the axis option given.
                                        // Otherwise the else branch handles the load.
                                        if (direction > 0 && mass_conversion != null && global_axis_down != null)
                                        {
                                            double[] value_1_D = new double[3];
                                            double[] value_2_D = new double[3];
                                            //spomínané časti potom transformujeme
                                            double[] value_valueD = new double[3];
                                            double[] value_valuesD = new double[3];
                                            // direction 1..3 picks the local axis component that
                                            // holds each node's share.
                                            value_1_D[direction - 1] = value_value;
                                            value_2_D[direction - 1] = valA[g] - value_value;
                                            // tr_matrix comes from the element's transformation
                                            // without eccentricity, so eccentricity does not
                                            // affect the mass directions.
                                            value_valueD = Functions.MatrixTransXVector(tr_matrix, value_1_D);
                                            value_valuesD = Functions.MatrixTransXVector(tr_matrix, value_2_D);

                                            // Each node's share is converted to mass per global
                                            // component before being split over the three
                                            // components.
                                            value_valueD = MassLoad.LoadMassBase.MassLocalConvertionAllDirection(value_valueD, mass_conversion.Value, global_axis_down.Value, true);
                                            value_valuesD = MassLoad.LoadMassBase.MassLocalConvertionAllDirection(value_valuesD, mass_conversion.Value, global_axis_down.Value, true);

                                            // Each component is added separately as a start/end
                                            // pair, and components where both shares are zero are
                                            // skipped.
                                            for (int w = 0; w < 3; w++)
                                            {
                                                double[] value_value_3 = { value_valueD[w], value_valuesD[w] };
                                                if (Array.Exists(value_value_3, x => x != 0))
                                                {
                                                    NodalLoad.NodalLoadBase.NodalMassAddToNodes(elem, value_value_3, lx.nodal_load_mass, mesh.elem1d);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // The sign of direction is dropped here, and only its
                                            // axis index 1..3 is used. Without a conversion the
                                            // whole mass is taken.
                                            int direction_1 = Math.Abs(direction);
                                            double[] value_1_D = new double[3];
                                            double[] value_2_D = new double[3];
                                            value_1_D[direction_1 - 1] = value_value;
                                            value_2_D[direction_1 - 1] = valA[g] - value_value;
                                            // Without a conversion, AllLoadsToMass is used, and a
                                            // missing axis flag counts as false. |direction| must
                                            // be 1..3, since direction_1 - 1 indexes a 3-element
                                            // array.
                                            double value1 = MassLoad.LoadMassBase.MassLocalConvertion(value_1_D, mass_conversion ?? load_mass_conversion.AllLoadsToMass, global_axis_down.GetValueOrDefault(), true);
                                            double value2 = MassLoad.LoadMassBase.MassLocalConvertion(value_2_D, mass_conversion ?? load_mass_conversion.AllLoadsToMass, global_axis_down.GetValueOrDefault(), true);
                                            // The pair is the start node's share followed by the
                                            // end node's share of this element.
                                            NodalLoad.NodalLoadBase.NodalMassAddToNodes(elem, [value1, value2], lx.nodal_load_mass, mesh.elem1d);
                                        }
                                    }
                                    break;
                                }
                            default:
                                // Only Force and Mass are handled; any other value of type_load
                                // throws.
                                throw new Exception("Unknown load type for variableindirectory. Type: " + type_load.GetType().ToString() + ".");
                        }
                    }
                }
            }

            /// <summary>
            /// Appends n loads read from array. Record i starts at adress + i * record size and its
            /// flag at adress_flag + i * 2. Example: the third ECC record (i = 2) starts at adress
            /// + 64 and its flag at adress_flag + 4.
            /// </summary>
            public static void ReadMemberLoad(byte[] array, int adress, int n, int adress_flag, List<MemberLoadBase> load, load_type load_type)
            {
                int n_element;
                // The record sizes must match those in CreateBinaryData and in the writes of
                // WriteMemberLoad, or later records would be read from misaligned offsets.
                switch (load_type)
                {
                    case load_type.MemberLoad:
                        n_element = 24;
                        break;
                    case load_type.MemberLoadIMP:
                        n_element = 24 + 4;
                        break;
                    case load_type.MemberLoadECC:
                        n_element = 24 + 8;
                        break;
                    default:
                        // An unknown type is read with the plain 24-byte size.
                        n_element = 24;
                        break;
                }
                for (int i = 0; i < n; i++)
                {
                    load.Add(new MemberLoadBase(array, adress + (i * n_element), adress_flag + (i * 2), load_type));
                }
            }

            /// <summary>
            /// Writes the loads at the writer's current position in the chosen layout. Loads are
            /// merged first, then those with no value or no length are dropped, and the rest are
            /// sorted. header_array receives the start address and count of the records and, except
            /// for IMP, the address of the 16-bit flag array written right after them. If nothing
            /// remains, no bytes are written and the header is left unchanged.
            /// </summary>
            public static void WriteMemberLoad(BinaryWriter br, ref int[] header_array, int header_pozition_adress, int header_pozition_number, int header_pozition_adress_flag, List<MemberLoadBase> load, load_type load_type, SortedDictionary<int, double> strain_temp_coef = null)
            {
                // The position is taken before writing so that it marks the first record.
                long adress_member_load = br.BaseStream.Position;
                int n_member_load_restrain = 0;
                if ((load is not null) && (load.Count > 0))
                {
                    // Byte arrays are compared by content through the custom comparer; default
                    // reference equality would never find a match.
                    Dictionary<byte[], MemberLoadBase> member_load = new Dictionary<byte[], MemberLoadBase>(load.Count, new ByteArrayKeyComparer());
                    for (int i = 0; i < load.Count; i++)
                    {
                        // The key leaves out the values, so loads that differ only in magnitude
                        // share a key.
                        var HH = load[i].CreateBinaryData(load_type, false);
                        if (member_load.TryGetValue(HH, out MemberLoadBase member_load_d))
                        {
                            // The first load with a given key absorbs the values of later ones.
                            // This changes that object in the caller's list. Example: (2, 3) and
                            // (1, -3) on the same interval become (3, 0).
                            member_load_d.SumValues(load[i]);
                        }
                        else
                        {
                            member_load.Add(HH, load[i]);
                        }
                    }
                    // A load is kept when either value exceeds 1e-16 in magnitude, and a degree-3
                    // load also needs its interval to exceed 1e-8. The kept loads are then ordered
                    // by element, load_type and force_type.
                    MemberLoadBase[] TT = [.. member_load.Values.Where(x => ((Math.Abs(x.value_2) > 1e-16) || (Math.Abs(x.value_1) > 1e-16)) && ((x.load_degree != 3) ||
                    ((x.load_degree == 3) && (Math.Abs(x.distance_2 - x.distance_1) > 1e-8)))).OrderBy(o => o.element_number).
                    ThenBy(o => o.load_type).ThenBy(o => o.force_type)];
                    foreach (MemberLoadBase k in TT)
                    {
                        // NaN survives the filter above, since NaN > 1e-16 is false for that value
                        // but the other value may pass. It is rejected here, before any bytes of
                        // this record are written.
                        if (double.IsNaN(k.value_1) || double.IsNaN(k.value_2))
                        {
                            throw new Exception("Member load on element No." + k.element_number + " must not be equal to NaN.");
                        }

                        // The record matches what the byte constructor reads: int32, four sbytes,
                        // four floats, then the variant fields. The flag is not part of the
                        // record.
                        br.Write(k.element_number);
                        br.Write((sbyte)k.load_type);
                        br.Write((sbyte)k.force_type);
                        br.Write((sbyte)k.direction);
                        br.Write((sbyte)k.load_degree);

                        br.Write((float)k.value_1);
                        br.Write((float)k.distance_1);
                        br.Write((float)k.value_2);
                        br.Write((float)k.distance_2);

                        // Plain records stop at 24 bytes. IMP adds the limit, and ECC adds the
                        // averaged eccentricity pair.
                        switch (load_type)
                        {
                            default:
                                break;
                            case load_type.MemberLoad:
                                break;
                            case load_type.MemberLoadIMP:
                                br.Write((float)k.n_lim);
                                break;
                            case load_type.MemberLoadECC:
                                // Start and end eccentricities are averaged into one pair, as in
                                // CreateBinaryData.
                                br.Write((float)((k.ecc_start![0] + k.ecc_end![0]) / 2));
                                br.Write((float)((k.ecc_start![1] + k.ecc_end![1]) / 2));
                                break;
                        }
                        n_member_load_restrain++;
                    }
                    // The header is filled only when at least one record was written.
                    if (n_member_load_restrain > 0)
                    {
                        // The stream position is cast to int, so the header holds 32-bit
                        // addresses.
                        header_array[header_pozition_adress] = (int)adress_member_load;
                        header_array[header_pozition_number] = n_member_load_restrain;

                        // IMP loads get no flag array, which matches the byte constructor leaving
                        // their flag at 0.
                        if (load_type != load_type.MemberLoadIMP)
                        {
                            adress_member_load = br.BaseStream.Position;
                            n_member_load_restrain = 0;
                            foreach (MemberLoadBase k in TT)
                            {
                                // Flags are written as 16-bit values in the same order as the
                                // records, so flag i pairs with record i on reading.
                                br.Write((short)k.flag);
                            }
                            header_array[header_pozition_adress_flag] = (int)adress_member_load;
                        }
                    }
                }
            }

            /// <summary>
            /// Appends to result a scaled copy of every input load, with positions and codes
            /// unchanged. Eccentricity arrays stay shared with the input loads, and the input list
            /// itself is not changed.
            /// </summary>
            public static void CombinateMemberLoad(double factor, List<MemberLoadBase> input, List<MemberLoadBase> result)
            {
                for (int i = 0; i < input.Count; i++)
                {
                    result.Add(new MemberLoadBase(input[i], input[i].value_1 * factor, input[i].value_2 * factor));
                }
            }
        }

        [Serializable]
        public partial class MassLoad
        {
            public partial class LoadMassBase
            {
                /// <summary>
                /// The first and last element ids of the range the mass value applies to.
                /// </summary>
                public int elem_start_id { get; private set; }
                public int elem_end_id { get; private set; }
                public double value { get; private set; }

                public LoadMassBase(int elem_start_id, int elem_end_id, double value)
                {
                    this.elem_start_id = elem_start_id;
                    this.elem_end_id = elem_end_id;
                    this.value = value;
                }

                /// <summary>
                /// Adds value to the running total for elem_id, creating the entry on first use.
                /// </summary>
                public static void AddValue(int elem_id, double value, SortedDictionary<int, double> load)
                {
                    // Zero values are skipped, so no entry is ever created with a value of zero.
                    if (value != 0.0)
                    {
                        if (load.ContainsKey(elem_id))
                        {
                            load[elem_id] += value;
                        }
                        else
                        {
                            load.Add(elem_id, value);
                        }
                    }
                }
            }
        }
    }
}

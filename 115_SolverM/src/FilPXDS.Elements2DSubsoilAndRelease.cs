/*
 * Turns surface-support and element data for 2D models into fixed-layout binary tables, and reads
 * some of them back. Subsoil records are built in one of two ways: from a list of spring
 * components, where RigidOrValue puts each stiffness into one of five slots, or from geotechnical
 * settings through AddSubsoil. CombinateSubsoilWithSoil merges a subsoil with soil values by
 * filling every slot that is zero or negative and marking that slot with one bit in Soilin_mod.
 * The static Write overloads append records to a BinaryWriter in a layout chosen by the model
 * type, then store the table start offset, the record count and, for fixed-size records, the
 * record size in the shared header array. The byte-array constructors of Subsoil and Eccentricity
 * read the same field order back, so a change to one side of a layout must be mirrored on the
 * other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SolverMc;

namespace SolverM
{
    public  partial class FilPXDS
    {
        public partial class Elements_2D
        {
            public partial class Subsoil
            {
                /// <summary>
                /// Constructor of subsoil element for 2D types
                /// </summary>
                /// <param name="components">Type of subsoil - springs</param>
                /// <param name="ixx">Index of assign</param>
                public Subsoil(List<VelkaData.Spring_base> components, int ixx)
                {
                    // The assignment index is kept as given; the combining methods later overwrite
                    // it with their own index on a copy.
                    this.ixx = ixx;
                    // The list-based constructor always marks its result with subsoil_type 2,
                    // while CombinateSubsoilWithSoil sets 1 and AddSubsoil sets 1 or 3 on the
                    // copies they build.
                    subsoil_type = 2;

                    // Components are applied in list order. Each one writes only its own direction
                    // slot, while a later component that sets NONSUBS replaces the code from an
                    // earlier one. For example, a yielding spring ineffective in tension on z
                    // followed by a linear spring on x leaves NONSUBS 3, c1z from the first and
                    // c1x from the second. An empty list sets nothing beyond ixx and subsoil_type.
                    for (int i = 0; i < components.Count; i++)
                    {

                        // A type pattern also matches derived types, so the order of these
                        // branches decides where a component falls; the yielding and friction
                        // kinds are tested before the general Spring_inefficacy branch. A function
                        // spring sets NONSUBS 7 and copies its function number into NCSS, but it
                        // stores no stiffness value.
                        if (components[i] is VelkaData.Spring_function sf)
                        {
                            NONSUBS = 7;
                            NCSS = (int)sf.nfunction;
                        }
                        else if (components[i] is VelkaData.Spring_inefficacy_subsoil_yielding siy)
                        {
                            // The single and the All_ variants of an inefficacy type give the same
                            // code: 4 when the spring is ineffective in compression and 3 when it
                            // is ineffective in tension. Any other type value leaves NONSUBS
                            // unchanged.
                            switch (siy.type)
                            {
                                case VelkaData.sup_inefficacy_type.Ineffective_In_Compresion:
                                case VelkaData.sup_inefficacy_type.All_Ineffective_In_Compresion:
                                    NONSUBS = 4;
                                    break;

                                case VelkaData.sup_inefficacy_type.Ineffective_In_Tension:
                                case VelkaData.sup_inefficacy_type.All_Ineffective_In_Tension:
                                    NONSUBS = 3;
                                    break;
                            }

                            // The limit stress is stored in SIGPL, which every record layout in
                            // the Write methods includes.
                            SIGPL = siy.limit_stress;
                            // The stiffness goes to the slot chosen by the direction, or -1 is
                            // stored there when the spring is marked rigid.
                            RigidOrValue(siy.direction, siy.rigid, siy.c);
                        }
                        else if (components[i] is VelkaData.Spring_inefficacy_subsoil_friction sif)
                        {
                            // Friction springs use code 6 for compression and 5 for tension, again
                            // regardless of the All_ prefix.
                            switch (sif.type)
                            {
                                case VelkaData.sup_inefficacy_type.Ineffective_In_Compresion:
                                case VelkaData.sup_inefficacy_type.All_Ineffective_In_Compresion:
                                    NONSUBS = 6;
                                    break;

                                case VelkaData.sup_inefficacy_type.Ineffective_In_Tension:
                                case VelkaData.sup_inefficacy_type.All_Ineffective_In_Tension:
                                    NONSUBS = 5;
                                    break;
                            }

                            // The friction coefficient is kept in KOEFFR, which follows SIGPL in
                            // every record layout.
                            KOEFFR = sif.coef;
                            RigidOrValue(sif.direction, sif.rigid, sif.c);
                        }
                        else if (components[i] is VelkaData.Spring_inefficacy si)
                        {
                            // Plain inefficacy springs get the lowest codes: 2 when ineffective in
                            // compression and 1 when ineffective in tension.
                            switch (si.type)
                            {
                                case VelkaData.sup_inefficacy_type.Ineffective_In_Compresion:
                                case VelkaData.sup_inefficacy_type.All_Ineffective_In_Compresion:
                                    NONSUBS = 2;
                                    break;

                                case VelkaData.sup_inefficacy_type.Ineffective_In_Tension:
                                case VelkaData.sup_inefficacy_type.All_Ineffective_In_Tension:
                                    NONSUBS = 1;
                                    break;
                            }

                            // Plain inefficacy springs carry no limit stress or coefficient; only
                            // the direction slot is filled.
                            RigidOrValue(si.direction, si.rigid, si.c);
                        }
                        else if (components[i] is VelkaData.Spring_linear sl)
                        {
                            // A linear spring leaves NONSUBS as earlier components set it, or
                            // unset if none did, and fills only its direction slot.
                            RigidOrValue(sl.direction, sl.rigid, sl.c);
                        }

                        else
                        {
                            // Any other spring type stops construction with an exception naming
                            // the runtime type, so callers must pass only the five handled kinds.
                            throw new Exception("Surface subsoil \"" + components[i].GetType().ToString() + "\".");
                        }

                    }


                }
                /// <summary>
                /// Combines subsoil parameters with soil parameters, missing stiffnesses are taken from the soil.
                /// </summary>
                public static FilPXDS.Elements_2D.Subsoil CombinateSubsoilWithSoil(int index, Subsoil s, Subsoil p)
                {
                    Subsoil output = null;
                    // Both inputs missing is the only failing case. If just one is present, that
                    // same instance is returned without copying, so later changes to the result
                    // also change the caller's object.
                    if (s == null && p == null)
                    {
                        throw new Exception("Wrong subsoil data for soilin and subsoil parameters\".");
                    }
                    else if (s == null)
                    {
                        output = p;
                    }
                    else if (p == null)
                    {
                        output = s;
                    }
                    else
                    {
                        // When both exist, p is deep-copied so that the merge does not alter p,
                        // and the copy takes the given index and subsoil_type 1.
                        output = VelkaData.DeepClone(p);
                        output.subsoil_type = 1;
                        output.ixx = index;

                        // Each of the five stiffness slots of p that is zero or negative takes the
                        // value from s, and the bit for that slot is added to Soilin_mod: 1 for
                        // c1x, 2 for c1y, 4 for c1z, 8 for c2x and 16 for c2y. For example, if p
                        // has c1z = 0, c2x = -1 and the rest positive, both values come from s and
                        // 4 + 8 = 12 is added. A rigid slot, stored as -1 by RigidOrValue, also
                        // passes this test and is replaced.
                        if (p.c1x <= 0)
                        {
                            output.c1x = s.c1x;
                            // Math.Pow returns a double, which is cast to byte (1 here). The
                            // addition is made to the Soilin_mod value copied from p, not to zero.
                            output.Soilin_mod += (byte)Math.Pow(2, 0);
                        }

                        if (p.c1y <= 0)
                        {
                            output.c1y = s.c1y;
                            output.Soilin_mod += (byte)Math.Pow(2, 1);
                        }

                        if (p.c1z <= 0)
                        {
                            output.c1z = s.c1z;
                            output.Soilin_mod += (byte)Math.Pow(2, 2);
                        }

                        if (p.c2x <= 0)
                        {
                            output.c2x = s.c2x;
                            output.Soilin_mod += (byte)Math.Pow(2, 3);
                        }

                        if (p.c2y <= 0)
                        {
                            output.c2y = s.c2y;
                            output.Soilin_mod += (byte)Math.Pow(2, 4);
                        }
                    }

                    // Never null at this point, because the case with both inputs null throws
                    // above.
                    return output;
                }
                /// <summary>
                /// Creates subsoil element from geotechnical settings, optionally combined with given subsoil.
                /// </summary>
                public static FilPXDS.Elements_2D.Subsoil AddSubsoil(VelkaData.AnalysisGeotechnicalSettings geo_set, int index, bool global_axis_z_down, Subsoil ss = null)
                {
                    // subs stays null when geo_set is null, when it is an assign-stiffness
                    // setting, or when its type is not handled by the switch; callers receive null
                    // in all of these cases.
                    Subsoil subs = null;
                    if (geo_set != null && !(geo_set is VelkaData.GeotechnicalAssignStiffnessSettings))
                    {
                        switch (geo_set)
                        {
                            // Soilin settings give subsoil_type 1 and Pasternak settings give 3;
                            // both pass their five stiffnesses to the same local function.
                            case VelkaData.GeotechnicalSoilinSettings g_soilin:

                                subsoil(1, g_soilin.c1_x, g_soilin.c1_y, g_soilin.c1_z, g_soilin.c2_x, g_soilin.c2_y);
                                break;

                            case VelkaData.GeotechnicalPasternakSettings g_psaternak:
                                subsoil(3, g_psaternak.c1_x, g_psaternak.c1_y, g_psaternak.c1_z, g_psaternak.c2_x, g_psaternak.c2_y);
                                break;

                                // The local function is declared inside the switch block, so both
                                // case sections can call it. It writes the captured subs variable
                                // instead of returning a value.
                                void subsoil(int subsoil_type, double c1_x, double c1_y, double c1_z, double c2_x, double c2_y)
                                {
                                    // With a given subsoil, a deep copy is taken so that ss itself
                                    // is left unchanged; the copy takes its type and index from
                                    // this call.
                                    if (ss != null)
                                    {
                                        subs = VelkaData.DeepClone(ss);
                                        subs.subsoil_type = subsoil_type;
                                        subs.ixx = index;

                                        if (ss.NONSUBS != 0)
                                        {
                                            subs.NONSUBS = ss.NONSUBS;
                                        }

                                        // The filling rule matches CombinateSubsoilWithSoil: each
                                        // slot of ss that is zero or negative takes the
                                        // geotechnical value and sets its bit in Soilin_mod (1, 2,
                                        // 4, 8 and 16 for c1x, c1y, c1z, c2x and c2y). For
                                        // example, if ss has only c1z = 200 and the rest 0, it
                                        // takes the other four values and adds 1 + 2 + 8 + 16 =
                                        // 27.
                                        if (ss.c1x <= 0)
                                        {
                                            subs.c1x = c1_x;
                                            subs.Soilin_mod += (byte)Math.Pow(2, 0);
                                        }

                                        if (ss.c1y <= 0)
                                        {
                                            subs.c1y = c1_y;
                                            subs.Soilin_mod += (byte)Math.Pow(2, 1);
                                        }

                                        if (ss.c1z <= 0)
                                        {
                                            subs.c1z = c1_z;
                                            subs.Soilin_mod += (byte)Math.Pow(2, 2);
                                        }

                                        if (ss.c2x <= 0)
                                        {
                                            subs.c2x = c2_x;
                                            subs.Soilin_mod += (byte)Math.Pow(2, 3);
                                        }

                                        if (ss.c2y <= 0)
                                        {
                                            subs.c2y = c2_y;
                                            subs.Soilin_mod += (byte)Math.Pow(2, 4);
                                        }
                                    }

                                    else
                                    {
                                        // Without a given subsoil, a new element is built from the
                                        // geotechnical values alone through another constructor,
                                        // which also receives the axis orientation flag.
                                        subs = new FilPXDS.Elements_2D.Subsoil(subsoil_type, c1_x, c1_y, c1_z, c2_x, c2_y, index, global_axis_z_down);

                                    }
                                }
                        }
                    }

                    return subs;
                }

                /// <summary>
                /// Function for rigid or value for springs on the nodes
                /// </summary>
                /// <param name="direction">Direction of springs or rotational spring</param>
                /// <param name="rigid">If spring is rigid, value -1.0 is used.</param>
                /// <param name="c">Value of stifness (rigidity) of spring.</param>
                public void RigidOrValue(VelkaData.direction direction, bool? rigid, double c)
                {
                    // Only rigid == true selects -1; false and null both store c. A direction
                    // outside the five handled values changes nothing.
                    double rigid_value = -1;
                    // x, y and z map to c1x, c1y and c1z; shear_x and shear_y map to c2x and c2y.
                    switch (direction)
                    {
                        case VelkaData.direction.x:
                            c1x = rigid == true ? rigid_value : c;
                            break;

                        case VelkaData.direction.y:
                            c1y = rigid == true ? rigid_value : c;
                            break;

                        case VelkaData.direction.z:
                            c1z = rigid == true ? rigid_value : c;
                            break;

                        case VelkaData.direction.shear_x:
                            c2x = rigid == true ? rigid_value : c;
                            break;

                        case VelkaData.direction.shear_y:
                            c2y = rigid == true ? rigid_value : c;
                            break;
                    }
                }

                /// <summary>
                /// Function for modification with coeficient for subsoil or soilin
                /// </summary>
                /// <param name="sc">Coeficient for subsoil or soilin</param>
                public void ModifyWithCoef(VelkaData.GeotechnicalAssignStiffnessSurfaceCoeficients sc)
                {
                    {
                        // Each stiffness is scaled in place by its own coefficient, so calling
                        // this twice applies the factor twice. For example, c1z = 5000 with c1_z =
                        // 0.5 becomes 2500.
                        c1x *= sc.c1_x;
                        c1y *= sc.c1_y;
                        c1z *= sc.c1_z;
                        c2x *= sc.c2_x;
                        c2y *= sc.c2_y;
                    }
                }
                /// <summary>
                /// Function for setting the NONSUBS value of subsoil
                /// </summary>
                /// <param name="nonsub">New NONSUBS value</param>
                public void SetNONSUBS(int nonsub)
                {
                    {
                        // Replaces the code chosen by the spring constructor or carried over from
                        // a copy; every record layout writes the value unchanged.
                        NONSUBS = nonsub;
                    }
                }

                /// <summary>
                /// Constructor for subsoil element for loading from binary file
                /// </summary>
                /// <param name="model_type">Type of model</param>
                /// <param name="array">Part of file which is converted to element - a specific array of bytes</param>
                /// <param name="start_index">Start index of noed to convert</param>
                /// <param name="index">Index of assign</param>
                public Subsoil(VelkaData.model_type model_type, byte[] array, int start_index, int index)
                {
                    // Reads one record starting at start_index, in the exact field order that the
                    // matching Write case emits. The advancing index is a local copy, so the
                    // caller must step through the array by the record size (80, 112 or 96 bytes)
                    // itself.
                    ixx = index;
                    switch (model_type)
                    {
                        // A PLATE record is 80 bytes: a 16-byte prefix of two Int32 values, four
                        // bytes and one Int32, followed by eight doubles. Of the stiffnesses it
                        // holds only c1z, c2x and c2y, so this case does not set c1x or c1y.
                        case VelkaData.model_type.PLATE:
                            NONSUBS = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            NCSS = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            Soilin_mod = array[start_index];
                            start_index += 1;
                            // The three reserve bytes after Soilin_mod are read into the same
                            // field one after another.
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_int = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            c1z = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c2x = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c2y = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            BETA = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            WEIGHT = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            SIGPL = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            KOEFFR = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            break;

                        // SHELL and WARPING share the 112-byte layout: the same 16-byte prefix,
                        // then all five stiffnesses, BETA, WEIGHT, SIGPL, KOEFFR and three reserve
                        // doubles, 12 doubles in all.
                        case VelkaData.model_type.SHELL:
                        case VelkaData.model_type.WARPING:
                            NONSUBS = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            NCSS = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            Soilin_mod = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_int = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            c1x = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c1y = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c1z = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c2x = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c2y = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            BETA = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            WEIGHT = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            SIGPL = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            KOEFFR = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            break;

                        // A MEMBRANE record is 96 bytes: the prefix, then only c1x, c1y and c1z,
                        // the four material values and three reserve doubles; c2x and c2y are not
                        // read.
                        case VelkaData.model_type.MEMBRANE:
                            NONSUBS = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            NCSS = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            Soilin_mod = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_byte = array[start_index];
                            start_index += 1;
                            reserve_int = BitConverter.ToInt32(array, start_index);
                            start_index += sizeof(Int32);
                            c1x = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c1y = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            c1z = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            BETA = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            WEIGHT = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            SIGPL = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            KOEFFR = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            reserve_double = BitConverter.ToDouble(array, start_index);
                            start_index += sizeof(double);
                            break;

                        // Other model types, including WALL_XZ_PLANE_STRAIN, have no subsoil
                        // layout and throw.
                        default:
                            throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                    }
                }

                /// <summary>
                /// Function for output in binar file - all assignment of subsoil
                /// </summary>
                /// <param name="br">Output binary file - by reference</param>
                /// <param name="header_array">Output header of binary file - by reference</param>
                /// <param name="subsoil">Dictionary of Subsoil assignet do surface member</param>
                /// <param name="model_type">Type of model - different types of elements must be solved later.</param>
                public static void Write(BinaryWriter br, ref Int32[] header_array, Dictionary<int, Subsoil> subsoil, VelkaData.model_type model_type)
                {

                    // The stream position before the first record becomes the table offset stored
                    // in the header, so the writer must already sit where the subsoil table
                    // belongs when this is called.
                    long output_position = br.BaseStream.Position;
                    Int32 subs_poc = subsoil.Count;
                    Int32 subs_byte = 0;
                    // For an empty dictionary nothing is written and the three header slots keep
                    // their previous values.
                    if (subsoil != null && subsoil.Count > 0)
                    {
                        // Records follow the dictionary's enumeration order, and the keys
                        // themselves are not written.
                        foreach (var subs in subsoil.Values)
                        {
                            // model_type is the same for every record, so all records share one
                            // size, and subs_byte ends up holding that size.
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                    subs_byte = 80;

                                    // This field order must match the PLATE case of the reading
                                    // constructor. BinaryWriter writes each int as 4 bytes, each
                                    // byte as 1 and each double as 8, which gives 16 + 64 = 80.
                                    // The one reserve_byte field is written three times to fill
                                    // the three reserve bytes.
                                    br.Write(subs.NONSUBS);
                                    br.Write(subs.NCSS);
                                    br.Write(subs.Soilin_mod);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_int);
                                    br.Write(subs.c1z);
                                    br.Write(subs.c2x);
                                    br.Write(subs.c2y);
                                    br.Write(subs.BETA);
                                    br.Write(subs.WEIGHT);
                                    br.Write(subs.SIGPL);
                                    br.Write(subs.KOEFFR);
                                    br.Write(subs.reserve_double);
                                    break;

                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    // 112 is the 16-byte prefix plus 12 doubles of 8 bytes each.
                                    subs_byte = 112;

                                    br.Write(subs.NONSUBS);
                                    br.Write(subs.NCSS);
                                    br.Write(subs.Soilin_mod);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_int);

                                    br.Write(subs.c1x);
                                    br.Write(subs.c1y);
                                    br.Write(subs.c1z);
                                    br.Write(subs.c2x);
                                    br.Write(subs.c2y);

                                    br.Write(subs.BETA);
                                    br.Write(subs.WEIGHT);
                                    br.Write(subs.SIGPL);
                                    br.Write(subs.KOEFFR);
                                    br.Write(subs.reserve_double);

                                    br.Write(subs.reserve_double);
                                    br.Write(subs.reserve_double);
                                    break;

                                case VelkaData.model_type.MEMBRANE:
                                    // 96 is the 16-byte prefix plus 10 doubles: three stiffnesses,
                                    // four material values and three reserve doubles.
                                    subs_byte = 96;

                                    br.Write(subs.NONSUBS);
                                    br.Write(subs.NCSS);
                                    br.Write(subs.Soilin_mod);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_byte);
                                    br.Write(subs.reserve_int);

                                    br.Write(subs.c1x);
                                    br.Write(subs.c1y);
                                    br.Write(subs.c1z);

                                    br.Write(subs.BETA);
                                    br.Write(subs.WEIGHT);
                                    br.Write(subs.SIGPL);
                                    br.Write(subs.KOEFFR);
                                    br.Write(subs.reserve_double);

                                    br.Write(subs.reserve_double);
                                    br.Write(subs.reserve_double);
                                    break;

                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }
                        }

                        // GetHashCode on an int-based enum value returns that number, so each
                        // named header entry serves as an array index. The record size, table
                        // offset and count are stored together only after every record has been
                        // written; an exception partway through leaves the header as it was, even
                        // though the stream already holds some records.
                        header_array[FilPXDS.Header.e_ix.PX_2D_SUBS_BYTE.GetHashCode()] = subs_byte;
                        header_array[FilPXDS.Header.e_ix.PX_2D_SUBS_TAB.GetHashCode()] = (int)output_position;
                        header_array[FilPXDS.Header.e_ix.PX_2D_SUBS_POC.GetHashCode()] = subs_poc;

                    }
                }

                /// <summary>
                /// Function for output in binar file - all assignment of subsoil
                /// </summary>
                public static void Write(BinaryWriter br, ref Int32[] header_array, List<Subsoil> subsoil, VelkaData.model_type model_type)
                {

                    // Same layout and header rules as the dictionary overload, with records in
                    // list order.
                    long output_position = br.BaseStream.Position;
                    Int32 subs_poc = subsoil.Count;
                    Int32 subs_byte = 0;
                    if (subsoil != null && subsoil.Count > 0)
                    {
                        for (int i = 0; i < subs_poc; i++)
                        {
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                    subs_byte = 80;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].Soilin_mod);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_int);
                                    br.Write(subsoil[i].c1z);
                                    br.Write(subsoil[i].c2x);
                                    br.Write(subsoil[i].c2y);
                                    br.Write(subsoil[i].BETA);
                                    br.Write(subsoil[i].WEIGHT);
                                    br.Write(subsoil[i].SIGPL);
                                    br.Write(subsoil[i].KOEFFR);
                                    br.Write(subsoil[i].reserve_double);

                                    break;

                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    subs_byte = 112;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].Soilin_mod);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_int);

                                    br.Write(subsoil[i].c1x);
                                    br.Write(subsoil[i].c1y);
                                    br.Write(subsoil[i].c1z);
                                    br.Write(subsoil[i].c2x);
                                    br.Write(subsoil[i].c2y);

                                    br.Write(subsoil[i].BETA);
                                    br.Write(subsoil[i].WEIGHT);
                                    br.Write(subsoil[i].SIGPL);
                                    br.Write(subsoil[i].KOEFFR);
                                    br.Write(subsoil[i].reserve_double);
                                    br.Write(subsoil[i].reserve_double);
                                    br.Write(subsoil[i].reserve_double);

                                    break;

                                case VelkaData.model_type.MEMBRANE:
                                    subs_byte = 96;

                                    br.Write(subsoil[i].NONSUBS);
                                    br.Write(subsoil[i].NCSS);
                                    br.Write(subsoil[i].Soilin_mod);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_byte);
                                    br.Write(subsoil[i].reserve_int);

                                    br.Write(subsoil[i].c1x);
                                    br.Write(subsoil[i].c1y);
                                    br.Write(subsoil[i].c1z);

                                    br.Write(subsoil[i].BETA);
                                    br.Write(subsoil[i].WEIGHT);
                                    br.Write(subsoil[i].SIGPL);
                                    br.Write(subsoil[i].KOEFFR);
                                    br.Write(subsoil[i].reserve_double);

                                    br.Write(subsoil[i].reserve_double);
                                    br.Write(subsoil[i].reserve_double);

                                    break;

                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }
                        }

                        // As in the dictionary overload, header entries are set only when at least
                        // one record was written.
                        header_array[FilPXDS.Header.e_ix.PX_2D_SUBS_BYTE.GetHashCode()] = subs_byte;
                        header_array[FilPXDS.Header.e_ix.PX_2D_SUBS_TAB.GetHashCode()] = (int)output_position;
                        header_array[FilPXDS.Header.e_ix.PX_2D_SUBS_POC.GetHashCode()] = subs_poc;

                    }
                }


            }

            /// <summary>
            /// [Serializable] marks Release for runtime serialization. Every property has a private
            /// setter, so only code inside the class can assign it.
            /// </summary>
            [Serializable]
            public class Release
            {
                /// <summary>
                /// With no public setters, these values stay at 0 unless code inside Release
                /// assigns them.
                /// </summary>
                public int NELEM { get; private set; }
                public int NSIDE { get; private set; }
                public int NPAR { get; private set; }
                public int reserve_int { get; private set; } // Should be aslways initialized.
                public double PK { get; private set; }
                public double UHEL { get; private set; }
                public double reserve_double { get; private set; } // Should be aslways initialized.

                public Release() { }
                /// <summary>
                /// Constructor for release
                /// </summary>
             
                public Release(VelkaData.model_type model_type, byte[] array)
                {
                }

                /// <summary>
                /// Function for output in binar file - of stiff/hinge/limit connector.
                /// </summary>
                /// <param name="br">Output binary file - by reference</param>
                /// <param name="header_array">Output header of binary file - by reference</param>
                /// <param name="release">Contact of 1D members</param>
                public static void Write(BinaryWriter br, ref Int32[] header_array, FilePKON.Contact1D release)
                {

                }
                /// <summary>
                /// Function for output in binar file - of hinge.
                /// </summary>
                /// <param name="br">Output binary file - by reference</param>
                /// <param name="header_array">Output header of binary file - by reference</param>
                /// <param name="release">Releases List</param>
                /// <param name="model_type">Type of model</param>
                public static void Write(BinaryWriter br, ref Int32[] header_array, List<FilPXDS.Elements_2D.Release> release, VelkaData.model_type model_type)
                {
                    long output_position = br.BaseStream.Position;
                    int relz_kuz = release.Count;

                    if (release != null && release.Count > 0)
                    {
                        for (int i = 0; i < relz_kuz; i++)
                        {

                        }
                    }
                }
            }

            /// <summary>
            /// Each eccentricity holds four corner vectors of three components, all starting as
            /// zeros; the binary layouts use the first two or the first three components, depending
            /// on the model type.
            /// </summary>
            [Serializable]
            public class Eccentricity
            {
                /// <summary>
                /// Coordinate of eccentricity. This is x-axis in MEMBRANE type of element, z-axis for others elements.
                /// </summary>
                public double[] coordinate_1 { get; private set; } = new double[3];

                /// <summary>
                /// Coordinate of eccentricity. This is y-axis in MEMBRANE type of element, z-axis for others elements.
                /// </summary>
                public double[] coordinate_2 { get; private set; } = new double[3];

                /// <summary>
                /// Coordinate of eccentricity. This is x-axis in MEMBRANE type of element, z-axis for others elements.
                /// </summary>
                public double[] coordinate_3 { get; private set; } = new double[3];

                /// <summary>
                /// Coordinate of eccentricity. This is x-axis in MEMBRANE type of element, z-axis for others elements.
                /// </summary>
                public double[] coordinate_4 { get; private set; } = new double[3];

                /// <summary>
                /// The parameterless constructor keeps the four zero vectors from the initializers.
                /// </summary>
                public Eccentricity()
                {

                }
                /// <summary>
                /// Constructor of eccentricity.
                /// </summary>
                public Eccentricity(double[] ecc)
                {
                    // All four properties end up referencing the caller's array rather than
                    // copies, so an in-place change made through any of them, or through the
                    // caller's array, is seen by every corner.
                    coordinate_1 = ecc;
                    coordinate_2 = ecc;
                    coordinate_3 = ecc;
                    coordinate_4 = ecc;
                }
                /// <summary>
                /// Constructor of eccentricity.
                /// </summary>
                public Eccentricity(double ecc_z)
                {
                    // The third component of every corner is set to the same value.
                    coordinate_1[2] = ecc_z;
                    coordinate_2[2] = ecc_z;
                    coordinate_3[2] = ecc_z;
                    coordinate_4[2] = ecc_z;
                }

                /// <summary>
                /// Constructor for eccentricity
                /// </summary>
                public Eccentricity(VelkaData.model_type model_type, byte[] array, int start_index)
                {
                    // Each corner is read as two doubles for MEMBRANE and PLANE_STRAIN (64 bytes
                    // per record) and as three doubles for other model types (96 bytes per record).
                    int len = (model_type == VelkaData.model_type.MEMBRANE || model_type == VelkaData.model_type.WALL_XZ_PLANE_STRAIN) ? 2 : 3;

                    // The values read replace the first len entries of each corner array; when len
                    // is 2, the third entry keeps its initial 0.
                    Array.Copy(Functions.ConvertByteToArrayDouble(array, start_index, len), coordinate_1, len);
                    // Each corner advances the offset by 16 bytes for two components or 24 bytes
                    // for three, so a full record spans 64 or 96 bytes, matching exc_byte in
                    // Write.
                    start_index += len * sizeof(Double);

                    Array.Copy(Functions.ConvertByteToArrayDouble(array, start_index, len), coordinate_2, len);
                    start_index += len * sizeof(Double);

                    Array.Copy(Functions.ConvertByteToArrayDouble(array, start_index, len), coordinate_3, len);
                    start_index += len * sizeof(Double);

                    Array.Copy(Functions.ConvertByteToArrayDouble(array, start_index, len), coordinate_4, len);
                    start_index += len * sizeof(Double);


                }

                /// <summary>
                /// Function for adding value of two Eccentricities
                /// </summary>
                /// <param name="ecc">Given eccentricity for summing.</param>
                public void Add(Eccentricity ecc)
                {
                    // Adds corner by corner, replacing each property with whatever SumTwoArrays
                    // returns for that corner.
                    coordinate_1 = Functions.SumTwoArrays(coordinate_1, ecc.coordinate_1);
                    coordinate_2 = Functions.SumTwoArrays(coordinate_2, ecc.coordinate_2);
                    coordinate_3 = Functions.SumTwoArrays(coordinate_3, ecc.coordinate_3);
                    coordinate_4 = Functions.SumTwoArrays(coordinate_4, ecc.coordinate_4);

                }

                /// <summary>
                /// Function for output in binar file - all eccentricity of membrane member.
                /// </summary>
                /// <param name="br">Output binary file - by reference</param>
                /// <param name="header_array">Output header of binary file - by reference</param>
                /// <param name="eccentricity">Dictionary of eccentricicites assignet to membrane member</param>
                /// <param name="model_type">Type of model - different types of elements must be solved later.</param>
                public static void Write(BinaryWriter br, ref Int32[] header_array, Dictionary<Eccentricity, int> eccentricity, VelkaData.model_type model_type)
                {

                    // Only the dictionary keys are written; the int values do not go into the
                    // table. If the dictionary was built with EccentricityComparer, keys that
                    // match within tolerance share one entry and are written once.
                    long output_position = br.BaseStream.Position;
                    Int32 exc_poc = eccentricity.Count;
                    Int32 exc_byte = 0;
                    // An empty dictionary writes nothing and leaves the header slots unchanged.
                    if (eccentricity != null && eccentricity.Count > 0)
                    {
                        foreach (Eccentricity exc in eccentricity.Keys)
                        {
                            // MEMBRANE and WALL_XZ_PLANE_STRAIN write two components per corner,
                            // and PLATE, SHELL and WARPING write three. For example, a SHELL
                            // record with four corners of (0, 0, 0.1) takes 12 doubles, which is
                            // 96 bytes.
                            int count = 0;
                            switch (model_type)
                            {
                                case VelkaData.model_type.MEMBRANE:
                                case VelkaData.model_type.WALL_XZ_PLANE_STRAIN:
                                    exc_byte = 64;
                                    count = 2;
                                    break;

                                case VelkaData.model_type.PLATE:
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    exc_byte = 96;
                                    count=3;
                                    break;


                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                            // Corners are written one after another, each as its first count
                            // components, which is the order the reading constructor expects.
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(exc.coordinate_1[i]);
                            }
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(exc.coordinate_2[i]);
                            }
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(exc.coordinate_3[i]);
                            }
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(exc.coordinate_4[i]);
                            }

                        }

                        // Same header pattern as the subsoil tables: the size of one record, the
                        // stream offset of the first record and the number of records.
                        header_array[FilPXDS.Header.e_ix.PX_2D_EXC_BYTE.GetHashCode()] = exc_byte;
                        header_array[FilPXDS.Header.e_ix.PX_2D_EXC_TAB.GetHashCode()] = (int)output_position;
                        header_array[FilPXDS.Header.e_ix.PX_2D_EXC_POC.GetHashCode()] = exc_poc;

                    }
                }

                /// <summary>
                /// Function for output in binar file - all eccentricity of membrane member.
                /// </summary>
                /// <param name="br">Output binary file - by reference</param>
                /// <param name="header_array">Output header of binary file - by reference</param>
                /// <param name="eccentricity">List of eccentricicites assignet to membrane member</param>
                /// <param name="model_type">Type of model - different types of elements must be solved later.</param>
                public static void Write(BinaryWriter br, ref Int32[] header_array, List<Eccentricity> eccentricity, VelkaData.model_type model_type)
                {

                    long output_position = br.BaseStream.Position;
                    // Same layout as the dictionary overload, but every list entry is written,
                    // even when two entries are equal.
                    Int32 exc_poc = eccentricity.Count;
                    Int32 exc_byte = 0;
                    if (eccentricity != null && eccentricity.Count > 0)
                    {
                        for (int j = 0; j < exc_poc; j++)
                        {
                            int count = 0;

                            switch (model_type)
                            {
                                case VelkaData.model_type.MEMBRANE:
                                case VelkaData.model_type.WALL_XZ_PLANE_STRAIN:
                                    exc_byte = 64;
                                    count = 2;
                                    break;

                                case VelkaData.model_type.PLATE:
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    exc_byte = 96;
                                    count = 3;
                                    break;


                                default:
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                            for (int i = 0; i < count; i++)
                            {
                                br.Write(eccentricity[j].coordinate_1[i]);
                            }
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(eccentricity[j].coordinate_2[i]);
                            }
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(eccentricity[j].coordinate_3[i]);
                            }
                            for (int i = 0; i < count; i++)
                            {
                                br.Write(eccentricity[j].coordinate_4[i]);
                            }


                        }

                        // Header entries are set only when the list had at least one entry.
                        header_array[FilPXDS.Header.e_ix.PX_2D_EXC_BYTE.GetHashCode()] = exc_byte;
                        header_array[FilPXDS.Header.e_ix.PX_2D_EXC_TAB.GetHashCode()] = (int)output_position;
                        header_array[FilPXDS.Header.e_ix.PX_2D_EXC_POC.GetHashCode()] = exc_poc;

                    }
                }
                /// <summary>
                /// Treats two eccentricities as equal when all four corner arrays agree under
                /// CompareTwoArrays with a tolerance of 1e-10.
                /// </summary>
                public class EccentricityComparer : IEqualityComparer<FilPXDS.Elements_2D.Eccentricity>
                {

                    /// <inheritdoc/>
                    public bool Equals(Eccentricity s1, Eccentricity s2)
                    {
                        return (Functions.CompareTwoArrays(s1.coordinate_1, s2.coordinate_1, tol: 1e-10)
                            && Functions.CompareTwoArrays(s1.coordinate_2, s2.coordinate_2, tol: 1e-10)
                            && Functions.CompareTwoArrays(s1.coordinate_3, s2.coordinate_3, tol: 1e-10)
                            && Functions.CompareTwoArrays(s1.coordinate_4, s2.coordinate_4, tol: 1e-10));
                    }
                    /// <inheritdoc/>
                    public int GetHashCode(Eccentricity obj)
                    {
                        // A constant hash puts every eccentricity in the same bucket, so a hash
                        // table using this comparer decides equality through Equals alone. This
                        // keeps values that are equal within tolerance from landing in different
                        // buckets, and each lookup compares the key with every stored key.
                        return 1;
                    }

                }

            }

            /// <summary>
            /// Laminate unit class.
            /// </summary>
            [Serializable]
            public partial class LaminateUnit
            {
                /// <summary>
                /// ID is set from NTYPE in the full constructor; Write emits the 1-based list
                /// position in its place.
                /// </summary>
                public int ID { get; private set; }
                public int LINEAR_LAMINATE { get; private set; }
                public int NLAYERS { get; private set; }
                public int reserve_int { get; private set; }
                /// <summary>
                /// NPOINT starts as an empty list, while ALFA, ZPOINT and SIGMA_UNIT stay null
                /// until the full constructor sets them.
                /// </summary>
                public List<int> NPOINT { get; private set; } = new List<int>();
                public double[] ALFA { get; private set; }
                public double[] ZPOINT { get; private set; }
                public double[] SIGMA_UNIT { get; private set; }
                public double reserve_double { get; private set; }

                public LaminateUnit() { }
                public LaminateUnit(int NTYPE, int LINEAR_LAMINATE, int NLAYERS, List<int> NPOINT, double[] ZPOINT, double[] ALFA, double[] SIGMA_UNIT)
                {
                    ID = NTYPE;
                    this.LINEAR_LAMINATE = LINEAR_LAMINATE;
                    this.NLAYERS = NLAYERS;
                    // The list and the arrays are stored by reference, so later changes made by
                    // the caller appear in this unit and in what Write emits.
                    this.NPOINT = NPOINT;
                    this.ZPOINT = ZPOINT;
                    this.ALFA = ALFA;
                    this.SIGMA_UNIT = SIGMA_UNIT;

                }

                /// <summary>
                /// Function for output in binar file - of 2D members connector.
                /// </summary>
                /// <param name="br">Binary file writer</param>
                /// <param name="header_array">List of header - by reference</param>
                /// <param name="laminate">Laminate of members</param>
                public static void Write(BinaryWriter br, ref Int32[] header_array, List<LaminateUnit> laminate)
                {

                    // The table offset is taken before the first record. Unlike the subsoil and
                    // eccentricity tables, only the offset and the count go into the header, with
                    // no record size.
                    long output_position = br.BaseStream.Position;
                    Int32 ntyp_kuz = laminate.Count;
                    // For an empty list nothing is written and both header slots keep their
                    // previous values.
                    if (laminate != null && laminate.Count > 0)
                    {
                        for (int i = 0; i < ntyp_kuz; i++)
                        {
                            // The written identifier is the list position plus one, so the third
                            // unit gets 3 whatever its ID property holds.
                            br.Write(i + 1);
                            br.Write(laminate[i].LINEAR_LAMINATE);
                            br.Write(laminate[i].NLAYERS);
                            // After the identifier, the LINEAR_LAMINATE value and the layer count,
                            // the list and the three arrays are written through Functions.Write in
                            // the order NPOINT, ALFA, ZPOINT, SIGMA_UNIT.
                            Functions.Write(br, laminate[i].NPOINT);
                            Functions.Write(br, laminate[i].ALFA);
                            Functions.Write(br, laminate[i].ZPOINT);
                            Functions.Write(br, laminate[i].SIGMA_UNIT);
                        }

                        // The header receives the offset where the first unit began and the number
                        // of units written.
                        header_array[FilPXDS.Header.e_ix.PX_2D_LAM_TAB.GetHashCode()] = (int)output_position;
                        header_array[FilPXDS.Header.e_ix.PX_2D_LAM_POC.GetHashCode()] = ntyp_kuz;
                    }
                }
            }

        }

    }
}

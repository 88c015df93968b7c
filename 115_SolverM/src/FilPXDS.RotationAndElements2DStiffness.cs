/*
 * Writes a one-dimensional rotation table to a binary stream and builds the stiffness records used
 * for two-dimensional surface elements. Each table writer notes the stream position before
 * writing, writes fixed-layout records, and then stores that offset, the record count and (for
 * rotations) the record length in slots of the shared header array, so the header must be written
 * or patched afterwards. Stiffness objects are filled by constructors for special cases, by
 * copying an existing record with new matrix terms, or by factory methods that read material and
 * section data and then apply an optional surface modification last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using SN = System.Numerics;
using System.Runtime.CompilerServices;
using System.Buffers.Text;
using SolverMc;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class Elements_1D
        {
            public partial class Rotation
            {
                /// <summary>
                /// No explicit values are given, so the members take 0, 1 and 2 in declaration
                /// order; reordering or inserting members changes those numbers.
                /// </summary>
                public enum rotation_type
                {
                    ALFA,
                    AXIS_Y,
                    AXIS_Z
                }

                /// <summary>
                /// Writes one rotation record per dictionary key, in the dictionary's enumeration
                /// order; the int values mapped to the keys are not written. A null or empty
                /// dictionary writes nothing and leaves the header slots unchanged.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, Dictionary<Rotation, int> element_1D_rotation, VelkaData.model_type model_type)
                {
                    // Captured before any record is written, so it marks the start of the table
                    // that the header will point to.
                    long tableOffset = br.BaseStream.Position;
                    int count = element_1D_rotation?.Count ?? 0;
                    int recordSize = 0;
                    if (element_1D_rotation != null && count > 0)
                    {
                        foreach (Rotation key in element_1D_rotation.Keys)
                        {
                            // The model type is checked inside the loop, so an out-of-range type
                            // (outside 1 to 5) throws only when at least one record would be
                            // written; an empty table never reaches the check.
                            if ((int)model_type < 1 || (int)model_type > 5)
                            {
                                throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                            // The header records 56 as the byte length of each record, so the
                            // field writes below must keep the same order and total size for
                            // readers of the table.
                            recordSize = 56;
                            br.Write(key.type_int);
                            br.Write(key.reserve_int);
                            br.Write(key.alfa);
                            Functions.Write(br, key.coordinate_point);
                            br.Write(key.reserve_double);
                            // The reserve value is written twice to pad the record out to its
                            // fixed length.
                            br.Write(key.reserve_double);
                        }

                        // Each header slot index is taken from the enum member's hash code.
                        header_array[Header.e_ix.PX_1D_ROT_BYTE.GetHashCode()] = recordSize;
                        // The cast is checked, so a stream offset above int.MaxValue throws
                        // OverflowException instead of storing a wrapped offset.
                        header_array[Header.e_ix.PX_1D_ROT_TAB.GetHashCode()] = checked((int)tableOffset);
                        header_array[Header.e_ix.PX_1D_ROT_POC.GetHashCode()] = count;
                    }
                }

                /// <summary>
                /// Same record layout and header updates as the dictionary overload, but records
                /// follow list order, so the list index of a rotation matches its position in the
                /// table.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Rotation> rotation, VelkaData.model_type model_type)
                {
                    long tableOffset = br.BaseStream.Position;
                    int count = rotation?.Count ?? 0;
                    int recordSize = 0;
                    if (rotation != null && count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if ((int)model_type < 1 || (int)model_type > 5)
                            {
                                throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }

                            recordSize = 56;
                            br.Write(rotation[i].type_int);
                            br.Write(rotation[i].reserve_int);
                            br.Write(rotation[i].alfa);
                            Functions.Write(br, rotation[i].coordinate_point);
                            br.Write(rotation[i].reserve_double);
                            br.Write(rotation[i].reserve_double);
                        }

                        header_array[Header.e_ix.PX_1D_ROT_BYTE.GetHashCode()] = recordSize;
                        header_array[Header.e_ix.PX_1D_ROT_TAB.GetHashCode()] = checked((int)tableOffset);
                        header_array[Header.e_ix.PX_1D_ROT_POC.GetHashCode()] = count;
                    }
                }

                /// <summary>
                /// Treats two rotations as equal when type, type_int, alfa and the first three
                /// coordinates match; the reserve fields are ignored.
                /// </summary>
                public class RotationComparer : IEqualityComparer<Rotation>
                {
                    public bool Equals(Rotation s1, Rotation s2)
                    {
                        // double.Equals is used, so two NaN values compare equal here, unlike with
                        // the == operator.
                        if (!s1.type.Equals(s2.type) || !s1.type_int.Equals(s2.type_int) || !s1.alfa.Equals(s2.alfa) || !s1.coordinate_point[0].Equals(s2.coordinate_point[0]) || !s1.coordinate_point[1].Equals(s2.coordinate_point[1]) || !s1.coordinate_point[2].Equals(s2.coordinate_point[2]))
                        {
                            return false;
                        }

                        return true;
                    }

                    /// <summary>
                    /// Hashes the same fields that Equals compares, so rotations that compare equal
                    /// always produce the same hash and can share one dictionary key.
                    /// </summary>
                    public int GetHashCode(Rotation obj)
                    {
                        List<object> items = new List<object>
            {
                obj.type,
                obj.type_int,
                obj.alfa,
                obj.type_int,
                obj.coordinate_point[0],
                obj.coordinate_point[1],
                obj.coordinate_point[2]
            };
                        // The seed 17 and multiplier 31 are passed to CombineHashes; changing them
                        // changes every hash but not equality.
                        int seed = 17;
                        int factor = 31;
                        return items.CombineHashes(seed, factor);
                    }
                }
            }
        }

        [Serializable]
        public partial class Elements_2D
        {
            /// <summary>
            /// Named NONSTIFF codes of the 2D stiffness table (the field is a plain int):
            /// reinforced is the FemPnLin kind, 7.
            /// </summary>
            public static class e_NONSTIFF
            {
                /// <summary>
                /// GetStiffness assigns the literal 7 rather than this constant, so the two values
                /// must be kept in step.
                /// </summary>
                public const int reinforced = 7;
            }

            /// <summary>
            /// Writes one record per id in the list, each made of the id followed by the constant
            /// 3, then stores the table offset and count in the header. An empty list writes
            /// nothing and leaves the header unchanged.
            /// </summary>
            public static void WriteNoNPlanarElements(BinaryWriter br, ref int[] header_array, List<int> list)
            {
                long num = br.BaseStream.Position;
                int count = list.Count;
                if (count <= 0)
                {
                    return;          
                }

                for (int i = 0; i < count; i++)
                {
                    br.Write(list[i]);
                    // The int literal selects the Int32 overload, so each record is two 4-byte
                    // integers.
                    br.Write(3);
                }

                // Only the offset and count are recorded; no record-length slot is set for this
                // table.
                header_array[Header.e_ix.PX_MAK_TAB.GetHashCode()] = checked((int)num);
                header_array[Header.e_ix.PX_MAK_POC.GetHashCode()] = count;
            }

            /// <summary>
            /// Reverse lookup over the dictionary: returns the first key whose mapped id equals
            /// value_id, in enumeration order. When no entry matches, FirstOrDefault yields a
            /// default pair whose Key is null, so callers receive null. The scan is linear in the
            /// dictionary size.
            /// </summary>
            public static Stiffness GetStiffnesByValue(Dictionary<Stiffness, int> element_2D_stiffness, int value_id)
            {
                return (from x in element_2D_stiffness
                        where x.Value == value_id
                        select x).FirstOrDefault().Key;
            }

            [Serializable]
            public partial class Stiffness
            {
                /// <summary>
                /// Starts as an empty list, so sections that add nothing (such as rigid ones) leave
                /// it empty rather than null.
                /// </summary>
                public List<(int, VelkaData.Sections.PhysicalProperties)> physical_properties { get; private set; } = new List<(int, VelkaData.Sections.PhysicalProperties)>();
                /// <summary>
                /// Setters are private, so values change only through the constructors and methods
                /// of this class.
                /// </summary>
                public int NONSTIFF { get; private set; }
                public int NCSS { get; private set; }
                public int NCSS_s { get; private set; }
                public int RVE { get; private set; }
                public int reserve_int { get; private set; }
                public double H { get; private set; }
                public double? H_own_load { get; private set; }
                public double? H_ecc { get; private set; }
                public double DB11 { get; private set; }
                public double DB22 { get; private set; }
                public double DB33 { get; private set; }
                public double DB44 { get; private set; }
                public double DB55 { get; private set; }
                public double DB12 { get; private set; }
                public double DB13 { get; private set; }
                public double DB23 { get; private set; }
                public double DB45 { get; private set; }
                public double DS11 { get; private set; }
                public double DS22 { get; private set; }
                public double DS33 { get; private set; }
                public double DS12 { get; private set; }
                public double DS13 { get; private set; }
                public double DS23 { get; private set; }
                public double z11 { get; private set; }
                public double z22 { get; private set; }
                public double z33 { get; private set; }
                public double z12 { get; private set; }
                public double z13 { get; private set; }
                public double z23 { get; private set; }
                public double Alfa12 { get; private set; }
                public double E { get; private set; }
                public double Mi { get; private set; }
                public double G { get; private set; }
                public double AlfaT { get; private set; }
                public double T { get; private set; }
                public double HRVE { get; private set; }
                public double wall_sigma_1 { get; private set; }
                public double wall_sigma_2 { get; private set; }
                public double reserve_double { get; private set; }
                public int laminate_unit_sigma_ref { get; private set; }
                public double C { get; private set; }
                public double RO { get; private set; }
                public double Kxx_heat { get; private set; }
                public double Kyy_heat { get; private set; }
                public double alfa1_heat { get; private set; }
                public double Kxx_fluid { get; private set; }
                public double Kyy_fluid { get; private set; }
                public double alfa1_fluid { get; private set; }
                public double diffusion_coefficient { get; private set; }

                public Stiffness() { }

                /// <summary>
                /// Only codes 5 and 101 set any values; any other argument leaves every field at
                /// its default of zero, including NONSTIFF.
                /// </summary>
                public Stiffness(int WithOutThicknessSurface)
                {
                    switch (WithOutThicknessSurface)
                    {
                        // Code 5 gives zero thickness with unit DB44 and DB13 only.
                        case 5:
                            NONSTIFF = 5;
                            H = 0;
                            DB44 = 1;
                            DB13 = 1;
                            break;
                        // Code 101 gives unit thickness with small bending, membrane and shear
                        // terms and matching small E and G.
                        case 101:
                            NONSTIFF = 101;
                            H = 1;
                            DB11 = 0.000083;
                            DB22 = 0.000083;
                            DB33 = 0.000042;
                            DB44 = 0.000411;
                            DB55 = 0.000411;
                            DS11 = 0.001;
                            DS22 = 0.001;
                            DS33 = 0.0005;
                            E = 0.001;
                            G = 0.0005;

                            break;
                    }
                }

                /// <summary>
                /// Builds a zero-thickness record with NONSTIFF 5 and fixed DB terms, then sets the
                /// DS terms from the release's spring components, one direction per component.
                /// </summary>
                public Stiffness(VelkaData.LineReleaseType line_reales)
                {
                    // Maps a direction to one DS term; a rigid spring overrides the given value
                    // with 1e10. A null rigid flag counts as not rigid, and unlisted directions
                    // change nothing.
                    void directionvalue(VelkaData.direction direction, bool? rigid, double value)
                    {
                        if (rigid != null && rigid == true)
                        {
                            value = 10000000000;
                        }

                        switch (direction)
                        {
                            case VelkaData.direction.x:
                                this.DS11 = value;
                                break;
                            case VelkaData.direction.y:
                                this.DS22 = value;
                                break;
                            case VelkaData.direction.z:
                                this.DS33 = value;
                                break;
                            case VelkaData.direction.phi_x:
                                this.DS12 = value;
                                break;
                            case VelkaData.direction.phi_y:
                                this.DS13 = value;
                                break;
                            case VelkaData.direction.phi_z:
                                this.DS23 = value;
                                break;
                            default:
                                break;
                        }
                    }

                    this.NONSTIFF = 5;
                    this.H = 0;
                    this.DB11 = 1; //Ntension x
                    this.DB22 = 1; //Ntension y
                    this.DB33 = 1; //N shear 
                    this.DB44 = 1;  //MY
                    this.DB55 = 12;  //MX
                    this.DB12 = 12;  //MX MY
                    this.DB13 = 2; //MY MX


                    // Components are applied in list order, so a later component for the same
                    // direction overwrites an earlier one; directions with no component keep DS at
                    // zero.
                    for (int i = 0; i < line_reales.components.Count; i++)
                    {
                        VelkaData.Spring_base item = line_reales.components[i];

                        switch (item)
                        {
                            case VelkaData.Spring_Add spring_Add:
                                // An added spring always sets zero for its direction regardless of
                                // earlier components.
                                directionvalue(spring_Add.direction, false, 0);
                                break;
                            case VelkaData.Spring_linear spring_linear:
                                // A linear spring contributes its c value unless it is rigid, in
                                // which case 1e10 is stored.
                                directionvalue(spring_linear.direction, spring_linear.rigid, spring_linear.c);
                                break;
                            default:
                                break;
                        }
                    }

                }

                /// <summary>
                /// Produces a zero-thickness linear record (NONSTIFF 0) with 1e6 for the bending
                /// and membrane terms, E and G, and 1e5 for the three diagonal DS terms; the
                /// argument's value does not affect the result.
                /// </summary>
                public Stiffness(bool empty_sfiff)
                {
                    this.NONSTIFF = 0;
                    this.H = 0;
                    this.DB11 = 1000000; //Ntension x
                    this.DB22 = 1000000; //Ntension y
                    this.DB33 = 1000000; //N shear 
                    this.DB44 = 1000000;  //MY
                    this.DB55 = 1000000;  //MX
                    this.DS11 = 100000;
                    this.DS22 = 100000;
                    this.DS33 = 100000;
                    this.E = 1000000;
                    this.G = 1000000;
                }

                /// <summary>
                /// Unit-thickness linear record whose DB44 and DB55 scale inversely with Area: for
                /// Area 2 both become 500000. Area 0 yields positive infinity through
                /// floating-point division rather than an exception.
                /// </summary>
                public Stiffness(double Area)
                {
                    this.NONSTIFF = 0;
                    this.H = 1;
                    this.DB11 = 1; //Ntension x                                        
                    this.DB22 = 1; //Ntension y
                    this.DB33 = 0.5; //N shear                   
                    this.DB44 = 1000000 / Area;  //MY
                    this.DB55 = 1000000 / Area;  //MX
                }

                /// <summary>
                /// Copies material and analysis data from origin but takes all matrix terms from
                /// fed. With linear set, NONSTIFF and NCSS are reset to 0 so the copy is treated as
                /// linear; otherwise both are kept from origin. RVE, HRVE, H_own_load and H_ecc are
                /// not copied and stay at their defaults.
                /// </summary>
                public Stiffness(Stiffness origin, VelkaData.FiniteElementData.FiniteElementData2dCenter fed, bool linear = true)
                {
                    this.NCSS_s = origin.NCSS_s;
                    if (linear)
                    {
                        this.NONSTIFF = 0;
                        this.NCSS = 0;
                    }
                    else
                    {
                        this.NONSTIFF = origin.NONSTIFF;
                        this.NCSS = origin.NCSS;
                    }

                    this.H = origin.H;
                    // DB terms come from the d11 to d45 entries, DS terms from the d66 to d88
                    // block, and z terms from the coupling entries such as d16 and d28.
                    this.DB11 = fed.d11; //Ntension x
                    this.DB22 = fed.d22; //Ntension y
                    this.DB33 = fed.d33; //N shear 
                    this.DB44 = fed.d44;  //MY
                    this.DB55 = fed.d55;  //MX
                    this.DB12 = fed.d12; //MX MY
                    this.DB13 = fed.d13; //MY MX
                    this.DB23 = fed.d23;
                    this.DB45 = fed.d45;

                    this.DS11 = fed.d66;
                    this.DS22 = fed.d77;
                    this.DS33 = fed.d88;
                    this.DS12 = fed.d67;
                    this.DS13 = fed.d68;
                    this.DS23 = fed.d78;

                    this.z11 = fed.d16;
                    this.z22 = fed.d27;
                    this.z33 = fed.d38;
                    this.z12 = fed.d17;
                    this.z13 = fed.d18;
                    this.z23 = fed.d28;

                    this.Alfa12 = fed.alfa;

                    this.E = origin.E;
                    this.Mi = origin.Mi;
                    this.G = origin.G;
                    this.AlfaT = origin.AlfaT;
                    this.T = origin.T;
                    this.wall_sigma_1 = origin.wall_sigma_1;
                    this.wall_sigma_2 = origin.wall_sigma_2;

                    this.C = origin.C;
                    this.RO = origin.RO;

                    this.Kxx_heat = origin.Kxx_heat;
                    this.Kyy_heat = origin.Kyy_heat;
                    this.alfa1_heat = origin.alfa1_heat;
                    this.Kxx_fluid = origin.Kxx_fluid;
                    this.Kyy_fluid = origin.Kyy_fluid;
                    this.alfa1_fluid = origin.alfa1_fluid;
                    this.diffusion_coefficient = origin.diffusion_coefficient;
                    // This assigns the same list instance, so adding to the properties of either
                    // record changes both.
                    this.physical_properties = origin.physical_properties;
                }

                /// <summary>
                /// Builds a stiffness from explicit parameters without a material object:
                /// CalcStiffness2D receives a null material, AlfaT is taken from the first
                /// expansion coefficient, and H_own_load is half the thickness (0.2 gives 0.1). A
                /// NaN thickness throws. The modification, if any, is applied after the stiffness
                /// terms are computed, so it acts on the final values.
                /// </summary>
                public static Stiffness CreateStiffness(double thickness, double E, double Mi, double G, double[] AlfaTep, double T, int elem_id, VelkaData.StructureModification.SurfaceModification mod, VelkaData.model_type model)
                {
                    Stiffness stiffness = new Stiffness();
                    if (!double.IsNaN(thickness))
                    {
                        // The argument order here is E, G, Mi, which differs from this method's
                        // parameter order.
                        stiffness.CalcStiffness2D(thickness, E, G, Mi, null, elem_id, model);
                        stiffness.AlfaT = AlfaTep[0];
                        stiffness.H_own_load = thickness / 2;
                    }
                    else
                    {
                        throw new Exception("Wrong stiffness thickness \" !!");
                    }

                    if (mod != null && stiffness != null)
                    {
                        stiffness.Modify(mod);
                    }

                    return stiffness;
                }
                /// <summary>
                /// Builds a stiffness for a section and material. Without a material, no stiffness
                /// terms or analysis data are set, and only NCSS_s and the physical properties are
                /// filled. The precedence for NONSTIFF is: explicit nonlinearity first, then the
                /// FemPnLin case (7), then XFem (8), and otherwise 0.
                /// </summary>
                public static Stiffness GetStiffness(VelkaData.SurfaceSection section, double thickness, VelkaData.Surface_standard.e_nonlinearity nonlinearity, VelkaData.Material material, VelkaData.Materials materials, int elem_id, VelkaData.TimeDependent time_dependent, bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis, VelkaData.model_type model, bool phase_section = false)
                {
                    Stiffness stiffness = new Stiffness();
                    VelkaData.StructureModification.SurfaceModification surfaceModification = null;
                    stiffness.NCSS_s = section.id;

                    if (material != null)
                    {
                        VelkaData.Material material2 = null;
                        // Only these orthotropic materials are passed on to CalcStiffness2D; for
                        // all other materials it receives null.
                        if (material is VelkaData.Material_orthotropic_linear_elastic_stiffness_matrix_layer ||
                            material is VelkaData.Material_orthotropic_damage_sandhaas ||
                            material is VelkaData.Material_orthotropic_plastic_tsai_wu_surface ||
                            material is VelkaData.Material_orthotropic_plastic_rankine_hill_surface ||
                            material is VelkaData.Material_orthotropic_membrane_nonlinear_elastic_surface||
                            material is VelkaData.Material_woven_membrane_microstructure||
                            material is VelkaData.Material_orthotropic_linear_elastic_timber)
                        {

                            material2 = material;


                            switch (material2)
                            {
                                case VelkaData.Material_orthotropic_membrane_nonlinear_elastic_surface material_orthotropic_membrane_nonlinear_elastic_surface:
                                    // For the nonlinear membrane material, RVE stores the weave
                                    // pattern's hash code and HRVE the length-to-height ratio.
                                    stiffness.RVE=material_orthotropic_membrane_nonlinear_elastic_surface.weave_pattern.GetHashCode();
                                    stiffness.HRVE = material_orthotropic_membrane_nonlinear_elastic_surface.length_height_ratio;
                                    break;
                                case VelkaData.Material_woven_membrane_microstructure material_woven_membrane_microstructure:
                                    stiffness.RVE=material_woven_membrane_microstructure.id;
                                    // For the woven microstructure, RVE stores the material id and
                                    // HRVE is set to -1.
                                    stiffness.HRVE =-1;
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Material parameters are read before the thickness check, so the surface
                        // modification is captured even though a NaN thickness then throws.
                        material.TryGetMaterialParametres(out var E, out var Mi, out var G, out var AlfaTep, out var T, out surfaceModification);
                        if (!double.IsNaN(thickness))
                        {
                            stiffness.AlfaT = AlfaTep[0];
                            stiffness.CalcStiffness2D(thickness, E, G, Mi, material2, elem_id, model);
                        }
                        else
                        {
                            throw new Exception("Wrong stiffness thickness \" !!");
                        }

                        // The explicit stiffness-matrix materials are excluded, so they never
                        // receive code 7 or 8 and their NCSS stays 0.
                        if (material != null && !(material is VelkaData.Material_orthotropic_linear_elastic_surface_stiffness_matrix) && !(material is VelkaData.Material_orthotropic_linear_elastic_solid_stiffness_matrix) && !(material is VelkaData.Material_orthotropic_linear_elastic_stiffness_matrix_layer) && !(material is VelkaData.Material_isotropic_linear_elastic_stiffness_matrix))
                        {
                            if (material.XFemDiscontinuity)
                            {
                                stiffness.NCSS = section.id;
                                stiffness.NONSTIFF = 8; //XFem  
                            }

                            // The single | evaluates IsMaterialForFempnlin every time, while ||
                            // skips the section check when either earlier test is true. This runs
                            // after the XFem test, so a material that matches both ends with code
                            // 7.
                            if (material.IsMaterialForFempnlin() | phase_section|| section.IsFemPnLinSection(materials, time_dependent: time_dependent))
                            {
                                stiffness.NCSS = section.id;
                                stiffness.NONSTIFF = 7;
                            }
                        }

                        if (nonlinearity != VelkaData.Surface_standard.e_nonlinearity.none)
                        {
                            // An explicit nonlinearity overrides codes 7 and 8; its enum value is
                            // stored as a positive number through Math.Abs.
                            stiffness.NONSTIFF = Math.Abs((int)nonlinearity);
                        }
                    }
                    // Thermal data is copied only when the material supplies it: absent density or
                    // heat capacity leaves RO or C at zero, and conductivities are set only when
                    // TryGetThermalConductivity succeeds.
                    if (material != null && thermal_analysis)
                    {
                        if (material.density != null)
                        {
                            stiffness.RO = (double)material.density;
                        }
                        if (material.heat_capacity != null)
                        {
                            stiffness.C = (double)material.heat_capacity;
                        }

                        if (material.TryGetThermalConductivity(out var K_xx, out var K_yy, out var solar_absorptivity, out var alfa_1, out var heat_c, out var plate_coupling))
                        {
                            stiffness.Kxx_heat = K_xx;
                            stiffness.Kyy_heat = K_yy;
                            stiffness.alfa1_heat = alfa_1;
                        }
                    }
                    // This runs after the thermal block and writes the same RO and C fields, so
                    // when both analyses are requested, the density and moisture capacity from
                    // here replace the thermal values.
                    if (material != null && fluid_analysis)
                    {
                        if (material.density !=null)
                        {
                            stiffness.RO = (double)material.density;
                        }
                        if (material.moisture_capacity !=null)
                        {
                            stiffness.C = (double)material.moisture_capacity;
                        }

                        if (material.TryGetPermeabilityCoefficient(out var permeability_kxx, out var permeability_kyy, out var fluid_absorptivity, out var alfa_1_n, out var plate_coupling_n, out var fluid_c))
                        {
                            stiffness.Kxx_fluid = permeability_kxx;
                            stiffness.Kyy_fluid = permeability_kyy;
                            stiffness.alfa1_fluid = alfa_1_n;
                        }
                    }
                    // A null diffusion coefficient leaves the field at zero.
                    if (material != null && diffusion_analysis)
                    {

                        if (material.diffusion_coefficient != null)
                        {
                            stiffness.diffusion_coefficient = (double)material.diffusion_coefficient;
                        }
                    }
                    // Rigid sections add no physical properties. Single-property sections add one
                    // entry tagged 1, and laminated sections add one entry per layer tagged with
                    // the layer id, in layer order.
                    if (!(section is VelkaData.SurfaceSection_rigid))
                    {                     
                 
                            switch (section)
                            {
                                case VelkaData.SurfaceSection_uniform surfaceSection_uniform:
                                    stiffness.physical_properties.Add((1, surfaceSection_uniform.physical_properties));
                                    break;

                                case VelkaData.SurfaceSection_variable surfaceSection_variable:
                                    stiffness.physical_properties.Add((1, surfaceSection_variable.physical_properties));
                                    break;

                                case VelkaData.SurfaceSection_circle surfaceSection_circle:
                                    stiffness.physical_properties.Add((1, surfaceSection_circle.physical_properties));
                                    break;

                                case VelkaData.SurfaceSection_matrix surfaceSection_matrix:
                                    stiffness.physical_properties.Add((1, surfaceSection_matrix.physical_properties));
                                    break;

                                case VelkaData.SurfaceSection_laminated surfaceSection_laminated:
                                    for (int i = 0; i < surfaceSection_laminated.layers.Count; i++)
                                    {
                                        stiffness.physical_properties.Add((surfaceSection_laminated.layers[i].id, surfaceSection_laminated.layers[i].physical_properties));
                                    }
                                    break;

                                default:
                                    // An unrecognised section type throws only after all material
                                    // data has been computed, so no partial stiffness is returned.
                                    throw new Exception("Unknown surface section \"" + section.GetType().ToString() + "\".");
                            }
                        
                      
                    }

                    // The modification runs last so it sees the computed stiffness terms, the
                    // analysis data and the physical properties.
                    if (surfaceModification != null && stiffness != null)
                    {
                        stiffness.Modify(surfaceModification);
                    }
                    return stiffness;
                }
            }

            public Elements_2D()
            {
            }
        }
    }
}

/*
 * Builds, compares and serializes the parameter records that describe 3D element stiffness, and
 * defines equality for laminate units. A Stiffness is filled by one of several constructors: from
 * placeholder values, surface release springs, aeration settings, a contact solid, a material, a
 * prestressed copy, or bytes read back from a file. Its properties have private setters, so they
 * are fixed once construction ends. Records are collected in a Dictionary<Stiffness, int> or a
 * list and written as fixed 248-byte blocks, and the block's offset, size and count go into the
 * header array. The reading constructor must consume the fields in exactly the order Write emits
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolverM
{
    public partial class FilPXDS
    {

        public partial class Elements_2D
        {

            public partial class LaminateUnit
            {
                /// <summary>
                /// Treats two laminate units as equal when their ZPOINT, ALFA and SIGMA_UNIT arrays
                /// all pass CompareTwoArrays with a tolerance of 1e-12. No other member of the unit
                /// takes part in the comparison.
                /// </summary>
                public class LaminateUnitComparer : IEqualityComparer<LaminateUnit>
                {
                    public bool Equals(LaminateUnit s1, LaminateUnit s2)
                    {
                        // The && chain stops at the first array pair that fails, so the later
                        // arrays are not compared once one of them differs.
                        return SolverMc.Functions.CompareTwoArrays(s1.ZPOINT, s2.ZPOINT, 1e-12) && SolverMc.Functions.CompareTwoArrays(s1.ALFA, s2.ALFA, 1e-12) && SolverMc.Functions.CompareTwoArrays(s1.SIGMA_UNIT, s2.SIGMA_UNIT, 1e-12);
                    }


                    /// <summary>
                    /// Equals compares within a tolerance, so the hash is a constant. Laminates that
                    /// Equals accepts always share a bucket, whatever their IDs.
                    /// </summary>
                    public int GetHashCode(LaminateUnit obj)
                    {
                        return 17;
                    }
                }
            }
        }



        /// <summary>
        /// Marked serializable for .NET serialization. The binary file format further down is
        /// written field by field with a BinaryWriter and does not depend on this attribute.
        /// </summary>
        [Serializable]
        public class Elements_3D
        {

            /// <summary>
            /// Reverse lookup in the stiffness-to-id map. It scans the entries in enumeration order
            /// and returns the first key whose id equals value_id, so in the worst case each call
            /// walks the whole dictionary.
            /// </summary>
            public static Stiffness GetStiffnesByValue(Dictionary<Stiffness, int> element_3D_stiffness, int value_id)
            {
                // When no entry matches, FirstOrDefault yields a default KeyValuePair, so the
                // returned key is null.
                return element_3D_stiffness.FirstOrDefault(x => x.Value == value_id).Key;
            }





            /// <summary>
            /// Parameter record for one kind of 3D element. The integer fields classify the
            /// element: its kind, normal contact behaviour, material id and shear mode. In most
            /// constructors D11 to D66 hold the nine stored terms of an orthotropic stiffness
            /// matrix. The remaining doubles carry contact, material and transport coefficients.
            /// </summary>
            public class Stiffness
            {
                /**
                 * @brief Nonstiff rocne zadaní, stiffness owner è. 2
                 */
                public stiffness_element_type NONSTIFF { get; private set; }//1 standard, 2 kontakt kvadr, 3 aktiv kvadr, 4 vzduch value=0 nema paremtry, 5 kontaktni plocha
                
                /**
                 * @brief Kontakt stiffness owner è.3
                 */
                public int ContNorm { get; private set; }// 0 normalovy kontakt, 1 kontakt jen pri tahu, 2 kontakt jen pri tlaku
                /// <summary>
                /// Set from FilePNL_INB.Materials.TakeOrAddMaterialId for FemPnLin and XFEM
                /// materials. The placeholder and stiffness-matrix records set it to 0.
                /// </summary>
                public int NCSS { get; private set; }//ID materialu pnlin
                /// <summary>
                /// Shear mode chosen by the contact constructor from which of shear_c, shear_limit
                /// and friction_coef are finite. That constructor uses the values 0 to 5.
                /// </summary>
                public int ContSmyk { get; private set; }// 0 smyk s hloubkou pruniku, 1 zadana smykova tuhost, 2 Columb s konstantni normalou
                
                /// <summary>
                /// Set to 1, together with rigid_shear_direction, only when a contact solid has no
                /// material id. Apart from the file reader, every other constructor leaves it at 0.
                /// </summary>
                public sbyte rigid_normal_direction { get; private set; }
                public sbyte rigid_shear_direction { get; private set; }
                /// <summary>
                /// The reserve short and int carry no meaning in this code. Together with the two
                /// sbyte flags they make up the 8-byte block counted by SizeOfOneWrittenStiffness.
                /// </summary>
                public short reserve_short { get; private set; }
                public int reserve_int { get; private set; }

                /**
                 * @brief solid stiffness owner è.4 navíc
                 */
                public double D11 { get; private set; }//PX_3D_TUH_1 PX_3D_TUH_28
                public double D22 { get; private set; }//PX_3D_TUH_2 PX_3D_TUH_30
                public double D33 { get; private set; }//PX_3D_TUH_3 PX_3D_TUH_29
                public double D44 { get; private set; }//PX_3D_TUH_4 PX_3D_TUH_31
                public double D55 { get; private set; }//PX_3D_TUH_5 PX_3D_TUH_32
                public double D66 { get; private set; }//PX_3D_TUH_6 PX_3D_TUH_33
                public double D23 { get; private set; }//PX_3D_TUH_7
                public double D13 { get; private set; }//PX_3D_TUH_8
                public double D12 { get; private set; }//PX_3D_TUH_33


                public double SmykTuh { get; private set; }//PX_3D_TUH_9 PX_3D_TUH_34
                public double SoucTreni { get; private set; }//PX_3D_TUH_10 PX_3D_TUH_35
                public double TauMax { get; private set; }//PX_3D_TUH_11 PX_3D_TUH_36
                public double SigmaMax { get; private set; }//PX_3D_TUH_12 PX_3D_TUH_39
                public double SigmaS { get; private set; } //PX_3D_TUH_13 PX_3D_TUH_40
                public double alfa1 { get; private set; } //PX_3D_TUH_14 PX_3D_TUH_41
                public double alfa2 { get; private set; } //PX_3D_TUH_15 PX_3D_TUH_42
                public double alfa3 { get; private set; } //PX_3D_TUH_16 PX_3D_TUH_43
                public double E { get; private set; } //PX_3D_TUH_17 PX_3D_TUH_44
                public double Mi { get; private set; } //PX_3D_TUH_18 PX_3D_TUH_45
                public double G { get; private set; } //PX_3D_TUH_19 PX_3D_TUH_46
                public double AlfaX { get; private set; } //PX_3D_TUH_20 PX_3D_TUH_46
                public double AlfaY { get; private set; } //PX_3D_TUH_21 PX_3D_TUH_47
                public double AlfaZ { get; private set; } //PX_3D_TUH_22 PX_3D_TUH_47
                public double T { get; private set; } //PX_3D_TUH_23 PX_3D_TUH_48
                /// <summary>
                /// Write emits this one property four times in a row, and the reading constructor
                /// reads it four times. One value therefore fills four doubles of the record, and
                /// only the last value read is kept.
                /// </summary>
                public double reserve_double { get; private set; } //4 rezervni doubly kvuli skladani 1d elementù

                /**
                 * @brief solver explicit 
                 */
                public double Kxx_heat { get; private set; }
                /// <summary>
                /// These heat conductivities are filled only by the material and copy constructors,
                /// as are the fluid and diffusion values below. Write does not emit any of them,
                /// and StiffnessComparer does not compare them.
                /// </summary>
                public double Kyy_heat { get; private set; }
                public double Kzz_heat { get; private set; }

                /**
                 * @brief solver explicit
                 */
                public double alfa1_heat { get; private set; }
                public double alfa2_heat { get; private set; }
                public double alfa3_heat { get; private set; }


                /**
                * @brief solver explicit 
                */
                public double Kxx_fluid { get; private set; }
                public double Kyy_fluid { get; private set; }
                public double Kzz_fluid { get; private set; }

                /**
                 * @brief solver explicit
                 */
                public double alfa1_fluid { get; private set; }
                public double alfa2_fluid { get; private set; }
                public double alfa3_fluid { get; private set; }

                /**
                 * @brief solver explicit
                 */
                public double diffusion_coefficient { get; private set; }

                /// <summary>
                /// Leaves every property at its default: zeros, and an enum value of 0 that matches
                /// none of the named stiffness_element_type members.
                /// </summary>
                public Stiffness()
                {
                }

                /**
                 * @brief constructor vypln nulovych hodnot
                 * @param empty_sfiff
                 */
                public Stiffness(bool empty_sfiff)
                {
                    // Fixed placeholder record. It sets normal stiffness 1e6 on the diagonal,
                    // coupling 1e5 off it, shear 1e6, expansion 1e-6 on each axis, the Standard
                    // kind and material id 0.
                    D11 = 1e6;
                    D22 = 1e6;
                    D33 = 1e6;

                    D12 = 1e5;
                    D23 = 1e5;
                    D13 = 1e5;

                    D44 = 1e6;
                    D55 = 1e6;
                    D66 = 1e6;

                    AlfaX = 1e-6;
                    AlfaY = 1e-6;
                    AlfaZ = 1e-6;

                    NONSTIFF = stiffness_element_type.Standard;

                    NCSS = 0;
                }
                /**
               * @brief constructor release_nodes montaz
               * @param release
               */
                public Stiffness(VelkaData.SurfaceReleaseType release)
                {
                     // Local helper that writes one spring into the pair of fields for its axis.
                     // The diagonal term D11, D22 or D33 receives the type code, and D44, D55 or
                     // D66 receives the stiffness. A direction other than x, y or z changes
                     // nothing.
                     void directionvalue(VelkaData.direction direction, bool? rigid, double value, int type)
                     {
                         if (rigid == true)
                         {
                             // A rigid flag of true replaces the spring stiffness with 1e10; null
                             // or false keeps c. Reassigning the parameter changes only the local
                             // copy that the switch below reads.
                             value = 1e10;
                         }

                        switch (direction)
                        {
                            case VelkaData.direction.x:
                            D11 = type;
                            D44 = value;

                            break;

                            case VelkaData.direction.y:
                            D22 = type;
                            D55 = value;

                            break;

                            case VelkaData.direction.z:
                            D33 = type;
                            D66 = value;

                            break;
                        }
                    }

                    // ContNorm is fixed at 1 here, the same code the contact constructor uses for
                    // FailureUnderTension.
                    NONSTIFF = stiffness_element_type.ContactSurface;
                    ContNorm = 1;

                    // Each axis starts as type 1 with stiffness 0, because D44 to D66 keep their
                    // defaults, so an axis without a component is recorded that way. Example: one
                    // Spring_function on y with nfunction 3, c 500 and rigid null gives D22 = -3
                    // and D55 = 500, while x and z stay at 1 and 0.
                    D11 = 1;
                    D22 = 1;
                    D33 = 1;


                    // Components are processed in list order, so a later component on the same
                    // axis overwrites an earlier one. Function-based springs store the negated
                    // function number as their type, which makes positive function numbers
                    // negative and keeps them apart from the code 1 used for linear springs.
                    for (int i = 0; i < release.components.Count; i++)
                    {
                        if (release.components[i] is VelkaData.Spring_inefficacy)
                        {
                            VelkaData.Spring_inefficacy ss = release.components[i] as VelkaData.Spring_inefficacy;
                            directionvalue(ss.direction, ss.rigid, ss.c, -(int)ss.nfunction);
                            continue;
                        }
                        if (release.components[i] is VelkaData.Spring_function)
                        {
                            VelkaData.Spring_function ss = release.components[i] as VelkaData.Spring_function;
                            directionvalue(ss.direction, ss.rigid, ss.c, -(int)ss.nfunction);
                            continue;
                        }
                        if (release.components[i] is VelkaData.Spring_linear)
                        {
                            VelkaData.Spring_linear ss = release.components[i] as VelkaData.Spring_linear;
                            directionvalue(ss.direction, ss.rigid, ss.c, 1);
                            continue;
                        }

                        // Any component that is not one of the three spring kinds aborts
                        // construction with an exception naming its type.
                        throw new Exception("Unknown realese type\"" + release.components[i].GetType().ToString() + "\"!");
                    }
                }//release/monatz


                /**
                * @brief constructor pro nastaveni provzdusneni
                */
                public Stiffness(double pp, double temperature)
                {
                    // Aeration record. Pressure and temperature are each stored twice, once in D11
                    // and D22 and once in E and Mi.
                    NONSTIFF = stiffness_element_type.Air;

                    // volnì nastavìn¾ch parametrù pro provzdušnìní coby teplota a max tlak v modelu
                    D11 = pp;  // maximální povolený tlak v modelu
                    // Subtracting 273.15 is the Kelvin-to-Celsius shift. Mi below keeps the
                    // temperature exactly as passed in.
                    D22 = temperature - 273.15;  // teplota prostøedí

                    E = pp;
                    Mi = temperature;
                    // G uses the shear-modulus form E / (2(1 + x)) with D22 in place of a Poisson
                    // ratio. Example: pp = 100 and temperature = 293.15 give D22 = 20 and G = 100
                    // / 42 ≈ 2.381. A temperature of 272.15 gives D22 = -1, a zero divisor and an
                    // infinite G.
                    G = pp / (2 * (1 + D22));
                }

                /**
                * @brief constructor pro nastaveni kontakni tuhosti
                */
                public Stiffness(VelkaData.Contact_solid contact_solid, VelkaData.Materials mat, double height)
                {
                    //nacteni materialu otce
                    int? material_id = null;

                    // Both supported contact kinds produce a ContactPlane element. They differ
                    // only in where the material id comes from: the parent solid's physical
                    // properties, or the id stored on the surface contact.
                    if (contact_solid is VelkaData.ContactSolidBySolid)
                    {
                        material_id = (contact_solid as VelkaData.ContactSolidBySolid).solid.physical_properties.GetMaterialId();
                        NONSTIFF = stiffness_element_type.ContactPlane;
                    }
                    else if (contact_solid is VelkaData.ContactSolidBySurfaces)
                    {
                        material_id = (contact_solid as VelkaData.ContactSolidBySurfaces).material_id;
                        NONSTIFF = stiffness_element_type.ContactPlane;
                    }
                    else
                    {
                        // Any other contact type stops construction with an exception naming the
                        // type.
                        throw new Exception("Unknown contact solid \"" + contact_solid.GetType().ToString() + "\"!");
                    }

                    // A null id means there is no material. The material block is skipped and both
                    // rigid flags are set instead, so E, G and the other material values stay at
                    // 0.
                    if (material_id != null)
                    {
                        // materialIds maps a material id to its index in mat.material. An id
                        // missing from that map throws, rather than producing a record with zero
                        // stiffness.
                        if (mat.materialIds.TryGetValue(material_id.Value, out int surface_material_index) == true)
                        {
                            mat.material[surface_material_index].TryGetMaterialParametres(out double E_return, out double Mi_return, out double G_return, out double[] thermal_expansion_coefficients, out double density_return, out VelkaData.StructureModification.SurfaceModification surface_modification);

                            // For Tsai-Wu orthotropic solids only E and G are taken; D33, the
                            // shear terms, Mi and the expansion values stay 0. Other materials
                            // also set D33 to E and D44, D55 and SmykTuh to G, and read three
                            // expansion coefficients, so their array needs at least three entries.
                            if (mat.material[surface_material_index] is VelkaData.Material_orthotropic_plastic_tsai_wu_solid)
                            {
                                this.E = E_return;
                                G = G_return;
                            }
                            else
                            {
                                this.E = E_return;
                                G = G_return;

                                D33 = E_return;

                                D44 = G_return;
                                D55 = G_return;

                                SmykTuh = G_return;


                                Mi = Mi_return;

                                AlfaX = thermal_expansion_coefficients[0]; ;
                                AlfaY = thermal_expansion_coefficients[1]; ;
                                AlfaZ = thermal_expansion_coefficients[2]; ;
                            }
                        }
                        else
                        {
                            throw new Exception("Missing material id: " + material_id.Value.ToString() + " referenced in contact solid: " + contact_solid.ToString());
                        }
                    }
                    else
                    {
                        rigid_normal_direction = 1;
                        rigid_shear_direction = 1;
                    }




                    //AK je zadana smykova tuhost a je nekonecna coz je defaultni hodnota pri neexistenci parametru
                    //a zaroven neni zadany limit smyku mame smyk s hloubkou pruniku
                    if (contact_solid.shear_c == double.PositiveInfinity && contact_solid.shear_limit == double.PositiveInfinity && contact_solid.friction_coef == double.PositiveInfinity)
                    {
                        // PositiveInfinity marks a parameter as not given. When none of shear_c,
                        // shear_limit and friction_coef is given, mode 1 is used if the shear
                        // depends on the normal contact, and mode 0 otherwise.
                        ContSmyk = (contact_solid.dep_on_perp_contact == true) ? 1 : 0;

                        //smyk zavisi na kolmem kontaktu
                        if (contact_solid.dep_on_perp_contact == true)
                        {
                            // Shear stiffness is the material's G divided by half the element
                            // height. Example: G = 80000 and height = 0.02 give 80000 / 0.01 =
                            // 8e6. With no material G is 0, so SmykTuh is 0. A height of 0 gives
                            // infinity, or NaN when G is also 0.
                            SmykTuh = G / (height / 2.0);
                        }
                    }
                    //AK je zadana smykova tuhost a je nekonecna coz je defaultni hodnota pri neexistenci parametru
                    //a zaroven je zadan limit smyku a treni mame zadanou smykovou tuhost s Columbem
                    else if (contact_solid.shear_c == double.PositiveInfinity && contact_solid.shear_limit == double.PositiveInfinity && contact_solid.friction_coef != double.PositiveInfinity)
                    {
                        // Only friction given: mode 4 with the friction coefficient. SmykTuh keeps
                        // whatever value the material block set.
                        ContSmyk = 4;
                        SoucTreni = contact_solid.friction_coef;
                    }
                    //AK je zadana smykova tuhost a je nekonecna coz je defaultni hodnota pri neexistenci parametru
                    //a zaroven je zadan limit smyku Tau max
                    else if (contact_solid.shear_c == double.PositiveInfinity && contact_solid.shear_limit != double.PositiveInfinity && contact_solid.friction_coef == double.PositiveInfinity)
                    {
                        // Only a shear limit given: mode 5 with TauMax.
                        ContSmyk = 5;
                        TauMax = contact_solid.shear_limit;
                    }
                    //AK je zadana smykova tuhost a neni nekonecna, neni zadany limit smyku a je zadany souciniitel treni mame smykovou tuhost s Columbem
                    else if (contact_solid.shear_c != double.PositiveInfinity && contact_solid.shear_limit == double.PositiveInfinity && contact_solid.friction_coef != double.PositiveInfinity)
                    {
                        // Finite shear stiffness plus friction: mode 2. This overwrites any
                        // SmykTuh taken from the material.
                        ContSmyk = 2;
                        SmykTuh = contact_solid.shear_c;
                        SoucTreni = contact_solid.friction_coef;
                    }
                    //AK je zadana smykova tuhost a neni nekonecna, je zadany limit smyku mame smyk s hloubkou pruniku
                    else if (contact_solid.shear_c != double.PositiveInfinity && contact_solid.shear_limit != double.PositiveInfinity && contact_solid.friction_coef == double.PositiveInfinity)
                    {
                        // Finite shear stiffness plus a shear limit: mode 3, which stores both
                        // values.
                        ContSmyk = 3;
                        SmykTuh = contact_solid.shear_c;
                        TauMax = contact_solid.shear_limit;
                    }
                    //AK je zadana smykova tuhost a neni nekonecna, neni zadany limit smyku a neni zadano treni mame smyk s hloubkou pruniku
                    else if (contact_solid.shear_c != double.PositiveInfinity && contact_solid.shear_limit == double.PositiveInfinity && contact_solid.friction_coef == double.PositiveInfinity)
                    {
                        // Finite shear stiffness alone: mode 1. Combinations not matched above
                        // fall through: shear limit with friction, or all three given. They leave
                        // ContSmyk at 0 and store none of the three values.
                        ContSmyk = 1;
                        SmykTuh = contact_solid.shear_c;
                    }

                    // Maps the normal contact behaviour to ContNorm 0, 1 or 2. Any other enum
                    // value reaches default and leaves ContNorm at 0.
                    switch (contact_solid.perpendicular_contact)
                    {
                        case VelkaData.Contact_solid.perp_cont_type.FullForceTransmission:
                            {


                                ContNorm = 0;
                                break;
                            }
                        case VelkaData.Contact_solid.perp_cont_type.FailureUnderTension:
                            {
                                ContNorm = 1; //tah prenos silu


                                break;
                            }
                        case VelkaData.Contact_solid.perp_cont_type.FailureUnderConprecion:
                            {
                                ContNorm = 2;//tlak prenos silu
                                break;
                            }
                        default:
                            {

                            }
                            break;
                    }
                }//contact solid/monatz


                /**
                 * @brief constructor solid/super element zadány ruce 
                 */
                public Stiffness(VelkaData.Material material, int? visco_id, stiffness_element_type elem_type, ref Dictionary<(int, int?), int> list_material_viscosity_id, bool visco_analysis, bool thermal_analysis, bool fluid_analysis, bool diffusion_analysis)
                {
                    //mechanickè paramerty
                    if (elem_type == stiffness_element_type.Standard)
                    {
                        // Classification happens only for a Standard request. The exact-type test
                        // means even a subclass of Material_isotropic_linear_elastic becomes
                        // FemPnLin. Such materials get NCSS from TakeOrAddMaterialId, which
                        // receives the shared (material id, visco id) map by ref. XFEM is checked
                        // last, so it overrides FemPnLin.
                        NONSTIFF = stiffness_element_type.Standard;
                        if (material.GetType() != typeof(VelkaData.Material_isotropic_linear_elastic))
                        {
                            NONSTIFF = stiffness_element_type.FemPnLin;
                            NCSS = FilePNL_INB.Materials.TakeOrAddMaterialId(material.id, visco_id, visco_analysis, ref list_material_viscosity_id);
                        }
                        if (material.XFemDiscontinuity)
                        {
                            NONSTIFF = stiffness_element_type.XFEM;
                            NCSS = FilePNL_INB.Materials.TakeOrAddMaterialId(material.id, visco_id, visco_analysis, ref list_material_viscosity_id);
                        }
                    }



                    //anizotropní
                    if (material is VelkaData.Material_orthotropic_plastic_tsai_wu_solid)
                    {
                        VelkaData.Material_orthotropic_plastic_tsai_wu_solid mat = (material as VelkaData.Material_orthotropic_plastic_tsai_wu_solid);
                        // Denominator of the orthotropic inversion: 1 − (νyz² + νxz² + νxy²) −
                        // 2·νyz·νxz·νxy, with the product term written twice. Example: all ratios
                        // 0.2 give 1 − 0.12 − 0.016 = 0.864, so D11 = Ex·0.96 / 0.864 ≈ 1.111·Ex
                        // and D12 = Ey·0.24 / 0.864 ≈ 0.278·Ey. With all ratios 0 the denominator
                        // is 1 and only Ex, Ey and Ez remain on the diagonal.
                        double inverse = (1 - (mat.poisson_yz * mat.poisson_yz + mat.poisson_xz * mat.poisson_xz + mat.poisson_xy * mat.poisson_xy) - (mat.poisson_yz * mat.poisson_xz * mat.poisson_xy + mat.poisson_yz * mat.poisson_xz * mat.poisson_xy));
                        D11 = mat.Ex * (1 - (mat.poisson_yz * mat.poisson_yz)) / inverse;
                        D22 = mat.Ey * (1 - (mat.poisson_xz * mat.poisson_xz)) / inverse;
                        D33 = mat.Ez * (1 - (mat.poisson_xy * mat.poisson_xy)) / inverse;

                        D12 = mat.Ey * (mat.poisson_xy + mat.poisson_yz * mat.poisson_xz) / inverse;
                        D23 = mat.Ez * (mat.poisson_yz + mat.poisson_xz * mat.poisson_xy) / inverse;
                        D13 = mat.Ez * (mat.poisson_xz + mat.poisson_yz * mat.poisson_xy) / inverse;

                        D44 = mat.Gyz;
                        D55 = mat.Gxz;
                        D66 = mat.Gxy;

                        // The record has one slot each for E, Mi and G, so it keeps Ex, νyz and
                        // Gyz as the representative values.
                        E = mat.Ex;
                        Mi = mat.poisson_yz;
                        G = mat.Gyz;

                        AlfaX = mat.thermal_coef_x;
                        AlfaY = mat.thermal_coef_y;
                        AlfaZ = mat.thermal_coef_z;
                    }
                    else if (material is VelkaData.Material_orthotropic_linear_elastic_solid_stiffness_matrix)
                    {
                        VelkaData.Material_orthotropic_linear_elastic_solid_stiffness_matrix mat = (material as VelkaData.Material_orthotropic_linear_elastic_solid_stiffness_matrix);

                        // matrix holds the upper triangle of the normal block row by row at
                        // indices 0 to 5 (D11, D12, D13, D22, D23, D33). The three shear terms
                        // follow at 6 to 8, so the array needs at least nine entries.
                        D11 = mat.matrix[0];
                        D22 = mat.matrix[3];
                        D33 = mat.matrix[5];

                        D12 = mat.matrix[1];
                        D23 = mat.matrix[4];
                        D13 = mat.matrix[2];

                        D44 = mat.matrix[6];
                        D55 = mat.matrix[7];
                        D66 = mat.matrix[8];

                        AlfaX = mat.thermal_expansion_coefficient_x;
                        AlfaY = mat.thermal_expansion_coefficient_y;
                        AlfaZ = mat.thermal_expansion_coefficient_z;

                        // This branch always resets the kind to Standard with material id 0,
                        // replacing any FemPnLin or XFEM classification made above. E, Mi and G
                        // stay at 0.
                        NONSTIFF = stiffness_element_type.Standard;
                        NCSS = 0;
                    }
                    //izotropní
                    else
                    {
                        // Every other material is reduced to isotropic elastic constants here,
                        // including those classified as FemPnLin or XFEM above.
                        material.TryGetMaterialParametres(out double E_return, out double Mi_return, out double G_return, out double[] thermal_expansion_coefficients, out double density_return, out VelkaData.StructureModification.SurfaceModification surface_modification);

                        // Lamé form of the isotropic matrix: D11 = E(1−ν) / ((1−2ν)(1+ν)) and D12
                        // = Eν / ((1−2ν)(1+ν)). Example: E = 210000 and ν = 0.3 give a divisor of
                        // 0.52, D11 ≈ 282692 and D12 ≈ 121154. ν = 0.5 makes the divisor zero and
                        // the terms infinite.
                        D11 = E_return * (1 - Mi_return) / ((1 - 2 * Mi_return) * (1 + Mi_return));
                        D22 = D11;
                        D33 = D11;

                        D12 = E_return * Mi_return / ((1 - 2 * Mi_return) * (1 + Mi_return));
                        D23 = D12;
                        D13 = D12;

                        // The shear terms take G as the material supplies it, without recomputing
                        // it from E and ν.
                        D44 = G_return;
                        D55 = D44;
                        D66 = D44;

                        E = E_return;
                        Mi = Mi_return;
                        G = G_return;

                        // The expansion array needs at least three entries, one per axis.
                        AlfaX = thermal_expansion_coefficients[0];
                        AlfaY = thermal_expansion_coefficients[1];
                        AlfaZ = thermal_expansion_coefficients[2];
                    }

                    //termika
                    if (material is not null && thermal_analysis == true)
                        if (material.TryGetThermalConductivity(out double Kxx, out double Kyy, out double? Kzz, out double alpha_1, out double alpha_2, out double alpha_3) == true)
                        {
                            // Heat values are filled only in a thermal analysis and only when the
                            // material reports a conductivity. A solid then requires the z
                            // component and throws if it is missing. In every other case the heat
                            // fields stay at 0.
                            if (!Kzz.HasValue) throw new Exception($"Material id: {material.id} - solid requires \"thermal_conductivity_z\".");
                            Kxx_heat = Kxx;
                            Kyy_heat = Kyy;
                            Kzz_heat = Kzz.Value;

                            this.alfa1_heat = alpha_1;
                            this.alfa2_heat = alpha_2;
                            this.alfa3_heat = alpha_3;
                        }

                    //proudìní
                    if (material is not null && fluid_analysis == true)
                        if (material.TryGetPermeabilityCoefficient(out double Kxx, out double Kyy, out double? Kzz, out double alpha_1, out double alpha_2, out double alpha_3) == true)
                        {
                            // Permeability in a flow analysis follows the same rule: z is required
                            // for a solid, and all six values stay 0 when the material reports
                            // none.
                            if (!Kzz.HasValue) throw new Exception($"Material id: {material.id} - solid requires \"permeability_coefficient_z\".");
                            Kxx_fluid = Kxx;
                            Kyy_fluid = Kyy;
                            Kzz_fluid = Kzz.Value;

                            this.alfa1_fluid = alpha_1;
                            this.alfa2_fluid = alpha_2;
                            this.alfa3_fluid = alpha_3;
                        }

                    //difuze
                    if (material is not null && diffusion_analysis == true)
                        if (material.diffusion_coefficient.HasValue)
                        {
                            // Diffusion is taken only when the analysis asks for it and the
                            // material defines a coefficient. Otherwise it stays at 0.
                            diffusion_coefficient = material.diffusion_coefficient.Value;
                        }
                }



                /**
                 * @brief kopie ze statickeho elementu pro natlaceny stav
                 * @param origin
                 * @param fed
                 */
                public Stiffness(Stiffness origin, VelkaData.FiniteElementData.FiniteElementData3dCenter fed)
                {
                    // Copy for the prestressed state. Classification, contact, material and
                    // transport values come from origin, while the nine D terms come from the
                    // element-centre data fed. The rigid flags and reserve fields are not copied
                    // and stay at their defaults.
                    NONSTIFF = origin.NONSTIFF;
                    ContNorm = origin.ContNorm;
                    NCSS = origin.NCSS;
                    ContSmyk = origin.ContSmyk;


                    // Only the stiffness terms differ from origin. Under StiffnessComparer, two
                    // copies made from equal origins are therefore equal exactly when their fed
                    // terms are equal.
                    D11 = fed.d11;
                    D22 = fed.d22;
                    D33 = fed.d33;
                    D44 = fed.d44;
                    D55 = fed.d55;
                    D66 = fed.d66;
                    D23 = fed.d23;
                    D13 = fed.d13;
                    D12 = fed.d12;


                    SmykTuh = origin.SmykTuh;
                    SoucTreni = origin.SoucTreni;
                    TauMax = origin.TauMax;
                    SigmaMax = origin.SigmaMax;
                    SigmaS = origin.SigmaS;
                    alfa1 = origin.alfa1;
                    alfa2 = origin.alfa2;
                    alfa3 = origin.alfa3;
                    E = origin.E;
                    Mi = origin.Mi;
                    G = origin.G;
                    AlfaX = origin.AlfaX;
                    AlfaY = origin.AlfaY;
                    AlfaZ = origin.AlfaZ;
                    T = origin.T;

                    Kxx_heat = origin.Kxx_heat;
                    Kyy_heat = origin.Kyy_heat;
                    Kzz_heat = origin.Kzz_heat;

                    alfa1_heat = origin.alfa1_heat;
                    alfa2_heat = origin.alfa2_heat;
                    alfa3_heat = origin.alfa3_heat;

                    Kxx_fluid = origin.Kxx_fluid;
                    Kyy_fluid = origin.Kyy_fluid;
                    Kzz_fluid = origin.Kzz_fluid;

                    alfa1_fluid = origin.alfa1_fluid;
                    alfa2_fluid = origin.alfa2_fluid;
                    alfa3_fluid = origin.alfa3_fluid;

                    diffusion_coefficient= origin.diffusion_coefficient;
                }



                /**
                * @brief konstruktor pro nacitani ulozeneho souboru
                */
                public Stiffness(VelkaData.model_type model_type, byte[] array, int start_index)
                {
                    //PX_3D_TUH_1
                    NONSTIFF = GetNonstiffType(BitConverter.ToInt32(array, start_index));
                    // Reads one record in the order Write produced it: four ints, two sbytes, a
                    // short, an int, then 28 doubles, 248 bytes in all. Each read is followed by
                    // advancing start_index by its size. start_index is a local copy, so the
                    // caller advances its own offset separately. GetNonstiffType throws for kind
                    // numbers outside 1 to 8.
                    start_index += 4;
                    //PX_3D_TUH_2
                    ContNorm = BitConverter.ToInt32(array, start_index);
                    start_index += 4; ;
                    NCSS = BitConverter.ToInt32(array, start_index);
                    start_index += 4;
                    ContSmyk = BitConverter.ToInt32(array, start_index);
                    start_index += 4;


                    //PX_3D_TUH_3
                    rigid_normal_direction = Convert.ToSByte(array[start_index]);
                    // Each flag takes a single byte, matching the sbyte overload of
                    // BinaryWriter.Write.
                    start_index++;
                    rigid_shear_direction = Convert.ToSByte(array[start_index]);
                    start_index++;
                    // The short and int reserves complete the 8-byte block that follows the four
                    // ints.
                    reserve_short = BitConverter.ToInt16(array, start_index);
                    start_index += 2;
                    reserve_int = BitConverter.ToInt32(array, start_index);
                    start_index += 4;





                    //PX_3D_TUH_4
                    D11 = BitConverter.ToDouble(array, start_index);
                    // The stiffness doubles come in the order D11, D22, D33, D44, D55, D66, D23,
                    // D13, D12, which is not row order. Write must emit them in exactly this
                    // sequence.
                    start_index += 8;
                    D22 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D33 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D44 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D55 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D66 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D23 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D13 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                    D12 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    SmykTuh = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    SoucTreni = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    TauMax = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    SigmaMax = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    //PX_3D_TUH_6
                    SigmaS = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    alfa1 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    alfa2 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    alfa3 = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    //PX_3D_TUH_8
                    E = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    Mi = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    G = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    AlfaX = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    AlfaY = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    AlfaZ = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    T = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    // Four reserve doubles are consumed so the offsets stay in line with the
                    // record length. Each read overwrites the previous value.
                    reserve_double = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    reserve_double = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    reserve_double = BitConverter.ToDouble(array, start_index);
                    start_index += 8;

                    reserve_double = BitConverter.ToDouble(array, start_index);
                    start_index += 8;
                }//solid/konts/release



                /// <summary>
                /// Byte length of one record: 4·4 for the four ints, 8 for the two sbytes, the
                /// short and the int, and 8·28 for the doubles, so 16 + 8 + 224 = 248. It has to
                /// change whenever Write and the reading constructor gain or lose a field.
                /// </summary>
                public static int SizeOfOneWrittenStiffness()
                {
                    return 4 * 4 + 8 + 8 * 28;//4 inty, 8 bytu priznaku a rezervy, 28x doublu po 8 bytech
                }

                /// <summary>
                /// Appends one record at the writer's current position. The kind is written through
                /// GetHashCode, which for an int-based enum returns its numeric value. Those
                /// values, 1 to 8, are the numbers GetNonstiffType decodes.
                /// </summary>
                public void Write(System.IO.BinaryWriter bw)
                {
                    //PX_3D_TUH_1
                    bw.Write(NONSTIFF.GetHashCode());
                    bw.Write(ContNorm);
                    bw.Write(NCSS);
                    bw.Write(ContSmyk);

                    //PX_3D_TUH_2
                    bw.Write(rigid_normal_direction);
                    bw.Write(rigid_shear_direction);
                    bw.Write(reserve_short);
                    bw.Write(reserve_int);



                    //PX_3D_TUH_3
                    bw.Write(D11);
                    bw.Write(D22);
                    bw.Write(D33);
                    bw.Write(D44);
                    bw.Write(D55);
                    bw.Write(D66);
                    bw.Write(D23);
                    bw.Write(D13);
                    bw.Write(D12);
                    //PX_3D_TUH_4
                    bw.Write(SmykTuh);
                    bw.Write(SoucTreni);
                    bw.Write(TauMax);
                    bw.Write(SigmaMax);
                    //PX_3D_TUH_5
                    bw.Write(SigmaS);
                    bw.Write(alfa1);
                    bw.Write(alfa2);
                    bw.Write(alfa3);
                    //PX_3D_TUH_6
                    bw.Write(E);
                    bw.Write(Mi);
                    bw.Write(G);
                    bw.Write(AlfaX);
                    bw.Write(AlfaY);
                    bw.Write(AlfaZ);
                    bw.Write(T);

                    // The one reserve property is emitted four times to fill the four reserve
                    // slots counted among the 28 doubles.
                    bw.Write(reserve_double);
                    bw.Write(reserve_double);
                    bw.Write(reserve_double);
                    bw.Write(reserve_double);
                }

                /// <summary>
                /// Writes one record for each dictionary key, in enumeration order. It then stores
                /// the record size, the block's starting byte offset and the record count in the
                /// header. The int values are not written. For a null or empty dictionary nothing
                /// is written and the header keeps its previous entries.
                /// </summary>
                public static void Write(System.IO.BinaryWriter bw, ref int[] header_array, Dictionary<Stiffness, int> stiffness)
                {
                    long start = bw.BaseStream.Position;
                    int count = stiffness?.Count ?? 0;
                    int size = 0;
                    if (stiffness != null && stiffness.Count > 0)
                    {
                        size = Elements_3D.Stiffness.SizeOfOneWrittenStiffness();

                        foreach (var item in stiffness.Keys)
                        {
                            item.Write(bw);
                        }

                        header_array[(int)Header.e_ix.PX_3D_TUH_BYTE] = size;
                        // The offset is cast with checked, so a block starting beyond int.MaxValue
                        // bytes throws OverflowException instead of storing a wrapped offset.
                        header_array[(int)Header.e_ix.PX_3D_TUH_TAB] = checked((int)start);
                        header_array[(int)Header.e_ix.PX_3D_TUH_POC] = count;

                    }
                }

                /// <summary>
                /// List version of the same block writer. Records go out in list order, and a null
                /// or empty list writes nothing and leaves the header untouched.
                /// </summary>
                public static void Write(System.IO.BinaryWriter bw, ref int[] header_array, List<Stiffness> stiffness)
                {
                    long start = bw.BaseStream.Position;
                    int count = stiffness?.Count ?? 0;
                    int size = 0;
                    if (stiffness != null && stiffness.Count > 0)
                    {
                        size = Elements_3D.Stiffness.SizeOfOneWrittenStiffness();

                        for (int i = 0; i < count; i++)
                        {
                            stiffness[i].Write(bw);
                        }

                        header_array[(int)Header.e_ix.PX_3D_TUH_BYTE] = size;
                        header_array[(int)Header.e_ix.PX_3D_TUH_TAB] = checked((int)start);
                        header_array[(int)Header.e_ix.PX_3D_TUH_POC] = count;

                    }
                }

                /// <summary>
                /// Inverse of the numbering used by Write. It maps 1 to 8 onto the enum members
                /// with the same value and throws for anything else, including 0.
                /// </summary>
                public stiffness_element_type GetNonstiffType(int number)
                {
                    switch (number)
                    {
                        case 1: return stiffness_element_type.Standard;
                        case 2: return stiffness_element_type.ContactPlane;
                        case 3: return stiffness_element_type.Soil;
                        case 4: return stiffness_element_type.Air;
                        case 5: return stiffness_element_type.ContactQuad;
                        case 6: return stiffness_element_type.ContactSurface;
                        case 7: return stiffness_element_type.FemPnLin;
                        case 8: return stiffness_element_type.XFEM;
                        default: { throw new System.Exception("Unknown stiffness_element_type type"); }
                    }
                }
                /// <summary>
                /// Exact equality over the four classification ints and the 24 doubles from D11 to
                /// T, stopping at the first difference. The rigid flags, reserves and transport
                /// coefficients are not compared, so records that differ only in those fields count
                /// as equal.
                /// </summary>
                public class StiffnessComparer : IEqualityComparer<Stiffness>
                {
                    public bool Equals(Stiffness s1, Stiffness s2)
                    {
                        // double.Equals compares exactly, with no tolerance, and unlike == it
                        // treats NaN as equal to NaN.
                        if (s1.NONSTIFF.Equals(s2.NONSTIFF))
                        {
                            if (s1.ContNorm.Equals(s2.ContNorm))
                            {
                                if (s1.NCSS.Equals(s2.NCSS))
                                {
                                    if (s1.ContSmyk.Equals(s2.ContSmyk))
                                    {
                                        if (s1.D11.Equals(s2.D11))
                                        {
                                            if (s1.D22.Equals(s2.D22))
                                            {
                                                if (s1.D33.Equals(s2.D33))
                                                {
                                                    if (s1.D44.Equals(s2.D44))
                                                    {
                                                        if (s1.D55.Equals(s2.D55))
                                                        {
                                                            if (s1.D66.Equals(s2.D66))
                                                            {
                                                                if (s1.D23.Equals(s2.D23))
                                                                {
                                                                    if (s1.D13.Equals(s2.D13))
                                                                    {
                                                                        if (s1.D12.Equals(s2.D12))
                                                                        {
                                                                            if (s1.SmykTuh.Equals(s2.SmykTuh))
                                                                            {
                                                                                if (s1.SoucTreni.Equals(s2.SoucTreni))
                                                                                {
                                                                                    if (s1.TauMax.Equals(s2.TauMax))
                                                                                    {
                                                                                        if (s1.SigmaMax.Equals(s2.SigmaMax))
                                                                                        {
                                                                                            if (s1.SigmaS.Equals(s2.SigmaS))
                                                                                            {
                                                                                                if (s1.alfa1.Equals(s2.alfa1))
                                                                                                {
                                                                                                    if (s1.alfa2.Equals(s2.alfa2))
                                                                                                    {
                                                                                                        if (s1.alfa3.Equals(s2.alfa3))
                                                                                                        {
                                                                                                            if (s1.E.Equals(s2.E))
                                                                                                            {
                                                                                                                if (s1.Mi.Equals(s2.Mi))
                                                                                                                {
                                                                                                                    if (s1.G.Equals(s2.G))
                                                                                                                    {
                                                                                                                        if (s1.AlfaX.Equals(s2.AlfaX))
                                                                                                                        {
                                                                                                                            if (s1.AlfaY.Equals(s2.AlfaY))
                                                                                                                            {
                                                                                                                                if (s1.AlfaZ.Equals(s2.AlfaZ))
                                                                                                                                {
                                                                                                                                    if (s1.T.Equals(s2.T))
                                                                                                                                    {
                                                                                                                                        return true;
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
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


                    /// <summary>
                    /// Hashes only D11. This stays consistent with Equals, because records that
                    /// compare equal always share D11. Records that differ only in other fields
                    /// land in the same bucket.
                    /// </summary>
                    public int GetHashCode(Stiffness obj)
                    {
                        return obj.D11.GetHashCode();
                    }
                }
                /// <summary>
                /// Element kinds with explicit numbers 1 to 8. These numbers are the values stored
                /// in the file and decoded by GetNonstiffType, so renumbering changes how stored
                /// records are read back.
                /// </summary>
                public enum stiffness_element_type
                {
                    Standard = 1,
                    ContactPlane = 2,
                    Soil = 3,
                    Air = 4,
                    ContactQuad = 5,
                    ContactSurface = 6,
                    FemPnLin = 7,
                    XFEM = 8
                };
            }
        }
    }
}

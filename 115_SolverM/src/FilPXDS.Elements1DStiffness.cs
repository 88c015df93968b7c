/*
 * Handles the stiffness records and subsoil records of one-dimensional members for the binary
 * model output. A Stiffness record can be rescaled in place by a prestressing coefficient, rebuilt
 * from another record with new sectional stiffnesses, compared field by field, and written into a
 * table of fixed-size records whose layout depends on the model type. Write also puts the table's
 * offset, record size and record count into the caller's header array. The static Equals drives
 * both Compare and StiffnessComparer, so all three agree on what counts as unchanged. Subsoil
 * turns a list of spring components into directional spring constants, using a fixed large value
 * for rigid springs.
 */
using System;
using static SolverM.InputBinaryFile;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using static SolverM.VelkaData;
using SolverM;
using SolverMc;
using Functions = SolverMc.Functions;

#pragma warning disable CS1587 // XML comment is not placed on a valid language element
#pragma warning disable CS8618 // Non-nullable field is uninitialized. Consider declaring as nullable.



namespace SolverM
{
    public partial class FilPXDS
    {
        #region Internal class Elements_1D
        /// <summary>
        /// Class of 1D elements
        /// </summary>
        public partial class Elements_1D
        {
            #region Internal class Stiffness
            /// <summary>
            /// Class of 1D elements stiffnesses
            /// </summary>
            public partial class Stiffness
            {
                public void PhysicalNonlinearityActivation()
                {
                    // Only records whose physical_nonlinearity is -31 are rescaled, and every
                    // other record is left untouched. Write stores -31 as 0, so this marker never
                    // reaches the file.
                    if (physical_nonlinearity == -31)
                    {
                        // Every listed value is divided by the shared prestressing coefficient.
                        // For a coef of 2.0, tmp is 0.5 and an EAx of 1000 becomes 500. The record
                        // is changed in place and each call divides again, so two calls on the
                        // same record leave it divided by coef squared.
                        double tmp = 1.0 / MemberNonlinearity_prestressing.coef;
                        EAx *= tmp;
                        GAy *= tmp;
                        GAz *= tmp;
                        GIx *= tmp;
                        EIy *= tmp;
                        EIz *= tmp;
                        EIOmega *= tmp;
                        ESy *= tmp;
                        ESz *= tmp;
                        EDyz *= tmp;

                        // The moduli E and G and the values Iyr, Izr and Ior take the same factor.
                        // A, Mi, Coef1, Coef2 and the thermal and transport values are not
                        // changed.
                        E *= tmp;
                        G *= tmp;
                        Iyr *= tmp;
                        Izr *= tmp;
                        Ior *= tmp;
                    }
                }

                /// <summary>
                /// Constructor
                /// </summary>
                /// <param name="origin"></param>
                /// <param name="fed"></param>
                public Stiffness(FilPXDS.Elements_1D.Stiffness origin, FiniteElementData.FiniteElementData1dCenter fed)
                {
                    // Builds a copy of origin in which the sectional stiffnesses come from the
                    // finite element centre data. fed.d11 to d66 fill EAx to EIz, and d15, d16 and
                    // d56 fill ESy, ESz and EDyz. The other values are copied from origin.
                    member_type = origin.member_type;
                    // The nonlinearity marker and section number are reset to 0.
                    // PhysicalNonlinearityActivation therefore leaves the copy alone until the
                    // marker is set to -31 again.
                    physical_nonlinearity = 0;
                    nonlinear_section_number = 0;
                    reserve_int = 0;

                    A = origin.A;
                    EAx = fed.d11;
                    GAy = fed.d22;
                    GAz = fed.d33;
                    GIx = fed.d44;
                    EIy = fed.d55;
                    EIz = fed.d66;
                    // EIOmega has no counterpart among the fed values used here, so it keeps
                    // origin's value.
                    EIOmega = origin.EIOmega;

                    ESy = fed.d15;
                    ESz = fed.d16;
                    EDyz = fed.d56;

                    Alfa12 = origin.Alfa12;
                    Coef1 = origin.Coef1;
                    Coef2 = origin.Coef2;

                    // Material, thermal and section-position values come straight from origin, so
                    // only the stiffness products differ between origin and the copy.
                    E = origin.E;
                    Mi = origin.Mi;
                    G = origin.G;
                    AlfaT = origin.AlfaT;
                    T = origin.T;

                    Reduct = origin.Reduct;
                    PomerI = origin.PomerI;
                    ys = origin.ys;
                    zs = origin.zs;
                    Iyr = origin.Iyr;
                    Izr = origin.Izr;
                    Ior = origin.Ior;

                    // These values are not written by Write, but they take part in Equals, so
                    // copying them keeps the copy comparable with origin.
                    delta_T_y = origin.delta_T_y;
                    delta_T_z = origin.delta_T_z;
                    Kxx_heat = origin.Kxx_heat;
                    Kxx_fluid = origin.Kxx_fluid;
                    diffusion_coefficient = origin.diffusion_coefficient;

                    // reserve_double is zeroed like the reserve ints. Write emits it several times
                    // in each layout to fill out the record.
                    reserve_double = 0.0;
                }


                /// <summary>
                /// Writes stiffnesses
                /// </summary>
                /// <param name="br"></param>
                /// <param name="header_array"></param>
                /// <param name="stiffness"></param>
                /// <param name="model_type"></param>
                /// <exception cref="Exception"></exception>
                public static void Write
                    (BinaryWriter br
                    , ref int[] header_array
                    , List<Stiffness> stiffness
                    , model_type model_type
                    )
                {
                    // The stream position before the first record is the table offset that is
                    // stored in the header at the end.
                    long pozice = br.BaseStream.Position;
                    // A null list counts as empty. For an empty list nothing is written and the
                    // three header entries keep whatever values they had.
                    int pocet = stiffness != null ? stiffness.Count : 0;
                    // velikost ends up as the byte size of one record for the chosen model type.
                    // It is assigned on every pass, but model_type does not change inside the
                    // loop, so every pass sets the same value.
                    int velikost = 0;
                    if (stiffness != null && stiffness.Count > 0)
                    {
                        for (int i = 0; i < pocet; i++)
                        {
                            // Each model type writes its own subset of fields in a fixed order. A
                            // reader must follow the same order and the size given in velikost, so
                            // any change to a layout needs a matching change to velikost.
                            switch (model_type)
                            {
                                case model_type.PLATE:
                                    // 112 bytes: four 4-byte ints (16) plus twelve 8-byte doubles
                                    // (96), as written below.
                                    velikost = 112;
                                    br.Write((int)stiffness[i].member_type);
                                    // The -31 marker used by PhysicalNonlinearityActivation is
                                    // written as 0, and other values go out unchanged. Every
                                    // layout uses the same mapping.
                                    br.Write(stiffness[i].physical_nonlinearity == -31 ? 0 : stiffness[i].physical_nonlinearity);
                                    // reserve_int is written twice to fill two int slots that this
                                    // layout does not otherwise use.
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].A);
                                    br.Write(stiffness[i].GAz);
                                    br.Write(stiffness[i].GIx);
                                    br.Write(stiffness[i].EIz);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    // Three reserve doubles close the PLATE record and bring it to
                                    // its 112 bytes.
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                case model_type.WALL_XY:
                                    // 144 bytes: four ints (16) plus sixteen doubles (128), adding
                                    // EAx, GAy, Coef1, Coef2 and one more reserve double to the
                                    // PLATE set.
                                    velikost = 144;
                                    br.Write((int)stiffness[i].member_type);
                                    br.Write(stiffness[i].physical_nonlinearity == -31 ? 0 : stiffness[i].physical_nonlinearity);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].A);
                                    br.Write(stiffness[i].EAx);
                                    br.Write(stiffness[i].GAy);
                                    br.Write(stiffness[i].GAz);
                                    br.Write(stiffness[i].GIx);
                                    br.Write(stiffness[i].Coef1);
                                    br.Write(stiffness[i].Coef2);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                case model_type.SHELL:
                                    // SHELL puts nonlinear_section_number in the third int slot
                                    // and writes the set bits through a helper in the fourth.
                                    // velikost must match all bytes emitted below, including those
                                    // from the Functions helpers.
                                    velikost = 208;
                                    br.Write((int)stiffness[i].member_type);
                                    br.Write(stiffness[i].physical_nonlinearity == -31 ? 0 : stiffness[i].physical_nonlinearity);
                                    br.Write(stiffness[i].nonlinear_section_number);
                                    Functions.WriteBitArray32(br, stiffness[i].set);
                                    br.Write(stiffness[i].A);
                                    br.Write(stiffness[i].EAx);
                                    br.Write(stiffness[i].GAy);
                                    br.Write(stiffness[i].GAz);
                                    br.Write(stiffness[i].GIx);
                                    br.Write(stiffness[i].EIy);
                                    br.Write(stiffness[i].EIz);
                                    br.Write(stiffness[i].ESy);
                                    br.Write(stiffness[i].ESz);
                                    br.Write(stiffness[i].EDyz);
                                    br.Write(stiffness[i].Alfa12);
                                    br.Write(stiffness[i].Coef1);
                                    br.Write(stiffness[i].Coef2);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].Reduct);
                                    br.Write(stiffness[i].PomerI);
                                    // ys and zs go through Functions.WriteDoubleNaN rather than
                                    // br.Write, unlike the other doubles of this layout.
                                    Functions.WriteDoubleNaN(br, stiffness[i].ys);
                                    Functions.WriteDoubleNaN(br, stiffness[i].zs);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                case model_type.WARPING:
                                    // WARPING extends the SHELL layout with EIOmega after EIz and
                                    // with Iyr, Izr and Ior after zs. Those extra values also go
                                    // through WriteDoubleNaN.
                                    velikost = 240;
                                    br.Write((int)stiffness[i].member_type);
                                    br.Write(stiffness[i].physical_nonlinearity == -31 ? 0 : stiffness[i].physical_nonlinearity);
                                    br.Write(stiffness[i].nonlinear_section_number);
                                    Functions.WriteBitArray32(br, stiffness[i].set);
                                    br.Write(stiffness[i].A);
                                    br.Write(stiffness[i].EAx);
                                    br.Write(stiffness[i].GAy);
                                    br.Write(stiffness[i].GAz);
                                    br.Write(stiffness[i].GIx);
                                    br.Write(stiffness[i].EIy);
                                    br.Write(stiffness[i].EIz);
                                    // EIOmega appears only in this layout, so it is the only model
                                    // type for which PhysicalNonlinearityActivation's scaling of
                                    // EIOmega reaches the file.
                                    Functions.WriteDoubleNaN(br, stiffness[i].EIOmega);
                                    br.Write(stiffness[i].ESy);
                                    br.Write(stiffness[i].ESz);
                                    br.Write(stiffness[i].EDyz);
                                    br.Write(stiffness[i].Alfa12);
                                    br.Write(stiffness[i].Coef1);
                                    br.Write(stiffness[i].Coef2);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].Reduct);
                                    br.Write(stiffness[i].PomerI);
                                    Functions.WriteDoubleNaN(br, stiffness[i].ys);
                                    Functions.WriteDoubleNaN(br, stiffness[i].zs);
                                    Functions.WriteDoubleNaN(br, stiffness[i].Iyr);
                                    Functions.WriteDoubleNaN(br, stiffness[i].Izr);
                                    Functions.WriteDoubleNaN(br, stiffness[i].Ior);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                case model_type.MEMBRANE:
                                    // 80 bytes: four ints (16) plus eight doubles (64), the
                                    // smallest layout. It keeps only the axial, coefficient and
                                    // thermal values.
                                    velikost = 80;
                                    br.Write((int)stiffness[i].member_type);
                                    br.Write(stiffness[i].physical_nonlinearity == -31 ? 0 : stiffness[i].physical_nonlinearity);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].A);
                                    br.Write(stiffness[i].EAx);
                                    br.Write(stiffness[i].Coef1);
                                    br.Write(stiffness[i].Coef2);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                default:
                                    // Any other model type throws. Because the check sits inside
                                    // the loop, it fires on the first record and only when the
                                    // list is not empty; an empty list with an unknown type
                                    // returns without error.
                                    throw new Exception("Unknown model type:\"" + model_type.GetType().ToString() + "\".");
                            }
                        }//for
                        // The header is updated only after every record was written, so a throw
                        // partway through leaves these three entries unchanged. The hash codes of
                        // the enum members serve as the array indexes.
                        header_array[Header.e_ix.PX_1D_TUH_BYTE.GetHashCode()] = velikost;
                        // checked makes the cast throw an OverflowException when the table starts
                        // beyond int.MaxValue bytes, rather than storing a wrapped offset.
                        header_array[Header.e_ix.PX_1D_TUH_TAB.GetHashCode()] = checked((int)pozice);
                        // Records are written back to back from the stored offset. Together with
                        // velikost, a reader finds record i at offset + i * velikost.
                        header_array[Header.e_ix.PX_1D_TUH_POC.GetHashCode()] = pocet;
                    }//if (stiffness != null && stiffness.Count > 0)
                }//public static void Write(BinaryWriter /br/, ref int[] /header_array/, List < Stiffness > /stiffness/, model_type /model_type/)                

                /// <summary>
                /// Compare 2 stiffness
                /// </summary>
                /// <param name="s_old"></param>
                /// <param name="s_new"></param>
                /// <returns></returns>
                public static e_stiff_change Compare(Stiffness s_old, Stiffness s_new)
                {
                    // Returns none when Equals finds the records identical. Otherwise it reports
                    // the first difference among A, EAx, GAy, GAz, GIx, EIy, EIz, EIOmega, ESy,
                    // ESz, EDyz, Alfa12, E and G, checked in that order.
                    e_stiff_change ret = e_stiff_change.none;
                    // Equals here resolves to the static Stiffness overload rather than
                    // object.Equals, so the full field check runs. A null record throws a
                    // NullReferenceException inside it.
                    if (Equals(s_old, s_new))
                    {
                        ret = e_stiff_change.none;
                    }
                    else
                    {
                        // FilPXDS.Compare classifies the change of one value. Each later field is
                        // consulted only while every earlier one reported none, so the first
                        // differing field decides the result.
                        ret = FilPXDS.Compare(s_old.A, s_new.A);//stejne jako G a E
                        if (ret == e_stiff_change.none)
                        {
                            ret = FilPXDS.Compare(s_old.EAx, s_new.EAx);
                            if (ret == e_stiff_change.none)
                            {
                                ret = FilPXDS.Compare(s_old.GAy, s_new.GAy);
                                if (ret == e_stiff_change.none)
                                {
                                    ret = FilPXDS.Compare(s_old.GAz, s_new.GAz);
                                    if (ret == e_stiff_change.none)
                                    {
                                        ret = FilPXDS.Compare(s_old.GIx, s_new.GIx);
                                        if (ret == e_stiff_change.none)
                                        {
                                            ret = FilPXDS.Compare(s_old.EIy, s_new.EIy);
                                            if (ret == e_stiff_change.none)
                                            {
                                                ret = FilPXDS.Compare(s_old.EIz, s_new.EIz);
                                                if (ret == e_stiff_change.none)
                                                {
                                                    // EIOmega takes part here even though only the
                                                    // WARPING layout writes it.
                                                    ret = FilPXDS.Compare(s_old.EIOmega, s_new.EIOmega);
                                                    if (ret == e_stiff_change.none)
                                                    {
                                                        ret = FilPXDS.Compare(s_old.ESy, s_new.ESy);
                                                        if (ret == e_stiff_change.none)
                                                        {
                                                            ret = FilPXDS.Compare(s_old.ESz, s_new.ESz);
                                                            if (ret == e_stiff_change.none)
                                                            {
                                                                ret = FilPXDS.Compare(s_old.EDyz, s_new.EDyz);
                                                                if (ret == e_stiff_change.none)
                                                                {
                                                                    ret = FilPXDS.Compare(s_old.Alfa12, s_new.Alfa12);

                                                                    if (ret == e_stiff_change.none)
                                                                    {
                                                                        // The records can differ only in fields outside this
                                                                        // chain, such as Coef1, Mi, T, ys or the reserve
                                                                        // values. Then every step returns none, and the
                                                                        // method reports none although Equals was false.
                                                                        ret = FilPXDS.Compare(s_old.E, s_new.E);
                                                                        if (ret == e_stiff_change.none)
                                                                        {
                                                                            ret = FilPXDS.Compare(s_old.G, s_new.G);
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
                    return ret;
                }

                /// <summary>
                /// Compare to stiffness
                /// </summary>
                /// <param name="s1"></param>
                /// <param name="s2"></param>
                /// <returns></returns>
                public static bool Equals(Stiffness s1, Stiffness s2)
                {
                    // Compares the fields in a fixed order and returns false at the first
                    // mismatch; a true result needs every tested field to match. Double.Equals
                    // treats two NaN values as equal, unlike ==, so NaN entries such as ys or zs
                    // still compare equal. set, Iyr, Izr and Ior are not tested, so records that
                    // differ only there count as equal.
                    if (s1.member_type.Equals(s2.member_type))
                    {
                        if (s1.physical_nonlinearity.Equals(s2.physical_nonlinearity))
                        {
                            if (s1.nonlinear_section_number.Equals(s2.nonlinear_section_number))
                            {
                                if (s1.reserve_int.Equals(s2.reserve_int))
                                {
                                    if (s1.reserve_int.Equals(s2.reserve_int))
                                    {
                                        // From A onward every test is a double comparison, so
                                        // values such as 0.0 and -0.0 compare equal, while values
                                        // that differ in the last bit do not.
                                        if (s1.A.Equals(s2.A))
                                        {
                                            if (s1.EAx.Equals(s2.EAx))
                                            {
                                                if (s1.GAy.Equals(s2.GAy))
                                                {
                                                    if (s1.GAz.Equals(s2.GAz))
                                                    {
                                                        if (s1.GIx.Equals(s2.GIx))
                                                        {
                                                            if (s1.EIy.Equals(s2.EIy))
                                                            {
                                                                if (s1.EIz.Equals(s2.EIz))
                                                                {
                                                                    if (s1.EIOmega.Equals(s2.EIOmega))
                                                                    {
                                                                        if (s1.ESy.Equals(s2.ESy))
                                                                        {
                                                                            if (s1.ESz.Equals(s2.ESz))
                                                                            {
                                                                                if (s1.EDyz.Equals(s2.EDyz))
                                                                                {
                                                                                    if (s1.Alfa12.Equals(s2.Alfa12))
                                                                                    {
                                                                                        if (s1.Coef1.Equals(s2.Coef1))
                                                                                        {
                                                                                            if (s1.Coef2.Equals(s2.Coef2))
                                                                                            {
                                                                                                if (s1.E.Equals(s2.E))
                                                                                                {
                                                                                                    if (s1.Mi.Equals(s2.Mi))
                                                                                                    {
                                                                                                        if (s1.G.Equals(s2.G))
                                                                                                        {
                                                                                                            if (s1.AlfaT.Equals(s2.AlfaT))
                                                                                                            {
                                                                                                                if (s1.T.Equals(s2.T))
                                                                                                                {
                                                                                                                    if (s1.Reduct.Equals(s2.Reduct))
                                                                                                                    {
                                                                                                                        if (s1.PomerI.Equals(s2.PomerI))
                                                                                                                        {
                                                                                                                            if (s1.ys.Equals(s2.ys))
                                                                                                                            {
                                                                                                                                if (s1.zs.Equals(s2.zs))
                                                                                                                                {
                                                                                                                                    // delta_T_y, delta_T_z, Kxx_heat, Kxx_fluid and
                                                                                                                                    // diffusion_coefficient are tested although Write
                                                                                                                                    // never emits them. Two records that would produce
                                                                                                                                    // identical bytes can therefore still be unequal.
                                                                                                                                    if (s1.delta_T_y.Equals(s2.delta_T_y))
                                                                                                                                    {
                                                                                                                                        if (s1.delta_T_z.Equals(s2.delta_T_z))
                                                                                                                                        {
                                                                                                                                            if (s1.reserve_double.Equals(s2.reserve_double))
                                                                                                                                            {
                                                                                                                                                if (s1.Kxx_heat.Equals(s2.Kxx_heat))
                                                                                                                                                {
                                                                                                                                                    if (s1.Kxx_fluid.Equals(s2.Kxx_fluid))
                                                                                                                                                    {
                                                                                                                                                        // Once every earlier field has matched, the last
                                                                                                                                                        // field decides the result directly.
                                                                                                                                                        return s1.diffusion_coefficient.Equals(s2.diffusion_coefficient);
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
                                    }
                                }
                            }
                        }
                    }
                    // Reached from a mismatch at any level of the chain above.
                    return false;
                }

                /// <summary>
                /// Class of stiffness comparer
                /// </summary>
                public class StiffnessComparer : IEqualityComparer<Stiffness>
                {
                    /// <summary>
                    /// Returns, whether stiffnesses of the 2 elements are the same
                    /// </summary>
                    /// <param name="s1"></param>
                    /// <param name="s2"></param>
                    /// <returns></returns>
                    public bool Equals(Stiffness s1, Stiffness s2)
                    {
                        // Delegates to the static overload, so collections using this comparer
                        // apply the same field test as Compare.
                        return Stiffness.Equals(s1, s2);
                    }
                    /// <summary>
                    /// Gets hash code
                    /// </summary>
                    /// <param name="obj"></param>
                    /// <returns></returns>
                    public int GetHashCode(Stiffness obj)
                    {
                        // Hashing only A keeps the hash consistent with Equals, since equal
                        // records always have equal A. Records that share A but differ elsewhere
                        // land in the same bucket and are then told apart by Equals.
                        return obj.A.GetHashCode();
                    }
                }

            }//public class Stiffness
            #endregion

            #region Internal class Subsoil
            /// <summary>
            /// Class of subsoil
            /// </summary>
            public partial class Subsoil
            {
                /// <summary>
                /// Gets property
                /// </summary>
                public int ixx { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public int NONSUBS { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public int NCSS { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public int winkler_rotation_reduction { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public int reserve_int { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c1x { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c1y { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c1z { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c2x { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c2y { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c2z { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c1fi { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double c2fi { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double BETA { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double WEIGHT { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double SIGPL { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double KOEFFR { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double ecc_y { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double ecc_z { get; private set; }
                /// <summary>
                /// Gets property
                /// </summary>
                public double reserve_double { get; private set; }

                /// <summary>
                /// Private constructor
                /// </summary>
                private Subsoil()
                {

                }

                /// <summary>
                /// Public constructor
                /// </summary>
                /// <param name="component"></param>
                /// <param name="ixx"></param>
                /// <param name="rotation"></param>
                /// <param name="eccentricity"></param>
                /// <param name="winkler_rotation_reduction"></param>
                /// <exception cref="Exception"></exception>
                public Subsoil(List<Spring_base> component, int ixx, double rotation, Point_yz eccentricity, int winkler_rotation_reduction = 0)
                {
                    // Builds the subsoil record from spring components. ixx and
                    // winkler_rotation_reduction are stored as given and BETA and the eccentricity
                    // are set, then each component fills one spring constant through Direction.
                    // Constants that no component touches stay 0.
                    this.ixx = ixx;
                    this.winkler_rotation_reduction = winkler_rotation_reduction;
                    // rotation is taken in radians and BETA is stored in degrees, so a rotation of
                    // Math.PI / 2 gives a BETA of 90.
                    this.BETA = rotation * 180 / Math.PI;
                    // Without an eccentricity, both ecc_y and ecc_z stay 0.
                    if (eccentricity != null)
                    {
                        this.ecc_y = eccentricity.y;
                        this.ecc_z = eccentricity.z;
                    }
                    // A null component list throws a NullReferenceException here. Components are
                    // handled in list order, so a later component for the same direction
                    // overwrites the earlier constant.
                    for (int i = 0; i < component.Count; i++)
                    {
                        // big is the constant used for rigid springs. Direction multiplies it by
                        // 10 for y and z, giving 1.0e+12 there and 1.0e+11 for every other
                        // direction.
                        double big = 1.0e+11;
                        // The inefficacy cast is tried before the linear one. If a component
                        // matched both casts, the continue below means it is handled only as an
                        // inefficacy spring.
                        Spring_inefficacy sub_type_in = component[i] as Spring_inefficacy;
                        if (sub_type_in != null)
                        {
                            // NONSUBS records which side the spring fails on: 2 for the
                            // compression cases and 1 for the tension cases. It is one value for
                            // the whole subsoil, so the last inefficacy component processed sets
                            // it. Inefficacy types outside these four cases match no branch, so
                            // they set neither a constant nor NONSUBS.
                            switch (sub_type_in.type)
                            {
                                case sup_inefficacy_type.Ineffective_In_Compresion:
                                case sup_inefficacy_type.All_Ineffective_In_Compresion:
                                    Direction(sub_type_in.direction, sub_type_in.rigid, sub_type_in.c, big);
                                    this.NONSUBS = 2;
                                    break;
                                case sup_inefficacy_type.Ineffective_In_Tension:
                                case sup_inefficacy_type.All_Ineffective_In_Tension:
                                    Direction(sub_type_in.direction, sub_type_in.rigid, sub_type_in.c, big);
                                    this.NONSUBS = 1;
                                    break;
                            }//switch (sub_type_in.type)
                            // continue skips the linear cast once the component was recognised as
                            // an inefficacy spring, even when its type matched no case above.
                            continue;
                        }//if (sub_type_in != null)
                        Spring_linear sub_type_linear = component[i] as Spring_linear;
                        if (sub_type_linear != null)
                        {
                            // A linear spring only sets its constant and leaves NONSUBS unchanged.
                            Direction(sub_type_linear.direction, sub_type_linear.rigid, sub_type_linear.c, big);
                            continue;
                        }//if (sub_type_linear != null)
                        // Any other component type stops construction with an exception naming the
                        // type.
                        throw new Exception("Member subsoil \"" + component[i].GetType().ToString() + "\".");
                    }//for

                    // Local function that routes one constant to the property for its direction
                    // through the private setters. rigid == true selects value_rigid, while both
                    // false and null select the given constant g.
                    void Direction(direction direction, bool? rigid, double g, double value_rigid)
                    {
                        switch (direction)
                        {
                            // Direction x fills c1x, y and z fill c1y and c1z, the shear
                            // directions fill c2x, c2y and c2z, phi_x fills c1fi and phi_y fills
                            // c2fi.
                            case direction.x:
                                if (rigid == true)
                                {
                                    c1x = value_rigid;
                                }
                                else
                                {
                                    c1x = g;
                                }
                                break;
                            case direction.y:
                                if (rigid == true)
                                {
                                    // A rigid y spring gets ten times value_rigid, which is
                                    // 1.0e+12 with the big passed in by the loop. z below does the
                                    // same, while x uses value_rigid unchanged.
                                    c1y = value_rigid * 10;
                                }
                                else
                                {
                                    c1y = g;
                                }
                                break;
                            case direction.z:
                                if (rigid == true)
                                {
                                    c1z = value_rigid * 10;
                                }
                                else
                                {
                                    c1z = g;
                                }
                                break;
                            case direction.shear_x:
                                if (rigid == true)
                                {
                                    c2x = value_rigid;
                                }
                                else
                                {
                                    c2x = g;
                                }
                                break;
                            case direction.shear_y:
                                if (rigid == true)
                                {
                                    c2y = value_rigid;
                                }
                                else
                                {
                                    c2y = g;
                                }
                                break;
                            case direction.shear_z:
                                if (rigid == true)
                                {
                                    c2z = value_rigid;
                                }
                                else
                                {
                                    c2z = g;
                                }
                                break;
                            case direction.phi_x:
                                if (rigid == true)
                                {
                                    c1fi = value_rigid;
                                }
                                else
                                {
                                    c1fi = g;
                                }
                                break;
                            case direction.phi_y:
                                if (rigid == true)
                                {
                                    c2fi = value_rigid;
                                }
                                else
                                {
                                    c2fi = g;
                                }
                                break;
                            // phi_z has no property in this record, so a phi_z spring is accepted
                            // but changes nothing. Directions outside the listed cases likewise
                            // fall through without effect.
                            case direction.phi_z:
                                break;
                        }//switch (direction)
                    }//void Direction(direction direction, bool? rigid, double g, double value_rigid)
                }//public Subsoil(List<Spring_base> component, int ixx, double rotation, Point_yz eccentricity, int winkler_rotation_reduction = 0)
            }
            #endregion
        }//public class Elements_1D
        #endregion        
    }
}

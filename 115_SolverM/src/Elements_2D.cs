/*
 * Scales a surface section's stiffness coefficients and refreshes per-layer shrinkage and creep
 * parameters from a surface modification. It also writes a list of stiffness records as a binary
 * table whose start offset, record size and record count go into a header array, expands the
 * coefficients into an 8×8 matrix, and compares stiffness records. Modify changes the instance it
 * is called on, while Write and the comparison helpers only read their arguments. Compare first
 * uses Equals to detect an unchanged record, and Equals relies on ComparePhysicalProperties to
 * match the layer lists.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public partial class FilPXDS
    {
        public partial class Elements_2D
        {
            public partial class Stiffness
            {
                /// <summary>
                /// Modify current Stiffness with selected SurfaceModification
                /// </summary>
                /// <param name="mod">Modification of stiffness at element nodes or field points</param>
                /// <param name="stiff_mod">Calculate new stiffness</param>
                /// <param name="section">New section for modified stiffness</param>
                /// <param name="sections">Sections of model</param>
                /// <param name="materials">Materials of model</param>
                /// <param name="td">Time dependent calculation parameters</param>
                public void Modify(VelkaData.StructureModification.SurfaceModification mod, bool stiff_mod = true, VelkaData.SurfaceSection section = null, VelkaData.Sections sections = null, VelkaData.Materials materials = null, VelkaData.TimeDependent td = null, long? curingTime = null, double? relativeHumidity = null, double? area = null, List<VelkaData.e_drying_type> drying = null)
                {
                    // A null modification leaves the stiffness, the sections and the layers
                    // unchanged, whatever the other arguments are.
                    if (mod != null)
                    {
                        // The coefficient scaling and the rheological update below are
                        // independent, so a caller can refresh shrinkage and creep without
                        // touching the stiffness by passing stiff_mod as false.
                        if (stiff_mod)
                        {
                            // Each coefficient is multiplied in place by its own factor, for
                            // example DB11 = 1000 with k11 = 0.8 becomes 800. Repeated calls
                            // compound, so a second call with the same modification gives 640.
                            DB11 *= mod.k11;
                            DB22 *= mod.k22;
                            DB33 *= mod.k33;
                            DB44 *= mod.k44;
                            DB55 *= mod.k55;
                            DB12 *= mod.k12;
                            DB13 *= mod.k13;
                            DB23 *= mod.k23;
                            DB45 *= mod.k45;
                            // The DS terms take the factors k66, k77, k88 and the mixed k67, k68
                            // and k78, which are separate from the DB factors above.
                            DS11 *= mod.k66;
                            DS22 *= mod.k77;
                            DS33 *= mod.k88;
                            DS12 *= mod.k67;
                            DS13 *= mod.k68;
                            DS23 *= mod.k78;
                            // The z terms use mixed factors (k16, k27, k38, k17, k18, k28) that
                            // pair a DB index with a DS index.
                            z11 *= mod.k16;
                            z22 *= mod.k27;
                            z33 *= mod.k38;
                            z12 *= mod.k17;
                            z13 *= mod.k18;
                            z23 *= mod.k28;
                            // E follows the first diagonal factor and G the fourth, so for E =
                            // 30000 and k11 = 0.5 the stored E becomes 15000.
                            E *= mod.k11;
                            G *= mod.k44;
                        }
                        // The rheological part runs only when both materials and td are supplied.
                        // In that case section, sections and drying must also be non-null, or the
                        // lines below throw.
                        if (materials != null && td != null)
                        {
                            // The new section's id is one past the largest existing surface
                            // section key, for example keys {1, 4, 7} give 8. Max throws if the
                            // dictionary is empty, so at least one section must already exist.
                            section.SetId(section.id, sections.surface_sections_Ids.Keys.Max() + 1);
                            // The section is registered with the model before the layer loop
                            // modifies the layer properties.
                            sections.AddSurfaceSection(section, materials, td);
                            // Each entry pairs an integer id with the layer's physical properties.
                            // The id selects the per-macro curing time and is matched against
                            // physicalPropertyId when the rheological time is chosen.
                            var layers = physical_properties;
                            for (int i = 0; i < layers.Count; i++)
                            {
                                // A null id and an id of 0 both mean the layer has no shrinkage or
                                // creep model, and such a layer is skipped entirely.
                                int? shrinkage_id = layers[i].Item2.GetShrinkageId(td);
                                int? visco_id = layers[i].Item2.GetViscosityId();
                                // Modifikace uschnuti a creepu
                                if ((shrinkage_id != null && shrinkage_id != 0) || (visco_id != null && visco_id != 0))
                                {
                                    // The drying list is indexed by layer position, so it needs an
                                    // entry for every layer index that reaches this point. The
                                    // enum goes through int before being stored as a double.
                                    double d = (int)drying[i];
                                    // A curing time defined in the modification for this layer's
                                    // id overrides the curingTime argument. DC bundles it with the
                                    // humidity, area and drying value used by both updates below.
                                    var temporary_curingTime = mod.GetCuringTime(VelkaData.StructureModification.e_curingTimeTyp.macro, macro_elem_id: layers[i].Item1);
                                    (long? curingTime, double? relativeHumidity, double? area, double drying) DC = ((temporary_curingTime != null) ? temporary_curingTime : curingTime, relativeHumidity, area, d);

                                    // With more than one rheological time entry, the one whose
                                    // physicalPropertyId equals the layer id is used. With exactly
                                    // one, it applies to every layer. First throws if the list is
                                    // empty.
                                    long mP = mod.rheological_time.Count() > 1 ? mod.rheological_time.FirstOrDefault(x => x.physicalPropertyId == layers[i].Item1).mp : mod.rheological_time.First().mp;

                                    // modifikace uschnuti
                                    if (shrinkage_id != null && shrinkage_id != 0)
                                    {
                                        (VelkaData.TimeDependent td, long mP, double relativeHumidity, double temp, double area, (VelkaData.Material.e_cementClass Class, double h, double rho, double E, bool concrete))? concreteParameters = null;
                                        // Concrete data is passed only when the layer's material
                                        // defines it, and otherwise the shrinkage update receives
                                        // null. DC.area.Value throws if no area was given.
                                        if (td != null && layers[i].Item2.GetMaterial(materials).concrete != null)
                                            concreteParameters = (td, DC.curingTime.GetValueOrDefault(), DC.relativeHumidity.GetValueOrDefault(), DC.area.Value, d, layers[i].Item2.GetMaterial(materials).concrete.Value);

                                        // mod.global_rheological_time must have a value here. The
                                        // recomputed shrinkage parameters are stored back on the
                                        // layer through SetShrinkage.
                                        layers[i].Item2.SetShrinkage(materials.materialShrinkageParameters.Modify(mod.global_rheological_time.Value, Convert.ToInt64(mP), (int)shrinkage_id, false, concreteParameters, true));
                                    }
                                    // modifikace creepu
                                    if (visco_id != null && visco_id != 0)
                                    {
                                        // The creep branch looks up the layer's viscosity
                                        // parameters by the same id that the Modify call below
                                        // receives.
                                        VelkaData.Material_visco_parameter matVisco = materials.materialViscoParameters.GetMaterialViscoParameterById((int)visco_id);
                                        (VelkaData.TimeDependent td, double relativeHumidity, double temp, double area, (VelkaData.Material.e_cementClass Class, double h, double rho, double E, bool concrete), double E)? concreteParameters = null;

                                        // A single-layer section uses its own E, which already
                                        // includes the k11 scaling when stiff_mod is true. With E
                                        // = 30000 and k11 = 0.5, the creep update sees 15000.
                                        double layer_E = E;
                                        // A layered section replaces that value with the modulus
                                        // read from the layer's own material, so the section-level
                                        // scaling does not reach it.
                                        if (physical_properties.Count > 1)
                                            layers[i].Item2.GetMaterial(materials).TryGetMaterialParametres(out layer_E, out _, out _, out _, out _, out _);

                                        // Creep is recomputed only for concrete materials, and a
                                        // non-concrete layer with a viscosity id keeps its
                                        // existing viscosity.
                                        if (td != null && layers[i].Item2.GetMaterial(materials).concrete != null)
                                        {
                                            // The casts of relativeHumidity and area throw if
                                            // either argument was null.
                                            concreteParameters = (td, (double)DC.relativeHumidity, (double)DC.area, d, layers[i].Item2.GetMaterial(materials).concrete.Value, layer_E);

                                            // The last argument of the viscosity Modify call is
                                            // passed as the fixed value 0 for every layer.
                                            layers[i].Item2.SetViscosity(materials.materialViscoParameters.Modify(mP, (int)visco_id, concreteParameters.Value, 0));
                                        }
                                    }
                                }
                            }
                            // The updated layer list is assigned back to physical_properties once
                            // every layer has been processed.
                            physical_properties = layers;
                        }
                    }
                }

                /// <summary>
                /// Stores the height value for the element's own load. No other member shown here
                /// reads it, and Equals does not compare it.
                /// </summary>
                public void SetH_own_load(double H_own_load) => this.H_own_load = H_own_load;

                /// <summary>
                /// Writes one fixed-size record per stiffness, with the layout chosen by
                /// model_type. The header entries are set only when at least one record was
                /// written. A null or empty list writes nothing and leaves header_array untouched.
                /// </summary>
                public static void Write(BinaryWriter br, ref int[] header_array, List<Stiffness> stiffness, VelkaData.model_type model_type)
                {
                    // The stream position before the first record becomes the table offset stored
                    // in the header, so the caller must place the writer where the table is meant
                    // to start.
                    long first_pos = br.BaseStream.Position;
                    // count is 0 for a null list, and the guard below also stops an empty list
                    // from touching the header.
                    int count = stiffness?.Count ?? 0;
                    // byte_count stays 0 unless a record is written, and after the loop it holds
                    // the record size of the single model type used for the whole list.
                    int byte_count = 0;
                    if (stiffness != null && stiffness.Count > 0)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            // model_type is the same on every pass, so every record in the table
                            // shares one layout and one size.
                            switch (model_type)
                            {
                                case VelkaData.model_type.PLATE:
                                    // 168 matches four integer fields of 4 bytes each followed by
                                    // nineteen 8-byte values (16 + 19 × 8) if the field types have
                                    // those sizes. Any write added to or removed from this case
                                    // must change this number to match.
                                    byte_count = 168;
                                    br.Write(stiffness[i].NONSTIFF);
                                    br.Write(stiffness[i].NCSS);
                                    br.Write(stiffness[i].RVE);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].H);
                                    br.Write(stiffness[i].DB11);
                                    br.Write(stiffness[i].DB22);
                                    br.Write(stiffness[i].DB33);
                                    br.Write(stiffness[i].DB44);
                                    br.Write(stiffness[i].DB55);
                                    br.Write(stiffness[i].DB12);
                                    br.Write(stiffness[i].DB13);
                                    br.Write(stiffness[i].DB23);
                                    br.Write(stiffness[i].DB45);
                                    br.Write(stiffness[i].Alfa12);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].HRVE);
                                    // reserve_double is written twice to fill the two reserved
                                    // slots of this layout.
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                case VelkaData.model_type.WALL_XY:
                                    // Under the same field sizes, 16 + 17 × 8 = 152. This is the
                                    // only layout that carries wall_sigma_1 and wall_sigma_2.
                                    byte_count = 152;
                                    br.Write(stiffness[i].NONSTIFF);
                                    br.Write(stiffness[i].NCSS);
                                    br.Write(stiffness[i].RVE);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].H);
                                    br.Write(stiffness[i].DS11);
                                    br.Write(stiffness[i].DS22);
                                    br.Write(stiffness[i].DS33);
                                    br.Write(stiffness[i].DS12);
                                    br.Write(stiffness[i].DS13);
                                    br.Write(stiffness[i].DS23);
                                    br.Write(stiffness[i].Alfa12);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].HRVE);
                                    br.Write(stiffness[i].wall_sigma_1);
                                    br.Write(stiffness[i].wall_sigma_2);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                // SHELL and WARPING share the widest layout, with all the DB, DS
                                // and z terms.
                                case VelkaData.model_type.SHELL:
                                case VelkaData.model_type.WARPING:
                                    // 16 + 32 × 8 = 272, counting H, nine DB terms, six DS terms,
                                    // six z terms, seven material values and three reserved slots.
                                    byte_count = 272;
                                    br.Write(stiffness[i].NONSTIFF);
                                    br.Write(stiffness[i].NCSS);
                                    br.Write(stiffness[i].RVE);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].H);
                                    br.Write(stiffness[i].DB11);
                                    br.Write(stiffness[i].DB22);
                                    br.Write(stiffness[i].DB33);
                                    br.Write(stiffness[i].DB44);
                                    br.Write(stiffness[i].DB55);
                                    br.Write(stiffness[i].DB12);
                                    br.Write(stiffness[i].DB13);
                                    br.Write(stiffness[i].DB23);
                                    br.Write(stiffness[i].DB45);
                                    br.Write(stiffness[i].DS11);
                                    br.Write(stiffness[i].DS22);
                                    br.Write(stiffness[i].DS33);
                                    br.Write(stiffness[i].DS12);
                                    br.Write(stiffness[i].DS13);
                                    br.Write(stiffness[i].DS23);
                                    br.Write(stiffness[i].z11);
                                    br.Write(stiffness[i].z22);
                                    br.Write(stiffness[i].z33);
                                    br.Write(stiffness[i].z12);
                                    br.Write(stiffness[i].z13);
                                    br.Write(stiffness[i].z23);
                                    br.Write(stiffness[i].Alfa12);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].HRVE);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    br.Write(stiffness[i].reserve_double);
                                    break;
                                case VelkaData.model_type.MEMBRANE:
                                    // 16 + 14 × 8 = 128. This layout has no reserved slots at its
                                    // end.
                                    byte_count = 128;
                                    br.Write(stiffness[i].NONSTIFF);
                                    br.Write(stiffness[i].NCSS);
                                    br.Write(stiffness[i].RVE);
                                    br.Write(stiffness[i].reserve_int);
                                    br.Write(stiffness[i].H);
                                    br.Write(stiffness[i].DS11);
                                    br.Write(stiffness[i].DS22);
                                    br.Write(stiffness[i].DS33);
                                    br.Write(stiffness[i].DS12);
                                    br.Write(stiffness[i].DS13);
                                    br.Write(stiffness[i].DS23);
                                    br.Write(stiffness[i].Alfa12);
                                    br.Write(stiffness[i].E);
                                    br.Write(stiffness[i].Mi);
                                    br.Write(stiffness[i].G);
                                    br.Write(stiffness[i].AlfaT);
                                    br.Write(stiffness[i].T);
                                    br.Write(stiffness[i].HRVE);
                                    break;
                                default:
                                    // Because model_type is fixed, an unsupported type throws on
                                    // the first record, before any bytes are written.
                                    throw new Exception("Unknown model type:\"" + model_type.ToString() + "\".");
                            }

                        }


                        // The enum's hash code is used as the integer index into header_array for
                        // each header field.
                        header_array[FilPXDS.Header.e_ix.PX_2D_TUH_BYTE.GetHashCode()] = byte_count;
                        // The checked cast throws an OverflowException if the table starts beyond
                        // int.MaxValue, instead of storing a truncated offset.
                        header_array[FilPXDS.Header.e_ix.PX_2D_TUH_TAB.GetHashCode()] = checked((int)first_pos);

                        // The record count completes the header entry, so a reader can locate the
                        // table from the offset, the record size and the count.
                        header_array[FilPXDS.Header.e_ix.PX_2D_TUH_POC.GetHashCode()] = count;
                    }
                }

                /// <summary>
                /// Builds a row-major 8×8 symmetric array in which element (r, c) sits at index
                /// r*8+c. Rows and columns 0–2 hold the DB11–DB33 block, 3–4 hold DB44, DB45 and
                /// DB55, and 5–7 hold the DS block. The z terms couple block 0–2 with block 5–7, so
                /// for example both index 5 and index 40 hold z11. All other entries are 0.
                /// </summary>
                public static double[] CreateFullMatrixFromStiffness(Stiffness s) =>
                   new double[64] {
                        s.DB11, s.DB12, s.DB13, 0, 0, s.z11, s.z12, s.z13,
                        s.DB12, s.DB22, s.DB23, 0, 0, s.z12, s.z22, s.z23,
                        s.DB13, s.DB23, s.DB33, 0, 0, s.z13, s.z23, s.z33,
                        0     , 0     , 0     , s.DB44, s.DB45, 0        , 0        , 0        ,
                        0     , 0     , 0     , s.DB45, s.DB55, 0        , 0        , 0        ,
                        s.z11 , s.z12 , s.z13 , 0     , 0     , s.DS11   , s.DS12   , s.DS13   ,
                        s.z12 , s.z22 , s.z23 , 0     , 0     , s.DS12   , s.DS22   , s.DS23   ,
                        s.z13 , s.z23 , s.z33 , 0     , 0     , s.DS13   , s.DS23   , s.DS33   ,
                   };

                /// <summary>
                /// Comparing stiffness and setting flags for partial matrix decomposition
                /// </summary>
                /// <param name="s_old">Old stiffness</param>
                /// <param name="s_new">New stiffness</param>
                public static e_stiff_change Compare(Stiffness s_old, Stiffness s_new)
                {
                    // The default is none, which is also returned when both records are equal
                    // field by field.
                    e_stiff_change change = e_stiff_change.none;

                    // The full field comparison, including the layer lists, serves as a fast path
                    // that skips the per-coefficient checks.
                    if (Equals(s_old, s_new))
                    {
                        change = e_stiff_change.none;
                    }
                    else
                    {
                        // plne porovnani
                        change = FilPXDS.Compare(s_old.G, s_new.G);
                        // Coefficients are checked one at a time, and the first comparison that
                        // reports something other than none decides the result. Fields outside
                        // this chain, such as H, Mi, T or the layer lists, can make Equals false
                        // yet leave the result none.
                        if (change == e_stiff_change.none)
                        {
                            change = FilPXDS.Compare(s_old.G, s_new.G);
                            if (change == e_stiff_change.none)
                            {
                                change = FilPXDS.Compare(s_old.DB11, s_new.DB11);
                                if (change == e_stiff_change.none)
                                {
                                    change = FilPXDS.Compare(s_old.DB22, s_new.DB22);
                                    if (change == e_stiff_change.none)
                                    {
                                        change = FilPXDS.Compare(s_old.DB33, s_new.DB33);
                                        if (change == e_stiff_change.none)
                                        {
                                            change = FilPXDS.Compare(s_old.DB44, s_new.DB44);
                                            if (change == e_stiff_change.none)
                                            {
                                                change = FilPXDS.Compare(s_old.DB55, s_new.DB55);
                                                if (change == e_stiff_change.none)
                                                {
                                                    change = FilPXDS.Compare(s_old.DB12, s_new.DB12);
                                                    if (change == e_stiff_change.none)
                                                    {
                                                        change = FilPXDS.Compare(s_old.DB13, s_new.DB13);
                                                        if (change == e_stiff_change.none)
                                                        {
                                                            change = FilPXDS.Compare(s_old.DB23, s_new.DB23);
                                                            if (change == e_stiff_change.none)
                                                            {
                                                                change = FilPXDS.Compare(s_old.DB45, s_new.DB45);
                                                                if (change == e_stiff_change.none)
                                                                {
                                                                    change = FilPXDS.Compare(s_old.DS11, s_new.DS11);
                                                                    if (change == e_stiff_change.none)
                                                                    {
                                                                        change = FilPXDS.Compare(s_old.DS22, s_new.DS22);
                                                                        if (change == e_stiff_change.none)
                                                                        {
                                                                            change = FilPXDS.Compare(s_old.DS33, s_new.DS33);
                                                                            if (change == e_stiff_change.none)
                                                                            {
                                                                                change = FilPXDS.Compare(s_old.DS12, s_new.DS12);
                                                                                if (change == e_stiff_change.none)
                                                                                {
                                                                                    change = FilPXDS.Compare(s_old.DS13, s_new.DS13);
                                                                                    if (change == e_stiff_change.none)
                                                                                    {
                                                                                        change = FilPXDS.Compare(s_old.DS23, s_new.DS23);
                                                                                        if (change == e_stiff_change.none)
                                                                                        {
                                                                                            change = FilPXDS.Compare(s_old.z11, s_new.z11);
                                                                                            if (change == e_stiff_change.none)
                                                                                            {
                                                                                                change = FilPXDS.Compare(s_old.z22, s_new.z22);
                                                                                                if (change == e_stiff_change.none)
                                                                                                {
                                                                                                    change = FilPXDS.Compare(s_old.z33, s_new.z33);
                                                                                                    if (change == e_stiff_change.none)
                                                                                                    {
                                                                                                        change = FilPXDS.Compare(s_old.z12, s_new.z12);
                                                                                                        if (change == e_stiff_change.none)
                                                                                                        {
                                                                                                            change = FilPXDS.Compare(s_old.z13, s_new.z13);
                                                                                                            if (change == e_stiff_change.none)
                                                                                                            {
                                                                                                                change = FilPXDS.Compare(s_old.z23, s_new.z23);
                                                                                                                if (change == e_stiff_change.none)
                                                                                                                {
                                                                                                                    // E is compared only after every matrix coefficient
                                                                                                                    // has matched.
                                                                                                                    change = FilPXDS.Compare(s_old.E, s_new.E);
                                                                                                                    if (change == e_stiff_change.none)
                                                                                                                    {
                                                                                                                        change = FilPXDS.Compare(s_old.G, s_new.G);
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

                    // The value returned is whatever the first differing field produced, or none
                    // if no compared field differs.
                    return change;
                }

                /// <summary>
                /// Matches two layer lists position by position. The order therefore matters, and
                /// the same layers in a different order compare as unequal. Both lists must be
                /// non-null.
                /// </summary>
                public static bool ComparePhysicalProperties(List<(int, VelkaData.Sections.PhysicalProperties)> physical_properties_1, List<(int, VelkaData.Sections.PhysicalProperties)> physical_properties_2)
                {
                    // Lists of different length are unequal at once, and two empty lists compare
                    // as equal because All over an empty sequence is true.
                    if (physical_properties_1.Count == physical_properties_2.Count)
                    {
                        return physical_properties_1.Zip(physical_properties_2, (a, b) =>
                        {
                            // A pair matches when the integer id, the material id and the
                            // viscosity id are all equal. Shrinkage ids are not compared.
                            if (a.Item1 == b.Item1 &&
                            a.Item2.GetMaterialId() == b.Item2.GetMaterialId() &&
                            a.Item2.GetViscosityId() == b.Item2.GetViscosityId() &&
                            a.Item2.GetViscosityId() == b.Item2.GetViscosityId())
                                return true;
                            else
                                return false;
                        }).All(x => x);
                    }
                    else return false;
                }

                /// <summary>
                /// Compares the two records field by field with double.Equals, so NaN matches NaN
                /// and 0.0 matches -0.0. NCSS_s is included even though Write never outputs it.
                /// RVE, HRVE, the reserved fields and H_own_load are not compared. The layer lists
                /// are compared last, and both records must be non-null.
                /// </summary>
                public static bool Equals(Stiffness s1, Stiffness s2) =>
                    s1.NONSTIFF.Equals(s2.NONSTIFF) &&
                    s1.NCSS.Equals(s2.NCSS) &&
                    s1.NCSS_s.Equals(s2.NCSS_s) &&
                    s1.H.Equals(s2.H) &&
                    s1.DB11.Equals(s2.DB11) &&
                    s1.DB22.Equals(s2.DB22) &&
                    s1.DB33.Equals(s2.DB33) &&
                    s1.DB44.Equals(s2.DB44) &&
                    s1.DB55.Equals(s2.DB55) &&
                    s1.DB12.Equals(s2.DB12) &&
                    s1.DB13.Equals(s2.DB13) &&
                    s1.DB23.Equals(s2.DB23) &&
                    s1.DB45.Equals(s2.DB45) &&
                    s1.DS11.Equals(s2.DS11) &&
                    s1.DS22.Equals(s2.DS22) &&
                    s1.DS33.Equals(s2.DS33) &&
                    s1.DS12.Equals(s2.DS12) &&
                    s1.DS13.Equals(s2.DS13) &&
                    s1.DS23.Equals(s2.DS23) &&
                    s1.z11.Equals(s2.z11) &&
                    s1.z22.Equals(s2.z22) &&
                    s1.z33.Equals(s2.z33) &&
                    s1.z12.Equals(s2.z12) &&
                    s1.z13.Equals(s2.z13) &&
                    s1.z23.Equals(s2.z23) &&
                    s1.Alfa12.Equals(s2.Alfa12) &&
                    s1.E.Equals(s2.E) &&
                    s1.Mi.Equals(s2.Mi) &&
                    s1.G.Equals(s2.G) &&
                    s1.AlfaT.Equals(s2.AlfaT) &&
                    s1.T.Equals(s2.T) &&
                    s1.wall_sigma_1.Equals(s2.wall_sigma_1) &&
                    s1.wall_sigma_2.Equals(s2.wall_sigma_2) &&
                    ComparePhysicalProperties(s1.physical_properties, s2.physical_properties);
            }
        }
    }
}

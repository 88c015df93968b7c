using Newtonsoft.Json;
using Serilog;
using static SolverMc.Functions;
using static SolverMi.XML;
using System;
using System.Collections.Generic;
using System.Linq;
using static SolverM.VelkaData.Loads;
using static SolverM.VelkaData.MovingLoads;
using static SolverM.VelkaData.MovingLoads.MovingLoadSequence;
using static SolverM.VelkaData.StaticalLoadsAE;
using static SolverM.VelkaData.StaticalLoadsELF_IRS;

namespace SolverM
{
    /// <summary>
    /// Class containing data for model input data and model results reading from Velka.
    /// </summary>
    public partial class VelkaData
    {
        #region Loads

        /// <summary>
        /// Class used to store loads from Velka.
        /// </summary>
        public partial class Loads
        {
            #region Loads - constructors

            /// <summary>
            /// INTERNAL USE ONLY. Set the load's id.
            /// </summary>
            public void SetId(int id)
            {
                this.id = id;
            }

            /// <summary>
            /// INTERNAL USE ONLY. Set load's id and internal ix value.
            /// </summary>
            public void SetIdIx(int id, int ix)
            {
                this.id = id;
                this.ix = ix;
            }


            #endregion Loads - constructors

            #region Loads - loads deactivation modification

            /// <summary>
            /// INTERNAL USE ONLY. Apply deactivation of entities modification.
            /// </summary>
            public void ApplyDeactivation(StructureModification.DeactivationModification deactivation)
            {
                if (deactivation is not null)
                {
                    int nodeCount = deactivation.Nodes.Count;
                    int memberCount = deactivation.Members.Count;
                    int surfaceCount = deactivation.Surfaces.Count;
                    int solidCount = deactivation.Solids.Count;
                    // Entity pruning runs only when at least one node, member, surface or solid is
                    // switched off; the load-id removal below runs either way.
                    if (nodeCount + memberCount + surfaceCount + solidCount > 0)
                        foreach (var item in lc)
                        {
                            #region StructuralEntities - text values

                            #region OwnLoad
                            // Walks backwards so RemoveAt does not shift the entries still to be
                            // visited; every per-entity loop below relies on the same order.
                            for (int i = item.own_load.Count - 1; i >= 0; i--)
                            {
                                if (item.own_load[i].selected_entities_only is not null)
                                {
                                    item.own_load[i].selected_entities_only.Modify(deactivation);
                                    // An own load restricted to selected entities is dropped once
                                    // every member, surface and solid in its selection has been
                                    // deactivated, so it never falls back to acting on the whole
                                    // structure.
                                    if (item.own_load[i].selected_entities_only.members.Count + item.own_load[i].selected_entities_only.surfaces.Count + item.own_load[i].selected_entities_only.solids.Count < 1)
                                        item.own_load.RemoveAt(i);
                                }
                            }
                            #endregion OwnLoad

                            // Each entity kind is pruned only when that kind has deactivated
                            // entries, so load cases are not scanned for nothing.
                            if (nodeCount > 0)
                                #region NodalLoad
                                for (int i = item.nodal_load.Count - 1; i >= 0; i--)
                                {
                                    item.nodal_load[i].DeleteNodes(deactivation.Nodes);
                                    if (item.nodal_load[i].node.Count <= 0)
                                        item.nodal_load.RemoveAt(i);
                                }
                            #endregion NodalLoad

                            if (memberCount > 0)
                                #region MemberLoad
                                for (int i = item.member_load.Count - 1; i >= 0; i--)
                                {
                                    item.member_load[i].DeleteMembers( deactivation.Members);
                                    // A member load counts as empty only when both its member
                                    // references and its member list references are gone.
                                    if (item.member_load[i].member.Count + item.member_load[i].member_list.Count <= 0)
                                        item.member_load.RemoveAt(i);
                                }
                            #endregion MemberLoad 

                            if (surfaceCount > 0)
                                #region SurfaceLoad
                                for (int i = item.surface_load.Count - 1; i >= 0; i--)
                                {
                                    item.surface_load[i].DeleteSurfaces( deactivation.Surfaces);
                                    if ((item.surface_load[i].surface.Count + item.surface_load[i].surface_list.Count) <= 0)
                                        item.surface_load.RemoveAt(i);
                                }
                            #endregion SurfaceLoad

                            if (solidCount > 0)
                                #region SolidLoad
                                for (int i = item.solid_load.Count - 1; i >= 0; i--)
                                {
                                    item.solid_load[i].DeleteSolids(deactivation.Solids);
                                    if ((item.solid_load[i].solid.Count + item.solid_load[i].solid_list.Count) <= 0)
                                        item.solid_load.RemoveAt(i);
                                } 
                            #endregion SolidLoad 

                            #endregion StructuralEntities - text values
                        }

                    // Skipped when the load list is null or every entry reports IsEmpty, so no
                    // load case is scanned when nothing is to be removed.
                    if (deactivation.Loads?.Any(x => !x.IsEmpty()) == true)
                        foreach (var item in deactivation.Loads)
                        {
                            foreach (var temp in lc)
                            {
                                // An empty specific_lc means the removal applies to every load
                                // case; otherwise only load cases whose id is listed are touched.
                                if (item.specific_lc.Count > 0 && !item.specific_lc.Contains(temp.id))
                                    continue;

                                // The null-conditional test treats a null id list like an empty
                                // one, so that load kind is left untouched.
                                if (item.nodal_load?.Count > 0)
                                    temp.nodal_load.RemoveAll(x => item.nodal_load.Contains(x.id));
                                if (item.member_load?.Count > 0)
                                    temp.member_load.RemoveAll(x => item.member_load.Contains(x.id));
                                if (item.line_load?.Count > 0)
                                    temp.line_load.RemoveAll(x => item.line_load.Contains(x.id));
                                if (item.surface_load?.Count > 0)
                                    temp.surface_load.RemoveAll(x => item.surface_load.Contains(x.id));
                                if (item.free_load?.Count > 0)
                                    temp.free_load.RemoveAll(x => item.free_load.Contains(x.id));
                                if (item.solid_load?.Count > 0)
                                    temp.solid_load.RemoveAll(x => item.solid_load.Contains(x.id));
                            }
                        }
                    // Every load case is re-initialised after pruning, even one nothing was
                    // removed from, so internal state stays in step with the shortened lists.
                    foreach (var item in lc)
                        item.InternalInicialization();
                }
            }

            #endregion Loads - loads deactivation modification

            #region Loads - loads deletion (only) 

            /// <summary>
            /// INTERNAL USE ONLY. Delete all loads except the temperature loads.
            /// </summary>
            public void DeleteAllLoadsButTemperature(StructureModification.TemperatureLoadModification m)
            {
                #region Internal init variables

                #region Result
                imperfectionCases.Clear();
                imperfectionCase = default;
                impIds.Clear();
                additionalGeostaticStress = false;
                #endregion Result
                #endregion Internal init variables

                // Walks backwards because DeleteLc removes from lc and lc_factor, and removing
                // from the front would shift entries not yet visited.
                for (int i = lc.Count - 1; i >= 0; i--)
                {
                    // Thermal load cases are kept but stripped down to their temperature loads;
                    // all other load cases are removed entirely.
                    if (lc[i].isThermalLoad)
                        lc[i].DeleteAllButTemperatureLoad();
                    else
                        DeleteLc(lc[i].id);
                }
            }

            /// <summary>
            /// INTERNAL USE ONLY. Delete load case with id = <paramref name="lc_id"/>.
            /// </summary>
            private void DeleteLc(int lc_id)
            {
                // An id not in lcIds is ignored. lc and lc_factor share the same index, so both
                // are removed together to stay aligned.
                if (lcIds.TryGetValue(lc_id, out int lcIx))
                {
                    lc.RemoveAt(lcIx);
                    lc_factor.RemoveAt(lcIx);
                    // The id is removed from lcIds, and indices stored for later load cases are
                    // shifted down by one so they match the shortened lists.
                    lcIds.Remove(lc_id);
                    foreach (var key in lcIds.Keys.ToList())
                        if (lcIds[key] > lcIx)
                            lcIds[key]--;
                }
            }

            #endregion Loads - loads deletion (only) 

            #region Id

            /// <summary>
            /// INTERNAL USE ONLY. Find load case index by load case <paramref name="i"/>.
            /// </summary>
            public int IdToIxLc(int i)
            {
                // Throws for an unknown id rather than returning a sentinel, so every caller gets
                // a valid index or an exception.
                if (lcIds.TryGetValue(i, out int r))
                {
                    return r;
                }
                else
                {
                    throw new Exception("Load Case ID=\"" + i + "\" was not found!");
                }
            }

            /// <summary>
            /// INTERNAL USE ONLY. Find imperfection case index by imperfection <paramref name="i"/>.
            /// </summary>
            private int IdToIxImp(int i)
            {
                if (impIds.TryGetValue(i, out int r))
                {
                    return r;
                }
                else
                {
                    throw new Exception("Imperfection Case ID=\"" + i + "\" was not found!");
                }
            }

            /// <summary>
            /// INTERNAL USE ONLY. Find load case by load case <paramref name="i"/> id.
            /// </summary>
            public LoadCase GetLoadCaseById(int i)
            {
                return lc[IdToIxLc(i)];
            }

            /// <summary>
            /// INTERNAL USE ONLY. Find load case by imperfection case <paramref name="i"/> id.
            /// </summary>
            public ImperfectionCase GetImperfection(int i)
            {
                return imperfectionCases[IdToIxImp(i)];
            }
            #endregion Id

            #region Mass to load convertions

            /// <summary>
            /// Convert mass direction to load direction.
            /// </summary>
            public direction Convert_mass_to_load_direction(int value)
            {
                // Anything outside 0 to 2 maps to direction.all. Example: 1 maps to y, and 5 maps
                // to all.
                direction d = direction.all;
                switch (value)
                {
                    case 0:
                        d = direction.x;
                        break;
                    case 1:
                        d = direction.y;
                        break;
                    case 2:
                        d = direction.z;
                        break;
                }
                return d;
            }

            #endregion Mass to load convertions

            /// <summary>
            /// Type of Loads.
            /// </summary>
            public enum e_type
            {
                none,
                SectionLoads,
                StaticalLoads,
                AccelerogramLoads,
                MassLoads,
                /// <summary>
                /// Used only for eigenfrequency static analysis.
                /// </summary>
                GeneralInputTable,
                StaticalLoadsELF,
                StaticalLoadsAE,
                MovingLoads
            }
        }

        #region SubTypes of Loads

        #region StaticalLoads

        /// <summary>
        /// Type of statical loads.
        /// </summary>
        [Serializable]
        public class StaticalLoads : Loads
        {
            #region StaticalLoads - constructors

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public StaticalLoads() : base(e_type.StaticalLoads) { }
            /// <summary>
            /// INTERNAL USE ONLY. Load type loads constructor for inhertance.
            /// </summary>
            /// <param name="typ">Input: StaticalLoads subtype</param>
            public StaticalLoads(e_type typ) : base(typ)
            {
            }
            /// <summary>
            /// INTERNAL USE ONLY. Create a load's type. StaticalLoads.
            /// </summary>
            public StaticalLoads(List<Tuple<int, double>> load_case, //(lc id, factor)
                                                                    List<int> load_combination,
                                                                    int? imperfection_case,
                                                                    VelkaData VD,
                                                                    double multiplier,
                                                                    double[] massConversion = null,
                                                                    LoadCase manualLc = null,
                                                                    e_type typ = e_type.StaticalLoads,
                                                                    List<int?> loadCaseDiagrams = null,
                                                                    List<int?> loadCombinationDiagrams = null
                ) :
                base(typ, load_case, load_combination, imperfection_case, VD, multiplier, manualLc,
                    loadCaseDiagrams, loadCombinationDiagrams
                    )
            {
                // Held per direction; the property comment says it applies only when masses are
                // not taken from loads.
                this.massConversion = massConversion;
            }

            #endregion StaticalLoads - constructors

            #region StaticalLoads - mass (not used for mass analysis!)

            /// <summary>
            /// All non 0 loads in direction of gravity acceleration are multiplied by this value.
            /// Used only if mass setting is not set as 'MassesFromLoads'.
            /// </summary>
            public double[] massConversion { get; private set; }

            #endregion StaticalLoads - mass (not used for mass analysis!)
        }

        /// <summary>
        /// Type of statical loads for accelerogram (time history) analysis.
        /// </summary>
        [Serializable]
        public class AccelerogramLoads : Loads
        {
            #region AccelerogramLoads - properties

            /// <summary>
            /// INTERNAL USE ONLY
            /// </summary>
            public int accelerogram { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY
            /// </summary>
            public double z_rotation { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY
            /// </summary>
            public double ax_multiplier { get; private set; }


            /// <summary>
            /// INTERNAL USE ONLY
            /// </summary>
            public double ay_multiplier { get; private set; }


            /// <summary>
            /// INTERNAL USE ONLY
            /// </summary>
            public double az_multiplier { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY
            /// </summary>
            public application apply_as { get; private set; }

            #endregion AccelerogramLoads - properties

            #region AccelerogramLoads - constructors

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public static application ConvertApplication(accelerogram_application a)
            {
                application ret;

                switch (a)
                {
                    case accelerogram_application.FORCES:
                        ret = application.Forces;
                        break;
                    case accelerogram_application.DISPLACEMENTS:
                        ret = application.Displacements;
                        break;
                    default:
                        throw new Exception("Unknown accelerogram_application type: " + a.ToString() + "!");
                }

                return ret;
            }

            /// <summary>
            /// INTERNAL USE ONLY. Create AccelerogramLoads load type.
            /// </summary>
            public AccelerogramLoads(int accelerogram,
                application apply_as,
                double? z_rotation = 0d,
                double? ax_multiplier = 1d,
                double? ay_multiplier = 1d,
                double? az_multiplier = 1d
                    ) : base(e_type.AccelerogramLoads)
            {
                this.accelerogram = accelerogram;
                this.apply_as = apply_as;
                // A null argument means the same as omitting it: no z rotation (0) and unit
                // multipliers (1) on each axis.
                if (z_rotation.HasValue)
                    this.z_rotation = z_rotation.Value;
                else
                    this.z_rotation = 0;

                if (ax_multiplier.HasValue)
                    this.ax_multiplier = ax_multiplier.Value;
                else
                    this.ax_multiplier = 1;

                if (ay_multiplier.HasValue)
                    this.ay_multiplier = ay_multiplier.Value;
                else
                    this.ay_multiplier = 1;

                if (az_multiplier.HasValue)
                    this.az_multiplier = az_multiplier.Value;
                else
                    this.az_multiplier = 1;
            }
            #endregion AccelerogramLoads - constructors

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public enum application
            {
                Forces,
                Displacements
            }
        }

        /// <summary>
        /// Type of statical time history loads.
        /// </summary>
        [Serializable]
        public class TimeLoads : StaticalLoads
        {
            #region TimeLoads - properties

            /// <summary>
            /// Section 'consideration_of_force'.
            /// </summary>
            [Serializable]
            public struct ConsiderationOfForce
            {
                #region ConsiderationOfForce - properties

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public int analysis_ref { get; private set; }

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public List<(direction specific_direction, int shape)> data { get; private set; }


                #endregion ConsiderationOfForce - properties

                #region ConsiderationOfForce - constructors

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public ConsiderationOfForce(int analysis_ref,
                    List<(direction specific_direction, int shape)> data
                    )
                {
                    this.analysis_ref = analysis_ref;
                    this.data = data;
                }

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public static List<(direction specific_direction, int shape)> ConvertData(consideration_of_force_base cof)
                {
                    List<(direction specific_direction, int shape)> ret = null;
                    // Directions and shapes are paired by index, so a count mismatch is rejected
                    // before anything is built.
                    if (cof.specific_directions.Length != cof.shapes.Length)
                        throw new Exception("Wrong data for consideration_of_force in number specific_directions and shapes.");

                    int len = cof.specific_directions.Length;
                    ret = new List<(direction specific_direction, int shape)>(len);
                    for (int i = 0; i < len; i++)
                    {
                        (direction specific_direction, int shape) temp = (ConvertDirection(cof.specific_directions[i]), cof.shapes[i]);
                        ret.Add(temp);
                    }

                    return ret;
                }
                #endregion ConsiderationOfForce - constructors
            }
            #endregion TimeLoads - properties

            #region TimeLoads - constructors

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public TimeLoads(List<Tuple<int, double>> load_case, //(lc id, factor)
                                                        List<int> load_combination,
                                                        int? imperfection_case,
                                                        VelkaData VD,
                                                        double multiplier,
                                                        double[] massConversion,
                                                        int time_diagram,
                                                        double? time_shift,
                                                        double? phase_shift = null,
                                                        ConsiderationOfForce? consideration_of_force = null) : base(load_case, load_combination, imperfection_case, VD, multiplier, massConversion)
            {
                this.time_diagram = time_diagram;
                this.time_shift = time_shift;
                this.phase_shift = phase_shift;
                this.consideration_of_force = consideration_of_force;
            }

            #endregion TimeLoads - constructors

            #region TimeLoads - properties

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public int time_diagram { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public double? time_shift { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public double? phase_shift { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public ConsiderationOfForce? consideration_of_force { get; private set; }

            #endregion TimeLoads - properties

        }

        /// <summary>
        /// Type of mass loads. For calculating consistent masses.
        /// </summary>
        [Serializable]
        public class MassLoads : Loads
        {
            #region MassLoads - constructors

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public MassLoads(List<OwnLoad> own_load
                ) : base(own_load, e_type.MassLoads)
            {
                // Mass taken from own load converts all loads to mass.
                massConversion = load_mass_conversion.AllLoadsToMass;
            }

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public MassLoads(List<Tuple<int, double>> load_case, //(lc id, factor)
                                                        List<int> load_combination,
                                                        int? imperfection_case,
                                                        ref VelkaData VD,
                                                        double multiplier,
                                                        load_mass_conversion massConversion,
                                                        int id,
                                                        double[] freq_tab = null
                ) :
                base(e_type.MassLoads, load_case, load_combination, imperfection_case, VD, multiplier)
            {
                this.massConversion = massConversion;
                this.id = id;
                // freq_tab stays null unless a table is passed in.
                if (freq_tab != null)
                    this.freq_tab = freq_tab;
            }

            #endregion StaticalLoads - constructors

            #region MassLoads - properties

            /// <summary>
            /// Mass of selected OwnLoad|LoadCases|LoadCombinations are taken into the mass analysis.
            /// </summary>
            public load_mass_conversion massConversion { get; private set; }

            /// <summary>
            /// Frequency tab cutted of from selected mass analysis.
            /// </summary>
            public double[] freq_tab { get; private set; }


            #endregion MassLoads - properties

            #region MassLoads - methods

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public bool ConvertLoadToMassOfGravity(load_mass_conversion mass_conversion, double value, bool global_force, bool global_axis_down)
            {
                bool ret_adding = true;
                // Under gravity-only conversion a value is dropped when it is a global force or
                // points against gravity. Example: with the global axis down, a value of -5 is
                // dropped and +5 is kept.
                if (mass_conversion == load_mass_conversion.LoadsInDirectionOfGravityToMass)
                    if (global_force
                        || (global_axis_down && value < 0) || (!global_axis_down && value > 0))
                        ret_adding = false;

                return ret_adding;
            }

            #endregion MassLoads - methods
        }

        /// <summary>
        /// Type of statical loads for ELF_IRS analysis.
        /// </summary>
        [System.Serializable]
        public class StaticalLoadsELF_IRS : Loads
        {
            #region StaticalLoadsELF_IRS - constructors

            /// <summary>
            /// INTERNAL USE ONLY. Create a load's type. StaticalLoadsELF.
            /// </summary>
            public StaticalLoadsELF_IRS(equivalent_lateral_forces_base elf, VelkaData VD) : base(e_type.StaticalLoadsELF)
            {
                modal_irs_ref = ConvertUint(elf.modal_irs_ref);
                spectrum = VD.functions.GetSpectrumDiagramById(ConvertUint(elf.response_spectrum_diagram));
                // Input coefficients are not normalised to one, so they are normalised here before
                // use.
                spacial_coeffs = Mathematical.NormVectorToOne(ConvertDoubleArray(elf.spatial_coeffs));  //In Slovakia the spatial_coeffs are set as masses in eigenshapes. They are not normalized to one, so normalization is neded here.
                c_acc = elf.scale_factor;
                // a_min ends as the smallest nonzero spectrum ordinate at a nonzero period,
                // starting from positive infinity. If no node qualifies it stays infinite.
                foreach (var item in spectrum.Item1.nodes)
                {
                    if (item.y < a_min && item.x != 0 && item.y != 0)
                        a_min = item.y;
                }
                switch (elf)
                {
                    case equivalent_lateral_forces_distribution_of_accelerations_linear linAccel:
                        elf_type = ELF_type.linear;
                        overturning_reference_level_Z = linAccel.overturning_reference_level_Z;
                        // The linear distribution falls back to a 2.5 period when none is given.
                        period_input = linAccel.period_inputSpecified ? linAccel.period_input : 2.5;
                        break;
                    case equivalent_lateral_forces_distribution_of_accelerations_polynomial polyAccel:

                        switch (elf.seismic_force)
                        {
                            case seismic_force_type.MAX_ACCELERATION_OF_SPECTRUM:
                                // 2.5 is used so that the maximum value of the spectrum is taken.
                                period_input = 2.5; //Because of max. value of spectrum!!!
                                break;
                            case seismic_force_type.FUNDAMENTAL_PERIOD:
                                if (polyAccel.period_inputSpecified) period_input = polyAccel.period_input;
                                else throw new Exception("Missing period input in FUNDAMENTAL_PERIOD.");
                                break;
                            case seismic_force_type.SELECTED_MODE:
                                if (polyAccel.mode_shapeSpecified) mode_shape = ConvertUint(polyAccel.mode_shape);
                                else throw new Exception("Missing mode shape in SELECTED_MODE.");
                                break;

                            default:
                                throw new Exception("Unknow seismic force type: " + elf.seismic_force.GetType().ToString());
                        }
                        elf_type = ELF_type.polynomial;
                        overturning_reference_level_Z = polyAccel.overturning_reference_level_Z;
                        break;
                    case equivalent_lateral_forces_distribution_of_accelerations_from_mode_shape eigenshape:
                        elf_type = ELF_type.mode_shape;
                        mode_shape = ConvertUint(eigenshape.mode_shape);
                        break;
                }
                // The force type is mapped again for every distribution, including the ones the
                // polynomial branch did not cover.
                switch (elf.seismic_force)
                {
                    case seismic_force_type.MAX_ACCELERATION_OF_SPECTRUM:
                        elf_force_type = ELF_force_type.max_acceleration_of_spectrum;
                        break;
                    case seismic_force_type.FUNDAMENTAL_PERIOD:
                        elf_force_type = ELF_force_type.fundamental_period;
                        break;
                    case seismic_force_type.SELECTED_MODE:
                        elf_force_type = ELF_force_type.selected_mode;
                        break;
                    default:
                        throw new Exception("Unknow seismic force type: " + elf.seismic_force.GetType().ToString());
                }

                // A given period_max caps period_input. Example: input 3.0 with max 2.0 gives 2.0.
                // When period_input is null, the comparison is false and period_input stays null.
                if (elf.period_maxSpecified)
                {
                    if (elf.period_max < period_input)
                        period_input = elf.period_max;
                    period_max = elf.period_max;
                }
            }
            #endregion StaticalLoadsELF_IRS - constructors

            #region StaticalLoadsELF_IRS - properties

            private (Function, SpectralAnalysis.e_spectrumType) spectrum;

            /// <summary>
            /// Type of ELF modal force type.
            /// </summary>
            public ELF_force_type elf_force_type { get; private set; }

            /// <summary>
            /// Type of ELF modal force input type.
            /// </summary>
            public ELF_type elf_type { get; private set; }



            /// <summary>
            /// <para>
            /// [X]: Design spectrum diagram - function (diagram) type.|
            /// [Y]: Design spectrum diagram - type (t_multiplier | s_multiplier ).
            /// </para>
            /// </summary>
            public (Function, SpectralAnalysis.e_spectrumType) Spectrum
            {
                get { return spectrum; }
                private set { spectrum = value; }
            }

            /// <summary>
            /// Input from <see cref="modal_analysisCollection"/>.
            /// </summary>
            public int modal_irs_ref { get; private set; }

            /// <summary>
            /// Spatial coefficients. Eigenvalues applied in direction of X, Y, Z and RZ.
            /// </summary>
            public double[] spacial_coeffs { get; private set; }

            public double c_acc { get; private set; }

            /// <summary>
            /// REQUIRED.
            /// <para>
            /// Reference level for determination of overturning moment. 
            /// Overturning moment is determined in centroid of structure at 
            /// level specified by coordinate given in this parameter.
            /// </para>
            /// </summary>
            public double? overturning_reference_level_Z { get; private set; }

            /// <summary>
            /// <para>
            /// Used only for spectral analyses. If ELFs are based on max value of spectrum,
            /// value 2.5 is used to evaluations of c_acc.
            /// </para>  
            /// </summary>
            public double? period_input { get; private set; }

            /// <summary>
            /// REQUIRED.
            /// <para>
            /// All possible forces are defined by information:
            /// </para>  
            /// </summary>
            public double? period_max { get; private set; }

            /// <summary>
            /// REQUIRED.
            /// <para>
            /// Mode shape id of calculations of the forces mentioned above. Required.
            /// </para>  
            /// </summary>
            public int? mode_shape { get; private set; }
            /// <summary>
            /// <para>
            /// Minimal value of elastic spectrum [y]-axle.
            /// </para> 
            /// </summary>
            public double a_min { get; private set; } = double.PositiveInfinity;
            #endregion StaticalLoadsELF_IRS - properties

            #region StaticalLoadsELF_IRS - enums

            /// <summary>
            /// Type of ELF modal force type.
            /// </summary>
            public enum ELF_force_type
            {
                max_acceleration_of_spectrum = 0,
                fundamental_period = 1,
                selected_mode = 2
            }

            /// <summary>
            /// Type of ELF modal force input type.
            /// </summary>
            public enum ELF_type
            {
                linear = 0,
                polynomial = 1,
                mode_shape = 2
            }

            #endregion StaticalLoadsELF_IRS - enums
        }

        /// <summary>
        /// Type of load: equivalent_lateral_forces_base (MODAL and IRS).
        /// </summary>
        [Serializable]
        public class StaticalLoadsELF : Loads
        {
            #region StaticalLoadsELF - properties

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public SpectralAnalysis elf;

            #endregion StaticalLoadsELF - properties

            #region StaticalLoadsELF - constructors

            /// <summary>
            /// INTERNAL USE ONLY. Create a load's type. StaticalLoadsELF.
            /// </summary>
            public StaticalLoadsELF(SpectralAnalysis elf, VelkaData VD) : base(e_type.StaticalLoadsELF)
            {
                this.elf = elf;
            }
            #endregion StaticalLoadsELF - constructors

        }
        #endregion ELF_IRS


        #region ELF_AE

        /// <summary>
        /// Type of statical loads for Accidental_eccentricity_base analysis.
        /// </summary>
        [Serializable]
        public class StaticalLoadsAE : Loads
        {
            /// <summary>
            /// Type of accelerations input type.
            /// </summary>
            public enum AccelerationsType
            {
                linear,
                from_eigenshape,
                modal_superposition
            }

            public int? elf_ref { get; private set; }

            public int? spectral_ref { get; private set; }

            public int? mode_shape { get; private set; }

            public AccelerationsType? accelerations { get; private set; }

            public double[] eccentricity { get; private set; }

            /// <summary>
            /// INTERNAL USE ONLY. Create a load's type. StaticalLoadsELF.
            /// </summary>
            public StaticalLoadsAE(accidental_eccentricity_base ae, VelkaData VD) : base(e_type.StaticalLoadsAE)
            {
                // At least one of the two analysis references is required. The spectral reference
                // also requires an accelerations type.
                if (!ae.elf_refSpecified && !ae.spectral_refSpecified) throw new Exception("Not specifield references analyses: " + ae.ToString());

                if (ae.elf_refSpecified) elf_ref = ConvertUint(ae.elf_ref);
                if (ae.spectral_refSpecified)
                {
                    spectral_ref = ConvertUint(ae.spectral_ref);

                    if (ae.accelerationsSpecified)
                        switch (ae.accelerations)
                        {
                            case accidental_eccentricity_type.LINEAR:
                                accelerations = AccelerationsType.linear;
                                break;
                            case accidental_eccentricity_type.FROM_EIGENSHAPE:
                                accelerations = AccelerationsType.from_eigenshape;
                                // FROM_EIGENSHAPE is the only type that needs a mode shape, and it
                                // throws when none is given.
                                if (ae.mode_shapeSpecified) mode_shape = ConvertUint(ae.mode_shape);
                                else throw new Exception("Not specifield mode shape for accidental_eccentricity_type.FROM_EIGENSHAPE!!!");
                                break;
                            case accidental_eccentricity_type.MODAL_SUPERPOSITION:
                                accelerations = AccelerationsType.modal_superposition;
                                break;
                            default:
                                break;
                        }
                    else throw new Exception("Not specifield accelerations type!!!");
                }

                eccentricity = ConvertDoubleArray(ae.eccentricity);
            }
        }
        #endregion ELF_AE

        /// <summary>
        /// Moving loads (list of loads grouped according to Velka settings).
        /// </summary>
        [Serializable]
        public partial class MovingLoads
        {
            #region MovingLoads - constructors

            /// <summary>
            /// INTERNAL USE ONLY. Create a load's type. MovingLoads.
            /// </summary>
            public MovingLoads(moving_load[] ml, VelkaData VD, load_case[] sets)
            {
                Local_structure s = new Local_structure();
                s.VD = VD;
                // A null ml array gives no moving loads, because the null-conditional length test
                // fails on the first pass.
                for (int i = 0; i < ml?.Length; i++)
                {
                    moving_load.Add(new MovingLoad(ConvertUint(ml[i].id), ml[i].sequence.Select(s.ReadSequence).ToList(), MovingLoad.Convert(ml[i].load_on_target), ConvertUintArrayToList(ml[i].surfaces_for_2d_load, true)));
                }
                // All given load cases are kept in sets, so moving load sequences can resolve
                // their load cases by id.
                this.sets = new Loads(sets, s.VD, e_type.MovingLoads);
            }
            /// <summary>
            /// INTERNAL USE ONLY. Get a new structure of Loads for the given moving load id, multiplier with only loads from structure: load_moving.
            /// </summary>
            public Loads GetLoadsForMovingLoadId(int moving_load_id, double multiplier)
            {
                Loads result = null;
                List<int> lc = new List<int>();

                // First throws when the moving load id is unknown. Load case ids are gathered
                // across all sequences in order, and duplicates are kept.
                moving_load.First(x => x.id == moving_load_id).sequence.ForEach(x =>
                {
                    lc.AddRange(x.load.Select(a => a.Load_case));
                });

                // The first load case creates the result, and the rest are added to it with the
                // same multiplier. If no load cases are collected, the method returns null.
                for (int i = 0; i < lc.Count; i++)
                {
                    if (i > 0)
                        result.AddLoadCase(sets.GetLoadCaseById(lc[i]), multiplier);
                    else
                        result = new StaticalLoads(null, null, null, null, multiplier, null, sets.GetLoadCaseById(lc[i]), e_type.MovingLoads);
                }
                return result;
            }
            #endregion MovingLoads - constructors

            #region MovingLoads - properties

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public List<MovingLoad> moving_load { get; private set; } = new List<MovingLoad>();

            /// <summary>
            /// INTERNAL USE ONLY.
            /// </summary>
            public Loads sets { get; private set; }

            #endregion MovingLoads - properties

            #region MovingLoads - subclasses

            /// <summary>
            /// Sequence of loads.
            /// </summary>
            [Serializable]
            public partial class MovingLoadSequence
            {
                #region MovingLoadSequence - constructors

                /// <summary>
                /// Create a new instance of class.
                /// </summary>
                public MovingLoadSequence(int group, double factor, List<List<int>> line_sets, List<(int Load_case,
                                (double value, double step, int count) distance, (double x, double y)? ecc, bool direction)> load,
                                (double x, double y)? ecc,
                                (double x, double y)? setback,
                                PermanentActions? permanent_actions)
                {
                    this.group = group;
                    this.factor = factor;

                    this.line_sets = line_sets;
                    this.load = load;

                    this.ecc = ecc;
                    this.setback = setback;


                    this.permanent_actions = permanent_actions;
                }

                #endregion MovingLoadSequence - constructors


                #region MovingLoadSequence - properties

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public int group { get; private set; }

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public double factor { get; private set; }

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public List<List<int>> line_sets { get; private set; } = new List<List<int>>();

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public List<(int Load_case,
                                (double value, double step, int count) distance, (double x, double y)? ecc, bool direction)> load { get; private set; } = new List<(int Load_case,
                                                (double value, double step, int count) distance, (double x, double y)? ecc, bool direction)>();

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public (double x, double y)? ecc { get; private set; }

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public (double x, double y)? setback { get; private set; }

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public PermanentActions? permanent_actions;
                #endregion MovingLoadSequence - properties


                #region MovingLoadSequence - methods

                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public static (double value, double step, int count) ConvertDistance(moving_load_distance_base d)
                {
                    switch (d)
                    {
                        case moving_load_distance_fixed d0:
                            // A fixed distance has no step and zero repetitions, and a null
                            // distance becomes all zeros.
                            return (d0.value, 0d, 0);
                        case moving_load_distance_variable d1:
                            return (d1.value, d1.step, d1.count);
                        case null:
                            return (0d, 0d, 0);
                        default:
                            throw new Exception("Unknown moving_load_distance type." + JsonConvert.SerializeObject(d, Formatting.None));
                    }
                }
                /// <summary>
                /// INTERNAL USE ONLY.
                /// </summary>
                public List<int> GetSeqSpaces()
                {
                    // Gives one entry per load, equal to its repeat count plus one. Example: a
                    // variable distance with count 3 gives 4, and a fixed distance gives 1.
                    List<int> ls = new List<int>(load.Count);
                    for (int i = 0; i < load.Count; i++)
                        ls.Add(load[i].distance.count + 1);

                    return ls;
                }
                #endregion MovingLoadSequence - methods
            }
            #endregion MovingLoadSequence - subclasses
        }
        #endregion SubTypes of Loads
        #endregion Loads
    }
}

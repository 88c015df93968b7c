/*
 * Converts XML analysis input into the solver's analysis settings objects: static analysis,
 * nonlinear stability, pushover and modal analysis. It also renders some of those settings as "KEY
 * = value" text and picks result extensions. LoadSettings reads each optional XML field only when
 * its Specified flag or null check allows it. It then builds the physical_nonlinearity bit mask
 * through Set_Physical_nonlinearity and throws on combinations it rejects.
 * NonlinearStabilityAnalysis and PushoverAnalysis start from an existing settings object, copy its
 * public settable properties by reflection, and then lay the stability-specific values over the
 * copy. ModalAnalysis chooses how many eigenvalues to seek from the runtime type of the XML choice
 * element.
 */
using SolverMc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Transactions;

namespace SolverM
{
	public partial class VelkaData
	{
		#region Analysis settings (static samostatne, kvuli kompatibilite se starsimi verzemi programu)
		public partial class StaticAnalysisSettings : AnalysisSettings
		{		
			#region Pomocne funkce
            /// <summary>
            /// Fills this object from a static_analysis element and, when s is not null, from
            /// nonlinear-stability settings as well. Most fields are overwritten only when their
            /// Specified flag is true, so absent values keep what the object already held. The
            /// order matters: increments and iterations are read before the checks that depend on
            /// them, form_finding and mechanism before the stability checks, and the master
            /// modification reset before the phased-section step that may set bits again.
            /// </summary>
            private void LoadSettings(SolverMi.XML.static_analysis_content sa, VelkaData VD, SolverMi.XML.nonlinear_stability s)
            {
                // These three conversions have no Specified guard, so they always replace the
                // current values.
                geometric_nonlinearity = CreateGeomNonlin(sa.analysis_type);
                nonlinear_method = CreateNonlinMethod(sa.nonlinear_system_method);
                numerical_solver = CreateNumericalSolver(sa.solver_of_equations);

                // dxf_coef and min_eps follow the general rule: they are assigned only when the
                // XML flags the value as present.
                if (sa.dxf_coefSpecified) { dxf_coef = sa.dxf_coef; }
                if (sa.minimum_initial_strain_for_cable_membraneSpecified) { min_eps = sa.minimum_initial_strain_for_cable_membrane; }

#pragma warning disable IDE0031//Use null propagation
                // members_code is converted only when given; otherwise the previous value is kept,
                // which may be null.
                if (sa.members_codeSpecified) { members_code = ConvertMemberCode(sa.members_code); }
#pragma warning restore IDE0031//Use null propagation

                if (sa.plate_bending_theorySpecified) { plate_theory = ConvertPlateTheory(sa.plate_bending_theory); }
                if (sa.incrementsSpecified) { increments = sa.increments; }

                // A full time_dependent_analysis block wins over the shorter time_increments
                // value. If neither is present, tda is left untouched.
                if (sa.time_dependent_analysis != null) tda = TimeDependent.Convert(VD, sa.time_dependent_analysis);
                else if (sa.time_incrementsSpecified) tda = new TimeDependent(sa.time_increments);

                // iterations must be read here, before the physical-nonlinearity checks and the
                // Picard computation below, because both test it for null.
                if (sa.iterationsSpecified) { iterations = sa.iterations; }
                if (sa.loading_multiplier_factorSpecified) { load_factor = sa.loading_multiplier_factor; }
                if (sa.consider_favourable_effect_due_to_tensionSpecified) tension_stiffening = sa.consider_favourable_effect_due_to_tension;
                if (sa.save_results_of_all_load_incrementsSpecified) save_each_increment = sa.save_results_of_all_load_increments;
                // mechanism has no Specified guard, so it is always overwritten by the input
                // value. The stability block below depends on it.
                mechanism = sa.calculate_instabil_structure;

                if (sa.write_results_for_singular_systemSpecified) { write_results_for_singular_system = sa.write_results_for_singular_system; }

                #region Konverze analyz celkem

                mechanism = sa.calculate_instabil_structure;

                // Any FemPnLin material in the model sets the material bit, even when no analysis
                // option asks for nonlinearity.
                if (VD.materials.material_FemPnLin.Count != 0)
                    Set_Physical_nonlinearity(e_physical_nonlinearity.material);

                // The settings bit is set only when both increments and iterations are known. For
                // example, increments = 10 with iterations = null adds nothing here.
                if (increments != null)
                {
                    if (iterations != null)
                        Set_Physical_nonlinearity(e_physical_nonlinearity.settings);
                }

                #endregion

                #region Iterpreterace sa.iterative_method_settings
                // The mere presence of iterative_method_settings marks the settings bit, even if
                // every field inside it is unspecified.
                if (sa.iterative_method_settings != null)
                {
                    Set_Physical_nonlinearity(e_physical_nonlinearity.settings);

                    if (sa.iterative_method_settings.iteration_percentage_newton_raphson_picardSpecified)
                    {
                        // Computes the Picard iteration count as a share of the total iterations,
                        // using Math.Round with its default round-half-to-even. For example, 0.3 ×
                        // 25 = 7.5 gives 8, and 0.3 × 15 = 4.5 gives 4. When iterations is null,
                        // picard_iterations keeps its previous value.
                        if(iterations != null)
                                picard_iterations = Convert.ToInt32(Math.Round(sa.iterative_method_settings.iteration_percentage_newton_raphson_picard * Convert.ToDouble(iterations)));
                    }

                    // A new six-entry array of false values replaces any earlier one whenever
                    // iterative_method_settings exists. Index 0 follows normal forces, 1–2 shear
                    // forces and 3–5 moments.
                    partial_second_order = new bool[6];
                    if (sa.iterative_method_settings.second_order_refer_internal_forces_to_deformed_structure != null)
                    {
                        var q = sa.iterative_method_settings.second_order_refer_internal_forces_to_deformed_structure;
                        if (q.normal_forces) partial_second_order[0] = true;
                        if (q.shear_forces)
                        {
                            partial_second_order[1] = true;
                            partial_second_order[2] = true;
                        }
                        if (q.moments)
                        {
                            partial_second_order[3] = true;
                            partial_second_order[4] = true;
                            partial_second_order[5] = true;
                        }
                    }

                    // The value is true only for DEFORMATION_RATE; any other specified value
                    // stores false.
                    if(sa.iterative_method_settings.instability_criterionSpecified)
                        deformation_rate_criterion = sa.iterative_method_settings.instability_criterion == SolverMi.XML.instability_criterion.DEFORMATION_RATE;
                    // The value is true only for INCREMENT_NOT_CONVERGED; any other specified
                    // value stores false.
                    if (sa.iterative_method_settings.terminate_calculation_criterionSpecified)
                        terminate_non_converged_criterion = sa.iterative_method_settings.terminate_calculation_criterion == SolverMi.XML.terminate_calculation_criterion.INCREMENT_NOT_CONVERGED;
                }

                // Dynamic relaxation, chosen at the start of this method, also marks the settings
                // bit.
                if (nonlinear_method == nonlinear_method.DynamicRelaxation) Set_Physical_nonlinearity(e_physical_nonlinearity.settings);

                if (sa.precision_and_tolerance != null)
                {
                    if (sa.precision_and_tolerance.precision_of_convergence_criteriaSpecified)
                    {
                        var precision_of_convergence_criteria = sa.precision_and_tolerance.precision_of_convergence_criteria;

                        // Values below 1e-21 are rejected, and the message quotes the input value.
                        // When bit 10 of VD.set is on, the value is stored as its reciprocal: 1e-3
                        // becomes 1000.
                        precision = sa.precision_and_tolerance.precision_of_convergence_criteria;
                        if (precision >= 1e-21)
                        {
                            if (Functions.BitIsSet(VD.set, 10))
                            {
                                var pointOne = 1d;
                                precision = pointOne / precision;
                            }
                        }
                        else
                        {
                            throw new Exception(precision_of_convergence_criteria + " is smaller than 1e-21, please choose larger value.");
                        }
                    }

                    // The singularity, robustness and time-step values each change only when
                    // flagged as specified.
                    if (sa.precision_and_tolerance.matrix_singularity_epsilonSpecified) sing_eps = sa.precision_and_tolerance.matrix_singularity_epsilon;
                    if (sa.precision_and_tolerance.matrix_singularity_ratioSpecified) sing_ratio = sa.precision_and_tolerance.matrix_singularity_ratio;

                    if (sa.precision_and_tolerance.robustness_of_iterative_calculationSpecified) robustness = sa.precision_and_tolerance.robustness_of_iterative_calculation;

                    if (sa.precision_and_tolerance.time_step_coefficient_for_dynamic_relaxationSpecified) expl_timestep_ratio = sa.precision_and_tolerance.time_step_coefficient_for_dynamic_relaxation;
                }
                #endregion

                // force_finding is read before the master-modification check, which rejects it
                // together with full deactivation of nonlinearities.
                if (sa.force_findingSpecified) force_finding = sa.force_finding;

                //form-finding
                if (sa.form_finding != null)
                {
                    // A FormFinding snapshot is built whenever the element exists. The stability
                    // block below treats its presence as an error.
                    form_finding = new FormFinding(sa.form_finding);
                }

                #region Nastaveni pro nelinearni stabilitu
                // Stability settings: a limit value that TryCreateLimitValue accepts is stored and
                // sets the settings bit. The code then rejects mechanism without limit_value,
                // dynamic relaxation, and form-finding. These checks read values set earlier in
                // this method, so the block must stay after them.
                if (s != null)
                {
                    if (AnalysisSettings.LimitValue.TryCreateLimitValue(s, out var limit))
                    {
                        limitValue = limit;
                        Set_Physical_nonlinearity(e_physical_nonlinearity.settings);
                    }
                    if (mechanism)
                    {
                        if(s.limit_value == null)
                            throw new Exception("mechanism cannot be specified without limit_value at nonlinear stability settings " + s.ToString() + "!");
                    }
                    if (nonlinear_method == nonlinear_method.DynamicRelaxation)
                        throw new Exception("nonlinear_method " + nonlinear_method.ToString() + " cannot be added to the nonlinear stability settings " + s.ToString() + "!");
                    if (form_finding != null)
                        throw new Exception("form_finding cannot be added to the nonlinear stability settings " + s.ToString() + "!");
                    // A positive max_increments replaces increments; zero keeps the earlier value.
                    // save_each_increment is always taken from s, which replaces the value read
                    // from sa.
                    if (s.max_increments > 0)
                    {
                        increments = ConvertUint(s.max_increments);
                    }
                    save_each_increment = s.save_results_of_all_load_increments;
                }
                if (sa.conversion_mass_to_loads != null)
                {
                    // MassToLoad writes the field itself and returns the same array, so this
                    // assignment stores that array again.
                    mass_conversion_acceleration = MassToLoad(sa.conversion_mass_to_loads);
                }
                #endregion

                // Reactivation settings are recreated on every call from
                // sa.reactivation_of_failing_members.
                reactivation_member = Reactivation_members.CreateReactivation(sa.reactivation_of_failing_members);
                if (sa.master_modification != null)
                {
                    // A MasterModification is built only if at least one of its three flags is
                    // specified. Unspecified flags become null, so a given false stays distinct
                    // from a missing value.
                    if (sa.master_modification.deactivate_stress_stiffness_interactionSpecified ||
                        sa.master_modification.deactivate_singularity_controlSpecified ||
                        sa.master_modification.deactivate_all_nonlinearitiesSpecified)
                    {
                        master_modification = new StaticAnalysisSettings.MasterModification(
                            sa.master_modification.deactivate_stress_stiffness_interactionSpecified ? sa.master_modification.deactivate_stress_stiffness_interaction : null,
                            sa.master_modification.deactivate_singularity_controlSpecified ? sa.master_modification.deactivate_singularity_control : null,
                            sa.master_modification.deactivate_all_nonlinearitiesSpecified ? sa.master_modification.deactivate_all_nonlinearities : null
                            );
                        // The reset runs before the checks that follow, because form_finding,
                        // force_finding and limitValue are not cleared by it and must be tested
                        // afterwards.
                        ApplyMasterModification();

                        // Only an explicit true triggers these checks; null and false pass.
                        if(master_modification.deactivate_all_nonlinearities == true)
                        {
                            if(form_finding != null || force_finding)
                                throw new Exception("Cannot combine form_finding/force_finding with deactivation of all nonlinearities in AnalysisSettings id=" + id.ToString() + "!");
                            if(limitValue != null)
                                throw new Exception("Cannot combine limit_value with deactivation of all nonlinearities in AnalysisSettings id=" + id.ToString() + "!");
                        }
                    }
                }

                // Any Section_geometry with phased_section turns on the phasedSection bit and, if
                // no iteration count is set, a default count. This runs after the
                // master-modification reset, so the bit and iterations can reappear even when all
                // nonlinearities were deactivated.
                if (VD.sections.member_sections.Any(x => x is Section_geometry && ((Section_geometry)x).phased_section))
                {
                    Set_Physical_nonlinearity(e_physical_nonlinearity.phasedSection);
                    if (iterations == null)
                        iterations = IntStr.lin_phase_and_phased_sections_iterations;
                }
            }


            /// <summary>
            /// Acts only when deactivate_all_nonlinearities is true. The other two flags are stored
            /// but not applied here. It forces linear geometry with the Newton method and clears
            /// increments, tda, iterations, members_code and every physical-nonlinearity bit.
            /// </summary>
            private void ApplyMasterModification()
            {
                if (master_modification != null)
                {
                    if (master_modification.deactivate_all_nonlinearities == true)
                    {
                        geometric_nonlinearity = VelkaData.geometric_nonlinearity.Linear;
                        nonlinear_method = VelkaData.nonlinear_method.Newton;

                        increments = null;
                        tda = null;
                        iterations = null;
                        physical_nonlinearity = 0;
                        members_code = null;
                    }
                }
            }
            #endregion

            #region STAZENO Z ANALYSIS.CS
            //jde o nastaveni, ktere se da zmenit pri pouziti ModifyMasterAnalysis
            public void Modify(VelkaData.StructureModification.DeactivationModification m)
            {
                if (m != null)
                {   
                    if(m.Nonlinearities != null)
                    {

                    }
                }
            }
            #endregion

            #region Statave rozsireni teto tridy
            /// <summary>
            /// Holds three optional deactivation flags, where null means the input did not mention
            /// the flag. Setters are protected, so outside code cannot change the values after
            /// construction.
            /// </summary>
            [Serializable]
            public class MasterModification
            {
                public bool? deactivate_stress_stiffness_interaction { get; protected set; }
                public bool? deactivate_singularity_control { get; protected set; }
                public bool? deactivate_all_nonlinearities { get; protected set; }

                public MasterModification
                    (
                      bool? deactivate_stress_stiffness_interaction = default,
                      bool? deactivate_singularity_control = default,
                      bool? deactivate_all_nonlinearities = default
                    )
                {
                    // Every constructor argument defaults to null, so a caller can supply any
                    // subset of the flags.
                    this.deactivate_stress_stiffness_interaction = deactivate_stress_stiffness_interaction; 
                    this.deactivate_singularity_control = deactivate_singularity_control; 
                    this.deactivate_all_nonlinearities = deactivate_all_nonlinearities;
                }
            }

            /// <summary>
            /// An immutable snapshot of the XML form_finding element. The iteration count passes
            /// through ConvertUint.
            /// </summary>
            [Serializable]
            public class FormFinding
            {
                public int iterations { get; private set; }
                public bool preliminary_form_finding { get; private set; }
                public double speed_of_convergence { get; private set; }

                public FormFinding(SolverMi.XML.static_analysisForm_finding f)
                {
                    // The iteration count comes from number_of_iterations_for_loading_prestress,
                    // converted with ConvertUint.
                    iterations = ConvertUint(f.number_of_iterations_for_loading_prestress);
                    preliminary_form_finding = f.integrate_preliminary_form_finding;
                    speed_of_convergence = f.speed_of_convergence;
                }
            }

            #endregion

            #region Pomocne
            private enum an_type
            {
                statica = 0,
                stabilita = 1
            }
            #endregion

            #region Metody
            /// <summary>
            /// Lays nonlinear-stability values over an object whose other settings were already
            /// copied from a static analysis. The rules are the same as in the stability block of
            /// LoadSettings, but without its validation checks, and max_ncpu is also read when
            /// specified.
            /// </summary>
            public void SetStaticAnalysisSettings(SolverMi.XML.nonlinear_stability s)
            {
                if (s.max_increments > 0)
                {
                    increments = ConvertUint(s.max_increments);
                }
                // save_each_increment is always overwritten, with no Specified guard.
                save_each_increment = s.save_results_of_all_load_increments;

                if (s.conversion_mass_to_loads != null)
                {
                    mass_conversion_acceleration = MassToLoad(s.conversion_mass_to_loads);
                }

                if (AnalysisSettings.LimitValue.TryCreateLimitValue(s, out var limit))
                {
                    limitValue = limit;
                    Set_Physical_nonlinearity(e_physical_nonlinearity.settings);
                }

                if (s.limit_ncpuSpecified)
                    max_ncpu = s.limit_ncpu;
            }

            /// <summary>
            /// Je fyzikalni nelinearita??  
            /// </summary>
            public bool Physical_nonlinearity()
            {
                // Returns true when any bit of the mask is set, whatever its source: material,
                // settings, phased sections, linear phases or time-dependent analysis.
                if (physical_nonlinearity > 0) return true;
                else return false;
            }

            /// <summary>
            /// Doplneni fyzikalni nelinearity
            /// </summary>
            public void Set_Physical_nonlinearity(e_physical_nonlinearity set)
            {
                // Passes the enum's integer value as a bit index to Functions.BitSet, so flags
                // build up. Nothing in this class clears a single bit; only
                // ApplyMasterModification resets the whole mask to 0.
                physical_nonlinearity = Functions.BitSet(physical_nonlinearity, (int)set);
            }

            public bool IsPhysicalNonlinearityLinPhase()
            {
                // Tests only the linPhases bit; other bits do not affect the result.
                if (Functions.BitIsSet(physical_nonlinearity, (int)e_physical_nonlinearity.linPhases))
                    return true;
                else return false;
            }

            /// <summary>
            /// Fix settings due to the imperfection
            /// </summary>
            public void FixDueToTheImperfection()
            {
                // Acts only for linear geometry, and then only fills in 2 iterations when none
                // were set. Nonlinear geometry and existing counts are left alone.
                if (geometric_nonlinearity == geometric_nonlinearity.Linear)
                {
                    //nastavit iterace
                    if (iterations == null) iterations = 2; //defaltni nastaveni
                }
            }

            /// <summary>
            /// Fix settings due to contact linearization for finding linear phases
            /// </summary>
            public void FixDueToTheLinPhase()
            {

                // For linear geometry, supplies the shared default iteration count if none is set
                // and marks the linPhases bit. Nonlinear geometry is left unchanged.
                if (geometric_nonlinearity == geometric_nonlinearity.Linear)
                {
                    if (iterations == null) iterations = IntStr.lin_phase_and_phased_sections_iterations;
                    Set_Physical_nonlinearity(e_physical_nonlinearity.linPhases);
                }
            }

            /// <summary>
            /// Fix settings due to TDA
            /// </summary>
            public void FixDueToTda()
            {
                // Works the same way as the linear-phase adjustment, but marks the tda bit
                // instead.
                if (geometric_nonlinearity == geometric_nonlinearity.Linear)
                {
                    if (iterations == null) iterations = IntStr.lin_phase_and_phased_sections_iterations;
                    Set_Physical_nonlinearity(e_physical_nonlinearity.tda);
                }
            }

            /// <summary>
            /// Builds the increment line. A nonlinear time-dependent analysis not limited to the
            /// start time takes its count from ProTimeIncrements. Otherwise the count is the
            /// increments value, for example "NINCR = 20", or 1 when increments is null. The test
            /// uses the tda argument, not the field.
            /// </summary>
            public string ProIncrements(TimeDependent tda)
            {
                var p = "";

                if (tda?.typ == TimeDependent.e_type.nonlinear && !tda.only_calculation_at_t_start)
                    p = "NINCR = " + tda.ProTimeIncrements();
                else if (increments == null) p = "NINCR = 1";
                else p = "NINCR = " + increments.ToString();

                return p;
            }

            /// <summary>
            /// Builds the iteration line from iterations, for example "MAXITER = 30". When it is
            /// null, the line uses 1, or the shared linear-phase default if phase is true.
            /// </summary>
            public string ProIterations(bool phase = false)
            {
                var p = "";
                if (iterations == null)
                {
                    if (phase)
                        p = "MAXITER = " + IntStr.lin_phase_and_phased_sections_iterations;
                    else
                        p = "MAXITER = 1";
                }
                else p = "MAXITER = " + iterations.ToString();
                return p;
            }
            #endregion

            /// <summary>
            /// Replaces the field with a new array of three zeros and fills only the specified
            /// axes. For example, only acceleration_z = -9.81 gives {0, 0, -9.81}. It throws when
            /// no axis is given and returns the field's array.
            /// </summary>
            public double[] MassToLoad(SolverMi.XML.conversion_mass_to_loads c)
            {
                mass_conversion_acceleration = new double[3];
                if (c.acceleration_xSpecified || c.acceleration_ySpecified || c.acceleration_zSpecified)
                {
                    if (c.acceleration_xSpecified) mass_conversion_acceleration[0] = c.acceleration_x;
                    if (c.acceleration_ySpecified) mass_conversion_acceleration[1] = c.acceleration_y;
                    if (c.acceleration_zSpecified) mass_conversion_acceleration[2] = c.acceleration_z;
                }
                else
                {
                    throw new Exception("Wrong input data for conversion mass to load!");
                }
                return mass_conversion_acceleration;
            }
        }

        /// <summary>
        /// A settings object that keeps a reference to another StaticAnalysisSettings, assigned
        /// through Init. Its result extension is always "RO".
        /// </summary>
        [Serializable]
        public class StaticAnalysisUnitLoad : StaticAnalysisSettings
        {
            public StaticAnalysisSettings settings { get; private set; }

            public StaticAnalysisUnitLoad()
            {
            }

            public void Init(StaticAnalysisSettings sas)
            {
                // Stores the reference to sas as is; later changes made through sas are seen
                // through settings.
                settings = sas;
            }

            public string GetResultExt()
            {
                return "RO";
            }
        }

        [Serializable]
        public class StaticAnalysis : StaticAnalysisSettings
        {
            public StaticAnalysis(SolverMi.XML.static_analysis sa, VelkaData VD, int index)
                : base(sa, VD, index)
            {
            }

            /// <summary>
            /// Chooses the result extension. Saving every increment wins with "RNC". Second-order
            /// or large-deformation geometry gives "RN". Linear geometry gives "RN" only when some
            /// physical-nonlinearity bit is set, and "RO" otherwise. Any other enum value returns
            /// an empty string.
            /// </summary>
            public string GetResultExt()
            {
                var vystup = "";
                if (save_each_increment)
                    vystup = "RNC";
                else
                {
                    switch (geometric_nonlinearity)
                    {
                        //ANONL
                        case geometric_nonlinearity.LargeDeformations:
                        case geometric_nonlinearity.SecondOrder:
                            vystup = "RN"; break;
                        case geometric_nonlinearity.Linear:
                            if (Physical_nonlinearity()) vystup = "RN";
                            else vystup = "RO";
                            break;
                    } //SWITCH
                }

                return vystup;
            }
        }

        /// <summary>
        /// A nonlinear stability analysis with extra pushover data: direction, factor, optional Z
        /// rotation and a pair of integers. Because the constructor is private, instances come only
        /// from CreatePushoverAnalysis.
        /// </summary>
        [Serializable]
        public class PushoverAnalysis : NonlinearStabilityAnalysis
        {
            private direction? direction = null;
            private double factor;
            private double? rotationZ = null;
            private (int, int) modal_analysis;


            #region Vlastnosti
            public direction? Direction
            {
                get => direction;
                private set => direction = value;
            }
            public double Factor
            {
                get => factor; private set => factor = value;
            }
            public double? RotationZ
            {
                get => rotationZ; private set => rotationZ = value;
            }
            public (int, int) Modal_analysis
            {
                get => modal_analysis; private set => modal_analysis = value;
            }

            #endregion

            #region Konstruktor
            /// <summary>
            /// Runs the protected parameterless base constructor. Everything else reaches the
            /// object later through CopyProperties.
            /// </summary>
            private PushoverAnalysis((int, int) modal_analysis, direction direction, double factor, double? rotationZ)
            {
                this.modal_analysis = modal_analysis;
                this.direction = direction;
                this.factor = factor;
                this.rotationZ = rotationZ;
            }
            #endregion

            #region Static metody pro JT
            /// <summary>
            /// Builds the pushover object, copies the public settable properties of s into it, and
            /// only then sets the original id from s.id, the new id and the index (which defaults
            /// to -1).
            /// </summary>
            public static PushoverAnalysis CreatePushoverAnalysis(
                                                            NonlinearStabilityAnalysis s,
                                                            (int, int) modal_analysis,
                                                            direction direction,
                                                            double factor,
                                                            double? rotationZ,
                                                            int id, int index = -1)
            {
                var result = new PushoverAnalysis(modal_analysis, direction, factor, rotationZ);
                result.CopyProperties(s);
                result.SetIdOrg(s.id);
                result.SetId(id);
                result.SetIx(index);

                return result;

            }
            #endregion

            #region Metody

            /// <summary>
            /// Maps the direction to a signed axis number: x → 1, x_minus → -1, y → 2, y_minus →
            /// -2, and no direction → 0. Any other direction throws NotImplementedException.
            /// </summary>
            public int GetDirection()
            {
                int result = 0; //default value 


                if (Direction.HasValue)
                {
                    result = this.direction.Value switch
                    {
                        VelkaData.direction.x => 1,
                        VelkaData.direction.x_minus => -1,
                        VelkaData.direction.y => 2,
                        VelkaData.direction.y_minus => -2,
                        _ => throw new NotImplementedException($"Direction {this.direction.Value} is not supported in PushOver analysis!")
                    };
                }

                return result;
            }

            /// <summary>
            /// A reflection copy over the public properties of source's runtime type. A value is
            /// copied only when this object's runtime type has a same-named public property that is
            /// writable, has neither a private nor a static setter, and accepts the source
            /// property's type. Reference-typed values end up shared by both objects.
            /// </summary>
            public void CopyProperties(object source)
            {
                if ((source == null || this == null))
                {
                    throw new Exception("Source or/and Destination Objects are null");
                }

                Type typeDest = GetType();

                foreach (PropertyInfo srcProp in source.GetType().GetProperties())
                {
                    if (!srcProp.CanRead)
                    {
                        continue;
                    }
                    PropertyInfo targetProperty = typeDest.GetProperty(srcProp.Name);

                    if (targetProperty == null)
                    {
                        continue;
                    }

                    if (!targetProperty.CanWrite)
                    {
                        continue;
                    }

                    // Skipping private setters means Direction, Factor, RotationZ and
                    // Modal_analysis are never overwritten by a copy, while protected setters such
                    // as load_factor_increment are copied.
                    if ((targetProperty.GetSetMethod(true) != null) && (targetProperty.GetSetMethod(true).IsPrivate))
                    {
                        continue;
                    }

                    if ((targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) != 0)
                    {
                        continue;
                    }

                    // The target type must accept the source's declared type. For example, a
                    // double? target accepts a double source, but an int target rejects a long
                    // source.
                    if (!targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType))
                    {
                        continue;
                    }


                    // Passed all tests, lets set the value
                    targetProperty.SetValue(this, srcProp.GetValue(source, null), null);
                }
            }

            #endregion


        }

        [Serializable]
        public class NonlinearStabilityAnalysis : StaticAnalysisSettings
        {
            #region Staticke veci pro JT
            /// <summary>
            /// Backing field for initial_load_factor. Every assignment goes through the clamping
            /// setter.
            /// </summary>
            private double _initialLoadFactor;

            public double initial_load_factor
            {
                get
                {
                    return _initialLoadFactor;
                }
                protected set
                {
                    // Clamps to a minimum of 0.001: an input of 0 or -5 is stored as 0.001, while
                    // 0.002 is kept.
                    _initialLoadFactor = (value > 0.001) ? value : 0.001;
                }
            }
            public double load_factor_increment { get; protected set; }

            /// <summary>
            /// Set from the user-defined refinement element through ConvertUint. Any other
            /// refinement element type makes construction throw.
            /// </summary>
            public int refinement_of_last_increment { get; protected set; }

            /// <summary>
            /// Used by the factory method and by PushoverAnalysis. The object starts empty and is
            /// filled through CopyProperties.
            /// </summary>
            protected NonlinearStabilityAnalysis()
            {
            }          
            #endregion
            
            #region Konstruktor
            public NonlinearStabilityAnalysis(SolverMi.XML.nonlinear_stability ns, VelkaData VD, int index)
                : base(ns, VD, index)
            {
                // Assigning through the property applies the 0.001 lower bound.
                initial_load_factor = ns.initial_load_factor;
                load_factor_increment = ns.load_factor_increment;

                // Only the user-defined refinement type is accepted; any other runtime type, or
                // null, throws.
                var uri = ns.refinement_of_last_increment as SolverMi.XML.user_defined_refinement_of_last_increment;
                if (uri == null)
                {
                    throw new Exception("Refinement_of_last_increment is unsupported type!");
                }
                refinement_of_last_increment = ConvertUint(uri.value);

            }
            #endregion

            #region Statické metody
            /// <summary>
            /// Checks that exactly one of setting_explicitly and the reference flag is present. Any
            /// explicit setting then throws as well, so only the reference form builds an object.
            /// That object is copied from sa, then the ids, index, stability settings, load factors
            /// and refinement count are laid over the copy in that order.
            /// </summary>
            public static NonlinearStabilityAnalysis CreateNonlinearStabilityAnalysis(
                SolverMi.XML.nonlinear_stability s, StaticAnalysisSettings sa, int index)
            {
                
                NonlinearStabilityAnalysis nls = null;

                //check nonlin_stability
                if (s.setting_explicitly == null && !s.setting_by_reference_to_static_analysis_settingsSpecified)
                {
                    throw new Exception("Missing setting_explicitly or reference_to_static_analysis_settings in nonlinear_stability!");
                }

                if (s.setting_explicitly != null && s.setting_by_reference_to_static_analysis_settingsSpecified)
                {
                    throw new Exception("Setting_explicitly and Reference_to_static_analysis_settings cannot be used at the same time in nonlinear_stability!");
                }

                if (s.setting_explicitly != null)
                {
                    // Reached whenever setting_explicitly is given, because the two checks above
                    // have already ruled out the other cases.
                    throw new Exception("Something wrong with setting_explicitly and reference_to_static_analysis_settings in nonlinear_stability!");
                }

                nls = new NonlinearStabilityAnalysis();
                nls.CopyProperties(sa);

                // Both the original id and the current id come from s.id, unlike the pushover
                // factory, which takes them from different sources.
                nls.SetIdOrg(ConvertUint(s.id));
                nls.SetId(ConvertUint(s.id));
                nls.SetIx(index);
                // Runs after CopyProperties, so the stability values replace those copied from sa.
                nls.SetStaticAnalysisSettings(s);
                // Load factors are set last, through the clamping setter.
                nls.initial_load_factor = s.initial_load_factor;
                nls.load_factor_increment = s.load_factor_increment;


                var uri = s.refinement_of_last_increment as SolverMi.XML.user_defined_refinement_of_last_increment;
                if (uri == null)
                {
                    throw new Exception("Refinement_of_last_increment is unsupported type!");
                }
                nls.refinement_of_last_increment = ConvertUint(uri.value);

                return nls;
            }
            #endregion

            #region Metody
            /// <summary>
            /// Uses the same filters as the pushover copy. Because GetType gives the runtime type,
            /// a derived object is matched against its own properties.
            /// </summary>
            public void CopyProperties(object source)
            {
                if ((source == null || this == null))
                {
                    throw new Exception("Source or/and Destination Objects are null");
                }

                Type typeDest = GetType();

                foreach (PropertyInfo srcProp in source.GetType().GetProperties())
                {
                    if (!srcProp.CanRead)
                    {
                        continue;
                    }
                    PropertyInfo targetProperty = typeDest.GetProperty(srcProp.Name);

                    if (targetProperty == null)
                    {
                        continue;
                    }

                    if (!targetProperty.CanWrite)
                    {
                        continue;
                    }

                    if ((targetProperty.GetSetMethod(true) != null) && (targetProperty.GetSetMethod(true).IsPrivate))
                    {
                        continue;
                    }

                    if ((targetProperty.GetSetMethod(true).Attributes & MethodAttributes.Static) != 0)
                    {
                        continue;
                    }

                    if (!targetProperty.PropertyType.IsAssignableFrom(srcProp.PropertyType))
                    {
                        continue;
                    }

                    // Passed all tests, lets set the value
                    var a = srcProp.GetValue(source, null);
                    targetProperty.SetValue(this, a, null);
                }
            }

            #endregion

        }

        [Serializable]
        public partial class ModalAnalysis : AnalysisSettings
        {
            /// <summary>
            /// Builds modal settings. The method is read first because the effective-modal-mass
            /// choice checks it. Exactly one of number_of_eigenvalues, effective_modal_mass_factor
            /// and maximum_frequency is set, depending on the runtime type of the XML choice; the
            /// other two stay null.
            /// </summary>
            public ModalAnalysis(SolverMi.XML.modal_analysis sa, VelkaData VD, int index)
                : base(sa, index)
            {
                this.method = CreateEigenvalueMethod(sa.method);
                switch (sa.number_of_eigenvalues) //switch comparing on the basis of Derived Type (https://stackoverflow.com/questions/5420713/is-there-a-switch-statement-for-the-dynamic-type-of-a-variable)
                {
                    case SolverMi.XML.defined defined:
                        // Convert.ToInt32 throws OverflowException if the count exceeds
                        // int.MaxValue.
                        this.number_of_eigenvalues = Convert.ToInt32(defined.count);
                        break;
                    case SolverMi.XML.automatic_to_reach_effective_modal_mass_factor effmmf:
                        this.effective_modal_mass_factor = effmmf.factor;
                        // The effective-modal-mass option works only with the Polynom eigenvalue
                        // method; any other method throws.
                        if (method != eigenvalue_method.Polynom)
                            throw new Exception("\"Automatic_to_reach_effective_modal_mass_factor\" can be used only with POLYNOM method!");
                        break;
                    case SolverMi.XML.automatic_to_reach_frequency frequency:
                        this.maximum_frequency = frequency.frequency;                        
                        break;
                    // Any other element type throws, naming the element in the message.
                    default:
                        throw new Exception("Unknown modal analysis type " + sa.number_of_eigenvalues.ToString() + "!");
                }
                // Replaces the default array of six false values with the converted acting-mass
                // flags.
                masses = CreateMasses(sa.acting_masses);
                mass_mtrx_type = CreateMassMtrx(sa.mass_matrix);
                // The lumping type and minimum frequency stay null unless specified.
                if (sa.mass_lumpingSpecified) mass_lumping_type = CreateMassLumping(sa.mass_lumping);
                if (sa.eigenvectors_beyond_frequencySpecified) this.minimum_frequency = sa.eigenvectors_beyond_frequency;

                if (sa.minimum_initial_strain_for_cable_membraneSpecified) min_eps = sa.minimum_initial_strain_for_cable_membrane;


                if (sa.precision_and_tolerance != null)
                {
                    if (sa.precision_and_tolerance.matrix_singularity_epsilonSpecified) sing_eps = sa.precision_and_tolerance.matrix_singularity_epsilon;
                    if (sa.precision_and_tolerance.matrix_singularity_ratioSpecified) sing_ratio = sa.precision_and_tolerance.matrix_singularity_ratio;

                    if (sa.precision_and_tolerance.precision_of_convergence_criteriaSpecified)
                    {

                        var precision_of_convergence_criteria = sa.precision_and_tolerance.precision_of_convergence_criteria;

                        precision = sa.precision_and_tolerance.precision_of_convergence_criteria;
                        // Uses the same rule as the static settings: values below 1e-21 throw, and
                        // bit 10 of VD.set stores the reciprocal, so 1e-6 becomes 1e6.
                        if (precision >= 1e-21)
                        {
                            if (Functions.BitIsSet(VD.set, 10))
                            {
                                var pointOne = 1d;
                                precision = pointOne / precision;
                            }
                        }
                        else
                        {
                            throw new Exception(precision_of_convergence_criteria + " is smaller than 1e-21, please choose larger value.");
                        }
                    }
                }

                // Converted unconditionally; the result is reached through GetMassConversion.
                massConversion = CreateMassConversion(sa.loads_to_mass_conversion);

                if (sa.neglect_masses != null)
                {
                    // Stays null when the input has no neglect_masses element.
                    neglectMasses = NeglectMasses.CreateNeglectMasses(sa.neglect_masses);
                }


            }


            private load_mass_conversion massConversion { get; set; }

            public load_mass_conversion GetMassConversion()
            {
                return massConversion;
            }

            public eigenvalue_method method { get; private set; }
            public mass_matrix_type mass_mtrx_type { get; private set; }
            public mass_lumping_type? mass_lumping_type { get; private set; }
            public int? number_of_eigenvalues { get; private set; }
            public double? minimum_frequency { get; private set; }
            public double? maximum_frequency { get; private set; }
            public double? effective_modal_mass_factor { get; private set; }
            public double? min_eps { get; private set; }
            /// <summary>
            /// Starts as six false flags. The constructor replaces it with the result of
            /// CreateMasses.
            /// </summary>
            public bool[] masses { get; private set; } = new bool[6];

            public double? precision { get; protected set; }
            public double? sing_eps { get; private set; }
            public double? sing_ratio { get; private set; }
            public NeglectMasses neglectMasses { get; private set; }

            /// <summary>
            /// Writes one character per flag: "T" for true and "F" for false. For example, {true,
            /// false, true} gives "TFT", and a null array gives an empty string.
            /// </summary>
            public static string GetMassProString(bool[] masses)
            {
                var strMasses = "";
                if (masses != null)
                {
                    for (int i = 0, length = masses.Length; i < length; i++)
                    {
                        if (masses[i])
                        {
                            strMasses += "T";
                        }
                        else
                        {
                            strMasses += "F";
                        }
                    }
                }

                return strMasses;
            }

            /// <summary>
            /// Builds the minimum-mass-factor line and returns true only when a factor is set and
            /// at least one of the first three mass flags is on. The factor becomes a rounded
            /// percentage, listed for each active direction with comma separators. For example, 0.9
            /// with masses {T, F, T, …} gives "MASS_MIN_FACTOR = M1[90], M3[90]". Otherwise it
            /// returns false and an empty string.
            /// </summary>
            public bool GetEffectiveModalMassFactorProString(out string proString)
            {
                var result = false;
                proString = "";

                if (effective_modal_mass_factor != null)
                {
                    if (masses[0] == true || masses[1] == true || masses[2] == true)
                    {
                        var modalMassFactorProz = "[" + Convert.ToInt32(effective_modal_mass_factor.Value * 100).ToString() + "]";
                        int j = 0;
                        proString = "MASS_MIN_FACTOR =";
                        for (int i = 0; i < 3; i++)
                        {
                            if (masses[i])
                            {
                                if (j > 0)
                                    proString += ",";
                                proString += " M" + (i + 1).ToString() + modalMassFactorProz;
                                j++;
                            }
                        }
                        result = true;
                    }
                }               

                return result;
            }

            /// <summary>
            /// Modal results always use the "RM" extension.
            /// </summary>
            public string GetResultExt()
            {
                return "RM";
            }
            /// <summary>
            /// Neglect masses
            /// </summary>
            [Serializable]
            public partial class NeglectMasses
            {
                public List<NeglectMass> Nodes { get => nodes; set => nodes = value; }
                public List<NeglectMass> Lines { get => lines; set => lines = value; }
                public List<NeglectMass> Members { get => members; set => members = value; }
                public List<NeglectMass> Surfaces { get => surfaces; set => surfaces = value; }
            }
        }
        #endregion
    }
}

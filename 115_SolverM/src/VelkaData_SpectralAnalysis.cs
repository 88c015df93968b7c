/*
 * Holds the settings of a response-spectrum analysis and builds its combination method from the
 * XML record. SpectralAnalysis receives values that are already converted through its constructor,
 * stores them, and checks that per-mode damping ratios can be matched to the mode shapes.
 * MethodClass.CreateMethod reads three things from the record: the combination rule, the
 * missing-mass options and the signed-result option. It then passes them to the MethodClass
 * constructor, while ConvertSignedResultsSet turns the signed-result subtypes into a type and mode
 * pair. SetSignedResults is the only member that changes a method after it is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using verM = SolverMi.XML;


namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class SpectralAnalysis : AnalysisSettings
        {
            /// <summary>
            /// Tells whether the argument of the spectrum function is a period or a frequency.
            /// </summary>
            public enum e_spectrumType { Period, Frequency }
            public enum e_torsion_about_z_sign { Positive, Negative, NO_SIGN_DELETES_Rzz }

            /// <summary>
            /// A public field, not a property, so it can be changed from outside after
            /// construction. It is null when no sign is given.
            /// </summary>
            public e_torsion_about_z_sign? torsion_about_z_sign;

            /// <summary>
            /// The spectrum function paired with the kind of its axis.
            /// </summary>
            public (Function func, e_spectrumType type) Spectrum { get; private set; }
            /// <summary>
            /// x,y,z direction for all loads
            /// </summary>
            public direction? Direction { get; private set; }
            public double Factor { get; private set; }
            public double? RotationZ { get; private set; }
            public int Modal_analysis { get; private set; }
            /// <summary>
            /// The constructor stores the caller's list objects themselves, so later changes to
            /// those lists show up here.
            /// </summary>
            public List<int> Mode_shapes { get; private set; } = new List<int>();
            public List<double> Damping_of_shapes { get; private set; } = new List<double>();
            public MethodClass Method { get; private set; }
            // a, b, p (accelerogram * (a * cos(pt) + b * sin(pt)))
            public (double a, double b, double p)? SpacialCoeffs { get; private set; }

            /// <summary>
            /// Null when both eccentricity components are null. Otherwise it is a pair in which one
            /// side may still be null.
            /// </summary>
            public Tuple<double?, double?> Eccentricity { get; private set; }

            public double? Filter_total_modal_mass_ratio { get; private set; }
            public double? Filter_min_modal_mass_ratio { get; private set; }

            /// <summary>
            /// Example of the check at the end: mode_shapes [1, 2, 3] with damping_of_shapes [0.05]
            /// throws unless the method has a global CQC damping. With an empty damping list, the
            /// counts are not compared at all.
            /// </summary>
            public SpectralAnalysis((Function func, e_spectrumType type) spectrum, int modalAnalysisId, List<int> mode_shapes, 
                                    List<double> damping_of_shapes, MethodClass method, direction? direction, double factor, 
                                    double? rotationZ, (double, double, double)? spacialCoeffs, (double?, double?) ecc, 
                                    e_torsion_about_z_sign? torsion_about_z_sign, double? filter_total_modal_mass_ratio, 
                                    double? filter_min_modal_mass_ratio, int id, int ix) : base (id, ix)
            {
                this.Direction = direction;
                this.Modal_analysis = modalAnalysisId;
                this.Mode_shapes = mode_shapes;
                this.Spectrum = spectrum;
                this.Damping_of_shapes = damping_of_shapes;
                this.Method = method;
                this.Factor = factor;
                this.RotationZ = rotationZ;
                this.SpacialCoeffs = spacialCoeffs;

                this.Filter_total_modal_mass_ratio = filter_total_modal_mass_ratio;
                this.Filter_min_modal_mass_ratio = filter_min_modal_mass_ratio;

                if (ecc.Item1 != null || ecc.Item2 != null)
                {                    
                    this.Eccentricity = Tuple.Create(ecc.Item1, ecc.Item2);
                }

                this.torsion_about_z_sign = torsion_about_z_sign;
                
                // The method is dereferenced only when the counts differ. A throw here means that
                // no object is returned, even though the values above were already assigned.
                if (damping_of_shapes.Count > 0 &&
                    mode_shapes.Count != damping_of_shapes.Count)
                {
                    if (!method.Cqc_damping.HasValue)
                    {
                        throw new Exception("Different number of mode_shapes and damping_of_shapes (with missing global damping) in analysis id = " + id + "!");
                    }
                }
            }

            public string GetResultExt()
            {
                return "TDD";
            }

            [Serializable]
            public class MethodClass // add_residual, apply_zpa vztahuji se k riseni celeho komplexniho vektoru! => tzn. brat je a spocitavat ze na vektore, kde je velikost kmitu primo
            {
                public enum e_type { Srss, Cqc, Sum_Abs, Max }
                public enum e_type_mode { none, using_dominant_mode_auto, using_dominant_mode_auto_directional, using_dominant_mode_manual }
                public enum e_type_zero_periodic_accel { none, response_spectrum, last_calculated_fequency, user_defined}
                public e_type Type { get; private set; }
                /// <summary>
                /// Set only by the CQC rule with constant damping. It also stands in for missing
                /// per-mode damping in the count check of SpectralAnalysis.
                /// </summary>
                public double? Cqc_damping { get; private set; }
                /// <summary>
                /// if value is entered, then ignore Cqc_damping valu  
                /// </summary>
                public double? Unify_eigenshapes { get; private set; }
                /// <summary>
                /// The mode number is filled only for the manual dominant-mode choice and is null
                /// otherwise.
                /// </summary>
                public (e_type_mode type, int? selected_mode) Signed_results { get; private set; }
                /// <summary>
                /// add d-peak acceleration
                /// </summary>
                public bool Residual { get; private set; }
                /// <summary>
                /// residual value from: spectrum_diagram or last calculated period or user defined acceleration
                /// </summary>
                public e_type_zero_periodic_accel Zero_periodic_accel { get; private set; }
                /// <summary>
                /// Set only for a user-defined zero-period acceleration; CreateMethod throws when
                /// that choice comes without a value.
                /// </summary>
                public double? Zpa_value { get; private set; }
                /// <summary>
                /// use linear combination - cross-coefficients	0= no 1= yes
                /// </summary>
                public bool Use_equivalent_linear_combination { get; private set; }
                /// <summary>
                /// Reference level for the overturning calculation = (-1) * distance from origin
                /// </summary>
                public double? Overturning_reference_level_Z { get; private set; }

                /// <summary>
                /// Stores the values as given, because all checks and conversions from XML happen
                /// in CreateMethod. Omitted optional arguments give no residual, no zero-period
                /// acceleration, no CQC damping and no overturning level.
                /// </summary>
                public MethodClass(e_type type, (e_type_mode, int?) signed_results, bool residual = false, 
                    e_type_zero_periodic_accel zero_periodic_accel = e_type_zero_periodic_accel.none, double? zpa_value = null,
                    double? cqc_damping = null, double? unify_eigenshapes = null, bool use_equivalent_linear_combination = false,
                    double? overturning_reference_level_Z = null)
                {
                    this.Type = type;
                    this.Cqc_damping = cqc_damping;
                    this.Unify_eigenshapes = unify_eigenshapes;
                    this.Signed_results = signed_results;
                    this.Residual = residual;
                    this.Zero_periodic_accel = zero_periodic_accel;
                    this.Zpa_value = zpa_value;
                    this.Use_equivalent_linear_combination = use_equivalent_linear_combination;
                    this.Overturning_reference_level_Z = overturning_reference_level_Z;
                }

                /// <summary>
                /// Works in three steps. First, the runtime type of the combination rule selects
                /// the method type and its extra value. Next, the missing-mass block selects the
                /// residual mode and the zero-period acceleration. Last, the signed-result option
                /// is read from the same combination-rule object. A rule type outside the five
                /// handled ones ends in the default case and throws.
                /// </summary>
                public static MethodClass CreateMethod(verM.spectral_analysis s)
                {
                    double? damping = null;
                    double? unify_eigenshapes = null;
                    e_type type;

                    switch (s.combination_rules_for_periodic_responses)
                    {
                        // Only constant-damping CQC carries a damping value. Variable-damping CQC
                        // leaves Cqc_damping null, so a non-empty per-mode damping list must then
                        // have one entry per mode shape.
                        case verM.combination_rule_CQC_constant_damping cmb1:
                            damping = cmb1.damping;
                            type = e_type.Cqc;
                            break;
                        case verM.combination_rule_CQC_variable_damping cmb2:
                            type = e_type.Cqc;
                            break;
                        // unify_eigenshapes is read only for SRSS and MAX; the other rules leave
                        // it null.
                        case verM.combination_rule_SRSS cmb3:
                            if (cmb3.unify_eigenshapesSpecified) unify_eigenshapes = cmb3.unify_eigenshapes;
                            type = e_type.Srss;
                            break;
                        case verM.combination_rule_ABSOLUTE_SUM cmb4:
                            type = e_type.Sum_Abs;
                            break;
                        case verM.combination_rule_MAX cmb5:
                            if (cmb5.unify_eigenshapesSpecified) unify_eigenshapes = cmb5.unify_eigenshapes;
                            type = e_type.Max;
                            break;

                        default:
                            throw new System.Exception("Missing or unknown combination_rules_for_periodic_responses = " + s.combination_rules_for_periodic_responses.ToString() + "!");
                    }

                    var zero_periodic_accel = e_type_zero_periodic_accel.none;
                    double? zpa = null;
                    bool residual = false;
                    // Without the missing-mass block, residual stays false and the acceleration
                    // choice stays none. With the block but no specified acceleration, only
                    // residual is taken.
                    if (s.include_missing_masses != null)
                    {
                        residual = s.include_missing_masses.residual_mode;
                        if (s.include_missing_masses.zero_periodic_accelerationSpecified)
                        {
                            var zeroPeriodicAcceleration = s.include_missing_masses.zero_periodic_acceleration;
                            switch (zeroPeriodicAcceleration)
                            {
                                case verM.zero_periodic_accelerations.ACCORDING_TO_RESPONSE_SPECTRUM:
                                    zero_periodic_accel = e_type_zero_periodic_accel.response_spectrum;
                                    break;
                                case verM.zero_periodic_accelerations.ACCELERATION_OF_LAST_CALCULATED_FREQUENCY:
                                    zero_periodic_accel = e_type_zero_periodic_accel.last_calculated_fequency;
                                    break;
                                // A user-defined acceleration needs a value in the record:
                                // USER_DEFINED with zpa = 0.3 stores 0.3, and without zpa it
                                // throws.
                                case verM.zero_periodic_accelerations.USER_DEFINED:
                                    if (s.include_missing_masses.zpaSpecified) zpa = s.include_missing_masses.zpa;
                                    else throw new System.Exception("Missing ZPA value.");
                                    zero_periodic_accel = e_type_zero_periodic_accel.user_defined;
                                    break;
                                default:
                                    throw new System.Exception("Missing or unknown zero_periodic_acceleration = " + s.include_missing_masses.zero_periodic_acceleration.ToString() + "!");
                            }

                        }
                    }

                    // Starts as (none, null). An explicit signed-result object wins over the
                    // boolean flag. When the flag is specified and true, it selects the automatic
                    // dominant mode with no mode number.
                    var signed_results = (e_type_mode.none, (int?)null);
                    if (s.combination_rules_for_periodic_responses.signed_results != null)
                    {
                        signed_results = ConvertSignedResultsSet(s.combination_rules_for_periodic_responses.signed_results);
                    }
                    else if (s.combination_rules_for_periodic_responses.signed_results_using_dominant_modeSpecified && s.combination_rules_for_periodic_responses.signed_results_using_dominant_mode == true)
                    {
                        signed_results.Item1 = e_type_mode.using_dominant_mode_auto;
                    }

                    bool use_equivalent_linear_combination = false;
                    double? overturning_reference_level_Z = null;

                    if (s.use_equivalent_linear_combinationSpecified)
                    {
                        use_equivalent_linear_combination = s.use_equivalent_linear_combination;
                    }
                    if (s.overturning_reference_level_ZSpecified)
                    {
                        overturning_reference_level_Z = s.overturning_reference_level_Z;
                    }

                    return new MethodClass(type, signed_results, residual, zero_periodic_accel, zpa, damping, unify_eigenshapes, use_equivalent_linear_combination, overturning_reference_level_Z);
                }

                /// <summary>
                /// Replaces the whole pair, the mode number included.
                /// </summary>
                public void SetSignedResults((e_type_mode, int?) s) => this.Signed_results = s;

                /// <summary>
                /// A null argument returns (none, null). Only the manual subtype sets a mode
                /// number, which is converted through ConvertUint and cast to int. An unknown
                /// subtype throws.
                /// </summary>
                public static (e_type_mode, int?) ConvertSignedResultsSet(verM.signed_results_using_dominant_mode_base s)
                {
                    (e_type_mode, int?) ss = (e_type_mode.none, null);
                    if (s != null)
                    {
                        switch (s)
                        {
                            case verM.using_dominant_mode_auto dd:
                                ss.Item1 = e_type_mode.using_dominant_mode_auto;
                                break;
                            case verM.using_dominant_mode_auto_directional dd:
                                ss.Item1 = e_type_mode.using_dominant_mode_auto_directional;
                                break;
                            case verM.using_dominant_mode_manual d:
                                ss.Item2 = (int)VelkaData.ConvertUint(d.mode);
                                ss.Item1 = e_type_mode.using_dominant_mode_manual;
                                break;

                            default:
                                throw new System.Exception("Missing or unknown combination_rules_for_periodic_responses.signed_results = " + s.ToString() + "!");
                        }
                    }
                    return ss;
                }
            }
        }
    }
}

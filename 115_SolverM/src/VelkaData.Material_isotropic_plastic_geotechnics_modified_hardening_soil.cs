/*
 * Builds the modified hardening soil material in one of two ways: from its XML record, checking
 * the mutually exclusive input groups, or from already-resolved values passed one by one. The XML
 * constructor records which member of each exclusive pair was given as a type code (1 or 2). The
 * small-strain pair turns its flag on only when both members are present. Equals compares every
 * stored parameter with a 1e-6 tolerance, and Modify only forwards to the base class.
 */
using System;
using SolverMc;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Material_isotropic_plastic_geotechnics_modified_hardening_soil : Material_isotropic_base
        {
            /// <summary>
            /// Linearity defaults to Nonlinear when the record omits it, and only_linear_elastic
            /// defaults to false. LinearType combines the two before the base constructor reads the
            /// shared isotropic data and the viscosity parameters.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_modified_hardening_soil(material_isotropic_plastic_geotechnics_modified_hardening_soil rim, int i, VelkaData.MaterialViscoParameters mvp) : base(rim, i, mvp, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                // Without a specified nonlinear behaviour, behavior keeps whatever value the base
                // constructor gave it.
                if(rim.nonlinear_behaviorSpecified) behavior = ConvertNonlinearBehavior(rim.nonlinear_behavior);

                cohesion = rim.cohesion;
                friction_angle = rim.friction_angle;
                dilatancy_angle = rim.dilatancy_angle;
                tension_cut_off_enabled = rim.tension_cut_off_enabled;
                // A missing tension cut-off strength becomes 0.0, even when the cut-off is
                // enabled.
                tension_cut_off_strength = rim.tension_cut_off_strengthSpecified ? rim.tension_cut_off_strength : 0.0;
                e_oedometric_reference = rim.e_oedometric_reference;
                pressure_reference = rim.pressure_reference;
                m_power = rim.m_power;
                structural_strength_coefficient = rim.structural_strength_coefficient;
                // Exactly one of a_mat and e_50_reference must be present. Giving both or neither
                // throws, with the material id in the message. For example, a record with only
                // e_50_reference passes this check and reaches the second else-if.
                if ((rim.a_matSpecified && rim.e_50_referenceSpecified)||(!rim.a_matSpecified && !rim.e_50_referenceSpecified)) throw new Exception("One and only one of the parameters (A_MAT or E_50_REFERENCE) must be specified in material ID:" + rim.id.ToString() + " \"" + "material_isotropic_plastic_geotechnics_modified_hardening_soil"  + "\".");
                else if(rim.a_matSpecified)
                {
                    a_mat = rim.a_mat;
                    // Code 1 records that a_mat drives shear hardening; e_50_reference is not
                    // assigned on this path.
                    type_shear_hardening_parameter = 1;
                }else if (rim.e_50_referenceSpecified)
                {
                    e_50_reference = rim.e_50_reference;
                    // Code 2 records the e_50_reference choice; a_mat is not assigned on this
                    // path.
                    type_shear_hardening_parameter = 2;
                }
                e_unloading_reference = rim.e_unloading_reference;
                poisson_ratio_unloading = rim.poisson_ratio_unloading;
                // The preconsolidation input follows the same one-of-two rule: preoverburden
                // pressure gives code 1 and overconsolidation ratio gives code 2.
                if ((rim.preoverburden_pressureSpecified && rim.overconsolidation_ratioSpecified) || (!rim.preoverburden_pressureSpecified && !rim.overconsolidation_ratioSpecified)) throw new Exception("One and only one of the parameters (PREOVERBURDEN_PRESSURE or OVERCONSOLIDATION_RATIO) must be specified in material ID:" + rim.id.ToString() + " \"" + "material_isotropic_plastic_geotechnics_modified_hardening_soil" + "\".");
                else if (rim.preoverburden_pressureSpecified)
                {
                    preoverburden_pressure = rim.preoverburden_pressure;
                    type_preconsolidation_parameter = 1;
                }
                else if (rim.overconsolidation_ratioSpecified)
                {
                    overconsolidation_ratio = rim.overconsolidation_ratio;
                    type_preconsolidation_parameter = 2;
                }

                // Small-strain stiffness needs both parameters. If both are present, the flag is
                // set to 1 and both values are copied; if exactly one is present, the constructor
                // throws; if neither is present, the flag and both values are left untouched.
                if(rim.shear_modulus_initial_referenceSpecified && rim.shear_strain_thresholdSpecified)
                {
                    small_strain_stiffness_enabled = 1;
                    shear_modulus_initial_reference = rim.shear_modulus_initial_reference;
                    shear_strain_threshold = rim.shear_strain_threshold;
                }
                else if(rim.shear_modulus_initial_referenceSpecified || rim.shear_strain_thresholdSpecified)
                    throw new Exception("Both parameters (SHEAR_MODULUS_INITIAL_REFERENCE and SHEAR_STRAIN_THRESHOLD) or none must be specified in material ID:" + rim.id.ToString() + " \"" + "material_isotropic_plastic_geotechnics_modified_hardening_soil" + "\".");
            }

            /// <summary>
            /// Takes values already resolved elsewhere, so no exclusivity check runs here. The type
            /// codes, the flag and both members of each pair are stored as given.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_modified_hardening_soil(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                bool linear, int nonlinear_behavior, double cohesion, double friction_angle, double dilatacy_angle, bool tension_cut_off_enabled, double tension_cut_off_strength, double e_oedometric_reference, double pressure_reference, double m_power, double structural_strength_coefficient,
                int type_shear_hardening_parametr, double a_mat, double e_50_reference, double e_unloading_reference, double poisson_ration_unloading, int type_preconsolidation_parametr, double preoverburden_pressure, double overconsolidation_ratio, int small_stran_stiffness_enabled,
                double? shear_modulus_initial_reference, double? shear_strain_treshold)
                : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
                // Only 0 (Elastic) and 1 (Plastic) are mapped; any other code leaves behavior as
                // the base constructor set it.
                switch (nonlinear_behavior)
                {
                    case (0):
                        behavior = e_nonlinear_behavior.Elastic;
                        break;
                    case (1):
                        behavior = e_nonlinear_behavior.Plastic;
                        break;
                }
                this.cohesion = cohesion;
                this.friction_angle = friction_angle;
                dilatancy_angle = dilatacy_angle;
                this.tension_cut_off_enabled = tension_cut_off_enabled;
                this.tension_cut_off_strength = tension_cut_off_strength;
                this.e_oedometric_reference = e_oedometric_reference;
                this.pressure_reference = pressure_reference;
                this.m_power = m_power;
                this.structural_strength_coefficient = structural_strength_coefficient;
                type_shear_hardening_parameter = type_shear_hardening_parametr;
                this.a_mat = a_mat;
                this.e_50_reference = e_50_reference;
                this.e_unloading_reference = e_unloading_reference;
                poisson_ratio_unloading = poisson_ration_unloading;
                type_preconsolidation_parameter = type_preconsolidation_parametr;
                this.preoverburden_pressure = preoverburden_pressure;
                this.overconsolidation_ratio = overconsolidation_ratio;
                small_strain_stiffness_enabled = small_stran_stiffness_enabled;
                // The two small-strain values are nullable here, so a material without
                // small-strain stiffness can carry null for both.
                this.shear_modulus_initial_reference = shear_modulus_initial_reference;
                shear_strain_threshold = shear_strain_treshold;
            }

            /// <summary>
            /// Compares against another material using a tolerance of 1e-6 for doubles and exact
            /// equality for flags and type codes.
            /// A non-matching type gives a null mb, and the result then depends on base.Equals
            /// returning false before any mb member is read.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_geotechnics_modified_hardening_soil mb = mat_b as Material_isotropic_plastic_geotechnics_modified_hardening_soil;
                double dif = 0.000001;
                return base.Equals(mb) &&
                        Functions.CompareTwoValues(temperature, mb.temperature, dif) &&
                        behavior == mb.behavior &&
                        Functions.CompareTwoValues(cohesion, mb.cohesion, dif) &&
                        Functions.CompareTwoValues(friction_angle, mb.friction_angle, dif) &&
                        Functions.CompareTwoValues(dilatancy_angle, mb.dilatancy_angle, dif) &&
                        tension_cut_off_enabled == mb.tension_cut_off_enabled &&
                        Functions.CompareTwoValues(tension_cut_off_strength, mb.tension_cut_off_strength, dif) &&
                        Functions.CompareTwoValues(e_oedometric_reference, mb.e_oedometric_reference, dif) &&
                        Functions.CompareTwoValues(pressure_reference, mb.pressure_reference, dif) &&
                        Functions.CompareTwoValues(m_power, mb.m_power, dif) &&
                        Functions.CompareTwoValues(structural_strength_coefficient, mb.structural_strength_coefficient, dif) &&
                        type_shear_hardening_parameter == mb.type_shear_hardening_parameter &&
                        Functions.CompareTwoValues(a_mat, mb.a_mat, dif) &&
                        Functions.CompareTwoValues(e_50_reference, mb.e_50_reference, dif) &&
                        Functions.CompareTwoValues(e_unloading_reference, mb.e_unloading_reference, dif) &&
                        Functions.CompareTwoValues(poisson_ratio_unloading, mb.poisson_ratio_unloading, dif) &&
                        type_preconsolidation_parameter == mb.type_preconsolidation_parameter &&
                        Functions.CompareTwoValues(preoverburden_pressure, mb.preoverburden_pressure, dif) &&
                        Functions.CompareTwoValues(overconsolidation_ratio, mb.overconsolidation_ratio, dif) &&
                        small_strain_stiffness_enabled == mb.small_strain_stiffness_enabled &&
                        Functions.CompareTwoValues(shear_modulus_initial_reference, mb.shear_modulus_initial_reference, dif) &&
                        Functions.CompareTwoValues(shear_strain_threshold, mb.shear_strain_threshold, dif);
            }
            /// <summary>
            /// Only the base fields respond to the modification factor; none of the hardening soil
            /// parameters are scaled here.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                base.Modify(m);
            }
        }
    }
}

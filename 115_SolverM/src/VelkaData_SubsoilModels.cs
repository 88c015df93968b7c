/*
 * Collects the settings of the subsoil calculation and picks the matching settings type for a
 * model record. The constructor starts from built-in defaults for the contact-stabilisation
 * values, the limits and the edge-spring flags, and replaces each default only when the record
 * provides a value. TryCreateGeotechnicalSettings switches on the runtime type of the record and
 * builds the matching derived settings object. For the Pasternak and Soilin models, it also
 * appends the referenced massive ids to surfaceMassive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static SolverMi.XML;


namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class AnalysisGeotechnicalSettings
        {
            #region Pasternak, Soilin
            /// <summary>
            /// Null after the parameterless constructor and an empty list after the other one. The
            /// Pasternak and Soilin cases append to it.
            /// </summary>
            public List<int> surfaceMassive { get; private set; }
            #endregion

            #region FEM
            /// <summary>
            /// stabilization of the contact solution
            /// </summary>
            public double c1_x { get; private set; } = 10000000;
            public double c1_y { get; private set; } = 1000000;
            public double c1_z { get; private set; } = 1000000;
            public double c2_x { get; private set; } = 5000000;
            public double c2_y { get; private set; } = 5000000;
            #endregion

            public int maximum_number_iteration { get; private set; }
            public double soil_rigid_factor { get; private set; }
            /// <summary>
            /// Defaults that hold when the record leaves the matching value unspecified.
            /// </summary>
            public double precision_test_value { get; private set; } = 0.1;
            public double max_contact_stress { get; private set; } = 10000000;

            public bool generate_edge_lines_springs { get; private set; } = true;
            public bool generate_edge_nodes_springs { get; private set; }

            /// <summary>
            /// Leaves surfaceMassive null and every other value at its default.
            /// </summary>
            public AnalysisGeotechnicalSettings() { }

            /// <summary>
            /// maximum_number_iteration and soil_rigid_factor come from the caller, not from t.
            /// </summary>
            public AnalysisGeotechnicalSettings(geotechnical_analysis_settings_subsoil_model t, int maximum_number_iteration, double soil_rigid_factor)   
            {
                this.surfaceMassive = new List<int>();

                this.maximum_number_iteration = maximum_number_iteration;
                this.soil_rigid_factor = soil_rigid_factor;

                // start_parameters replaces all five stabilisation values together. Without it,
                // the defaults stay: 1e7 for c1_x, 1e6 for c1_y and c1_z, and 5e6 for c2_x and
                // c2_y.
                if (t.start_parameters != null)
                {
                    this.c1_x = t.start_parameters.c1_x;
                    this.c1_y = t.start_parameters.c1_y;
                    this.c1_z = t.start_parameters.c1_z;
                    this.c2_x = t.start_parameters.c2_x;
                    this.c2_y = t.start_parameters.c2_y;
                }

                // Each optional value replaces its default only when its Specified flag is set.
                if (t.precision_test_valueSpecified) this.precision_test_value = t.precision_test_value;
                if (t.max_contact_stressSpecified) this.max_contact_stress = t.max_contact_stress;
                if (t.generate_edge_lines_springsSpecified) this.generate_edge_lines_springs = t.generate_edge_lines_springs;
                if (t.generate_edge_nodes_springsSpecified) this.generate_edge_nodes_springs = t.generate_edge_nodes_springs;
            }

            /// <summary>
            /// Returns true when a settings object was created for a supported model type;
            /// otherwise geotechnical_settings stays null and false is returned.
            /// </summary>
            public static bool TryCreateGeotechnicalSettings(geotechnical_analysis_settings_base m, VelkaData vd, 
                out AnalysisGeotechnicalSettings geotechnical_settings)
            {
                var success = false;
                geotechnical_settings = null;
                var geotechVels = vd.geotechnical_models;

                switch (m)
                {
                    // The lift condition is false when the record does not specify it.
                    case assign_stiffness aa:
                        geotechnical_settings = new GeotechnicalAssignStiffnessSettings(
                            VelkaData.ConvertUint(aa.analysis),
                            aa.surface_models_coefficients,
                            aa.surface_models_lift_conditionSpecified ? aa.surface_models_lift_condition : false);
                        break;
                    case pasternak_model_calculate pm:
                        // Pasternak and Soilin both need a massive reference; a missing one throws
                        // rather than making the method return false.
                        if (pm.massive == null)
                            throw new Exception($"There is missing massive reference in geotechnical_analysis_settings {pm}!");

                        var massivePasternak = VelkaData.ConvertUintArrayToList(pm.massive);

                        geotechnical_settings = new GeotechnicalPasternakSettings(pm, 10);
                        // The derived constructor must leave surfaceMassive non-null, or AddRange
                        // throws.
                        geotechnical_settings.surfaceMassive.AddRange(massivePasternak);
                        break;
                    case soilin_model_calculate si:
                        if (si.massive == null)
                            throw new Exception($"There is missing massive reference in geotechnical_analysis_settings {si}!");

                        var massiveSoilin = VelkaData.ConvertUintArrayToList(si.massive);

                        geotechnical_settings = new GeotechnicalSoilinSettings(si);
                        geotechnical_settings.surfaceMassive.AddRange(massiveSoilin);
                        break;
                    // A safety-factor block takes precedence over bisection_lambda. A block of any
                    // type other than direct material parameter reduction sets no bisection, and
                    // neither does a record with neither option.
                    case solid_model_calculate s:
                        GeotechnicalSolidsSettings solid = new GeotechnicalSolidsSettings(s.reset_small_strain_state);
                        
                        if (s.safety_factor_calculation != null)
                        {
                            switch (s.safety_factor_calculation)
                            {
                                case direct_material_parameters_reduction bi:                                    
                                    solid.SetBisection(GeotechnicalSolidsSettings.Bisection.Convert(bi, vd));
                                    break;
                            }
                        }
                        else if (s.bisection_lambdaSpecified)
                        {
                            // The defaults come from Convert with no input. The ids of the solids
                            // without contacts and all surface ids fill the first two items, and
                            // the lambda fills the third.
                            var default_vals = GeotechnicalSolidsSettings.Bisection.Convert(null, null);
                            solid.SetBisection((
                                vd.solids.SolidsWithoutContacts().Select(x => x.id).ToList(),
                                vd.surfaces.surfaceIds.Keys.ToList(),
                                s.bisection_lambda,
                                default_vals.Item4,
                                default_vals.Item5,
                                default_vals.Item6));
                        }

                        geotechnical_settings = solid;
                        break;
                }

                success = geotechnical_settings != null;
                return success;
            }

        }

    }
}

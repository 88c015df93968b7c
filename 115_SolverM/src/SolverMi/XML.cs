// The input schema of the solver (xsd-style classes), rebuilt from their uses.
namespace SolverMi;

public static partial class XML
{
    public partial class B_spline_line : line_base
    {
        public double degree { get; set; }
    }
    public partial class accelerogram
    {
        public uint id { get; set; }
        public accelerogramNode[] node { get; set; }
    }
    public partial class accelerogramNode
    {
        public double t { get; set; }
        public double ax { get; set; }
        public double ay { get; set; }
        public double az { get; set; }
    }
    public enum accelerogram_application
    {
        FORCES,
        DISPLACEMENTS
    }
    public partial class accidental_eccentricity_base
    {
        public bool elf_refSpecified { get; set; }
        public bool spectral_refSpecified { get; set; }
        public uint elf_ref { get; set; }
        public uint spectral_ref { get; set; }
        public bool accelerationsSpecified { get; set; }
        public bool mode_shapeSpecified { get; set; }
        public uint mode_shape { get; set; }
        public double[] eccentricity { get; set; }
        public accidental_eccentricity_type accelerations { get; set; }
    }
    public enum accidental_eccentricity_type
    {
        LINEAR,
        FROM_EIGENSHAPE,
        MODAL_SUPERPOSITION
    }
    public partial class according_guideline : multicut_type_base
    {
        public double width { get; set; }
        public double? tolerance { get; set; }
        public uint line { get; set; }
    }
    public partial class along_line_perpendicular : integrate_line_to_line_along_base
    {
    }
    public partial class along_line_relative : integrate_line_to_line_along_base
    {
    }
    public partial class analysis_base
    {
        public string tag { get; set; }
        public uint id { get; set; }
        public bool structure_modificationSpecified { get; set; }
        public double structure_modification { get; set; }
        public bool finite_element_data_blockSpecified { get; set; }
        public double finite_element_data_block { get; set; }
        public substructure_reference substructure_ref { get; set; }
        public geotechnical_analysis_settings_base geotechnic_settings { get; set; }
        public bool cutting_patternsSpecified { get; set; }
        public bool cutting_patterns { get; set; }
        public double settings { get; set; }
    }
    public partial class analysis_equivalent_load : analysis_spectral_base
    {
        public uint reference_to_static_analysis_settings { get; set; }
        public bool rotation_ZSpecified { get; set; }
        public double rotation_Z { get; set; }
        public bool torsion_about_z_signSpecified { get; set; }
        public sign_type torsion_about_z_sign { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class analysis_footfall : analysis_base
    {
        public uint modal_analysis { get; set; }
        public uint footfall_diagram { get; set; }
        public initial_state_base initial_state { get; set; }
        public analysis_footfallLoad_case[] load_case { get; set; }
        public analysis_footfallLoad_combination[] load_combination { get; set; }
        public analysis_footfallMasses masses { get; set; }
        public analysis_footfallAdditional_stresses additional_stresses { get; set; }
    }
    public partial class analysis_footfallAdditional_stresses
    {
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_footfallLoad_case : load_case_ref_in_analysis
    {
        public consideration_of_force_base consideration_of_force { get; set; }
    }
    public partial class analysis_footfallLoad_combination
    {
        public uint @ref { get; set; }
        public bool phase_angleSpecified { get; set; }
        public double phase_angle { get; set; }
    }
    public partial class analysis_footfallMasses
    {
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
    }
    public partial class analysis_harmonic : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public harmonic_analysis_type_base type { get; set; }
        public analysis_harmonicLoad_case[] load_case { get; set; }
        public analysis_harmonicLoad_combination[] load_combination { get; set; }
        public analysis_harmonicMasses masses { get; set; }
        public analysis_harmonicAdditional_stresses additional_stresses { get; set; }
    }
    public partial class analysis_harmonicAdditional_stresses
    {
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_harmonicLoad_case : load_case_ref_in_analysis
    {
        public consideration_of_force_base consideration_of_force { get; set; }
        public bool phase_angleSpecified { get; set; }
        public double phase_angle { get; set; }
    }
    public partial class analysis_harmonicLoad_combination
    {
        public uint @ref { get; set; }
        public bool phase_angleSpecified { get; set; }
        public double phase_angle { get; set; }
    }
    public partial class analysis_harmonicMasses
    {
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
    }
    public partial class analysis_imperfection : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public bool imperfection_caseSpecified { get; set; }
        public uint imperfection_case { get; set; }
        public double[] discontinuities { get; set; }
    }
    public partial class analysis_influence : analysis_base
    {
        public analysis_influenceMember_influence member_influence { get; set; }
        public analysis_influenceSurface_influence surface_influence { get; set; }
        public analysis_influenceSupported_node_influence supported_node_influence { get; set; }
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public bool imperfection_caseSpecified { get; set; }
        public uint imperfection_case { get; set; }
        public double[] imperfection_analyses { get; set; }
        public time_dependent_analysis time_dependent { get; set; }
        public bool factor_for_unit_forceSpecified { get; set; }
        public double factor_for_unit_force { get; set; }
    }
    public partial class analysis_influenceMember_influence
    {
        public double member_id { get; set; }
        public double distance { get; set; }
        public distance_type distance_type { get; set; }
        public influence_quantity_member quantity { get; set; }
    }
    public partial class analysis_influenceSupported_node_influence
    {
        public double node_id { get; set; }
        public influence_quantity_member quantity { get; set; }
    }
    public partial class analysis_influenceSurface_influence
    {
        public double surface_id { get; set; }
        public bool node_idSpecified { get; set; }
        public double node_id { get; set; }
        public influence_quantity_surface quantity { get; set; }
        public projection_plane_base plane { get; set; }
    }
    public partial class analysis_modal : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public bool reductionSpecified { get; set; }
        public uint reduction { get; set; }
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_pushover : analysis_base
    {
        public uint modal_analysis { get; set; }
        public initial_state_base initial_state { get; set; }
        public double scale_factor { get; set; }
        public bool rotation_zSpecified { get; set; }
        public double rotation_z { get; set; }
        public push_over_normalized_displacement_type_base normalized_displacement { get; set; }
        public direction_pushover direction { get; set; }
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_setting_base
    {
        public uint id { get; set; }
        public bool limit_ncpuSpecified { get; set; }
        public int? limit_ncpu { get; set; }
    }
    public partial class analysis_spectral : analysis_spectral_base
    {
        public bool rotation_ZSpecified { get; set; }
        public double rotation_Z { get; set; }
        public bool torsion_about_z_signSpecified { get; set; }
        public sign_type torsion_about_z_sign { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class analysis_spectral_base : analysis_base
    {
        public uint modal_analysis { get; set; }
        public analysis_spectral_baseMode_shapes mode_shapes { get; set; }
        public bool eccentricity_xSpecified { get; set; }
        public double? eccentricity_x { get; set; }
        public bool eccentricity_ySpecified { get; set; }
        public double? eccentricity_y { get; set; }
        public bool filter_total_modal_mass_ratioSpecified { get; set; }
        public double? filter_total_modal_mass_ratio { get; set; }
        public bool filter_min_modal_mass_ratioSpecified { get; set; }
        public double? filter_min_modal_mass_ratio { get; set; }
        public uint response_spectrum_diagram { get; set; }
        public double scale_factor { get; set; }
        public signed_results_using_dominant_mode_base signed_results { get; set; }
    }
    public partial class analysis_spectral_baseMode_shapes
    {
        public uint[] modes { get; set; }
        public double[] damping { get; set; }
    }
    public partial class analysis_spectral_coeffs : analysis_spectral_base
    {
        public double[] spatial_coeffs { get; set; }
    }
    public partial class analysis_stability_linear : analysis_base
    {
        public initial_state_base increasing_state { get; set; }
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
    }
    public partial class analysis_stability_nonlinear : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public bool imperfection_caseSpecified { get; set; }
        public uint imperfection_case { get; set; }
        public analysis_stability_nonlinearAdditional_stresses additional_stresses { get; set; }
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_stability_nonlinearAdditional_stresses
    {
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_static : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public bool thermal_analysisSpecified { get; set; }
        public bool thermal_analysis { get; set; }
        public bool fluid_flow_analysisSpecified { get; set; }
        public bool fluid_flow_analysis { get; set; }
        public bool fluid_flow_refSpecified { get; set; }
        public uint fluid_flow_ref { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public bool imperfection_caseSpecified { get; set; }
        public uint imperfection_case { get; set; }
        public double[] imperfection_analyses { get; set; }
        public double[] discontinuities { get; set; }
        public time_dependent_analysis time_dependent { get; set; }
        public analysis_staticAdditional_stresses additional_stresses { get; set; }
        public equivalent_lateral_forces_base equivalent_lateral_forces { get; set; }
        public accidental_eccentricity_base accidental_eccentricity { get; set; }
        public analysis_staticSubmodeling submodeling { get; set; }
        public analysis_staticMoving_load moving_load { get; set; }
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_staticAdditional_stresses
    {
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_staticMoving_load
    {
        public uint moving_load { get; set; }
        public bool multiplierSpecified { get; set; }
        public double multiplier { get; set; }
        public bool analysis_influence_refSpecified { get; set; }
        public uint analysis_influence_ref { get; set; }
        public double step { get; set; }
    }
    public partial class analysis_staticSubmodeling
    {
        public artificial_shape_for_visualization create_artificial_shape_for_visualization { get; set; }
        public submodel_import_deformations import_deformations { get; set; }
    }
    public partial class analysis_static_node_load : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public uint[] nodes { get; set; }
        public direction[] directions { get; set; }
        public double[] directions_values { get; set; }
    }
    public partial class analysis_substructure : analysis_base
    {
        public substructure_generation[] substructures { get; set; }
        public uint analysis_ref { get; set; }
    }
    public partial class analysis_time : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public bool initial_shapeSpecified { get; set; }
        public uint initial_shape { get; set; }
        public analysis_timeLoad_case[] load_case { get; set; }
        public analysis_timeLoad_combination[] load_combination { get; set; }
        public analysis_timeAccelerogram accelerogram { get; set; }
        public analysis_timeMasses masses { get; set; }
        public analysis_timeAdditional_stresses additional_stresses { get; set; }
    }
    public partial class analysis_timeAccelerogram
    {
        public uint @ref { get; set; }
        public accelerogram_application apply_as { get; set; }
        public double? z_rotation { get; set; }
        public double? ax_multiplier { get; set; }
        public double? ay_multiplier { get; set; }
        public double? az_multiplier { get; set; }
    }
    public partial class analysis_timeAdditional_stresses
    {
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_timeLoad_case : load_case_ref_in_analysis
    {
        public uint diagram1 { get; set; }
        public bool time_slipSpecified { get; set; }
        public double time_slip { get; set; }
    }
    public partial class analysis_timeLoad_combination
    {
        public bool time_slipSpecified { get; set; }
        public double time_slip { get; set; }
        public bool diagram1Specified { get; set; }
        public uint diagram1 { get; set; }
        public uint @ref { get; set; }
    }
    public partial class analysis_timeMasses
    {
        public load_case_ref_in_analysis[] load_case { get; set; }
        public load_combination_ref_in_analysis[] load_combination { get; set; }
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
    }
    public partial class arc_line : line_base
    {
        public uint[] definition_nodes { get; set; }
    }
    public partial class artificial_shape_for_visualization
    {
        public submodel_deformations_definition[] nodes { get; set; }
        public submodel_deformations_definition[] lines { get; set; }
        public submodel_deformations_definition[] surfaces { get; set; }
        public uint[] calculated_surfaces { get; set; }
    }
    public partial class assign_reduced_stiffness_to_failing_members : reactivation_exceptional_handling_base
    {
        public double reduction_factor_of_stiffness { get; set; }
    }
    public partial class assign_stiffness : geotechnical_analysis_settings_base
    {
        public uint analysis { get; set; }
        public assign_stiffnessSurface_models_coefficients surface_models_coefficients { get; set; }
        public bool surface_models_lift_conditionSpecified { get; set; }
        public bool surface_models_lift_condition { get; set; }
    }
    public partial class assign_stiffnessSurface_models_coefficients
    {
        public double c1_x { get; set; }
        public double c1_y { get; set; }
        public double c1_z { get; set; }
        public double c2_x { get; set; }
        public double c2_y { get; set; }
    }
    public partial class assign_temperature_from_load
    {
        public bool load_caseSpecified { get; set; }
        public bool load_combinationSpecified { get; set; }
        public uint[] load_case { get; set; }
        public uint[] load_combination { get; set; }
    }
    public partial class automatic_groundwater_surface_pressure : surface_fluid_base
    {
    }
    public partial class automatic_mesh_refinement_base
    {
    }
    public partial class automatic_mesh_refinement_default : automatic_mesh_refinement_base
    {
    }
    public partial class automatic_mesh_refinement_user_values : automatic_mesh_refinement_base
    {
        public bool refine_master { get; set; }
        public bool refine_slave { get; set; }
        public bool layers_numberSpecified { get; set; }
        public uint layers_number { get; set; }
        public bool max_division_levelSpecified { get; set; }
        public uint max_division_level { get; set; }
        public bool refinement_styleSpecified { get; set; }
        public refinement_style_type refinement_style { get; set; }
    }
    public partial class automatic_to_reach_effective_modal_mass_factor : number_of_eigenvalues_base
    {
        public double? factor { get; set; }
    }
    public partial class automatic_to_reach_frequency : number_of_eigenvalues_base
    {
        public double? frequency { get; set; }
    }
    public partial class axes_rotation_base
    {
        public bool additional_rotationSpecified { get; set; }
        public double? additional_rotation { get; set; }
    }
    public partial class axes_rotation_nonparallel_to_line : axes_rotation_base
    {
        public bool acute_angle { get; set; }
        public axes_rotation_nonparallel_to_linePoint_1 point_1 { get; set; }
        public axes_rotation_nonparallel_to_linePoint_2 point_2 { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_nonparallel_to_linePoint_1
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class axes_rotation_nonparallel_to_linePoint_2
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class axes_rotation_parallel_to_surface : axes_rotation_base
    {
        public vector_3d vector { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane : axes_rotation_base
    {
        public vector_3d vector { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_defined_by_point : axes_rotation_base
    {
        public axes_rotation_to_vector_in_plane_defined_by_pointPoint point { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_defined_by_pointPoint
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_normal_to_line : axes_rotation_base
    {
        public axes_rotation_to_vector_in_plane_normal_to_linePoint_1 point_1 { get; set; }
        public axes_rotation_to_vector_in_plane_normal_to_linePoint_2 point_2 { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_normal_to_linePoint_1
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_normal_to_linePoint_2
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class axis_rotation_angle : axes_rotation_base
    {
        public double angle { get; set; }
    }
    public partial class axis_rotation_parallel_to_coordinate_system : axes_rotation_base
    {
        public rotation_base rotation { get; set; }
    }
    public partial class axis_rotation_parallel_to_lines : axes_rotation_base
    {
        public double[] lines { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axis_rotation_to_point : axes_rotation_base
    {
        public axis_rotation_to_pointPoint_1 point_1 { get; set; }
        public axis_rotation_to_pointPoint_2 point_2 { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class axis_rotation_to_pointPoint_1
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class axis_rotation_to_pointPoint_2
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public enum axis_xy
    {
        X,
        Y
    }
    public enum axis_yz
    {
        Y,
        Z
    }
    public enum beam_theory
    {
        BERNOULLI
    }
    public partial class bezier_spline_line : line_base
    {
    }
    public partial class boundary_line : cutting_line_settings_base
    {
        public bool cutting_patterns_allowance_at_cutting_lineSpecified { get; set; }
        public double cutting_patterns_allowance_at_cutting_line { get; set; }
    }
    public partial class circle_line : line_base
    {
    }
    public partial class circular_force_linear_type
    {
        public double value_center { get; set; }
        public double value_rim { get; set; }
        public double radius { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class circular_force_uniform_type
    {
        public double value { get; set; }
        public double radius { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class circular_local_force_linear_type
    {
        public double value_center { get; set; }
        public double value_rim { get; set; }
        public double radius { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class circular_local_force_uniform_type
    {
        public double value { get; set; }
        public double radius { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class combination_rule_ABSOLUTE_SUM : spectral_analysisCombination_rules_for_periodic_responses
    {
    }
    public partial class combination_rule_CQC_constant_damping : spectral_analysisCombination_rules_for_periodic_responses
    {
        public double? damping { get; set; }
    }
    public partial class combination_rule_CQC_variable_damping : spectral_analysisCombination_rules_for_periodic_responses
    {
    }
    public partial class combination_rule_MAX : spectral_analysisCombination_rules_for_periodic_responses
    {
        public bool unify_eigenshapesSpecified { get; set; }
        public double? unify_eigenshapes { get; set; }
    }
    public partial class combination_rule_SRSS : spectral_analysisCombination_rules_for_periodic_responses
    {
        public bool unify_eigenshapesSpecified { get; set; }
        public double? unify_eigenshapes { get; set; }
    }
    public partial class concentrated_force_moment_type
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class concentrated_local_force_moment_type
    {
        public double value { get; set; }
        public projection_plane_base plane { get; set; }
        public direction direction { get; set; }
    }
    public partial class conical_line : line_base
    {
        public vector_3d local_axis_x { get; set; }
        public vector_3d local_axis_y { get; set; }
        public double[] parameters { get; set; }
        public double[] constants { get; set; }
        public line_type line_type { get; set; }
        public point_3d start_point { get; set; }
    }
    public partial class consideration_of_force_base
    {
        public double @ref { get; set; }
        public int[] shapes { get; set; }
        public direction[] specific_directions { get; set; }
    }
    public partial class constraint_condition
    {
        public direction direction { get; set; }
    }
    public enum constraint_plane
    {
        XY,
        XZ,
        YZ
    }
    public enum contact_deactivation_type
    {
        STIFFEN,
        TURN_OFF
    }
    public enum contact_entity
    {
        point,
        line,
        surface,
        solid
    }
    public partial class contact_solid_types_base
    {
        public int id { get; set; }
        public perpendicular_contact_type perpendicular_type { get; set; }
    }
    public partial class contacts_deactivation
    {
        public contacts_deactivationNodal_constraints nodal_constraints { get; set; }
        public nodal_release_deactivation[] nodal_releases { get; set; }
        public line_release_deactivation[] line_releases { get; set; }
        public contacts_deactivationSurface_contacts surface_contacts { get; set; }
        public contacts_deactivationLine_connections line_connections { get; set; }
        public uint[] surface_releases { get; set; }
    }
    public partial class contacts_deactivationLine_connections
    {
        public uint[] refs { get; set; }
    }
    public partial class contacts_deactivationNodal_constraints
    {
        public uint[] refs { get; set; }
    }
    public partial class contacts_deactivationSurface_contacts
    {
        public uint[] refs { get; set; }
    }
    public partial class control_point_nurbs
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public double weight { get; set; }
    }
    public partial class conversion_mass_to_loads
    {
        public bool acceleration_xSpecified { get; set; }
        public bool acceleration_ySpecified { get; set; }
        public bool acceleration_zSpecified { get; set; }
        public double acceleration_x { get; set; }
        public double acceleration_y { get; set; }
        public double acceleration_z { get; set; }
    }
    public partial class coordinate_origin
    {
        public bool xSpecified { get; set; }
        public int x { get; set; }
        public bool ySpecified { get; set; }
        public int y { get; set; }
        public bool zSpecified { get; set; }
        public int z { get; set; }
    }
    public partial class crack : discontinuity_base
    {
        public line_base[] lines { get; set; }
        public surface_discontinuity[] surfaces { get; set; }
        public node_base[] nodes { get; set; }
    }
    public partial class curve_creep : viscoelastic_properties_creep_or_properities
    {
        public bool number_chain_elementsSpecified { get; set; }
        public double number_chain_elements { get; set; }
        public diagram_xy curve_creep1 { get; set; }
    }
    public partial class curve_creep_dll : viscoelastic_properties_creep_or_properities
    {
        public bool number_chain_elementsSpecified { get; set; }
        public double number_chain_elements { get; set; }
    }
    public partial class curve_relaxation : viscoelastic_properties_relaxation_or_properities
    {
        public bool number_chain_elementsSpecified { get; set; }
        public double number_chain_elements { get; set; }
        public diagram_xy curve_relaxation1 { get; set; }
    }
    public partial class curve_relaxation_dll_formula : viscoelastic_properties_relaxation_or_properities
    {
        public bool number_chain_elementsSpecified { get; set; }
        public double number_chain_elements { get; set; }
    }
    public partial class curve_relaxation_dll_table : viscoelastic_properties_relaxation_or_properities
    {
        public bool number_chain_elementsSpecified { get; set; }
        public double number_chain_elements { get; set; }
    }
    public partial class cut_line : line_base
    {
        public uint[] surfaces { get; set; }
        public cut_line_types cut_type { get; set; }
        public point_3d[] definition_plane { get; set; }
        public cutting_line_settings_base cutting_line_settings { get; set; }
        public multicut_type_base multicut_type { get; set; }
    }
    public enum cut_line_types
    {
        GEODESIC,
        SECTION
    }
    public partial class cut_via_section : cut_line
    {
    }
    public partial class cut_via_two_lines : cut_line
    {
    }
    public partial class cutting_line_settings_base
    {
    }
    public partial class cutting_pattern_I
    {
        public uint id { get; set; }
        public uint[] lines { get; set; }
        public uint[] surfaces { get; set; }
    }
    public partial class cutting_patterns_group_base
    {
        public bool analysisSpecified { get; set; }
        public uint analysis { get; set; }
        public uint id { get; set; }
        public cutting_pattern_I[] cutting_pattern { get; set; }
        public string guid { get; set; }
    }
    public partial class damping_base
    {
    }
    public partial class damping_ratio : damping_base
    {
        public double value { get; set; }
    }
    public partial class damping_ratio_table : damping_base
    {
    }
    public partial class damping_rayleigh : damping_base
    {
        public bool alphaSpecified { get; set; }
        public double alpha { get; set; }
        public bool betaSpecified { get; set; }
        public double beta { get; set; }
    }
    public partial class deactivate_nonlinearities
    {
        public bool material_nonlinearity_modelsSpecified { get; set; }
        public uint[] material_nonlinearity_models_for_materials { get; set; }
        public bool temperature_dependenciesSpecified { get; set; }
        public bool temperature_dependencies { get; set; }
        public bool line_hingesSpecified { get; set; }
        public bool line_hinges { get; set; }
        public bool line_releasesSpecified { get; set; }
        public bool line_releases { get; set; }
        public bool member_typesSpecified { get; set; }
        public bool member_types { get; set; }
        public bool member_hingesSpecified { get; set; }
        public bool member_hinges { get; set; }
        public bool member_nonlinearitiesSpecified { get; set; }
        public bool member_nonlinearities { get; set; }
        public bool contactsSpecified { get; set; }
        public bool contacts { get; set; }
        public bool nodal_releasesSpecified { get; set; }
        public bool nodal_releases { get; set; }
        public bool nodal_supportsSpecified { get; set; }
        public bool nodal_supports { get; set; }
        public bool line_supportsSpecified { get; set; }
        public bool line_supports { get; set; }
        public bool surface_supportsSpecified { get; set; }
        public bool surface_supports { get; set; }
        public bool member_subsoilsSpecified { get; set; }
        public bool member_subsoils { get; set; }
        public bool surface_subsoilsSpecified { get; set; }
        public bool surface_subsoils { get; set; }
        public bool surface_nonlinearity_typesSpecified { get; set; }
        public bool surface_nonlinearity_types { get; set; }
        public bool material_nonlinearity_models { get; set; }
    }
    public partial class deactivation_type
    {
        public deactivation_typeNodes nodes { get; set; }
        public deactivation_typeMembers members { get; set; }
        public deactivation_typeSurfaces surfaces { get; set; }
        public deactivation_typeSolids solids { get; set; }
        public contacts_deactivation contacts { get; set; }
        public deactivation_typeSubsoil_on_members subsoil_on_members { get; set; }
        public deactivation_typeSubsoil_on_surfaces subsoil_on_surfaces { get; set; }
        public nodal_support_deactivate[] nodal_supports { get; set; }
        public line_support_deactivate[] line_supports { get; set; }
        public surface_support_deactivate[] surface_supports { get; set; }
        public deactivation_typeSurface_section_layers surface_section_layers { get; set; }
        public deactivation_typeSurface_section_partial surface_section_partial { get; set; }
        public deactivation_typeMember_section_physical_properties member_section_physical_properties { get; set; }
        public deactivate_nonlinearities nonlinearities { get; set; }
        public deactivation_typeLoads[] loads { get; set; }
    }
    public partial class deactivation_typeLoads
    {
        public uint[] nodal_load { get; set; }
        public uint[] member_load { get; set; }
        public uint[] line_load { get; set; }
        public uint[] surface_load { get; set; }
        public uint[] free_load { get; set; }
        public uint[] solid_load { get; set; }
        public uint[] specific_lc { get; set; }
    }
    public partial class deactivation_typeMember_section_physical_properties
    {
        public deactivation_typeMember_section_physical_propertiesSection[] section { get; set; }
        public deactivation_typeMember_section_physical_propertiesMember[] member { get; set; }
    }
    public partial class deactivation_typeMember_section_physical_propertiesMember
    {
        public uint[] @ref { get; set; }
        public uint[] nodes { get; set; }
        public uint[] lines { get; set; }
        public uint[] surfaces { get; set; }
    }
    public partial class deactivation_typeMember_section_physical_propertiesSection
    {
        public uint @ref { get; set; }
        public uint[] nodes { get; set; }
        public uint[] lines { get; set; }
        public uint[] surfaces { get; set; }
    }
    public partial class deactivation_typeMembers
    {
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeNodes
    {
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSolids
    {
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSubsoil_on_members
    {
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSubsoil_on_surfaces
    {
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSurface_section_layers
    {
        public deactivation_typeSurface_section_layersSection[] section { get; set; }
        public deactivation_typeSurface_section_layersSurface[] surface { get; set; }
    }
    public partial class deactivation_typeSurface_section_layersSection
    {
        public uint @ref { get; set; }
        public uint[] layers { get; set; }
    }
    public partial class deactivation_typeSurface_section_layersSurface
    {
        public uint[] @ref { get; set; }
        public uint[] layers { get; set; }
    }
    public partial class deactivation_typeSurface_section_partial
    {
        public deactivation_typeSurface_section_partialSurface[] surface { get; set; }
        public bool without_reference_plane_shiftSpecified { get; set; }
        public bool without_reference_plane_shift { get; set; }
    }
    public partial class deactivation_typeSurface_section_partialSurface
    {
        public bool topSpecified { get; set; }
        public bool bottomSpecified { get; set; }
        public uint[] @ref { get; set; }
        public double top { get; set; }
        public double bottom { get; set; }
    }
    public partial class deactivation_typeSurfaces
    {
        public uint[] refs { get; set; }
    }
    public partial class defined : number_of_eigenvalues_base
    {
        public uint count { get; set; }
    }
    public enum diagram_interpolation_type
    {
        LINEAR,
        LOGARITHMIC
    }
    public enum diagram_modification
    {
        _1st_segment,
        WHOLE
    }
    public partial class diagram_xy : diagram_xy_base
    {
        public diagram_xyNode[] node { get; set; }
        public bool diagram_startSpecified { get; set; }
        public bool diagram_endSpecified { get; set; }
        public extrapolation_type diagram_start { get; set; }
        public extrapolation_type diagram_end { get; set; }
    }
    public partial class diagram_xyNode
    {
        public bool ySpecified { get; set; }
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public double y { get; set; }
    }
    public partial class diagram_xy_base
    {
    }
    public partial class diagram_xy_function : diagram_xy_base
    {
        public bool time_limitSpecified { get; set; }
        public double? time_limit { get; set; }
        public bool diagram_startSpecified { get; set; }
        public bool diagram_endSpecified { get; set; }
        public extrapolation_type diagram_start { get; set; }
        public extrapolation_type diagram_end { get; set; }
        public string definition { get; set; }
    }
    public partial class diagram_xy_ref : diagram_xy_base
    {
        public uint @ref { get; set; }
    }
    public partial class diaphragm_constraint : nodal_constraint_base
    {
        public constraint_plane constraint_plane { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class direct_material_parameters_reduction : safety_factor_calculation_base
    {
        public uint[] solids { get; set; }
        public uint[] surfaces { get; set; }
        public bool lambdaSpecified { get; set; }
        public double lambda { get; set; }
        public bool delta_lambdaSpecified { get; set; }
        public double delta_lambda { get; set; }
        public bool delta_lambda_minSpecified { get; set; }
        public double delta_lambda_min { get; set; }
        public bool maximum_number_stepsSpecified { get; set; }
        public double maximum_number_steps { get; set; }
    }
    public enum direction
    {
        X,
        Y,
        Z,
        PHI_X,
        PHI_Y,
        PHI_Z,
        DOF_7
    }
    public partial class direction_general : direction_type_base
    {
    }
    public partial class direction_global : direction_type_base
    {
        public direction direction { get; set; }
    }
    public partial class direction_local : direction_type_base
    {
        public direction direction { get; set; }
    }
    public enum direction_pushover
    {
        X,
        Y,
        X1,
        Y1
    }
    public partial class direction_type_base
    {
    }
    public partial class direction_vector : direction_type_base
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class discontinuity_base
    {
        public uint id { get; set; }
        public uint[] in_solids { get; set; }
    }
    public enum distance_projection_type
    {
        ELEMENT,
        PROJECTION
    }
    public enum distance_type
    {
        Item,
        M
    }
    public enum drying_type
    {
        NONE,
        ONE,
        ALL
    }
    public partial class duplicate_line : line_base
    {
        public double[] definition_nodes { get; set; }
        public double original { get; set; }
    }
    public partial class duplicate_node : node_base
    {
        public double original { get; set; }
    }
    public partial class eccentricity_3d
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public bool xSpecified { get; set; }
        public bool ySpecified { get; set; }
        public bool zSpecified { get; set; }
    }
    public enum eigenvalue_method_type
    {
        ICG_ITERATION,
        LANCZOS,
        ROOT_OF_CHARACTERISTIC_POLYNOMIAL,
        SUBSPACE_ITERATION
    }
    public partial class elastic_friction : contact_solid_types_base
    {
        public double shear_stiffness { get; set; }
        public double friction_coefficient { get; set; }
    }
    public partial class elastic_friction_with_limit : contact_solid_types_base
    {
        public double shear_stiffness { get; set; }
        public double limit_stress { get; set; }
    }
    public partial class elastic_solid_behavior : contact_solid_types_base
    {
        public double shear_stiffness { get; set; }
    }
    public partial class entity_selection_all : entity_selection_base
    {
        public bool membersSpecified { get; set; }
        public bool surfacesSpecified { get; set; }
        public bool solidsSpecified { get; set; }
        public bool members { get; set; }
        public bool surfaces { get; set; }
        public bool solids { get; set; }
    }
    public partial class entity_selection_base
    {
    }
    public partial class entity_selection_list : entity_selection_base
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class equal_condition_constraint : nodal_constraint_base
    {
        public constraint_condition[] constraint_condition { get; set; }
    }
    public partial class equivalent_lateral_forces_base
    {
        public uint modal_irs_ref { get; set; }
        public uint response_spectrum_diagram { get; set; }
        public double[] spatial_coeffs { get; set; }
        public double scale_factor { get; set; }
        public bool period_maxSpecified { get; set; }
        public double? period_max { get; set; }
        public seismic_force_type seismic_force { get; set; }
    }
    public partial class equivalent_lateral_forces_distribution_of_accelerations_from_mode_shape : equivalent_lateral_forces_base
    {
        public uint mode_shape { get; set; }
    }
    public partial class equivalent_lateral_forces_distribution_of_accelerations_linear : equivalent_lateral_forces_base
    {
        public double? overturning_reference_level_Z { get; set; }
        public bool period_inputSpecified { get; set; }
        public double period_input { get; set; }
    }
    public partial class equivalent_lateral_forces_distribution_of_accelerations_polynomial : equivalent_lateral_forces_base
    {
        public bool period_inputSpecified { get; set; }
        public double? period_input { get; set; }
        public bool mode_shapeSpecified { get; set; }
        public uint mode_shape { get; set; }
        public double? overturning_reference_level_Z { get; set; }
    }
    public partial class explicit_nonlinear : time_analysis_base
    {
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public bool rayleigh_damping_alphaSpecified { get; set; }
        public double? rayleigh_damping_alpha { get; set; }
        public explicit_nonlinearRayleigh_damping rayleigh_damping { get; set; }
        public explicit_nonlinearTime time { get; set; }
        public bool mass_lumpingSpecified { get; set; }
        public reactivation_of_failing_members_base reactivation_of_failing_members { get; set; }
        public double? timestep_ratio { get; set; }
        public mass_direction[] acting_masses { get; set; }
        public mass_matrix_definition mass_matrix { get; set; }
        public mass_lumping_definition mass_lumping { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
    }
    public partial class explicit_nonlinearRayleigh_damping
    {
        public double? alpha { get; set; }
        public bool alphaSpecified { get; set; }
    }
    public partial class explicit_nonlinearTime
    {
        public bool calculation_time_stepSpecified { get; set; }
        public double saving_time_step { get; set; }
        public double end_time { get; set; }
        public double calculation_time_step { get; set; }
    }
    public enum extrapolation_type
    {
        CONTINUOUS,
        STOP,
        TEARING,
        YIELDING
    }
    public partial class failure_if_perpendicular_contact_failed : contact_solid_types_base
    {
    }
    public partial class finite_element_data_1d_center : finite_element_data_block_element_base
    {
        public double d11 { get; set; }
        public double d15 { get; set; }
        public double d16 { get; set; }
        public double d22 { get; set; }
        public double d33 { get; set; }
        public double d44 { get; set; }
        public double d55 { get; set; }
        public double d56 { get; set; }
        public double d66 { get; set; }
        public bool alfaSpecified { get; set; }
        public double alfa { get; set; }
        public bool ex1Specified { get; set; }
        public int ex1 { get; set; }
        public bool ey1Specified { get; set; }
        public int ey1 { get; set; }
        public bool ez1Specified { get; set; }
        public int ez1 { get; set; }
        public bool ex2Specified { get; set; }
        public int ex2 { get; set; }
        public bool ey2Specified { get; set; }
        public int ey2 { get; set; }
        public bool ez2Specified { get; set; }
        public int ez2 { get; set; }
    }
    public partial class finite_element_data_1d_center_section : finite_element_data_block_element_base
    {
        public uint section { get; set; }
        public bool ex1Specified { get; set; }
        public int ex1 { get; set; }
        public bool ey1Specified { get; set; }
        public int ey1 { get; set; }
        public bool ez1Specified { get; set; }
        public int ez1 { get; set; }
        public bool ex2Specified { get; set; }
        public int ex2 { get; set; }
        public bool ey2Specified { get; set; }
        public int ey2 { get; set; }
        public bool ez2Specified { get; set; }
        public int ez2 { get; set; }
    }
    public partial class finite_element_data_2d_center : finite_element_data_block_element_base
    {
        public double d11 { get; set; }
        public double d12 { get; set; }
        public double d13 { get; set; }
        public double d16 { get; set; }
        public double d17 { get; set; }
        public double d18 { get; set; }
        public double d22 { get; set; }
        public double d23 { get; set; }
        public double d27 { get; set; }
        public double d28 { get; set; }
        public double d33 { get; set; }
        public double d38 { get; set; }
        public double d44 { get; set; }
        public double d45 { get; set; }
        public double d55 { get; set; }
        public double d66 { get; set; }
        public double d67 { get; set; }
        public double d68 { get; set; }
        public double d77 { get; set; }
        public double d78 { get; set; }
        public double d88 { get; set; }
        public double alfa { get; set; }
        public double thickness { get; set; }
        public bool ezSpecified { get; set; }
        public double ez { get; set; }
    }
    public partial class finite_element_data_2d_center_section : finite_element_data_block_element_base
    {
        public double alfa { get; set; }
        public uint section { get; set; }
        public bool ezSpecified { get; set; }
        public double ez { get; set; }
    }
    public partial class finite_element_data_3d_center : finite_element_data_block_element_base
    {
        public double d11 { get; set; }
        public double d12 { get; set; }
        public double d13 { get; set; }
        public double d22 { get; set; }
        public double d23 { get; set; }
        public double d33 { get; set; }
        public double d44 { get; set; }
        public double d55 { get; set; }
        public double d66 { get; set; }
    }
    public partial class finite_element_data_3d_center_material : finite_element_data_block_element_base
    {
        public uint material { get; set; }
    }
    public partial class finite_element_data_block
    {
        public uint id { get; set; }
        public finite_element_data_blockElements_1d elements_1d { get; set; }
        public finite_element_data_blockElements_2d elements_2d { get; set; }
        public finite_element_data_blockElements_3d elements_3d { get; set; }
    }
    public partial class finite_element_data_blockElements_1d
    {
        public finite_element_data_1d_center[] center { get; set; }
        public finite_element_data_1d_center_section[] section { get; set; }
    }
    public partial class finite_element_data_blockElements_2d
    {
        public finite_element_data_2d_center_section[] section { get; set; }
        public finite_element_data_2d_center[] center { get; set; }
    }
    public partial class finite_element_data_blockElements_3d
    {
        public finite_element_data_3d_center[] center { get; set; }
        public finite_element_data_3d_center_material[] material { get; set; }
    }
    public partial class finite_element_data_block_element_base
    {
        public uint id { get; set; }
        public double[] elem { get; set; }
    }
    public partial class footfall_analysis : time_analysis_base
    {
        public bool maximal_frequencySpecified { get; set; }
        public double? maximal_frequency { get; set; }
        public bool vibration_dose_valueSpecified { get; set; }
        public double? vibration_dose_value { get; set; }
        public double weight_walker { get; set; }
        public damping_base damping { get; set; }
        public footfall_analysis_type type { get; set; }
        public footfall_combination_method combination_method { get; set; }
        public footfall_excitation_method excitation_method { get; set; }
        public footfall_norm_type norm_type { get; set; }
    }
    public enum footfall_analysis_type
    {
        RESONANT,
        TRANSIENT
    }
    public enum footfall_combination_method
    {
        SRSS,
        ABSOLUTE_SUM
    }
    public partial class footfall_diagrams
    {
        public uint id { get; set; }
        public footfall_diagramsHarmonic_loads harmonic_loads { get; set; }
        public footfall_diagramsResponse_reduction response_reduction { get; set; }
        public footfall_diagramsWeighting_factors_xy weighting_factors_xy { get; set; }
        public footfall_diagramsWeighting_factors_z weighting_factors_z { get; set; }
    }
    public partial class footfall_diagramsHarmonic_loads
    {
        public footfall_diagramsHarmonic_loadsHarmonic_load[] harmonic_load { get; set; }
        public bool t_aSpecified { get; set; }
        public double? t_a { get; set; }
        public response_spectrum_diagram_type type { get; set; }
    }
    public partial class footfall_diagramsHarmonic_loadsHarmonic_load
    {
        public double value { get; set; }
        public double amplitude { get; set; }
        public double phase_shift { get; set; }
        public bool weighting_factorSpecified { get; set; }
        public double weighting_factor { get; set; }
    }
    public partial class footfall_diagramsResponse_reduction : diagram_xy_base
    {
        public bool interpolationSpecified { get; set; }
        public diagram_interpolation_type interpolation { get; set; }
        public response_spectrum_diagram_type type { get; set; }
    }
    public partial class footfall_diagramsWeighting_factors_xy : diagram_xy_base
    {
        public bool interpolationSpecified { get; set; }
        public diagram_interpolation_type interpolation { get; set; }
        public response_spectrum_diagram_type type { get; set; }
    }
    public partial class footfall_diagramsWeighting_factors_z : diagram_xy_base
    {
        public bool interpolationSpecified { get; set; }
        public diagram_interpolation_type interpolation { get; set; }
        public response_spectrum_diagram_type type { get; set; }
    }
    public enum footfall_excitation_method
    {
        HARMONIC_LOADS
    }
    public enum footfall_norm_type
    {
        CCIP_016,
        SCI_P354,
        AISC_DG11
    }
    public partial class free_load
    {
        public uint id { get; set; }
        public double[] surfaces { get; set; }
        public concentrated_local_force_moment_type[] concentrated_local_force_moment { get; set; }
        public concentrated_force_moment_type[] concentrated_force_moment { get; set; }
        public line_local_force_uniform_type[] line_force_local_uniform { get; set; }
        public free_loadLine_force_local_variable[] line_force_local_variable { get; set; }
        public line_force_uniform_type[] line_force_uniform { get; set; }
        public line_force_variable_type[] line_force_variable { get; set; }
        public polygon_local_force_uniform_type[] rectangular_force_local_uniform { get; set; }
        public polygon_local_force_linear_in_type[] rectangular_force_local_linear { get; set; }
        public rectangular_local_force_variable_type[] rectangular_force_local_variable { get; set; }
        public polygon_force_uniform_type[] rectangular_force_uniform { get; set; }
        public polygon_force_linear_in_type[] rectangular_force_linear { get; set; }
        public rectangular_force_variable_type[] rectangular_force_variable { get; set; }
        public circular_local_force_uniform_type[] circular_force_local_uniform { get; set; }
        public circular_local_force_linear_type[] circular_force_local_linear { get; set; }
        public circular_force_uniform_type[] circular_force_uniform { get; set; }
        public circular_force_linear_type[] circular_force_linear { get; set; }
        public polygon_local_force_linear_3nodes_type[] polygon_force_local_linear_3nodes { get; set; }
        public polygon_force_linear_3nodes_type[] polygon_force_linear_3nodes { get; set; }
        public polygon_force_uniform_type[] polygon_force_uniform { get; set; }
        public polygon_local_force_linear_in_type[] polygon_force_local_linear_in { get; set; }
        public polygon_force_linear_in_type[] polygon_force_linear_in { get; set; }
        public line_local_force_linear_type[] line_force_local_linear { get; set; }
        public line_force_linear_type[] line_force_linear { get; set; }
        public polygon_local_force_uniform_type[] polygon_force_local_uniform { get; set; }
    }
    public partial class free_loadLine_force_local_variable
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public enum free_load_projection
    {
        DEFINABLE,
        GLOBAL
    }
    public partial class frequency_response : harmonic_analysis_type_base
    {
        public double[] frequencies { get; set; }
    }
    public partial class full_force_transmission : contact_solid_types_base
    {
    }
    public partial class full_harmonic_analysis : time_analysis_base
    {
        public harmonic_analysis_type_base type { get; set; }
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public bool mass_lumpingSpecified { get; set; }
        public mass_direction[] acting_masses { get; set; }
        public mass_matrix_definition mass_matrix { get; set; }
        public mass_lumping_definition mass_lumping { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public damping_rayleigh rayleigh_damping { get; set; }
    }
    public enum general_contact_method
    {
        off,
        lagrange_multipliers,
        penalty,
        explicit_stability,
        kinematic_method,
        energy_method
    }
    public partial class geotechnical_analysis_settings_base
    {
    }
    public partial class geotechnical_analysis_settings_subsoil_model : soilin_model_calculate
    {
        public geotechnical_analysis_settings_subsoil_modelStart_parameters start_parameters { get; set; }
        public bool precision_test_valueSpecified { get; set; }
        public double precision_test_value { get; set; }
        public bool max_contact_stressSpecified { get; set; }
        public double max_contact_stress { get; set; }
        public bool generate_edge_lines_springsSpecified { get; set; }
        public bool generate_edge_lines_springs { get; set; }
        public bool generate_edge_nodes_springsSpecified { get; set; }
        public bool generate_edge_nodes_springs { get; set; }
    }
    public partial class geotechnical_analysis_settings_subsoil_modelStart_parameters
    {
        public double c1_x { get; set; }
        public double c1_y { get; set; }
        public double c1_z { get; set; }
        public double c2_x { get; set; }
        public double c2_y { get; set; }
    }
    public partial class geotechnical_region
    {
        public uint id { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] samples { get; set; }
        public bool bottom_layer_rigid { get; set; }
        public bool deformation_depthSpecified { get; set; }
        public double deformation_depth { get; set; }
        public uint[] result_nodes { get; set; }
    }
    public partial class geotechnical_soil_layer
    {
        public double thickness { get; set; }
        public uint material { get; set; }
    }
    public partial class geotechnical_soil_sample
    {
        public uint id { get; set; }
        public uint node { get; set; }
        public double terrain_z { get; set; }
        public double water_z { get; set; }
        public geotechnical_soil_layer[] layers { get; set; }
    }
    public partial class geotechnical_solids : solver_inputStructureGeotechnical_model
    {
        public uint[] solids { get; set; }
        public bool generate_as_one_solid { get; set; }
        public solid_geotechnic_map_mesh map_mesh { get; set; }
        public underground_water underground_water { get; set; }
        public uint[] support_surfaces { get; set; }
        public bool deformation_depthSpecified { get; set; }
        public double deformation_depth { get; set; }
        public bool rigid_bottom_layers { get; set; }
    }
    public partial class geotechnical_surfaces : solver_inputStructureGeotechnical_model
    {
        public uint[] surfaces { get; set; }
        public uint[] support_lines { get; set; }
        public uint[] support_nodes { get; set; }
        public bool deformation_depthSpecified { get; set; }
        public double deformation_depth { get; set; }
        public bool rigid_bottom_layers { get; set; }
        public geotechnical_soil_sample[] soil_samples { get; set; }
        public geotechnical_region[] geological_regions { get; set; }
    }
    public partial class global_contact_type
    {
        public bool positive_direction { get; set; }
        public bool gapSpecified { get; set; }
        public double gap { get; set; }
        public bool penalty_stiffnessSpecified { get; set; }
        public double penalty_stiffness { get; set; }
        public contact_entity slave_type { get; set; }
        public contact_entity master_type { get; set; }
        public bool master_macro_typeSpecified { get; set; }
        public contact_entity master_macro_type { get; set; }
        public bool slave_macro_typeSpecified { get; set; }
        public contact_entity slave_macro_type { get; set; }
        public uint[] master_macros { get; set; }
        public uint[] slave_macros { get; set; }
        public uint[] master_elements { get; set; }
        public uint[] slave_elements { get; set; }
        public direction direction { get; set; }
        public general_contact_method method { get; set; }
    }
    public partial class hanging_nodes_2d
    {
        public uint id { get; set; }
        public uint[] master_surfaces { get; set; }
        public bool slave_surfacesSpecified { get; set; }
        public uint slave_surfaces { get; set; }
        public uint[] slave_lines { get; set; }
        public uint[] slave_nodes { get; set; }
    }
    public partial class harmonic_analysis_type_base
    {
    }
    public partial class imperfection_case_base
    {
    }
    public partial class imperfection_case_sum : imperfection_case_base
    {
        public imperfection_case_sumImperfection_case_assignement[] imperfection_case_assignement { get; set; }
        public uint id { get; set; }
    }
    public partial class imperfection_case_sumImperfection_case_assignement
    {
        public uint @ref { get; set; }
        public double factor { get; set; }
    }
    public partial class imperfection_eigenmode : imperfection_case_base
    {
        public reference_location_type reference_location { get; set; }
        public uint id { get; set; }
        public uint analysis { get; set; }
        public uint mode { get; set; }
        public double imperfection_magnitude { get; set; }
        public bool imperfection_magnitude_directionSpecified { get; set; }
        public imperfection_method method { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public translation_direction imperfection_magnitude_direction { get; set; }
    }
    public enum imperfection_method
    {
        IMPOSED_DEFORMATION,
        GEOMETRIC
    }
    public partial class improved_reduced_system_base
    {
    }
    public partial class improved_reduced_system_delta : improved_reduced_system_base
    {
        public vector_3d delta { get; set; }
        public point_3d node_coordinate { get; set; }
    }
    public partial class improved_reduced_system_global : improved_reduced_system_base
    {
        public point_3d node_coordinate { get; set; }
    }
    public partial class improved_reduced_system_size : improved_reduced_system_base
    {
        public double height_floor { get; set; }
        public double maximum_radius { get; set; }
        public point_3d node_coordinate { get; set; }
    }
    public partial class improved_reduced_systems : reduction_for_modal_analysis_base
    {
        public double global_height_floor { get; set; }
        public double global_maximum_radius { get; set; }
        public improved_reduced_system_base[] improved_reduced_system { get; set; }
    }
    public partial class independent_mesh_automatic
    {
    }
    public partial class independent_mesh_cubic
    {
    }
    public partial class independent_mesh_linear
    {
    }
    public partial class independent_mesh_quadratic
    {
    }
    public partial class independent_mesh_spherical_region : independent_mesh_technology_base
    {
        public bool approx_region_minSpecified { get; set; }
        public uint approx_region_min { get; set; }
        public bool approx_region_radiusSpecified { get; set; }
        public double approx_region_radius { get; set; }
        public bool weight_function_modificationSpecified { get; set; }
        public bool weight_function_modification { get; set; }
        public bool distance_in_projectionSpecified { get; set; }
        public bool distance_in_projection { get; set; }
        public bool modify_solid_stiffness_insideSpecified { get; set; }
        public bool modify_solid_stiffness_inside { get; set; }
    }
    public partial class independent_mesh_spherical_region_selection
    {
        public bool approx_region_minSpecified { get; set; }
        public uint approx_region_min { get; set; }
        public bool approx_region_radiusSpecified { get; set; }
        public double approx_region_radius { get; set; }
        public bool weight_function_modificationSpecified { get; set; }
        public bool weight_function_modification { get; set; }
        public bool distance_in_projectionSpecified { get; set; }
        public bool distance_in_projection { get; set; }
        public bool modify_solid_stiffness_insideSpecified { get; set; }
        public bool modify_solid_stiffness_inside { get; set; }
        public uint[] selection { get; set; }
    }
    public partial class independent_mesh_technology_base
    {
    }
    public partial class independent_mesh_weights : independent_mesh_technology_base
    {
        public independent_mesh_spherical_region_selection[] spherical_region_for_solids { get; set; }
    }
    public enum influence_quantity_member
    {
        N_X,
        V_Y,
        V_Z,
        M_T,
        M_Y,
        M_Z,
        U_X,
        U_Y,
        U_Z,
        PHI_X,
        PHI_Y,
        PHI_Z
    }
    public enum influence_quantity_surface
    {
        N_X,
        N_Y,
        N_XY,
        V_X,
        V_Y,
        M_X,
        M_Y,
        M_XY,
        U_X,
        U_Y,
        U_Z,
        PHI_X,
        PHI_Y,
        PHI_Z
    }
    public partial class initial_state_base
    {
        public initial_state_baseAnalysis[] analysis { get; set; }
    }
    public partial class initial_state_baseAnalysis
    {
        public uint @ref { get; set; }
        public bool multiplierSpecified { get; set; }
        public int multiplier { get; set; }
    }
    public partial class initial_strain_base
    {
        public uint id { get; set; }
        public double eps_x { get; set; }
        public double kappa_y { get; set; }
        public double kappa_z { get; set; }
    }
    public partial class initial_strain_individual_objects
    {
        public uint[] @ref { get; set; }
        public double factor { get; set; }
    }
    public partial class initial_sway_via_table : imperfection_case_base
    {
        public initial_sway_via_tableLevel_imperfection[] level_imperfection { get; set; }
        public uint id { get; set; }
        public imperfection_method method { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction level_direction { get; set; }
    }
    public partial class initial_sway_via_tableLevel_imperfection
    {
        public double level { get; set; }
        public double e_x { get; set; }
        public double e_y { get; set; }
        public double e_z { get; set; }
    }
    public enum instability_criterion
    {
        DEFORMATION_RATE
    }
    public partial class integrate_line_continue : integrate_line_to_line_ends_base
    {
        public double entity { get; set; }
    }
    public partial class integrate_line_node : integrate_line_to_line_ends_base
    {
        public double node { get; set; }
    }
    public partial class integrate_line_perpendicular : integrate_line_to_line_ends_base
    {
    }
    public partial class integrate_line_position : integrate_line_to_line_ends_base
    {
        public double position { get; set; }
    }
    public partial class integrate_line_to_line_along_base
    {
    }
    public partial class integrate_line_to_line_ends_base
    {
    }
    public partial class inter_section_line : line_base
    {
        public double accuracy_penetration { get; set; }
        public uint[] surfaces { get; set; }
    }
    public partial class k_contact
    {
        public uint id { get; set; }
        public k_contactMaster[] master { get; set; }
        public k_contactSlave[] slave { get; set; }
        public direction direction { get; set; }
    }
    public partial class k_contactMaster
    {
        public uint dimension { get; set; }
        public uint @ref { get; set; }
        public double material_density_per_dimension { get; set; }
    }
    public partial class k_contactSlave
    {
        public uint dimension { get; set; }
        public uint @ref { get; set; }
        public double material_density_per_dimension { get; set; }
    }
    public partial class limit_base
    {
    }
    public partial class limit_nodal_deformation : limit_base
    {
        public limit_value_direction direction { get; set; }
        public bool nodeSpecified { get; set; }
        public uint node { get; set; }
        public double value { get; set; }
    }
    public partial class limit_strain
    {
        public double value { get; set; }
        public entity_selection_base[] entities { get; set; }
    }
    public partial class limit_strains : limit_base
    {
        public limit_strain[] limit { get; set; }
    }
    public enum limit_value_direction
    {
        X,
        Y,
        Z,
        PHI_X,
        PHI_Y,
        PHI_Z,
        TOTAL_TRANSLATION,
        TOTAL_ROTATION
    }
    public partial class line_axes_direction_vectors
    {
        public double x_rotation { get; set; }
        public vector_3d start_vector { get; set; }
        public vector_3d end_vector { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class line_base
    {
        public object[] Items { get; set; }
        public uint id { get; set; }
        public bool persistentSpecified { get; set; }
        public bool persistent { get; set; }
        public double[] nodes_on_line { get; set; }
        public uint[] integrated_nodes_independent { get; set; }
        public uint[] integrated_lines_independent { get; set; }
        public rotation_angle rotation_angle { get; set; }
        public rotation_help_node rotation_help_node { get; set; }
    }
    public partial class line_connection_base
    {
        public uint id { get; set; }
        public bool ignore_distanceSpecified { get; set; }
        public bool ignore_distance { get; set; }
        public double master_line { get; set; }
        public double slave_line { get; set; }
        public double[] master_line_part { get; set; }
        public double[] slave_line_part { get; set; }
        public line_connection_rotation_base rotation { get; set; }
        public line_connections_location_base location { get; set; }
    }
    public partial class line_connection_elastic : line_connection_base
    {
        public bool release_typeSpecified { get; set; }
        public uint release_type { get; set; }
    }
    public partial class line_connection_modification_factor
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
        public uint[] ids { get; set; }
    }
    public partial class line_connection_rigid : line_connection_base
    {
    }
    public partial class line_connection_rotation_angle : line_connection_rotation_base
    {
        public double angle { get; set; }
    }
    public partial class line_connection_rotation_base
    {
    }
    public partial class line_connection_rotation_help_node : line_connection_rotation_base
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class line_connection_rotation_z_by_surface : line_connection_rotation_base
    {
        public uint surface { get; set; }
    }
    public partial class line_connection_weld : line_connection_base
    {
        public double height { get; set; }
        public line_connection_weld_material_base material { get; set; }
    }
    public partial class line_connection_weld_material_base
    {
    }
    public partial class line_connection_weld_plasticity_norm_i : line_connection_weld_material_base
    {
        public double E { get; set; }
        public double fy { get; set; }
        public double Ep { get; set; }
    }
    public partial class line_connection_weld_plasticity_norm_ii : line_connection_weld_material_base
    {
        public double E { get; set; }
        public int poisson_ratio { get; set; }
        public double fy { get; set; }
        public double Ep { get; set; }
    }
    public partial class line_connections_location_base
    {
    }
    public partial class line_connections_location_local : line_connections_location_base
    {
        public bool xSpecified { get; set; }
        public bool ySpecified { get; set; }
        public bool zSpecified { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class line_connections_location_relative : line_connections_location_base
    {
        public double location { get; set; }
    }
    public partial class line_deformation : line_load_base
    {
        public line_deformationX x { get; set; }
        public line_deformationY y { get; set; }
        public line_deformationZ z { get; set; }
        public line_deformationPhi_x phi_x { get; set; }
    }
    public partial class line_deformationPhi_x
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_deformationX
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_deformationY
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_deformationZ
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_fluid_base
    {
    }
    public partial class line_fluid_flux : line_fluid_base
    {
        public double flux_start { get; set; }
        public double flux_end { get; set; }
    }
    public partial class line_fluid_pressure : line_fluid_base
    {
        public double pressure_start { get; set; }
        public double pressure_end { get; set; }
    }
    public partial class line_fluid_transfer : line_fluid_base
    {
        public double pressure_start { get; set; }
        public double pressure_end { get; set; }
        public double phi_start { get; set; }
        public double phi_end { get; set; }
    }
    public partial class line_force_linear_type
    {
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class line_force_moment : line_load_base
    {
        public line_force_momentEccentricity_start eccentricity_start { get; set; }
        public line_force_momentEccentricity_end eccentricity_end { get; set; }
        public line_force_momentEccentricity eccentricity { get; set; }
        public member_load_uniform_force[] uniform_force { get; set; }
        public member_load_uniform_local_force[] uniform_local_force { get; set; }
        public member_load_concentrated_force[] concentrated_force { get; set; }
        public member_load_concentrated_local_force[] concentrated_local_force { get; set; }
        public member_load_variable_force[] variable_force { get; set; }
        public member_load_variable_local_force[] variable_local_force { get; set; }
        public member_load_uniform_moment[] uniform_moment { get; set; }
        public member_load_uniform_local_moment[] uniform_local_moment { get; set; }
        public member_load_concentrated_moment[] concentrated_moment { get; set; }
        public member_load_concentrated_local_moment[] concentrated_local_moment { get; set; }
        public member_load_variable_moment[] variable_moment { get; set; }
        public member_load_variable_local_moment[] variable_local_moment { get; set; }
    }
    public partial class line_force_momentEccentricity
    {
        public bool systemSpecified { get; set; }
        public system_type system { get; set; }
        public line_force_momentEccentricityStart start { get; set; }
        public line_force_momentEccentricityEnd end { get; set; }
    }
    public partial class line_force_momentEccentricityEnd
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class line_force_momentEccentricityStart
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class line_force_momentEccentricity_end
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class line_force_momentEccentricity_start
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class line_force_uniform_type
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class line_force_variable_type
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public projection_plane_base plane { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class line_heat_base
    {
    }
    public partial class line_heat_flux : line_heat_base
    {
        public double flux_start { get; set; }
        public double flux_end { get; set; }
    }
    public partial class line_heat_temperature : line_heat_base
    {
        public double temperature_start { get; set; }
        public double temperature_end { get; set; }
    }
    public partial class line_heat_transfer : line_heat_base
    {
        public double temperature_start { get; set; }
        public double temperature_end { get; set; }
        public double alfa_start { get; set; }
        public double alfa_end { get; set; }
    }
    public partial class line_hinge_base
    {
        public uint release_type { get; set; }
        public uint[] lines { get; set; }
    }
    public partial class line_hinge_deactivation
    {
        public uint surface { get; set; }
        public uint[] specific_lines { get; set; }
        public contact_deactivation_type deactivation_type { get; set; }
    }
    public partial class line_hinge_force_moment_diagram : spring_base
    {
        public direction dependent_on_force { get; set; }
        public diagram_xy_base diagram_force_positive_moment { get; set; }
        public diagram_xy_base diagram_force_negative_moment { get; set; }
    }
    public partial class line_hinge_modification_base
    {
        public uint surface { get; set; }
        public uint[] specific_lines { get; set; }
    }
    public partial class line_hinge_modification_factor : line_hinge_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
    }
    public partial class line_load_base
    {
        public uint id { get; set; }
        public double[] lines { get; set; }
    }
    public partial class line_local_force_linear_type
    {
        public double[] values { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class line_local_force_uniform_type
    {
        public double value { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class line_mass : line_load_base
    {
        public member_load_uniform_local_mass[] uniform_mass { get; set; }
        public member_load_concentrated_local_mass[] concentrated_mass { get; set; }
        public member_load_variable_local_mass[] variable_mass { get; set; }
    }
    public partial class line_mesh_refinement_base
    {
        public uint[] lines { get; set; }
        public double layers_count { get; set; }
    }
    public partial class line_mesh_refinement_gradually : line_mesh_refinement_base
    {
        public double number_of_rows { get; set; }
    }
    public partial class line_mesh_refinement_number_of_finite_elements : line_mesh_refinement_base
    {
        public double number_of_finite_elements { get; set; }
    }
    public partial class line_mesh_refinement_target_finite_element_length : line_mesh_refinement_base
    {
        public double length { get; set; }
    }
    public partial class line_multiphysics : line_load_base
    {
        public line_heat_base heat_conduction { get; set; }
        public line_fluid_base fluid_flow { get; set; }
    }
    public partial class line_reactivation_type
    {
        public uint[] refs { get; set; }
        public uint[] specific_item { get; set; }
        public support_reactivation_position_type reference_geometry { get; set; }
        public line_reactivation_typeAdd_shift_x add_shift_x { get; set; }
        public line_reactivation_typeAdd_shift_y add_shift_y { get; set; }
        public line_reactivation_typeAdd_shift_z add_shift_z { get; set; }
    }
    public partial class line_reactivation_typeAdd_shift_x
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_reactivation_typeAdd_shift_y
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_reactivation_typeAdd_shift_z
    {
        public double start { get; set; }
        public double end { get; set; }
    }
    public partial class line_release : releases_base
    {
        public uint release_type { get; set; }
        public double original { get; set; }
        public bool releasedSpecified { get; set; }
        public double released { get; set; }
        public rotation_angle rotation_angle { get; set; }
        public rotation_help_node rotation_help_node { get; set; }
        public bool rotation_z_axis_perpendicular_to_surfaceSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public release_location_of_object_release control_object { get; set; }
        public rotation_base additional_rotation { get; set; }
        public uint rotation_z_axis_perpendicular_to_surface { get; set; }
    }
    public partial class line_release_deactivation
    {
        public references_type_deactivation[] types { get; set; }
        public references_type_deactivation[] ids { get; set; }
        public line_hinge_deactivation[] surface_hinge { get; set; }
        public direction[] specific_directions { get; set; }
    }
    public partial class line_release_modification_base
    {
        public uint[] ids { get; set; }
        public uint[] types { get; set; }
        public line_release_modification_baseLine_hinge[] line_hinge { get; set; }
    }
    public partial class line_release_modification_baseLine_hinge
    {
        public uint surface { get; set; }
        public uint[] specific_lines { get; set; }
    }
    public partial class line_release_modification_factor : line_release_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
    }
    public partial class line_release_type
    {
        public uint id { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
        public spring_base phi_x { get; set; }
        public pile_definition pile_definition { get; set; }
        public spring_base phi_y { get; set; }
        public spring_base phi_z { get; set; }
        public spring_base dof_7 { get; set; }
    }
    public partial class line_support : line_support_base
    {
    }
    public partial class line_support_base
    {
        public uint id { get; set; }
        public uint[] lines { get; set; }
        public spring_base x { get; set; }
        public spring_base y { get; set; }
        public spring_base z { get; set; }
        public spring_base phi_x { get; set; }
        public spring_base phi_y { get; set; }
        public spring_base phi_z { get; set; }
        public support_eccentricity eccentricity { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class line_support_deactivate : line_support_modification_base
    {
        public direction[] specific_directions { get; set; }
    }
    public partial class line_support_local : line_support_base
    {
        public rotation_angle_around_axis rotation_angle { get; set; }
    }
    public partial class line_support_modification_base
    {
        public uint[] refs { get; set; }
        public uint[] specific_lines { get; set; }
    }
    public partial class line_support_modification_factor : line_support_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
        public bool rotation_phi_y_factorSpecified { get; set; }
        public double rotation_phi_y_factor { get; set; }
        public bool rotation_phi_z_factorSpecified { get; set; }
        public double rotation_phi_z_factor { get; set; }
    }
    public enum line_type
    {
        ELLIPSE,
        HYPERBOLA,
        PARABOLA,
        SPLINE
    }
    public partial class linear_stability : analysis_setting_base
    {
        public bool consider_favourable_effect_due_to_tensionSpecified { get; set; }
        public bool consider_favourable_effect_due_to_tension { get; set; }
        public bool division_for_straight_membersSpecified { get; set; }
        public bool eigenvectors_beyond_critical_load_factorSpecified { get; set; }
        public double? eigenvectors_beyond_critical_load_factor { get; set; }
        public bool member_torsion_rotations_if_greater_thenSpecified { get; set; }
        public bool minimum_initial_strain_for_cable_membraneSpecified { get; set; }
        public double? minimum_initial_strain_for_cable_membrane { get; set; }
        public bool no_loading_for_instability_checkSpecified { get; set; }
        public bool no_loading_for_instability_check { get; set; }
        public double number_of_eigenvalues { get; set; }
        public bool plate_bending_theorySpecified { get; set; }
        public eigenvalue_method_type method { get; set; }
        public stress_matrix_type stress_matrix { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public bool division_for_straight_members { get; set; }
        public double member_torsion_rotations_if_greater_then { get; set; }
    }
    public partial class linear_type
    {
    }
    public partial class load_case
    {
        public own_load_base[] own_load { get; set; }
        public uint id { get; set; }
        public load_caseInherited_loads inherited_loads { get; set; }
        public nodal_load_base[] nodal_load { get; set; }
        public member_load_base_all[] member_load { get; set; }
        public line_load_base[] line_load { get; set; }
        public surface_load_base_all[] surface_load { get; set; }
        public solid_load_base_all[] solid_load { get; set; }
        public free_load[] free_load { get; set; }
    }
    public partial class load_caseInherited_loads
    {
        public double from_analysis { get; set; }
        public double multiplier { get; set; }
    }
    public partial class load_case_ref_in_analysis
    {
        public uint @ref { get; set; }
        public bool multiplierSpecified { get; set; }
        public double multiplier { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class load_case_ref_in_time_analysis : load_case_ref_in_analysis
    {
        public bool diagram1Specified { get; set; }
        public bool time_slipSpecified { get; set; }
        public double time_slip { get; set; }
        public uint diagram1 { get; set; }
    }
    public partial class load_combination
    {
        public int id { get; set; }
        public load_case_ref_in_time_analysis[] load_case { get; set; }
    }
    public partial class load_combination_ref_in_analysis
    {
        public uint @ref { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public enum load_mass_conversion_type
    {
        NONE,
        Z_COMPONENTS_OF_LOADS_TO_MASS,
        LOADS_IN_DIRECTION_OF_GRAVITY_TO_MASS,
        ALL_LOADS_TO_MASS
    }
    public enum load_type
    {
        SAG,
        FORCE,
        STRESS,
        SURFACE,
        ENDPRESTRESS
    }
    public partial class local_cubic_spline_line : line_base
    {
    }
    public partial class local_imperfections_only : imperfection_case_base
    {
        public uint id { get; set; }
        public local_imperfections_onlyCriterion[] criterion { get; set; }
        public local_imperfections_onlyMember_imperfection_general[] member_imperfection_general { get; set; }
        public member_load_ff_base[] member_imperfection { get; set; }
    }
    public partial class local_imperfections_onlyCriterion
    {
        public double? mean_compression { get; set; }
        public member_imperfection_type_base[] member_imperfection { get; set; }
    }
    public partial class local_imperfections_onlyMember_imperfection_general
    {
        public bool mean_compressionSpecified { get; set; }
        public double? mean_compression { get; set; }
        public bool mean_compression_from_analysisSpecified { get; set; }
        public uint mean_compression_from_analysis { get; set; }
        public member_imperfection_type_base[] member_imperfection { get; set; }
    }
    public partial class location_with_largest_displacement : reference_location_type
    {
    }
    public enum mass_direction
    {
        X,
        Y,
        Z,
        PHI_X,
        PHI_Y,
        PHI_Z,
        ALL,
        TRANSLATIONS,
        ROTATIONS
    }
    public enum mass_lumping_definition
    {
        SUM_ALL_DOFS,
        HRZ,
        SUM_TRANSLATION_DOFS
    }
    public enum mass_matrix_definition
    {
        STANDARD,
        DIAGONAL,
        DIAGONAL_AND_TORSIONAL,
        FULL,
        UNIT,
        REDUCT
    }
    public enum mass_translation_direction
    {
        X,
        Y,
        Z,
        ALL
    }
    public partial class material_base
    {
        public uint id { get; set; }
        public material_linearity_type linearity_type { get; set; }
        public bool linearity_typeSpecified { get; set; }
        public bool only_linear_elastic { get; set; }
        public bool only_linear_elasticSpecified { get; set; }
        public bool xfem_discontinuity { get; set; }
        public bool xfem_discontinuitySpecified { get; set; }
        public double density { get; set; }
        public bool densitySpecified { get; set; }
        public double heat_capacity { get; set; }
        public bool heat_capacitySpecified { get; set; }
        public double moisture_capacity { get; set; }
        public bool moisture_capacitySpecified { get; set; }
        public double diffusion_coefficient { get; set; }
        public bool diffusion_coefficientSpecified { get; set; }
        public double[] thermal_conductivity { get; set; }
        public double[] permeability_coefficient { get; set; }
    }
    public partial class material_developer : material_base
    {
    }
    public enum material_drainage_type
    {
        DRAINED,
        UNDRAINED_A,
        UNDRAINED_B,
        UNDRAINED_C
    }
    public partial class material_gas : material_base
    {
    }
    public partial class material_initial_strain_base
    {
    }
    public partial class material_initial_strain_base_member : material_initial_strain_base
    {
    }
    public partial class material_initial_strain_base_solid : material_initial_strain_base
    {
    }
    public partial class material_initial_strain_base_surface : material_initial_strain_base
    {
    }
    public partial class material_isotropic_anisotropic_damage_concrete : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public double reference_element_size { get; set; }
        public tension_stiffening_base tension_stiffening { get; set; }
    }
    public partial class material_isotropic_base : material_base
    {
        public double elasticity_modulus { get; set; }
        public double shear_modulus { get; set; }
        public double poisson_ratio { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient { get; set; }
    }
    public partial class material_isotropic_damage_faria : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public double reference_element_size { get; set; }
        public tension_stiffening_base tension_stiffening { get; set; }
    }
    public partial class material_isotropic_damage_mazars : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public double reference_element_size { get; set; }
        public tension_stiffening_base tension_stiffening { get; set; }
    }
    public partial class material_isotropic_linear_elastic : material_isotropic_base
    {
    }
    public partial class material_isotropic_linear_elastic_stiffness_matrix : material_base
    {
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_drucker_prager : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_geotechnics_soil : material_isotropic_base
    {
        public double cohesion { get; set; }
        public double friction_angle { get; set; }
        public double e_oedometric_reference { get; set; }
        public double pressure_reference { get; set; }
        public double m_power { get; set; }
        public double structural_strength_coefficient { get; set; }
        public bool shear_modus_initial_referenceSpecified { get; set; }
        public bool shear_strainthresholdSpecified { get; set; }
        public double? shear_modus_initial_reference { get; set; }
        public double? shear_strainthreshold { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_masonry_surface : material_isotropic_base
    {
        public double hardening_modulus { get; set; }
        public double ultimate_tensile_strength_x { get; set; }
        public double ultimate_tensile_strength_y { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_mises : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_mohr_coulomb : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_tresca : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_without_wall_tension_surface : material_isotropic_base
    {
    }
    public partial class material_isotropic_plastic_drucker_prager : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_cam_clay : material_isotropic_base
    {
        public double unit_void_ratio { get; set; }
        public double kappa { get; set; }
        public bool reference_pressureSpecified { get; set; }
        public double reference_pressure { get; set; }
        public bool temperatureSpecified { get; set; }
        public double temperature { get; set; }
        public double lambda { get; set; }
        public double csl_inclination { get; set; }
        public double ocr { get; set; }
        public bool saturated_specific_weightSpecified { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public bool drainage_typeSpecified { get; set; }
        public bool structural_strength_coefficientSpecified { get; set; }
        public double structural_strength_coefficient { get; set; }
        public double pop { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
        public material_drainage_type drainage_type { get; set; }
        public double saturated_specific_weight { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_hoek_brown : material_isotropic_base
    {
        public material_stiffness_matrix_type material_stiffness_matrix { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public double ultimate_compressive_strength_intact_rock { get; set; }
        public double strength_m_b_parameter { get; set; }
        public double strength_s_parameter { get; set; }
        public double strength_a_parameter { get; set; }
        public double dilatancy_m_b_g_parameter { get; set; }
        public double dilatancy_s_g_parameter { get; set; }
        public double dilatancy_a_g_parameter { get; set; }
        public bool structural_strength_coefficientSpecified { get; set; }
        public double structural_strength_coefficient { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_jointed_rock : material_isotropic_base
    {
        public bool nonlinear_behaviorSpecified { get; set; }
        public bool temperatureSpecified { get; set; }
        public bool structural_strength_coefficientSpecified { get; set; }
        public double structural_strength_coefficient { get; set; }
        public double elasticity_modulus_tangent { get; set; }
        public double poisson_ratio_tangent { get; set; }
        public int num_planes { get; set; }
        public double alfa_1 { get; set; }
        public double beta_1 { get; set; }
        public bool alfa_2Specified { get; set; }
        public double alfa_2 { get; set; }
        public bool beta_2Specified { get; set; }
        public double beta_2 { get; set; }
        public bool alfa_3Specified { get; set; }
        public double alfa_3 { get; set; }
        public bool beta_3Specified { get; set; }
        public double beta_3 { get; set; }
        public bool cohesion_1Specified { get; set; }
        public double cohesion_1 { get; set; }
        public bool friction_angle_1Specified { get; set; }
        public double friction_angle_1 { get; set; }
        public bool dilatancy_angle_1Specified { get; set; }
        public double dilatancy_angle_1 { get; set; }
        public bool tension_cut_off_1Specified { get; set; }
        public bool tension_cut_off_1 { get; set; }
        public bool tension_cut_off_strength_1Specified { get; set; }
        public double tension_cut_off_strength_1 { get; set; }
        public bool cohesion_2Specified { get; set; }
        public double cohesion_2 { get; set; }
        public bool friction_angle_2Specified { get; set; }
        public double friction_angle_2 { get; set; }
        public bool dilatancy_angle_2Specified { get; set; }
        public double dilatancy_angle_2 { get; set; }
        public bool tension_cut_off_2Specified { get; set; }
        public bool tension_cut_off_2 { get; set; }
        public bool tension_cut_off_strength_2Specified { get; set; }
        public double tension_cut_off_strength_2 { get; set; }
        public bool cohesion_3Specified { get; set; }
        public double cohesion_3 { get; set; }
        public bool friction_angle_3Specified { get; set; }
        public double friction_angle_3 { get; set; }
        public bool dilatancy_angle_3Specified { get; set; }
        public double dilatancy_angle_3 { get; set; }
        public bool tension_cut_off_3Specified { get; set; }
        public bool tension_cut_off_3 { get; set; }
        public bool tension_cut_off_strength_3Specified { get; set; }
        public double tension_cut_off_strength_3 { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
        public material_mass_yield_criteria mass_yield_criteria { get; set; }
        public material_planes_yield_criteria planes_yield_criteria { get; set; }
        public double temperature { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_modified_hardening_soil : material_isotropic_base
    {
        public bool nonlinear_behaviorSpecified { get; set; }
        public double cohesion { get; set; }
        public double friction_angle { get; set; }
        public double dilatancy_angle { get; set; }
        public bool tension_cut_off_enabled { get; set; }
        public bool tension_cut_off_strengthSpecified { get; set; }
        public double tension_cut_off_strength { get; set; }
        public double e_oedometric_reference { get; set; }
        public double pressure_reference { get; set; }
        public double m_power { get; set; }
        public double structural_strength_coefficient { get; set; }
        public bool a_matSpecified { get; set; }
        public bool e_50_referenceSpecified { get; set; }
        public double a_mat { get; set; }
        public double e_50_reference { get; set; }
        public double e_unloading_reference { get; set; }
        public double poisson_ratio_unloading { get; set; }
        public bool preoverburden_pressureSpecified { get; set; }
        public bool overconsolidation_ratioSpecified { get; set; }
        public double preoverburden_pressure { get; set; }
        public double overconsolidation_ratio { get; set; }
        public bool shear_modulus_initial_referenceSpecified { get; set; }
        public bool shear_strain_thresholdSpecified { get; set; }
        public double? shear_modulus_initial_reference { get; set; }
        public double? shear_strain_threshold { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan : material_isotropic_base
    {
        public bool nonlinear_behaviorSpecified { get; set; }
        public bool structural_strength_coefficientSpecified { get; set; }
        public double structural_strength_coefficient { get; set; }
        public double cohesion { get; set; }
        public double friction_angle { get; set; }
        public double dilatancy_angle { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_mohr_coulomb_classic : material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan
    {
    }
    public partial class material_isotropic_plastic_member : material_isotropic_base
    {
        public tension_stiffening_base tension_stiffening { get; set; }
        public bool damage { get; set; }
        public diagram_xy_base diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public bool damageSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_drucker_prager : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_mises : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_mohr_coulomb : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_tresca : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_mises : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_mohr_coulomb : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_tresca : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_reinforcement : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        public bool nonlinear_behaviorSpecified { get; set; }
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_visco_elastic_generalized_kelvin_chain : material_isotropic_base
    {
        public viscoelastic_properties_base viscoelastic_properties { get; set; }
    }
    public partial class material_isotropic_visco_elastic_generalized_maxwell_chain : material_isotropic_base
    {
        public viscoelastic_properties_base viscoelastic_properties { get; set; }
    }
    public partial class material_isotropic_visco_elastic_standard_linear_solid : material_isotropic_base
    {
        public material_isotropic_visco_elastic_standard_linear_solidViscoelastic_properties viscoelastic_properties { get; set; }
    }
    public partial class material_isotropic_visco_elastic_standard_linear_solidViscoelastic_properties
    {
        public bool e_modulus_oneSpecified { get; set; }
        public double e_modulus_one { get; set; }
        public double eta { get; set; }
        public double e_modulus_viscosity { get; set; }
    }
    public enum material_linearity_type
    {
        LINEAR,
        NONLINEAR,
        MATERIALLY_NONLINEAR,
        MATERIALLY_AND_GEOMETRICALLY_NONLINEAR
    }
    public enum material_mass_yield_criteria
    {
        ELASTIC,
        MOHR_COULOMB
    }
    public partial class material_modification_creep : material_modification_type_base
    {
        public int creep_coefficient { get; set; }
    }
    public partial class material_modification_factor : material_modification_type_base
    {
        public double factor_for_E_and_G { get; set; }
        public bool diagram_compressionSpecified { get; set; }
        public diagram_modification diagram_compression { get; set; }
        public bool diagram_tensionSpecified { get; set; }
        public diagram_modification diagram_tension { get; set; }
    }
    public partial class material_modification_type_base
    {
        public uint[] refs { get; set; }
    }
    public enum material_nonlinear_behavior
    {
        ELASTIC,
        PLASTIC,
        BILINEAR,
        IDEAL_PLASTIC
    }
    public partial class material_orthotropic_damage_sandhaas : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double elasticity_modulus_z { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
        public double shear_modulus_xy { get; set; }
        public double poisson_ratio_yz { get; set; }
        public double poisson_ratio_xz { get; set; }
        public double poisson_ratio_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double thermal_expansion_coefficient_z { get; set; }
        public double hardening_modulus_x { get; set; }
        public double hardening_modulus_y { get; set; }
        public double hardening_modulus_z { get; set; }
        public double ultimate_compressive_strength_x { get; set; }
        public double ultimate_compressive_strength_y { get; set; }
        public double ultimate_compressive_strength_z { get; set; }
        public double ultimate_tensile_strength_x { get; set; }
        public double ultimate_tensile_strength_y { get; set; }
        public double ultimate_tensile_strength_z { get; set; }
        public double ultimate_shear_strength_yz { get; set; }
        public double ultimate_shear_strength_xz { get; set; }
        public double ultimate_shear_strength_xy { get; set; }
        public double tensile_fracture_energy_x { get; set; }
        public double tensile_fracture_energy_y { get; set; }
        public double tensile_fracture_energy_z { get; set; }
        public double shear_fracture_energy_yz { get; set; }
        public double shear_fracture_energy_xz { get; set; }
        public double shear_fracture_energy_xy { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_layer : material_base
    {
        public double poisson_ratio_xy { get; set; }
        public double poisson_ratio_yx { get; set; }
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double shear_modulus_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_solid_stiffness_matrix : material_base
    {
        public double d11 { get; set; }
        public double d12 { get; set; }
        public double d13 { get; set; }
        public double d22 { get; set; }
        public double d23 { get; set; }
        public double d33 { get; set; }
        public double d44 { get; set; }
        public double d55 { get; set; }
        public double d66 { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double thermal_expansion_coefficient_z { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_stiffness_matrix_layer : material_base
    {
        public double d11 { get; set; }
        public double d12 { get; set; }
        public double d13 { get; set; }
        public double d22 { get; set; }
        public double d23 { get; set; }
        public double d33 { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_surface_stiffness_matrix : material_base
    {
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_timber : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double elasticity_modulus_wall_x { get; set; }
        public double elasticity_modulus_wall_y { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
        public double shear_modulus_xy { get; set; }
        public double poisson_ratio_xy { get; set; }
        public double poisson_ratio_yx { get; set; }
        public double poisson_ratio_wall_xy { get; set; }
        public double poisson_ratio_wall_yx { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
    }
    public partial class material_orthotropic_membrane_nonlinear_elastic_surface : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double shear_modulus_xy { get; set; }
        public double RVE_length_height_ratio { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public weave_pattern_type weave_pattern { get; set; }
    }
    public partial class material_orthotropic_plastic_rankine_hill_surface : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
        public double shear_modulus_xy { get; set; }
        public double poisson_ratio_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public rankine_hill_parameters_base parameters { get; set; }
    }
    public partial class material_orthotropic_plastic_tsai_wu_solid : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double elasticity_modulus_z { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
        public double shear_modulus_xy { get; set; }
        public double poisson_ratio_yz { get; set; }
        public double poisson_ratio_xz { get; set; }
        public double poisson_ratio_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double thermal_expansion_coefficient_z { get; set; }
        public double hardening_modulus_x { get; set; }
        public double hardening_modulus_y { get; set; }
        public double hardening_modulus_z { get; set; }
        public double ultimate_compressive_strength_x { get; set; }
        public double ultimate_compressive_strength_y { get; set; }
        public double ultimate_compressive_strength_z { get; set; }
        public double ultimate_tensile_strength_x { get; set; }
        public double ultimate_tensile_strength_y { get; set; }
        public double ultimate_tensile_strength_z { get; set; }
        public double ultimate_shear_strength_yz { get; set; }
        public double ultimate_shear_strength_xz { get; set; }
        public double ultimate_shear_strength_xy { get; set; }
    }
    public partial class material_orthotropic_plastic_tsai_wu_surface : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
        public double shear_modulus_xy { get; set; }
        public double poisson_ratio_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double hardening_modulus_x { get; set; }
        public double hardening_modulus_y { get; set; }
        public double ultimate_compressive_strength_x { get; set; }
        public double ultimate_compressive_strength_y { get; set; }
        public double ultimate_tensile_strength_x { get; set; }
        public double ultimate_tensile_strength_y { get; set; }
        public double ultimate_shear_strength_xy { get; set; }
    }
    public partial class material_orthotropic_plastic_weld_surface : material_base
    {
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double shear_modulus_yz { get; set; }
        public double shear_modulus_xz { get; set; }
        public double shear_modulus_xy { get; set; }
        public double poisson_ratio_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public double hardening_modulus_x { get; set; }
        public double hardening_modulus_y { get; set; }
        public double yield_strength_equivalent { get; set; }
        public double yield_strength_x { get; set; }
        public double parameter_x { get; set; }
        public double parameter_xz { get; set; }
        public double parameter_xy { get; set; }
        public double parameter_x_xz { get; set; }
        public material_orthotropic_plastic_weld_surface_standard standard { get; set; }
    }
    public enum material_orthotropic_plastic_weld_surface_standard
    {
        MISES,
        EN_1993_1_8,
        ANSI_AISC_360
    }
    public enum material_planes_yield_criteria
    {
        MOHR_COULOMB_SIMPLE,
        BARTON_BANDIS
    }
    public partial class material_relaxation_base
    {
        public uint id { get; set; }
        public bool use_dllSpecified { get; set; }
        public double use_dll { get; set; }
    }
    public partial class material_relaxation_formula : material_relaxation_base
    {
        public double ro1000 { get; set; }
        public bool kpSpecified { get; set; }
        public double kp { get; set; }
    }
    public partial class material_relaxation_table : material_relaxation_base
    {
        public double fp { get; set; }
        public double fpk { get; set; }
        public diagram_xy relaxation_loss_diagram { get; set; }
        public diagram_xy relative_decrease_of_stress_diagram { get; set; }
    }
    public partial class material_soilin : material_base
    {
        public double elasticity_modulus { get; set; }
        public double poisson_ratio { get; set; }
        public bool structural_strength_coefficientSpecified { get; set; }
        public double structural_strength_coefficient { get; set; }
        public double specific_weight { get; set; }
        public bool saturated_specific_weightSpecified { get; set; }
        public double saturated_specific_weight { get; set; }
    }
    public enum material_stiffness_matrix_type
    {
        TANGENT,
        ELASTIC
    }
    public partial class material_thermal : material_base
    {
        public thermal_material_reference[] material { get; set; }
    }
    public partial class material_type_swap_modification : material_modification_type_base
    {
        public uint new_material { get; set; }
    }
    public partial class material_visco_isotropic_elastic_generalized_kelvin_chain : material_base
    {
        public viscoelastic_properties_base viscoelastic_properties { get; set; }
    }
    public partial class material_visco_isotropic_elastic_generalized_maxwell_chain : material_base
    {
        public viscoelastic_properties_base viscoelastic_properties { get; set; }
    }
    public partial class material_visco_isotropic_elastic_standard_linear_solid : material_base
    {
        public material_visco_isotropic_elastic_standard_linear_solidViscoelastic_properties viscoelastic_properties { get; set; }
    }
    public partial class material_visco_isotropic_elastic_standard_linear_solidViscoelastic_properties
    {
        public bool e_modulus_oneSpecified { get; set; }
        public double e_modulus_one { get; set; }
        public double eta { get; set; }
        public double e_modulus_viscosity { get; set; }
    }
    public partial class material_woven_membrane_microstructure : material_base
    {
        public material_woven_membrane_microstructureFibers fibers { get; set; }
        public material_woven_membrane_microstructureLinks links { get; set; }
        public material_woven_membrane_microstructureSupports supports { get; set; }
        public double length_x { get; set; }
        public double length_y { get; set; }
        public double height_1 { get; set; }
        public double height_2 { get; set; }
        public double cover_elasticity_modulus { get; set; }
        public double cover_poisson_ratio { get; set; }
        public double cover_thickness { get; set; }
        public double elasticity_modulus_x { get; set; }
        public double elasticity_modulus_y { get; set; }
        public double shear_modulus_xy { get; set; }
        public double specific_weight { get; set; }
        public double thermal_expansion_coefficient_x { get; set; }
        public double thermal_expansion_coefficient_y { get; set; }
        public weave_pattern_type weave_pattern { get; set; }
    }
    public partial class material_woven_membrane_microstructureFibers
    {
        public material_nonlinear_behavior part_nonlinearity { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class material_woven_membrane_microstructureLinks
    {
        public material_nonlinear_behavior part_nonlinearity { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class material_woven_membrane_microstructureSupports
    {
        public material_nonlinear_behavior part_nonlinearity { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class member_base
    {
        public uint id { get; set; }
        public uint line { get; set; }
        public member_baseAge age { get; set; }
        public rotation_angle rotation_angle { get; set; }
        public rotation_help_node rotation_help_node { get; set; }
        public line_axes_direction_vectors axis_vectors { get; set; }
        public vector_3d axis_z_direction { get; set; }
    }
    public partial class member_baseAge
    {
        public double t { get; set; }
        public double ts { get; set; }
    }
    public partial class member_eccentricities_base
    {
        public part_eccentricity[] part { get; set; }
    }
    public partial class member_eccentricities_global
    {
    }
    public partial class member_eccentricities_local
    {
    }
    public partial class member_eccentricity_base
    {
        public uint id { get; set; }
    }
    public partial class member_eccentricity_global : member_eccentricity_base
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
        public bool member_hinge_eccentricitySpecified { get; set; }
        public bool member_hinge_eccentricity { get; set; }
    }
    public partial class member_eccentricity_local : member_eccentricity_base
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
        public bool member_hinge_eccentricitySpecified { get; set; }
        public bool member_hinge_eccentricity { get; set; }
    }
    public partial class member_force_moment : member_load_base
    {
        public member_force_momentEccentricity_start eccentricity_start { get; set; }
        public member_force_momentEccentricity_end eccentricity_end { get; set; }
        public member_force_momentEccentricity eccentricity { get; set; }
        public member_load_uniform_force[] uniform_force { get; set; }
        public member_load_uniform_local_force[] uniform_local_force { get; set; }
        public member_load_concentrated_local_force[] concentrated_local_force { get; set; }
        public member_load_uniform_moment[] uniform_moment { get; set; }
        public member_load_uniform_local_moment[] uniform_local_moment { get; set; }
        public member_load_concentrated_moment[] concentrated_moment { get; set; }
        public member_load_concentrated_local_moment[] concentrated_local_moment { get; set; }
        public member_load_variable_moment[] variable_moment { get; set; }
        public member_load_variable_local_moment[] variable_local_moment { get; set; }
        public member_load_varying_in_z_force[] varying_in_z_force { get; set; }
        public member_load_varying_in_z_local_force[] varying_in_z_local_force { get; set; }
        public member_load_initial_prestress[] initial_prestress { get; set; }
        public member_load_initial_prestress[] delta_sigma_pr { get; set; }
        public member_load_concentrated_force[] concentrated_force { get; set; }
        public member_load_variable_force[] variable_force { get; set; }
        public member_load_variable_local_force[] variable_local_force { get; set; }
    }
    public partial class member_force_momentEccentricity
    {
        public bool systemSpecified { get; set; }
        public system_type system { get; set; }
        public member_force_momentEccentricityStart start { get; set; }
        public member_force_momentEccentricityEnd end { get; set; }
    }
    public partial class member_force_momentEccentricityEnd
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class member_force_momentEccentricityStart
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class member_force_momentEccentricity_end
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class member_force_momentEccentricity_start
    {
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class member_form_finding : member_load_ff_base
    {
        public member_form_findingAverage_load[] average_load { get; set; }
        public member_form_findingMinimal_load[] minimal_load { get; set; }
        public member_form_findingMaximal_load[] maximal_load { get; set; }
        public member_form_findingLoad_density[] load_density { get; set; }
        public member_form_findingHorizontal_load_component[] horizontal_load_component { get; set; }
        public member_form_findingLoad_at_the_start[] load_at_the_start { get; set; }
        public member_form_findingLoad_at_the_end[] load_at_the_end { get; set; }
        public member_form_findingMinimum_load_at_the_start[] minimum_load_at_the_start { get; set; }
        public member_form_findingMinimum_load_at_the_end[] minimum_load_at_the_end { get; set; }
        public member_form_findingLenght_resulting_absolute[] lenght_resulting_absolute { get; set; }
        public member_form_findingLenght_resulting_relative[] lenght_resulting_relative { get; set; }
        public member_form_findingLenght_undeformed_absolute[] lenght_undeformed_absolute { get; set; }
        public member_form_findingLenght_undeformed_relative[] lenght_undeformed_relative { get; set; }
        public member_form_findingSag_resulting_absolute[] sag_resulting_absolute { get; set; }
        public member_form_findingSag_resulting_relative[] sag_resulting_relative { get; set; }
        public member_form_findingSag_low_point_absolute[] sag_low_point_absolute { get; set; }
        public member_form_findingSag_low_point_relative[] sag_low_point_relative { get; set; }
        public member_form_findingEnd_prestress[] end_prestress { get; set; }
    }
    public partial class member_form_findingAverage_load
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingEnd_prestress
    {
        public double value { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingHorizontal_load_component
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingLenght_resulting_absolute
    {
        public double value { get; set; }
    }
    public partial class member_form_findingLenght_resulting_relative
    {
        public double value { get; set; }
    }
    public partial class member_form_findingLenght_undeformed_absolute
    {
        public double value { get; set; }
    }
    public partial class member_form_findingLenght_undeformed_relative
    {
        public double value { get; set; }
    }
    public partial class member_form_findingLoad_at_the_end
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingLoad_at_the_start
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingLoad_density
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMaximal_load
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMinimal_load
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMinimum_load_at_the_end
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMinimum_load_at_the_start
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingSag_low_point_absolute
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public double node { get; set; }
    }
    public partial class member_form_findingSag_low_point_relative
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        public double node { get; set; }
    }
    public partial class member_form_findingSag_resulting_absolute
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
    }
    public partial class member_form_findingSag_resulting_relative
    {
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
    }
    public partial class member_hinge_deactivate : member_hinge_modification_base
    {
        public contact_deactivation_type deactivation_type { get; set; }
        public direction[] specific_directions { get; set; }
    }
    public partial class member_hinge_modification_base
    {
        public uint[] refs { get; set; }
        public member_sides member_side { get; set; }
    }
    public partial class member_hinge_modification_factor : member_hinge_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
        public bool rotation_phi_y_factorSpecified { get; set; }
        public double rotation_phi_y_factor { get; set; }
        public bool rotation_phi_z_factorSpecified { get; set; }
        public double rotation_phi_z_factor { get; set; }
        public bool warping_factorSpecified { get; set; }
        public double warping_factor { get; set; }
    }
    public partial class member_hinge_type
    {
        public uint id { get; set; }
        public spring_base x { get; set; }
        public spring_base y { get; set; }
        public spring_base z { get; set; }
        public spring_base phi_x { get; set; }
        public spring_base phi_y { get; set; }
        public spring_base phi_z { get; set; }
        public spring_base warping { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class member_imperfection_type : member_imperfection_type_base
    {
        public double[] distances { get; set; }
        public bool typeSpecified { get; set; }
        public distance_type type { get; set; }
        public double[] y { get; set; }
        public double[] z { get; set; }
    }
    public partial class member_imperfection_type_base
    {
        public double[] member { get; set; }
    }
    public partial class member_imperfection_type_general : member_imperfection_type_base
    {
        public member_imperfection_type_generalY[] y { get; set; }
        public member_imperfection_type_generalZ[] z { get; set; }
    }
    public partial class member_imperfection_type_generalY
    {
        public double[] distances { get; set; }
        public bool typeSpecified { get; set; }
        public distance_type type { get; set; }
        public bool eccentricity_startSpecified { get; set; }
        public bool eccentricity_endSpecified { get; set; }
        public double eccentricity_start { get; set; }
        public double eccentricity_end { get; set; }
        public member_imperfection_type_generalYSign_attributes sign_attributes { get; set; }
        public bool camberSpecified { get; set; }
        public double? camber { get; set; }
    }
    public partial class member_imperfection_type_generalYSign_attributes
    {
        public double sign_member_begin { get; set; }
        public double sign_member_middle { get; set; }
        public double sign_member_end { get; set; }
        public double? sign_location_begin { get; set; }
        public double? sign_location_middle { get; set; }
        public double? sign_location_end { get; set; }
    }
    public partial class member_imperfection_type_generalZ
    {
        public double[] distances { get; set; }
        public bool typeSpecified { get; set; }
        public distance_type type { get; set; }
        public bool eccentricity_startSpecified { get; set; }
        public bool eccentricity_endSpecified { get; set; }
        public double eccentricity_start { get; set; }
        public double eccentricity_end { get; set; }
        public member_imperfection_type_generalZSign_attributes sign_attributes { get; set; }
        public bool camberSpecified { get; set; }
        public double? camber { get; set; }
    }
    public partial class member_imperfection_type_generalZSign_attributes
    {
        public double sign_member_begin { get; set; }
        public double sign_member_middle { get; set; }
        public double sign_member_end { get; set; }
        public double? sign_location_begin { get; set; }
        public double? sign_location_middle { get; set; }
        public double? sign_location_end { get; set; }
    }
    public partial class member_load_base : member_load_base_all
    {
        public uint[] members { get; set; }
        public double[] elements { get; set; }
    }
    public partial class member_load_base_all
    {
        public uint id { get; set; }
    }
    public partial class member_load_concentrated_force
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_local_force
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public translation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_local_mass
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public mass_direction direction { get; set; }
    }
    public partial class member_load_concentrated_local_moment
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public rotation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_local_rotation
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public rotation_direction direction { get; set; }
    }
    public partial class member_load_concentrated_local_strain
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public direction direction { get; set; }
    }
    public partial class member_load_concentrated_moment
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_direction direction { get; set; }
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_rotation
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_direction direction { get; set; }
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_concentrated_strain
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public direction direction { get; set; }
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_ff_base : member_load_base_all
    {
        public member_set_type[] member_set { get; set; }
    }
    public partial class member_load_initial_prestress
    {
        public double value { get; set; }
    }
    public partial class member_load_local_strain_absolut
    {
        public double value { get; set; }
        public direction direction { get; set; }
    }
    public partial class member_load_rotary_motion
    {
        public double[] velocity { get; set; }
        public double[] acceleration { get; set; }
        public member_load_rotary_motionAxisnode1 axisnode1 { get; set; }
        public member_load_rotary_motionAxisnode2 axisnode2 { get; set; }
    }
    public partial class member_load_rotary_motionAxisnode1 : member_eccentricity_global
    {
    }
    public partial class member_load_rotary_motionAxisnode2 : member_eccentricity_global
    {
    }
    public partial class member_load_uniform_force
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_local_force
    {
        public double value { get; set; }
        public translation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_local_mass
    {
        public double value { get; set; }
        public mass_direction direction { get; set; }
    }
    public partial class member_load_uniform_local_moment
    {
        public double value { get; set; }
        public rotation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_local_rotation
    {
        public double value { get; set; }
        public rotation_direction direction { get; set; }
    }
    public partial class member_load_uniform_local_strain
    {
        public double value { get; set; }
        public direction direction { get; set; }
    }
    public partial class member_load_uniform_moment
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_direction direction { get; set; }
        public projection_type on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_rotation
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class member_load_uniform_strain
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class member_load_uniform_temperature
    {
        public double value { get; set; }
        public bool deltaTSpecified { get; set; }
        public double deltaT { get; set; }
        public axis_yz direction { get; set; }
    }
    public partial class member_load_variable_force
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_local_force
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public translation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_local_mass
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public mass_direction direction { get; set; }
    }
    public partial class member_load_variable_local_moment
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public rotation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_local_rotation
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public rotation_direction direction { get; set; }
    }
    public partial class member_load_variable_local_strain
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public direction direction { get; set; }
    }
    public partial class member_load_variable_moment
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_direction direction { get; set; }
        public projection_type on { get; set; }
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_rotation
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_direction direction { get; set; }
        public projection_type on { get; set; }
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_variable_strain
    {
        public double[] values { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        public direction direction { get; set; }
        public projection_type on { get; set; }
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_variable_temperature
    {
        public double[] values { get; set; }
        public double[] deltaT { get; set; }
        public double[] distances { get; set; }
        public distance_type type { get; set; }
        public axis_yz direction { get; set; }
    }
    public partial class member_load_varying_in_z_force
    {
        public double value { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
        public double[] coefficient_z { get; set; }
        public double[] z { get; set; }
    }
    public partial class member_load_varying_in_z_local_force
    {
        public double value { get; set; }
        public translation_direction direction { get; set; }
        public double[] coefficient_z { get; set; }
        public double[] z { get; set; }
    }
    public partial class member_mass : member_load_base
    {
        public member_load_uniform_local_mass[] uniform_mass { get; set; }
        public member_load_concentrated_local_mass[] concentrated_mass { get; set; }
        public member_load_variable_local_mass[] variable_mass { get; set; }
    }
    public partial class member_mesh_refinement_distance
    {
        public uint[] members { get; set; }
        public distance_type type { get; set; }
        public double[] distances { get; set; }
        public double[] node_id { get; set; }
    }
    public partial class member_modification_base : member_properties_modification
    {
        public uint[] refs { get; set; }
    }
    public partial class member_modification_creep : member_modification_base
    {
        public double creep_coefficient { get; set; }
    }
    public partial class member_modification_deactivate
    {
    }
    public partial class member_modification_material : member_modification_base
    {
        public uint[] nodes { get; set; }
        public uint[] surfaces { get; set; }
        public bool materialSpecified { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameter_deactivation { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strain_deactivation { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool curing_timeSpecified { get; set; }
        public double curing_time { get; set; }
    }
    public partial class member_nonlinearity_base
    {
        public uint id { get; set; }
    }
    public partial class member_nonlinearity_slippage : member_nonlinearity_base
    {
        public double u_c { get; set; }
        public double u_t { get; set; }
    }
    public partial class member_nonlinearity_tearing : member_nonlinearity_base
    {
        public double n_c { get; set; }
        public double n_t { get; set; }
    }
    public partial class member_nonlinearity_yielding : member_nonlinearity_base
    {
        public double n_c { get; set; }
        public double n_t { get; set; }
    }
    public partial class member_properties_modification
    {
        public bool tendon_prestressingSpecified { get; set; }
        public bool tendon_prestressing { get; set; }
        public bool act_in_compressionSpecified { get; set; }
        public bool act_in_compression { get; set; }
    }
    public partial class member_rotary_motion : member_load_base
    {
        public member_load_rotary_motion[] rotary_motion { get; set; }
    }
    public partial class member_rotation : member_load_base
    {
        public member_load_uniform_local_rotation[] uniform_local { get; set; }
        public member_load_uniform_rotation[] uniform { get; set; }
        public member_load_concentrated_local_rotation[] concentrated_local { get; set; }
        public member_load_concentrated_rotation[] concentrated { get; set; }
        public member_load_variable_local_rotation[] variable_local { get; set; }
        public member_load_variable_rotation[] variable { get; set; }
    }
    public partial class member_section_base
    {
        public uint id { get; set; }
    }
    public partial class member_section_geometry : member_section_base
    {
        public member_section_geometryNodes[] nodes { get; set; }
        public bool user_deltaSpecified { get; set; }
        public double user_delta { get; set; }
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public bool shear_deactivationSpecified { get; set; }
        public bool shear_deactivation { get; set; }
        public bool warping_deactivationSpecified { get; set; }
        public bool warping_deactivation { get; set; }
        public bool shear_eccentricity_deactivationSpecified { get; set; }
        public bool shear_eccentricity_deactivation { get; set; }
        public bool depth_for_temperature_loadSpecified { get; set; }
        public double depth_for_temperature_load { get; set; }
        public bool width_for_temperature_loadSpecified { get; set; }
        public double width_for_temperature_load { get; set; }
        public bool consider_as_section_propertiesSpecified { get; set; }
        public bool consider_as_section_properties { get; set; }
        public line_base[] lines { get; set; }
        public opening_base[] openings { get; set; }
        public member_section_geometrySurfaces[] surfaces { get; set; }
        public member_section_geometryPhysical_properties physical_properties { get; set; }
        public member_section_geometryDefined_properties defined_properties { get; set; }
        public member_section_geometryGradient_mesh_on_lines gradient_mesh_on_lines { get; set; }
        public member_section_geometryDefined_coefficients defined_coefficients { get; set; }
    }
    public partial class member_section_geometryDefined_coefficients
    {
        public bool axial_areaSpecified { get; set; }
        public double axial_area { get; set; }
        public bool area_shear_uSpecified { get; set; }
        public double area_shear_u { get; set; }
        public bool area_shear_vSpecified { get; set; }
        public double area_shear_v { get; set; }
        public bool moment_of_bending_uSpecified { get; set; }
        public double moment_of_bending_u { get; set; }
        public bool moment_of_bending_vSpecified { get; set; }
        public double moment_of_bending_v { get; set; }
        public bool moment_of_inertia_torsionSpecified { get; set; }
        public double moment_of_inertia_torsion { get; set; }
        public bool warping_constantSpecified { get; set; }
        public double warping_constant { get; set; }
    }
    public partial class member_section_geometryDefined_properties
    {
        public bool axial_areaSpecified { get; set; }
        public double axial_area { get; set; }
        public bool area_shear_uSpecified { get; set; }
        public double area_shear_u { get; set; }
        public bool area_shear_vSpecified { get; set; }
        public double area_shear_v { get; set; }
        public bool moment_of_bending_uSpecified { get; set; }
        public double moment_of_bending_u { get; set; }
        public bool moment_of_bending_vSpecified { get; set; }
        public double moment_of_bending_v { get; set; }
        public bool moment_of_inertia_torsionSpecified { get; set; }
        public double moment_of_inertia_torsion { get; set; }
        public bool warping_constantSpecified { get; set; }
        public double warping_constant { get; set; }
    }
    public partial class member_section_geometryGradient_mesh_on_lines
    {
        public int gradient_number { get; set; }
        public double gradient_ratio { get; set; }
    }
    public partial class member_section_geometryNodes : node_yz
    {
    }
    public partial class member_section_geometryPhysical_properties
    {
        public initial_strain_base[] initial_strains { get; set; }
        public physical_node[] nodes { get; set; }
        public physical_line[] lines { get; set; }
        public physical_surface[] surfaces { get; set; }
    }
    public partial class member_section_geometrySurfaces : surface_member_section
    {
    }
    public enum member_section_method
    {
        PnLin,
        Linear
    }
    public partial class member_section_properties : member_section_base
    {
        public double axial_area { get; set; }
        public bool shear_deactivationSpecified { get; set; }
        public bool shear_deactivation { get; set; }
        public double area_shear_u { get; set; }
        public double area_shear_v { get; set; }
        public uint material { get; set; }
        public double moment_of_bending_u { get; set; }
        public double moment_of_bending_v { get; set; }
        public double moment_of_inertia_torsion { get; set; }
        public double depth_for_temperature_load { get; set; }
        public double width_for_temperature_load { get; set; }
        public member_section_propertiesPlastic_code_values plastic_code_values { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public double area_for_self_weight { get; set; }
        public double inclination_of_main_axes { get; set; }
        public bool shear_center_distance_uSpecified { get; set; }
        public double shear_center_distance_u { get; set; }
        public bool shear_center_distance_vSpecified { get; set; }
        public double shear_center_distance_v { get; set; }
        public bool warping_constantSpecified { get; set; }
        public bool warping_deactivationSpecified { get; set; }
        public bool warping_deactivation { get; set; }
        public double warping_constant { get; set; }
        public bool warping_beta_uSpecified { get; set; }
        public double warping_beta_u { get; set; }
        public bool warping_beta_vSpecified { get; set; }
        public double warping_beta_v { get; set; }
        public bool warping_beta_omegaSpecified { get; set; }
        public double warping_beta_omega { get; set; }
        public bool drying_perimeterSpecified { get; set; }
        public double drying_perimeter { get; set; }
    }
    public partial class member_section_propertiesPlastic_code_values
    {
        public bool moments_of_bending_ratioSpecified { get; set; }
        public double normal { get; set; }
        public double shear_u { get; set; }
        public double shear_v { get; set; }
        public double torsion { get; set; }
        public double bending_u { get; set; }
        public double bending_v { get; set; }
        public double moments_of_bending_ratio { get; set; }
    }
    public partial class member_section_rigid : member_section_base
    {
    }
    public partial class member_section_swap_modification : member_modification_base
    {
        public uint new_section { get; set; }
    }
    public partial class member_set_base
    {
    }
    public partial class member_set_tendon : member_set_base
    {
        public uint[] macros { get; set; }
        public uint[] tendon_members { get; set; }
        public integrate_line_to_line_ends_base start { get; set; }
        public integrate_line_to_line_ends_base end { get; set; }
        public integrate_line_to_line_along_base along { get; set; }
    }
    public partial class member_set_type
    {
        public uint[] members { get; set; }
    }
    public enum member_sides
    {
        START,
        END
    }
    public partial class member_stiffness_matrix : member_section_base
    {
        public member_stiffness_matrixPlastic_code_values plastic_code_values { get; set; }
        public double material { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public double axial_area { get; set; }
        public double area_for_self_weight { get; set; }
        public member_stiffness_matrixStiffness_matrix stiffness_matrix { get; set; }
        public bool depth_for_temperature_loadSpecified { get; set; }
        public double depth_for_temperature_load { get; set; }
        public bool width_for_temperature_loadSpecified { get; set; }
        public double width_for_temperature_load { get; set; }
    }
    public partial class member_stiffness_matrixPlastic_code_values
    {
        public double normal { get; set; }
        public double shear_u { get; set; }
        public double shear_v { get; set; }
        public double torsion { get; set; }
        public double bending_u { get; set; }
        public double bending_v { get; set; }
        public bool moments_of_bending_ratioSpecified { get; set; }
        public double moments_of_bending_ratio { get; set; }
    }
    public partial class member_stiffness_matrixStiffness_matrix
    {
        public double inclination_of_main_axes { get; set; }
        public double d11 { get; set; }
        public double d22 { get; set; }
        public double d33 { get; set; }
        public double d44 { get; set; }
        public double d55 { get; set; }
        public double d66 { get; set; }
    }
    public partial class member_stiffness_modification_code_aisc
    {
        public double? reduction_factor { get; set; }
    }
    public partial class member_stiffness_modification_code_base : member_stiffness_modification_code_aisc
    {
    }
    public partial class member_stiffness_modification_code_csa : member_stiffness_modification_code_base
    {
        public bool axial_stiffness_factor { get; set; }
        public bool shear_stiffness_factor_u { get; set; }
        public bool shear_stiffness_factor_v { get; set; }
        public bool torsional_stiffness_factor { get; set; }
        public bool bending_stiffness_factor_u { get; set; }
        public bool bending_stiffness_factor_v { get; set; }
    }
    public partial class member_stiffness_modification_partial_factors : member_modification_base
    {
        public bool axial_stiffness_factorSpecified { get; set; }
        public double axial_stiffness_factor { get; set; }
        public bool shear_stiffness_factor_uSpecified { get; set; }
        public double shear_stiffness_factor_u { get; set; }
        public bool shear_stiffness_factor_vSpecified { get; set; }
        public double shear_stiffness_factor_v { get; set; }
        public bool torsional_stiffness_factorSpecified { get; set; }
        public double torsional_stiffness_factor { get; set; }
        public bool bending_stiffness_factor_uSpecified { get; set; }
        public double bending_stiffness_factor_u { get; set; }
        public bool bending_stiffness_factor_vSpecified { get; set; }
        public double bending_stiffness_factor_v { get; set; }
        public bool warping_factorSpecified { get; set; }
        public double warping_factor { get; set; }
        public bool weight_factorSpecified { get; set; }
        public double weight_factor { get; set; }
        public bool mass_factorSpecified { get; set; }
        public double mass_factor { get; set; }
        public member_stiffness_modification_code_base code { get; set; }
    }
    public partial class member_stiffness_modification_total_stiffness_factor : member_modification_base
    {
        public double total_stiffness_factor { get; set; }
    }
    public partial class member_strain : member_load_base
    {
        public member_load_local_strain_absolut[] absolute_value { get; set; }
        public member_load_uniform_local_strain[] uniform_local { get; set; }
        public member_load_uniform_strain[] uniform { get; set; }
        public member_load_concentrated_strain[] concentrated { get; set; }
        public member_load_variable_local_strain[] variable_local { get; set; }
        public member_load_variable_strain[] variable { get; set; }
        public member_load_uniform_local_strain[] uniform_bourdon_effect { get; set; }
        public member_load_variable_local_strain[] variable_bourdon_effect { get; set; }
        public member_load_concentrated_local_strain[] concentrated_local { get; set; }
    }
    public partial class member_subsoil_deactivate : member_subsoil_modification_base
    {
    }
    public partial class member_subsoil_modification_base
    {
        public uint[] refs { get; set; }
    }
    public partial class member_subsoil_modification_factor : member_subsoil_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool shear_x_factorSpecified { get; set; }
        public double shear_x_factor { get; set; }
        public bool shear_y_factorSpecified { get; set; }
        public double shear_y_factor { get; set; }
        public bool shear_z_factorSpecified { get; set; }
        public double shear_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
    }
    public partial class member_subsoil_type
    {
        public uint id { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
        public spring_base shear_x { get; set; }
        public spring_base shear_y { get; set; }
        public spring_base shear_z { get; set; }
        public spring_base phi_x { get; set; }
        public bool reduction_of_winkler_rotationSpecified { get; set; }
        public int? reduction_of_winkler_rotation { get; set; }
        public point_yz eccentricity { get; set; }
    }
    public partial class member_temperature : member_load_base
    {
        public member_load_uniform_temperature[] uniform { get; set; }
        public member_load_variable_temperature[] variable { get; set; }
    }
    public partial class member_type_beam : member_base
    {
        public uint section { get; set; }
        public bool start_hingeSpecified { get; set; }
        public bool end_hingeSpecified { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public bool subsoilSpecified { get; set; }
        public uint subsoil { get; set; }
        public bool element_theorySpecified { get; set; }
        public bool nonlinearitySpecified { get; set; }
        public double nonlinearity { get; set; }
        public segment_type[] segment { get; set; }
        public part_section[] sections { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        public bool member_hinge_eccentricity_startSpecified { get; set; }
        public bool member_hinge_eccentricity_start { get; set; }
        public bool member_hinge_eccentricity_endSpecified { get; set; }
        public bool member_hinge_eccentricity_end { get; set; }
        public warping_support_type[] warping_supports { get; set; }
        public node_on_member[] node_on_member { get; set; }
        public beam_theory element_theory { get; set; }
        public uint start_hinge { get; set; }
        public uint end_hinge { get; set; }
        public member_type_beamPile pile { get; set; }
        public bool lineSpecified { get; set; }
    }
    public partial class member_type_beamPile
    {
        public bool lineSpecified { get; set; }
        public uint line { get; set; }
        public double diameter { get; set; }
        public int angles_count { get; set; }
        public bool spikes_sectionSpecified { get; set; }
        public uint spikes_section { get; set; }
    }
    public partial class member_type_buckling : member_base
    {
        public double section { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
    }
    public partial class member_type_cable : member_base
    {
        public bool act_in_compressionSpecified { get; set; }
        public bool act_in_compression { get; set; }
        public uint section { get; set; }
        public segment_type[] segment { get; set; }
    }
    public partial class member_type_cable_on_pulley_old : member_base
    {
        public uint section { get; set; }
    }
    public partial class member_type_compression : member_base
    {
        public double section { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
    }
    public partial class member_type_rigid : member_base
    {
        public bool subsoilSpecified { get; set; }
        public double subsoil { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public bool start_hingeSpecified { get; set; }
        public bool end_hingeSpecified { get; set; }
        public bool nonlinearitySpecified { get; set; }
        public double nonlinearity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        public bool member_hinge_eccentricity_startSpecified { get; set; }
        public bool member_hinge_eccentricity_start { get; set; }
        public bool member_hinge_eccentricity_endSpecified { get; set; }
        public bool member_hinge_eccentricity_end { get; set; }
        public bool lineSpecified { get; set; }
        public uint start_hinge { get; set; }
        public uint end_hinge { get; set; }
    }
    public partial class member_type_spring : member_base
    {
        public bool specific_weightSpecified { get; set; }
        public bool area_for_self_weightSpecified { get; set; }
        public double specific_weight { get; set; }
        public double area_for_self_weight { get; set; }
        public spring_base diagram { get; set; }
        public bool dashpotSpecified { get; set; }
        public double? dashpot { get; set; }
    }
    public partial class member_type_tension : member_base
    {
        public double section { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
    }
    public partial class member_type_truss : member_base
    {
        public bool nonlinearitySpecified { get; set; }
        public double nonlinearity { get; set; }
        public double section { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        public node_on_member[] node_on_member { get; set; }
    }
    public partial class member_type_truss_n : member_base
    {
        public bool nonlinearitySpecified { get; set; }
        public double nonlinearity { get; set; }
        public double section { get; set; }
        public bool start_eccentricitySpecified { get; set; }
        public uint start_eccentricity { get; set; }
        public bool end_eccentricitySpecified { get; set; }
        public uint end_eccentricity { get; set; }
        public bool start_hingeSpecified { get; set; }
        public uint start_hinge { get; set; }
        public bool end_hingeSpecified { get; set; }
        public uint end_hinge { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        public bool member_hinge_eccentricity_startSpecified { get; set; }
        public bool member_hinge_eccentricity_start { get; set; }
        public bool member_hinge_eccentricity_endSpecified { get; set; }
        public bool member_hinge_eccentricity_end { get; set; }
    }
    public enum members_code_type
    {
        AISC,
        CSA,
        GB,
        EC,
        DIN,
        NEN
    }
    public partial class mesh_global_settings
    {
        public double required_average_length_of_finite_elements { get; set; }
        public bool required_average_lenght_of_finite_elementsSpecified { get; set; }
        public double required_average_lenght_of_finite_elements { get; set; }
        public mesh_global_settingsMaximal_finite_element_limits maximal_finite_element_limits { get; set; }
        public bool maximal_node_and_line_integration_distanceSpecified { get; set; }
        public double maximal_node_and_line_integration_distance { get; set; }
        public bool maximal_ratio_of_finite_element_rectangle_diagonalsSpecified { get; set; }
        public double maximal_ratio_of_finite_element_rectangle_diagonals { get; set; }
        public bool maximal_out_of_plane_inclination_of_quadrangle_elementSpecified { get; set; }
        public double maximal_out_of_plane_inclination_of_quadrangle_element { get; set; }
        public bool solid_mesh_generatorSpecified { get; set; }
        public solid_mesh_generator_type solid_mesh_generator { get; set; }
        public bool generate_elastic_meshSpecified { get; set; }
        public bool generate_elastic_mesh { get; set; }
        public bool generate_same_squares_where_possibleSpecified { get; set; }
        public bool generate_same_squares_where_possible { get; set; }
        public bool connect_nodes_on_free_membersSpecified { get; set; }
        public bool connect_nodes_on_free_members { get; set; }
        public bool finish_surface_mesh_even_solid_mesh_generation_failedSpecified { get; set; }
        public bool finish_surface_mesh_even_solid_mesh_generation_failed { get; set; }
        public bool shape_of_finite_elementsSpecified { get; set; }
        public shape_of_finite_elements_type shape_of_finite_elements { get; set; }
        public bool divide_lines_with_nodes_lying_on_themSpecified { get; set; }
        public bool divide_lines_with_nodes_lying_on_them { get; set; }
        public bool solid_preventive_refinement_maximal_elements_countSpecified { get; set; }
        public double solid_preventive_refinement_maximal_elements_count { get; set; }
        public bool error_for_surfaces_without_elementsSpecified { get; set; }
        public bool error_for_surfaces_without_elements { get; set; }
        public bool use_open_cascade_coordinate_systemSpecified { get; set; }
        public bool use_open_cascade_coordinate_system { get; set; }
    }
    public partial class mesh_global_settingsFree_member_division_settings
    {
        public bool average_lenght_of_finite_elementsSpecified { get; set; }
        public double? average_lenght_of_finite_elements { get; set; }
        public bool finite_element_length_on_curved_memberSpecified { get; set; }
        public double? finite_element_length_on_curved_member { get; set; }
        public double finite_elements_count { get; set; }
        public double min_finite_element_length { get; set; }
        public double max_finite_element_length { get; set; }
    }
    public partial class mesh_global_settingsMaximal_finite_element_limits
    {
        public bool mesh_nodesSpecified { get; set; }
        public double mesh_nodes { get; set; }
        public bool member_elementsSpecified { get; set; }
        public double member_elements { get; set; }
        public bool surface_elementsSpecified { get; set; }
        public double surface_elements { get; set; }
        public bool solid_elementsSpecified { get; set; }
        public double solid_elements { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinement
    {
        public automatic_mesh_refinement_base automatic { get; set; }
        public mesh_independent_connection_settingsRefinementBlock[] block { get; set; }
        public mesh_independent_connection_settingsRefinementCylinder[] cylinder { get; set; }
        public mesh_independent_connection_settingsRefinementAround around { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAround
    {
        public mesh_independent_connection_settingsRefinementAroundNode[] node { get; set; }
        public mesh_independent_connection_settingsRefinementAroundLine[] line { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundLine
    {
        public uint[] refs { get; set; }
        public bool levelSpecified { get; set; }
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementAroundLineEntity_selection entity_selection { get; set; }
        public double distance { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundLineEntity_selection
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundNode
    {
        public uint[] refs { get; set; }
        public bool levelSpecified { get; set; }
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementAroundNodeEntity_selection entity_selection { get; set; }
        public double distance { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundNodeEntity_selection
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementBlock
    {
        public bool levelSpecified { get; set; }
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementBlockEntity_selection entity_selection { get; set; }
        public normal_node[] node { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementBlockEntity_selection
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementCylinder
    {
        public bool levelSpecified { get; set; }
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementCylinderEntity_selection entity_selection { get; set; }
        public normal_node[] node { get; set; }
        public double radius { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementCylinderEntity_selection
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class mesh_refinement_settings
    {
        public solver_inputMesh_settingsRefinement_settingsSurface_reverse_local_axis surface_reverse_local_axis { get; set; }
        public nodal_mesh_refinement_base[] nodal_mesh_refinement { get; set; }
        public line_mesh_refinement_base[] line_mesh_refinement { get; set; }
        public mesh_refinement_settingsSurface_mesh_refinement[] surface_mesh_refinement { get; set; }
        public mesh_refinement_settingsSolid_mesh_refinement[] solid_mesh_refinement { get; set; }
        public radial_mesh_refinement_base[] radial_mesh_refinement { get; set; }
        public mesh_refinement_settingsSurface_mesh_refinement_triangle surface_mesh_refinement_triangle { get; set; }
        public mesh_refinement_settingsSolid_layered_mesh[] solid_layered_mesh { get; set; }
        public mesh_refinement_settingsPrefer_mapped_mesh prefer_mapped_mesh { get; set; }
        public mesh_refinement_settingsPrefer_mapped_mesh_on_member prefer_mapped_mesh_on_member { get; set; }
        public mesh_refinement_settingsAuto_mesh_refinement auto_mesh_refinement { get; set; }
        public uint[] excluded_nodes { get; set; }
        public member_mesh_refinement_distance[] member_mesh_refinement { get; set; }
    }
    public partial class mesh_refinement_settingsAuto_mesh_refinement
    {
        public uint analysis { get; set; }
        public double target_error { get; set; }
        public uint max_iter { get; set; }
        public bool min_elements_lengthSpecified { get; set; }
        public double min_elements_length { get; set; }
    }
    public partial class mesh_refinement_settingsPrefer_mapped_mesh
    {
        public bool all_surfaces { get; set; }
        public uint[] surfaces { get; set; }
    }
    public partial class mesh_refinement_settingsPrefer_mapped_mesh_on_member
    {
        public bool all_members { get; set; }
        public uint[] members { get; set; }
    }
    public partial class mesh_refinement_settingsSolid_layered_mesh
    {
        public uint solid { get; set; }
        public uint definition_surface { get; set; }
        public bool according_mesh_settingsSpecified { get; set; }
        public bool according_mesh_settings { get; set; }
        public bool finite_element_layers_countSpecified { get; set; }
        public double finite_element_layers_count { get; set; }
    }
    public partial class mesh_refinement_settingsSolid_mesh_refinement
    {
        public uint[] solids { get; set; }
        public double average_finite_element_length { get; set; }
    }
    public partial class mesh_refinement_settingsSurface_mesh_refinement
    {
        public uint[] surfaces { get; set; }
        public double average_finite_element_length { get; set; }
    }
    public partial class mesh_refinement_settingsSurface_mesh_refinement_triangle
    {
        public uint[] on_surfaces { get; set; }
    }
    public enum method_of_equation_system_type
    {
        DIRECT,
        DIRECT_UNSYM,
        ITERATIVE
    }
    public partial class min_curvature_node_values
    {
        public uint node { get; set; }
        public double[] ordinates { get; set; }
    }
    public partial class min_curvature_surface
    {
        public uint id { get; set; }
        public line_base[] lines { get; set; }
        public surface_member_section[] surfaces { get; set; }
        public double mesh_size { get; set; }
        public min_curvature_node_values[] values { get; set; }
        public node_base[] nodes { get; set; }
    }
    public partial class modal_analysis : analysis_setting_base
    {
        public bool mass_lumpingSpecified { get; set; }
        public bool eigenvectors_beyond_frequencySpecified { get; set; }
        public double? eigenvectors_beyond_frequency { get; set; }
        public bool minimum_initial_strain_for_cable_membraneSpecified { get; set; }
        public double? minimum_initial_strain_for_cable_membrane { get; set; }
        public modal_analysisPrecision_and_tolerance precision_and_tolerance { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public mass_direction[] acting_masses { get; set; }
        public mass_matrix_definition mass_matrix { get; set; }
        public mass_lumping_definition mass_lumping { get; set; }
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
        public eigenvalue_method_type method { get; set; }
        public number_of_eigenvalues_base number_of_eigenvalues { get; set; }
    }
    public partial class modal_analysisPrecision_and_tolerance
    {
        public bool matrix_singularity_epsilonSpecified { get; set; }
        public double? matrix_singularity_epsilon { get; set; }
        public bool matrix_singularity_ratioSpecified { get; set; }
        public double? matrix_singularity_ratio { get; set; }
        public bool precision_of_convergence_criteriaSpecified { get; set; }
        public double? precision_of_convergence_criteria { get; set; }
    }
    public partial class modal_linear : time_analysis_base
    {
        public modal_linearTime time { get; set; }
        public uint modal_analysis { get; set; }
        public damping_base damping { get; set; }
    }
    public partial class modal_linearTime
    {
        public double? calculation_time_step { get; set; }
        public double saving_time_step { get; set; }
        public double end_time { get; set; }
    }
    public partial class mode_superposition_harmonic_analysis : time_analysis_base
    {
        public harmonic_analysis_type_base type { get; set; }
        public bool old_amplitude_sumSpecified { get; set; }
        public bool old_amplitude_sum { get; set; }
        public uint modal_analysis { get; set; }
        public damping_base damping { get; set; }
    }
    public partial class moving_load
    {
        public uint id { get; set; }
        public uint[] surfaces_for_2d_load { get; set; }
        public moving_loadSequence[] sequence { get; set; }
        public moving_load_target load_on_target { get; set; }
    }
    public partial class moving_loadSequence
    {
    }
    public partial class moving_load_distance_base
    {
    }
    public partial class moving_load_distance_fixed : moving_load_distance_base
    {
        public double value { get; set; }
    }
    public partial class moving_load_distance_variable : moving_load_distance_base
    {
        public double value { get; set; }
        public double step { get; set; }
        public int count { get; set; }
    }
    public enum moving_load_target
    {
        MEMBERS,
        SURFACES
    }
    public partial class multicut_type_base
    {
    }
    public partial class neglect_masses_element_type
    {
        public uint[] refs { get; set; }
        public bool u_xSpecified { get; set; }
        public bool u_x { get; set; }
        public bool u_ySpecified { get; set; }
        public bool u_y { get; set; }
        public bool u_zSpecified { get; set; }
        public bool u_z { get; set; }
        public bool phi_xSpecified { get; set; }
        public bool phi_x { get; set; }
        public bool phi_ySpecified { get; set; }
        public bool phi_y { get; set; }
        public bool phi_zSpecified { get; set; }
        public bool phi_z { get; set; }
    }
    public partial class neglect_masses_type
    {
        public neglect_masses_element_type[] nodes { get; set; }
        public neglect_masses_element_type[] lines { get; set; }
        public neglect_masses_element_type[] members { get; set; }
        public neglect_masses_element_type[] subsoil_on_members { get; set; }
        public neglect_masses_element_type[] surfaces { get; set; }
        public neglect_masses_element_type[] solids { get; set; }
        public neglect_masses_element_type[] supports_at_nodes { get; set; }
        public neglect_masses_element_type[] supports_at_lines { get; set; }
        public neglect_masses_element_type[] supports_at_surfaces { get; set; }
    }
    public partial class newmark_linear : time_analysis_base
    {
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public newmark_linearTime time { get; set; }
        public bool mass_lumpingSpecified { get; set; }
        public mass_direction[] acting_masses { get; set; }
        public mass_matrix_definition mass_matrix { get; set; }
        public mass_lumping_definition mass_lumping { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public damping_rayleigh rayleigh_damping { get; set; }
    }
    public partial class newmark_linearTime
    {
        public double? calculation_time_step { get; set; }
        public double saving_time_step { get; set; }
        public double end_time { get; set; }
    }
    public partial class newmark_nonlinear : time_analysis_base
    {
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public newmark_nonlinearTime time { get; set; }
        public bool mass_lumpingSpecified { get; set; }
        public reactivation_of_failing_members_base reactivation_of_failing_members { get; set; }
        public bool iterationsSpecified { get; set; }
        public newmark_nonlinearPrecision_and_tolerance precision_and_tolerance { get; set; }
        public newmark_nonlinearIntegration_parameters integration_parameters { get; set; }
        public int iterations { get; set; }
        public mass_direction[] acting_masses { get; set; }
        public mass_matrix_definition mass_matrix { get; set; }
        public mass_lumping_definition mass_lumping { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public damping_rayleigh rayleigh_damping { get; set; }
    }
    public partial class newmark_nonlinearIntegration_parameters
    {
        public bool gammaSpecified { get; set; }
        public bool betaSpecified { get; set; }
        public double gamma { get; set; }
        public double beta { get; set; }
    }
    public partial class newmark_nonlinearPrecision_and_tolerance
    {
        public double? precision_of_convergence_criteria { get; set; }
        public bool matrix_singularity_epsilonSpecified { get; set; }
        public double? matrix_singularity_epsilon { get; set; }
        public bool matrix_singularity_ratioSpecified { get; set; }
        public double? matrix_singularity_ratio { get; set; }
        public bool robustness_of_iterative_calculationSpecified { get; set; }
        public double? robustness_of_iterative_calculation { get; set; }
    }
    public partial class newmark_nonlinearTime
    {
        public double? calculation_time_step { get; set; }
        public double saving_time_step { get; set; }
        public double end_time { get; set; }
    }
    public partial class nodal_constraint_base
    {
        public bool central_nodeSpecified { get; set; }
        public uint[] lines { get; set; }
        public uint[] nodes { get; set; }
        public uint[] surfaces { get; set; }
        public uint id { get; set; }
        public uint central_node { get; set; }
    }
    public partial class nodal_deformation : nodal_load_base
    {
        public nodal_deformationX x { get; set; }
        public nodal_deformationY y { get; set; }
        public nodal_deformationZ z { get; set; }
        public nodal_deformationPhi_x phi_x { get; set; }
        public nodal_deformationPhi_y phi_y { get; set; }
        public nodal_deformationPhi_z phi_z { get; set; }
    }
    public partial class nodal_deformationPhi_x
    {
        public double value { get; set; }
    }
    public partial class nodal_deformationPhi_y
    {
        public double value { get; set; }
    }
    public partial class nodal_deformationPhi_z
    {
        public double value { get; set; }
    }
    public partial class nodal_deformationX
    {
        public double value { get; set; }
    }
    public partial class nodal_deformationY
    {
        public double value { get; set; }
    }
    public partial class nodal_deformationZ
    {
        public double value { get; set; }
    }
    public partial class nodal_fluid_base
    {
    }
    public partial class nodal_fluid_flux : nodal_fluid_base
    {
        public double flux { get; set; }
    }
    public partial class nodal_fluid_pressure : nodal_fluid_base
    {
        public double pressure { get; set; }
    }
    public partial class nodal_fluid_transfer : nodal_fluid_base
    {
        public double pressure { get; set; }
        public double phi { get; set; }
    }
    public partial class nodal_force_moment : nodal_load_base
    {
        public nodal_force_momentForce[] force { get; set; }
        public nodal_force_momentMoment[] moment { get; set; }
        public eccentricity_3d eccentricity { get; set; }
        public rotation_base rotation { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class nodal_force_momentForce
    {
        public translation_direction direction { get; set; }
        public double value { get; set; }
    }
    public partial class nodal_force_momentMoment
    {
        public rotation_direction direction { get; set; }
        public double value { get; set; }
    }
    public partial class nodal_heat_base
    {
    }
    public partial class nodal_heat_flux : nodal_heat_base
    {
        public double flux { get; set; }
    }
    public partial class nodal_heat_temperature : nodal_heat_base
    {
        public double temperature { get; set; }
    }
    public partial class nodal_heat_transfer : nodal_heat_base
    {
        public double temperature { get; set; }
        public double alfa { get; set; }
    }
    public partial class nodal_load_base
    {
        public uint id { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class nodal_load_mass_base
    {
        public double value { get; set; }
        public mass_direction direction { get; set; }
    }
    public partial class nodal_mass : nodal_load_base
    {
        public nodal_load_mass_base[] mass { get; set; }
    }
    public partial class nodal_mesh_refinement_base
    {
        public uint[] nodes { get; set; }
        public point_3d[] point { get; set; }
    }
    public partial class nodal_mesh_refinement_circular : nodal_mesh_refinement_base
    {
        public nodal_mesh_refinement_circular_types type { get; set; }
        public double radius { get; set; }
        public double inner_finite_element_length { get; set; }
        public double outer_finite_element_length { get; set; }
        public bool equidistant_1D_elementSpecified { get; set; }
        public bool equidistant_1D_element { get; set; }
        public uint[] specific_surfaces { get; set; }
    }
    public enum nodal_mesh_refinement_circular_types
    {
        GRADUALLY,
        RADIAL,
        RADIAL_AND_GRADUALLY_COMBINED,
        TRAPEZOID
    }
    public partial class nodal_mesh_refinement_rectangular : nodal_mesh_refinement_base
    {
        public double inside_finite_element_length { get; set; }
        public nodal_mesh_refinement_rectangularVectorU vectorU { get; set; }
        public nodal_mesh_refinement_rectangularVectorV vectorV { get; set; }
    }
    public partial class nodal_mesh_refinement_rectangularVectorU
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class nodal_mesh_refinement_rectangularVectorV
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class nodal_multiphysics : nodal_load_base
    {
        public nodal_heat_base heat_conduction { get; set; }
        public nodal_fluid_base fluid_flow { get; set; }
    }
    public partial class nodal_reactivation_type
    {
        public uint[] refs { get; set; }
        public uint[] specific_item { get; set; }
        public support_reactivation_position_type reference_geometry { get; set; }
        public nodal_reactivation_typeAdd_shift add_shift { get; set; }
    }
    public partial class nodal_reactivation_typeAdd_shift
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class nodal_release_deactivation
    {
        public references_type_deactivation[] types { get; set; }
        public references_type_deactivation[] ids { get; set; }
        public direction[] specific_directions { get; set; }
    }
    public partial class nodal_support_column_base : nodal_supportsNodal_support
    {
        public uint[] surface_ids { get; set; }
        public bool rotationSpecified { get; set; }
        public double rotation { get; set; }
        public nodal_support_column_base Item { get; set; }
    }
    public partial class nodal_support_column_circular : nodal_support_column_base
    {
        public double diameter { get; set; }
    }
    public partial class nodal_support_column_foundations : nodal_support_column_base
    {
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
        public spring_base shear_xz { get; set; }
        public spring_base shear_yz { get; set; }
    }
    public partial class nodal_support_column_nodal : nodal_support_column_base
    {
        public spring_base x { get; set; }
        public spring_base y { get; set; }
        public spring_base z { get; set; }
        public spring_base phi_x { get; set; }
        public spring_base phi_y { get; set; }
        public spring_base phi_z { get; set; }
        public spring_base dof_7 { get; set; }
        public rotation_base rotation1 { get; set; }
    }
    public partial class nodal_support_column_rectangle : nodal_support_column_base
    {
        public double breadth { get; set; }
        public double height { get; set; }
    }
    public partial class nodal_support_deactivate : nodal_support_modification_base
    {
        public direction[] specific_directions { get; set; }
    }
    public partial class nodal_support_general : nodal_supportsNodal_support
    {
        public spring_base x { get; set; }
        public spring_base y { get; set; }
        public spring_base z { get; set; }
        public spring_base phi_x { get; set; }
        public spring_base phi_y { get; set; }
        public spring_base phi_z { get; set; }
        public spring_base dof_7 { get; set; }
        public support_eccentricity eccentricity { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class nodal_support_modification_base
    {
        public uint[] refs { get; set; }
        public uint[] specific_nodes { get; set; }
    }
    public partial class nodal_support_modification_factor : nodal_support_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
        public bool rotation_phi_y_factorSpecified { get; set; }
        public double rotation_phi_y_factor { get; set; }
        public bool rotation_phi_z_factorSpecified { get; set; }
        public double rotation_phi_z_factor { get; set; }
    }
    public partial class nodal_supports
    {
        public nodal_supportsNodal_support[] nodal_support { get; set; }
        public uint[] fix_rotations_at_nodes { get; set; }
    }
    public partial class nodal_supportsNodal_support
    {
        public uint[] nodes { get; set; }
        public uint id { get; set; }
    }
    public partial class node : reference_location_type
    {
        public uint @ref { get; set; }
    }
    public partial class node_base
    {
        public uint id { get; set; }
    }
    public partial class node_modification_base : node_modification_move
    {
        public uint[] refs { get; set; }
    }
    public partial class node_modification_deactivate
    {
    }
    public partial class node_modification_move
    {
        public uint as_node { get; set; }
    }
    public partial class node_on_member
    {
        public uint node_id { get; set; }
        public double distance_on_line { get; set; }
        public distance_type type { get; set; }
    }
    public partial class node_release : releases_base
    {
        public uint release_type { get; set; }
        public double original { get; set; }
        public bool releasedSpecified { get; set; }
        public double released { get; set; }
        public release_location_of_object_release control_object { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_base additional_rotation { get; set; }
    }
    public partial class node_release_modification_base
    {
        public uint[] ids { get; set; }
        public uint[] types { get; set; }
    }
    public partial class node_release_modification_factor : node_release_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
        public bool rotation_phi_y_factorSpecified { get; set; }
        public double rotation_phi_y_factor { get; set; }
        public bool rotation_phi_z_factorSpecified { get; set; }
        public double rotation_phi_z_factor { get; set; }
        public bool warping_factorSpecified { get; set; }
        public double warping_factor { get; set; }
    }
    public partial class node_xy
    {
        public uint id { get; set; }
        public double x { get; set; }
        public double y { get; set; }
    }
    public partial class node_yz
    {
        public uint id { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class nonlinear_stability : analysis_setting_base
    {
        public limit_base limit_value { get; set; }
        public static_analysis_content setting_explicitly { get; set; }
        public bool setting_by_reference_to_static_analysis_settingsSpecified { get; set; }
        public double setting_by_reference_to_static_analysis_settings { get; set; }
        public uint max_increments { get; set; }
        public bool save_results_of_all_load_increments { get; set; }
        public conversion_mass_to_loads conversion_mass_to_loads { get; set; }
        public double initial_load_factor { get; set; }
        public double load_factor_increment { get; set; }
        public refinement_of_last_increment_base refinement_of_last_increment { get; set; }
    }
    public partial class normal_node : node_base
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class notional_loads_from_load_case : imperfection_case_base
    {
        public uint id { get; set; }
        public uint load_case { get; set; }
        public bool multiplierSpecified { get; set; }
        public int multiplier { get; set; }
    }
    public partial class number_of_eigenvalues_base
    {
    }
    public partial class nurbs_line : line_base
    {
        public double degree { get; set; }
        public double[] knot { get; set; }
        public double[] definition_node_weights { get; set; }
        public control_point_nurbs[] control_point_nurbs { get; set; }
    }
    public partial class on_surface_line : line_base
    {
        public double on_surface { get; set; }
        public double[] parametric_coordinate_start { get; set; }
        public double[] parametric_coordinate_end { get; set; }
    }
    public partial class opening : discontinuity_base
    {
        public line_base[] lines { get; set; }
        public surface_discontinuity[] surfaces { get; set; }
        public node_base[] nodes { get; set; }
    }
    public partial class opening_base
    {
        public uint id { get; set; }
    }
    public partial class opening_surface : opening_base
    {
        public uint[] lines { get; set; }
    }
    public partial class optimized_cutting_pattern_II : cutting_pattern_I
    {
        public uint line { get; set; }
    }
    public partial class own_load_base
    {
        public bool a_xSpecified { get; set; }
        public double a_x { get; set; }
        public bool a_ySpecified { get; set; }
        public double a_y { get; set; }
        public bool a_zSpecified { get; set; }
        public double a_z { get; set; }
        public own_load_baseSelected_entities_only selected_entities_only { get; set; }
    }
    public partial class own_load_baseSelected_entities_only
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class parallel : multicut_type_base
    {
        public double width { get; set; }
        public double? tolerance { get; set; }
    }
    public partial class part_eccentricity
    {
        public double distance_start { get; set; }
        public double distance_end { get; set; }
        public double x_0 { get; set; }
        public double y_0 { get; set; }
        public double z_0 { get; set; }
        public double x_1 { get; set; }
        public double y_1 { get; set; }
        public double z_1 { get; set; }
    }
    public partial class part_section
    {
        public bool distance_startSpecified { get; set; }
        public double distance_start { get; set; }
        public uint id { get; set; }
        public double distance_end { get; set; }
        public uint section_start { get; set; }
        public uint section_end { get; set; }
    }
    public enum pasternak_calculate_type
    {
        LINEAR,
        ITERATIVE
    }
    public partial class pasternak_model_calculate : geotechnical_analysis_settings_subsoil_model
    {
        public bool maximum_number_iterationSpecified { get; set; }
        public pasternak_calculate_type calculate_type { get; set; }
    }
    public enum perpendicular_contact_type
    {
        FAILURE_UNDER_COMPRESSION,
        FAILURE_UNDER_TENSIONS,
        FULL_FORCE_TRANSMISSION
    }
    public partial class physical_line
    {
        public uint id { get; set; }
        public bool initial_strainSpecified { get; set; }
        public double initial_strain { get; set; }
        public double[] lines { get; set; }
        public double thickness { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool relaxationSpecified { get; set; }
        public uint relaxation { get; set; }
    }
    public partial class physical_node
    {
        public uint id { get; set; }
        public bool initial_strainSpecified { get; set; }
        public double initial_strain { get; set; }
        public double[] nodes { get; set; }
        public bool diameterSpecified { get; set; }
        public bool areaSpecified { get; set; }
        public double area { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool relaxationSpecified { get; set; }
        public uint relaxation { get; set; }
        public double diameter { get; set; }
    }
    public partial class physical_surface
    {
        public uint id { get; set; }
        public bool initial_strainSpecified { get; set; }
        public double initial_strain { get; set; }
        public double[] surfaces { get; set; }
        public bool drying_perimeterSpecified { get; set; }
        public double drying_perimeter { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool relaxationSpecified { get; set; }
        public uint relaxation { get; set; }
    }
    public partial class pile_definition
    {
        public pile_definitionInput[] input { get; set; }
        public distance_type distance_type { get; set; }
        public uint member { get; set; }
    }
    public partial class pile_definitionInput
    {
        public double distance { get; set; }
        public double diameter { get; set; }
        public double poisson_ratio { get; set; }
        public double shear_strength { get; set; }
        public double shear_stiffness { get; set; }
    }
    public partial class plane_definable : projection_plane_base
    {
        public plane_definableNode[] node { get; set; }
        public bool projection_load_onSpecified { get; set; }
        public double interval_from { get; set; }
        public double interval_to { get; set; }
        public free_load_projection projection_load_on { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class plane_definableNode : point_xy
    {
    }
    public partial class plane_xy : projection_plane_base
    {
        public plane_xyNode[] node { get; set; }
    }
    public partial class plane_xyNode : point_xy
    {
    }
    public partial class plane_xz : projection_plane_base
    {
        public plane_xzNode[] node { get; set; }
    }
    public partial class plane_xzNode : point_xz
    {
    }
    public partial class plane_yz : projection_plane_base
    {
        public plane_yzNode[] node { get; set; }
    }
    public partial class plane_yzNode : point_yz
    {
    }
    public partial class plastic_rc_hinge : spring_base
    {
        public plastic_rc_hingeNegative_moment_parameters negative_moment_parameters { get; set; }
        public plastic_rc_hingePositive_moment_parameters positive_moment_parameters { get; set; }
    }
    public partial class plastic_rc_hingeNegative_moment_parameters
    {
        public double yielding_moment { get; set; }
        public double reinforcement_ratio { get; set; }
        public double conforming_reinforcement_maximum_shear_force { get; set; }
        public double coefficient_of_shear_force_variable { get; set; }
    }
    public partial class plastic_rc_hingePositive_moment_parameters
    {
        public double yielding_moment { get; set; }
        public double reinforcement_ratio { get; set; }
        public double conforming_reinforcement_maximum_shear_force { get; set; }
        public double coefficient_of_shear_force_variable { get; set; }
    }
    public enum plate_bending_theory_type
    {
        MINDLIN,
        KIRCHHOFF
    }
    public enum plate_thickness_direction
    {
        X,
        Y,
        Z,
        local_x,
        local_y
    }
    public partial class point_3d
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class point_xy
    {
        public bool idSpecified { get; set; }
        public uint id { get; set; }
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
    }
    public partial class point_xz
    {
        public bool idSpecified { get; set; }
        public uint id { get; set; }
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class point_yz
    {
        public bool idSpecified { get; set; }
        public uint id { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
    }
    public partial class poly_line : line_base
    {
        public uint[] definition_nodes { get; set; }
    }
    public partial class polygon_force_linear_3nodes_type
    {
        public double[] values { get; set; }
        public uint[] nodes { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class polygon_force_linear_in_type
    {
        public double[] values { get; set; }
        public uint[] nodes { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction linear_in { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class polygon_force_uniform_type
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class polygon_local_force_linear_3nodes_type
    {
        public double[] values { get; set; }
        public uint[] nodes { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class polygon_local_force_linear_in_type
    {
        public double[] values { get; set; }
        public uint[] nodes { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class polygon_local_force_uniform_type
    {
        public double value { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class precision_and_tolerance
    {
        public bool robustness_of_iterative_calculationSpecified { get; set; }
        public bool time_step_coefficient_for_dynamic_relaxationSpecified { get; set; }
        public double precision_of_convergence_criteria { get; set; }
        public double robustness_of_iterative_calculation { get; set; }
        public double time_step_coefficient_for_dynamic_relaxation { get; set; }
    }
    public partial class projection_plane_base
    {
    }
    public enum projection_type
    {
        ELEMENT,
        PROJECTION
    }
    public partial class push_over_normalized_displacement_type_base
    {
    }
    public partial class push_over_normalized_displacement_type_modal_automatic : push_over_normalized_displacement_type_base
    {
    }
    public partial class push_over_normalized_displacement_type_modal_user : push_over_normalized_displacement_type_base
    {
        public uint mode_shape { get; set; }
    }
    public partial class push_over_normalized_displacement_type_uniform : push_over_normalized_displacement_type_base
    {
    }
    public enum quadrature_type
    {
        GAUSS_LOBATTO_QUADRATURE,
        TRAPEZOIDAL_RULE,
        SIMPSONS_RULE,
        GAUSS_LEGENDRE_QUADRATURE,
        CLENSHAW_CURTIS_QUADRATURE
    }
    public partial class quaternion : rotation_base
    {
        public coordinate_origin coordinate_origin { get; set; }
        public double w { get; set; }
        public double z { get; set; }
        public double y { get; set; }
        public double x { get; set; }
    }
    public partial class quaternion_type : rotation_ref_base
    {
        public uint id { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public double w { get; set; }
    }
    public partial class radial_conenction : radial_connection_base
    {
        public int surface { get; set; }
        public int node { get; set; }
        public uint[] lines { get; set; }
        public radial_contact type { get; set; }
    }
    public partial class radial_connection_base
    {
        public uint id { get; set; }
        public uint line_release { get; set; }
    }
    public enum radial_contact
    {
        NODE,
        EDGE,
        ELEMENT
    }
    public partial class radial_mesh : radial_mesh_refinement_base
    {
        public int surface { get; set; }
        public uint segments { get; set; }
        public uint layers { get; set; }
    }
    public partial class radial_mesh_refinement_base
    {
        public uint[] lines { get; set; }
    }
    public partial class rankine_hill_diagram : rankine_hill_parameters_base
    {
        public double alpha_coefficient { get; set; }
        public double beta_coefficient { get; set; }
        public double gamma_coefficient { get; set; }
        public diagram_xy_base diagram_stress_strain_x { get; set; }
        public diagram_xy_base diagram_stress_strain_y { get; set; }
    }
    public partial class rankine_hill_parameters_base
    {
    }
    public partial class rankine_hill_strength : rankine_hill_parameters_base
    {
        public double alpha_coefficient { get; set; }
        public double beta_coefficient { get; set; }
        public double gamma_coefficient { get; set; }
        public double compressive_fracture_energy_x { get; set; }
        public double compressive_fracture_energy_y { get; set; }
        public double compressive_plastic_strain_peak { get; set; }
        public double tensile_fracture_energy_x { get; set; }
        public double tensile_fracture_energy_y { get; set; }
        public double ultimate_compressive_strength_x { get; set; }
        public double ultimate_compressive_strength_y { get; set; }
        public double ultimate_tensile_strength_x { get; set; }
        public double ultimate_tensile_strength_y { get; set; }
    }
    public partial class reactivation_exceptional_handling_base
    {
    }
    public partial class reactivation_of_failing_members_base
    {
        public bool maximum_number_of_reactivationsSpecified { get; set; }
        public double maximum_number_of_reactivations { get; set; }
        public reactivation_exceptional_handling_base reactivation_exceptional_handling { get; set; }
    }
    public partial class rectangular_force_variable_type
    {
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
        public varying_load_in_z_base varying_load_in_z { get; set; }
    }
    public partial class rectangular_local_force_variable_type
    {
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public projection_plane_base plane { get; set; }
        public translation_direction direction { get; set; }
        public varying_load_in_z_base varying_load_in_z { get; set; }
    }
    public partial class reduction_for_modal_analysis_base
    {
        public uint id { get; set; }
    }
    public partial class reduction_mass_to_node
    {
        public uint node_id_result { get; set; }
        public uint[] nodes { get; set; }
        public uint[] lines { get; set; }
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class reduction_mass_to_node_type : reduction_for_modal_analysis_base
    {
        public reduction_mass_to_node[] reduction_node { get; set; }
    }
    public partial class reference_location_type
    {
    }
    public partial class references_type_deactivation
    {
        public uint[] refs { get; set; }
        public contact_deactivation_type deactivation_type { get; set; }
    }
    public partial class refinement_of_last_increment_base
    {
    }
    public enum refinement_style_type
    {
        EACH_LAYER,
        FINAL_LAYER
    }
    public enum release_location_of_object_release
    {
        ORIGINAL,
        RELEASE
    }
    public partial class releases_base
    {
        public uint id { get; set; }
        public double[] released_member { get; set; }
        public double[] released_surfaces { get; set; }
        public double[] released_solids { get; set; }
        public point_3d[] eccentricity { get; set; }
    }
    public partial class removed_failing_members_invidualy : reactivation_exceptional_handling_base
    {
    }
    public enum response_spectrum_diagram_type
    {
        FREQUENCY,
        PERIOD
    }
    public partial class rigid_body_constraint : nodal_constraint_base
    {
        public rigid_body_constraintHinges hinges { get; set; }
    }
    public partial class rigid_body_constraintHinges
    {
        public uint[] nodes { get; set; }
        public uint[] lines { get; set; }
        public uint[] surfaces { get; set; }
    }
    public partial class rigid_friction : contact_solid_types_base
    {
        public double friction_coefficient { get; set; }
    }
    public partial class rigid_friction_with_limit : contact_solid_types_base
    {
        public double limit_stress { get; set; }
    }
    public partial class rotated : multicut_type_base
    {
        public double width { get; set; }
        public double? tolerance { get; set; }
        public bool preserve_same_angle_between_cutting_lines { get; set; }
    }
    public partial class rotation_angle
    {
        public double angle { get; set; }
    }
    public partial class rotation_angle_around_axis
    {
        public double angle { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class rotation_base
    {
    }
    public enum rotation_direction
    {
        PHI_X,
        PHI_Y,
        PHI_Z
    }
    public partial class rotation_help_node
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
        public bool rotation_angleSpecified { get; set; }
        public double? rotation_angle { get; set; }
        public translation_direction axis { get; set; }
    }
    public partial class rotation_matrix : rotation_base
    {
        public double r11 { get; set; }
        public double r12 { get; set; }
        public double r13 { get; set; }
        public double r21 { get; set; }
        public double r22 { get; set; }
        public double r23 { get; set; }
        public double r31 { get; set; }
        public double r32 { get; set; }
        public double r33 { get; set; }
        public coordinate_origin coordinate_origin { get; set; }
    }
    public partial class rotation_matrix_type : rotation_ref_base
    {
        public uint id { get; set; }
        public double r11 { get; set; }
        public double r12 { get; set; }
        public double r13 { get; set; }
        public double r21 { get; set; }
        public double r22 { get; set; }
        public double r23 { get; set; }
        public double r31 { get; set; }
        public double r32 { get; set; }
        public double r33 { get; set; }
    }
    public partial class rotation_ref : rotation_base
    {
        public uint @ref { get; set; }
    }
    public partial class rotation_ref_base
    {
        public coordinate_origin coordinate_origin { get; set; }
    }
    public partial class safety_factor_calculation_base
    {
    }
    public partial class section_modification_type
    {
        public uint[] refs { get; set; }
        public bool axial_area_factorSpecified { get; set; }
        public double axial_area_factor { get; set; }
        public bool area_shear_u_factorSpecified { get; set; }
        public double area_shear_u_factor { get; set; }
        public bool area_shear_v_factorSpecified { get; set; }
        public double area_shear_v_factor { get; set; }
        public bool moment_of_inertia_torsion_factorSpecified { get; set; }
        public double moment_of_inertia_torsion_factor { get; set; }
        public bool moment_of_bending_u_factorSpecified { get; set; }
        public double moment_of_bending_u_factor { get; set; }
        public bool moment_of_bending_v_factorSpecified { get; set; }
        public double moment_of_bending_v_factor { get; set; }
    }
    public partial class segment_type
    {
        public uint start_node { get; set; }
        public uint end_node { get; set; }
        public double distance_end { get; set; }
        public bool sectionSpecified { get; set; }
        public uint section { get; set; }
        public part_section[] sections { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        public line_axes_direction_vectors axis_vectors { get; set; }
        public vector_3d axis_z_direction { get; set; }
    }
    public enum seismic_force_type
    {
        MAX_ACCELERATION_OF_SPECTRUM,
        FUNDAMENTAL_PERIOD,
        SELECTED_MODE
    }
    public enum semirigid_type
    {
        Default
    }
    public partial class setback_type
    {
        public bool startSpecified { get; set; }
        public bool endSpecified { get; set; }
        public int start { get; set; }
        public int end { get; set; }
    }
    public enum shape_of_finite_elements_type
    {
        QUADRANGLES_ONLY,
        TRIANGLES_ONLY,
        TRIANGLES_AND_QUADRANGLES
    }
    public enum shrinkage_type
    {
        MIDDLE_LAYER
    }
    public enum sign_type
    {
        NEGATIVE
    }
    public partial class signed_results_using_dominant_mode_base
    {
    }
    public partial class single_line : line_base
    {
        public uint[] definition_nodes { get; set; }
    }
    public enum soilin_code
    {
        CSN,
        DIN,
        EC
    }
    public partial class soilin_model_calculate : geotechnical_analysis_settings_base
    {
        public int maximum_number_iteration { get; set; }
        public double soil_rigid_factor { get; set; }
        public soilin_code soilin_code { get; set; }
        public bool structural_strength_coefficientSpecified { get; set; }
        public double structural_strength_coefficient { get; set; }
        public double depth_m { get; set; }
        public uint[] massive { get; set; }
    }
    public partial class solid_as_xfem : discontinuity_base
    {
    }
    public partial class solid_axes_rotation_base
    {
        public solid_axes_rotation_definition_axes_type axes_definition { get; set; }
    }
    public enum solid_axes_rotation_definition_axes_type
    {
        XYZ,
        XZY,
        YXZ,
        YZX,
        ZXY,
        ZYX
    }
    public partial class solid_axes_rotation_general_curve : solid_axes_rotation_base
    {
        public uint[] curves { get; set; }
    }
    public partial class solid_axes_rotation_plane_curve : solid_axes_rotation_base
    {
        public uint[] curves { get; set; }
    }
    public partial class solid_axes_rotation_point_and_vector : solid_axes_rotation_base
    {
        public vector_3d vector { get; set; }
        public solid_axes_rotation_point_and_vectorPoint point { get; set; }
    }
    public partial class solid_axes_rotation_point_and_vectorPoint
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class solid_axes_rotation_surface : solid_axes_rotation_base
    {
        public uint[] surfaces { get; set; }
    }
    public partial class solid_axes_rotation_two_point : solid_axes_rotation_base
    {
        public solid_axes_rotation_two_pointPoint_1 point_1 { get; set; }
        public solid_axes_rotation_two_pointPoint_2 point_2 { get; set; }
    }
    public partial class solid_axes_rotation_two_pointPoint_1
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class solid_axes_rotation_two_pointPoint_2
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
    }
    public partial class solid_axes_rotation_two_vector : solid_axes_rotation_base
    {
        public vector_3d vector_1 { get; set; }
        public vector_3d vector_2 { get; set; }
    }
    public partial class solid_base
    {
        public uint[] definition_surfaces { get; set; }
        public uint id { get; set; }
    }
    public partial class solid_force : solid_load_base
    {
        public solid_load_uniform_force[] uniform_force { get; set; }
        public solid_load_buoyancy[] buoyancy_load { get; set; }
    }
    public partial class solid_form_finding : solid_load_ff_base
    {
        public solid_form_findingVolume_increment[] volume_increment { get; set; }
        public solid_form_findingResulting_volume[] resulting_volume { get; set; }
        public solid_form_findingOverpressure_increment[] overpressure_increment { get; set; }
        public solid_form_findingResulting_overpressure[] resulting_overpressure { get; set; }
    }
    public partial class solid_form_findingOverpressure_increment
    {
        public double value { get; set; }
    }
    public partial class solid_form_findingResulting_overpressure
    {
        public double value { get; set; }
    }
    public partial class solid_form_findingResulting_volume
    {
        public double value { get; set; }
    }
    public partial class solid_form_findingVolume_increment
    {
        public double value { get; set; }
    }
    public partial class solid_gas_parameter
    {
        public uint id { get; set; }
        public double pressure { get; set; }
        public double temperature { get; set; }
    }
    public partial class solid_geotechnic_map_mesh
    {
        public uint[] surfaces { get; set; }
        public bool connect_upSpecified { get; set; }
        public bool connect_up { get; set; }
        public bool connect_downSpecified { get; set; }
        public bool connect_down { get; set; }
        public bool sphere { get; set; }
        public bool distanceSpecified { get; set; }
        public int distance { get; set; }
        public bool element_lengthSpecified { get; set; }
        public int element_length { get; set; }
        public bool gradientSpecified { get; set; }
        public int gradient { get; set; }
    }
    public partial class solid_load_base : solid_load_base_all
    {
        public uint[] solids { get; set; }
        public double[] elements { get; set; }
    }
    public partial class solid_load_base_all
    {
        public uint id { get; set; }
    }
    public partial class solid_load_buoyancy
    {
        public double value { get; set; }
    }
    public partial class solid_load_ff_base : solid_load_base_all
    {
        public solid_load_ff_baseSolid_set[] solid_set { get; set; }
    }
    public partial class solid_load_ff_baseSolid_set
    {
        public uint[] solids { get; set; }
    }
    public partial class solid_load_linear_in_strain
    {
        public double[] epsilons_x { get; set; }
        public double[] epsilons_y { get; set; }
        public double[] epsilons_z { get; set; }
        public uint[] nodes { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class solid_load_linear_in_temperature
    {
        public double[] values { get; set; }
        public translation_direction linear_in { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class solid_load_uniform_force
    {
        public double value { get; set; }
        public translation_direction direction { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class solid_load_uniform_global_mass
    {
        public double value { get; set; }
        public mass_translation_direction effect_direction { get; set; }
    }
    public partial class solid_load_uniform_mass : solid_load_uniform_global_mass
    {
    }
    public partial class solid_load_uniform_strain
    {
        public double epsilon_x { get; set; }
        public double epsilon_y { get; set; }
        public double epsilon_z { get; set; }
    }
    public partial class solid_load_uniform_temperature
    {
        public double value { get; set; }
    }
    public partial class solid_mass : solid_load_base
    {
        public solid_load_uniform_mass[] uniform_global_mass { get; set; }
    }
    public enum solid_mesh_generator_type
    {
        ONLY_GENEX,
        GENEX_AND_T3D_FOR_GENEX
    }
    public partial class solid_model_calculate : geotechnical_analysis_settings_base
    {
        public bool reset_small_strain_state { get; set; }
        public bool bisection_lambdaSpecified { get; set; }
        public double bisection_lambda { get; set; }
        public safety_factor_calculation_base safety_factor_calculation { get; set; }
    }
    public partial class solid_modification_base
    {
        public uint[] refs { get; set; }
    }
    public partial class solid_modification_deactivate
    {
    }
    public partial class solid_modification_initial_conditions : solid_modification_base
    {
        public bool gas_parametersSpecified { get; set; }
        public uint gas_parameters { get; set; }
    }
    public partial class solid_modification_material : solid_modification_base
    {
        public bool materialSpecified { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameter_deactivation { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strain_deactivation { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
    }
    public partial class solid_rotary_motion : solid_load_base
    {
        public member_load_rotary_motion[] rotary_motion { get; set; }
    }
    public partial class solid_strain : solid_load_base
    {
        public solid_load_uniform_strain[] uniform_strain { get; set; }
        public solid_load_linear_in_strain[] linear_in_strain { get; set; }
    }
    public partial class solid_temperature : solid_load_base
    {
        public solid_load_uniform_temperature[] uniform_temperature { get; set; }
        public solid_load_linear_in_temperature[] linear_in_temperature { get; set; }
    }
    public partial class solid_type_contact : solid_base
    {
        public uint[] surface2 { get; set; }
        public uint[] surface1 { get; set; }
        public uint[] integrated_nodes { get; set; }
        public uint[] integrated_lines { get; set; }
        public uint[] integrated_surfaces { get; set; }
        public uint[] integrated_nodes_independent { get; set; }
        public uint[] integrated_lines_independent { get; set; }
        public uint[] integrated_surfaces_independent { get; set; }
        public uint[] integrated_solids_independent { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
        public bool materialSpecified { get; set; }
        public uint material { get; set; }
        public bool deactivate_solid_rotational_degreesSpecified { get; set; }
        public bool deactivate_solid_rotational_degrees { get; set; }
        public double contact_type { get; set; }
    }
    public partial class solid_type_gas : solid_base
    {
        public uint[] integrated_nodes { get; set; }
        public uint[] integrated_lines { get; set; }
        public uint[] integrated_surfaces { get; set; }
        public uint[] integrated_nodes_independent { get; set; }
        public uint[] integrated_lines_independent { get; set; }
        public uint[] integrated_surfaces_independent { get; set; }
        public uint[] integrated_solids_independent { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
        public uint gas_parameters { get; set; }
        public uint material { get; set; }
        public bool deactivate_solid_rotational_degreesSpecified { get; set; }
        public bool deactivate_solid_rotational_degrees { get; set; }
    }
    public partial class solid_type_standard : solid_base
    {
        public uint material { get; set; }
        public uint[] integrated_nodes { get; set; }
        public uint[] integrated_lines { get; set; }
        public uint[] integrated_surfaces { get; set; }
        public uint[] integrated_nodes_independent { get; set; }
        public uint[] integrated_lines_independent { get; set; }
        public uint[] integrated_surfaces_independent { get; set; }
        public uint[] integrated_solids_independent { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
        public bool deactivate_solid_rotational_degreesSpecified { get; set; }
        public bool deactivate_solid_rotational_degrees { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
    }
    public partial class solids
    {
        public solidsSolid_settings solid_settings { get; set; }
        public solid_base[] solid { get; set; }
    }
    public partial class solidsSolid_settings
    {
        public bool without_rotation_dofsSpecified { get; set; }
        public bool without_rotation_dofs { get; set; }
        public bool stabilization_element_material_linearSpecified { get; set; }
        public double stabilization_element_material_linear { get; set; }
        public bool stabilization_element_material_nonlinearSpecified { get; set; }
        public double stabilization_element_material_nonlinear { get; set; }
    }
    public partial class solver_input
    {
        public solver_inputStructure structure { get; set; }
        public solver_inputMesh_settings mesh_settings { get; set; }
        public analysis_base[] analyses { get; set; }
        public solver_inputLoading loading { get; set; }
        public finite_element_data_block[] finite_element_data_blocks { get; set; }
        public solver_inputFunctions[] functions { get; set; }
        public solver_inputCutting_patterns[] cutting_patterns { get; set; }
        public solver_inputMin_curvature_surfaces[] min_curvature_surfaces { get; set; }
        public solver_inputAnalysis_settings analysis_settings { get; set; }
        public solver_inputDiscontinuities discontinuities { get; set; }
        public structure_modification_type[] structure_modifications { get; set; }
        public solver_inputMember_result_cuts member_result_cuts { get; set; }
        public solver_inputSettings settings { get; set; }
        public task_base[] tasks { get; set; }
        public solver_inputGlobal_parameters[] global_parameters { get; set; }
    }
    public partial class solver_inputAnalysis_settings
    {
        public static_analysis[] static_analysis_settings { get; set; }
        public analysis_setting_base[] stability_analysis_settings { get; set; }
        public modal_analysis[] modal_analysis_settings { get; set; }
        public nonlinear_stability[] pushover_analysis_settings { get; set; }
        public time_analysis_base[] time_analysis_settings { get; set; }
        public spectral_analysis[] spectral_analysis_settings { get; set; }
    }
    public partial class solver_inputCutting_patterns : cutting_patterns_group_base
    {
    }
    public partial class solver_inputDiscontinuities
    {
        public discontinuity_base[] discontinuity { get; set; }
    }
    public partial class solver_inputFunctions
    {
        public uint id { get; set; }
        public diagram_xy_base item { get; set; }
    }
    public partial class solver_inputGlobal_parameters
    {
        public string name { get; set; }
        public double value { get; set; }
    }
    public partial class solver_inputLoading
    {
        public load_case[] load_case { get; set; }
        public load_combination[] load_combination { get; set; }
        public solver_inputLoadingTime_diagram[] time_diagram { get; set; }
        public solver_inputLoadingAccelerogram[] accelerogram { get; set; }
        public footfall_diagrams[] footfall_diagram { get; set; }
        public solver_inputLoadingResponse_spectrum_diagram[] response_spectrum_diagram { get; set; }
        public moving_load[] moving_load { get; set; }
        public load_case[] moving_load_set { get; set; }
        public imperfection_case_base[] imperfection_case { get; set; }
    }
    public partial class solver_inputLoadingAccelerogram : accelerogram
    {
    }
    public partial class solver_inputLoadingResponse_spectrum_diagram : diagram_xy_base
    {
        public response_spectrum_diagram_type type { get; set; }
        public uint id { get; set; }
    }
    public partial class solver_inputLoadingTime_diagram
    {
        public diagram_xy_base item { get; set; }
        public uint id { get; set; }
    }
    public partial class solver_inputMember_result_cuts
    {
        public solver_inputMember_result_cutsMember[] member { get; set; }
        public bool create_cuts_on_deactivated_membersSpecified { get; set; }
        public bool create_cuts_on_deactivated_members { get; set; }
    }
    public partial class solver_inputMember_result_cutsMember
    {
        public uint id { get; set; }
        public bool regular_divisionSpecified { get; set; }
        public double regular_division { get; set; }
        public double[] single_cuts_I { get; set; }
        public double[] single_cuts_II { get; set; }
        public double[] single_cuts_III { get; set; }
        public double[] single_cuts_IV { get; set; }
    }
    public partial class solver_inputMesh_settings
    {
        public mesh_refinement_settings refinement_settings { get; set; }
        public solver_inputMesh_settingsGlobal_settings global_settings { get; set; }
        public solver_inputMesh_settingsIndependent_mesh_settings independent_mesh_settings { get; set; }
    }
    public partial class solver_inputMesh_settingsGlobal_settings : mesh_global_settings
    {
        public mesh_global_settingsFree_member_division_settings free_member_division_settings { get; set; }
    }
    public partial class solver_inputMesh_settingsIndependent_mesh_settings
    {
        public mesh_independent_connection_settingsRefinement refinement { get; set; }
        public independent_mesh_technology_base mesh_technology { get; set; }
    }
    public partial class solver_inputMesh_settingsRefinement_settingsSurface_reverse_local_axis
    {
        public uint[] surfaces { get; set; }
    }
    public partial class solver_inputMin_curvature_surfaces : min_curvature_surface
    {
    }
    public partial class solver_inputSettings
    {
        public string guid { get; set; }
        public bool number_of_coresSpecified { get; set; }
        public int number_of_cores { get; set; }
    }
    public partial class solver_inputStructure
    {
        public solver_inputStructureGlobal_settings global_settings { get; set; }
        public opening_base[] openings { get; set; }
        public node_base[] nodes { get; set; }
        public reduction_for_modal_analysis_base[] reductions_for_modal_analysis { get; set; }
        public line_base[] lines { get; set; }
        public surfaces surfaces { get; set; }
        public member_eccentricity_base[] member_eccentricities { get; set; }
        public member_subsoil_type[] member_subsoils { get; set; }
        public solver_inputStructureLine_supports line_supports { get; set; }
        public surface_subsoil_type[] surface_subsoils { get; set; }
        public nodal_supports nodal_supports { get; set; }
        public member_hinge_type[] node_release_types { get; set; }
        public surface_release_type[] surface_release_types { get; set; }
        public solver_inputStructureLine_releases line_releases { get; set; }
        public surface_release[] surface_releases { get; set; }
        public contact_solid_types_base[] contact_solid_types { get; set; }
        public solids solids { get; set; }
        public solver_inputStructureSurface_contacts[] surface_contacts { get; set; }
        public solver_inputStructureLine_connections line_connections { get; set; }
        public solver_inputStructureRadial_connections radial_connections { get; set; }
        public nodal_constraint_base[] nodal_constraints { get; set; }
        public k_contact[] k_contacts { get; set; }
        public global_contact_type[] d_contacts { get; set; }
        public solver_inputStructureMember_warping_connections member_warping_connections { get; set; }
        public solver_inputStructureMembers members { get; set; }
        public member_hinge_type[] member_hinges { get; set; }
        public solver_inputStructureTendons tendons { get; set; }
        public solver_inputStructureRebars rebars { get; set; }
        public rotation_ref_base[] rotations { get; set; }
        public solver_inputStructureGeotechnical_model[] geotechnical_model { get; set; }
        public solver_inputStructureIndividual_reference_temperatures[] individual_reference_temperatures { get; set; }
        public member_nonlinearity_base[] member_nonlinearities { get; set; }
        public material_base[] materials { get; set; }
        public material_initial_strain_base[] material_initial_strains { get; set; }
        public solid_gas_parameter[] solid_gas_parameters { get; set; }
        public solver_inputStructureMember_sections member_sections { get; set; }
        public surface_section_base[] surface_sections { get; set; }
        public material_relaxation_base[] material_relaxations { get; set; }
        public solver_inputStructureMaterial_visco_parameters material_visco_parameters { get; set; }
        public surface_support_base[] surface_supports { get; set; }
        public line_release_type[] line_release_types { get; set; }
        public node_release[] node_releases { get; set; }
        public hanging_nodes_2d[] hanging_nodes { get; set; }
        public solver_inputFunctions[] functions { get; set; }
    }
    public partial class solver_inputStructureGeotechnical_model
    {
        public uint id { get; set; }
    }
    public partial class solver_inputStructureGlobal_settings
    {
        public independent_mesh_technology_base independent_mesh_technology { get; set; }
        public solver_model_type model_type { get; set; }
        public double acceleration_of_gravity { get; set; }
        public bool has_global_axis_z_downward_orientation { get; set; }
        public bool has_local_axis_z_downward_orientation { get; set; }
        public bool maximal_number_of_analysisSpecified { get; set; }
        public int maximal_number_of_analysis { get; set; }
        public bool temperatureSpecified { get; set; }
        public double temperature { get; set; }
        public string project_name { get; set; }
        public bool use_lagrange_multipliersSpecified { get; set; }
        public bool use_lagrange_multipliers { get; set; }
        public bool model_typeSpecified { get; set; }
    }
    public partial class solver_inputStructureIndividual_reference_temperatures
    {
        public double value { get; set; }
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class solver_inputStructureLine_connections
    {
        public line_connection_base[] connection { get; set; }
        public bool old_merge_in_intersectionsSpecified { get; set; }
        public bool old_merge_in_intersections { get; set; }
    }
    public partial class solver_inputStructureLine_releases
    {
        public bool old_merge_in_intersectionsSpecified { get; set; }
        public bool old_merge_in_intersections { get; set; }
        public line_release[] line_release { get; set; }
    }
    public partial class solver_inputStructureLine_supports
    {
        public bool convert_member_load_to_nodalSpecified { get; set; }
        public bool convert_member_load_to_nodal { get; set; }
        public line_support_base[] line_support { get; set; }
    }
    public partial class solver_inputStructureMaterial_visco_parameters
    {
        public bool max_ageSpecified { get; set; }
        public long? max_age { get; set; }
        public bool min_ageSpecified { get; set; }
        public long? min_age { get; set; }
        public material_base[] material_visco_parameter { get; set; }
    }
    public partial class solver_inputStructureMember_sections
    {
        public member_section_base[] member_section { get; set; }
        public bool fiberSpecified { get; set; }
        public bool? fiber { get; set; }
        public bool member_section_cross_sectionSpecified { get; set; }
        public member_section_method member_section_cross_section { get; set; }
    }
    public partial class solver_inputStructureMember_warping_connections
    {
        public bool set_default_as_freeSpecified { get; set; }
        public bool set_default_as_free { get; set; }
        public bool set_default_at_hinges_as_freeSpecified { get; set; }
        public bool set_default_at_hinges_as_free { get; set; }
        public solver_inputStructureMember_warping_connectionsMember_warping_connection[] member_warping_connection { get; set; }
    }
    public partial class solver_inputStructureMember_warping_connectionsMember_warping_connection
    {
        public uint[] members { get; set; }
    }
    public partial class solver_inputStructureMembers
    {
        public member_base[] member { get; set; }
        public bool consider_stress_stiffness_for_rigid_membersSpecified { get; set; }
        public bool consider_stress_stiffness_for_rigid_members { get; set; }
    }
    public partial class solver_inputStructureRadial_connections
    {
        public radial_connection_base[] node_to_line { get; set; }
        public bool radial_connection_of_rods_and_contacts { get; set; }
    }
    public partial class solver_inputStructureRebars
    {
        public member_set_base[] on_1d { get; set; }
        public member_set_base[] on_2d { get; set; }
        public member_set_base[] on_3d { get; set; }
    }
    public partial class solver_inputStructureSurface_contacts : solid_type_contact
    {
    }
    public partial class solver_inputStructureTendons
    {
        public member_set_base[] on_1d { get; set; }
        public member_set_base[] on_2d { get; set; }
        public member_set_base[] on_3d { get; set; }
    }
    public enum solver_model_type
    {
        MEMBRANE,
        PLATE,
        SHELL,
        SHELL_TORSION,
        WALL_XY,
        WALL_XZ,
        WALL_XZ_PLANE_STRAIN,
        WALL_XZ_ROTATIONAL_SYMMETRY
    }
    public partial class specific_frequency_period_response : harmonic_analysis_type_base
    {
        public uint period_division { get; set; }
        public double frequency { get; set; }
    }
    public partial class specific_weight
    {
    }
    public partial class spectral_analysis
    {
        public spectral_analysisCombination_rules_for_periodic_responses combination_rules_for_periodic_responses { get; set; }
        public spectral_analysisInclude_missing_masses include_missing_masses { get; set; }
        public bool use_equivalent_linear_combinationSpecified { get; set; }
        public bool use_equivalent_linear_combination { get; set; }
        public bool overturning_reference_level_ZSpecified { get; set; }
        public double? overturning_reference_level_Z { get; set; }
        public uint id { get; set; }
    }
    public partial class spectral_analysisCombination_rules_for_periodic_responses
    {
        public bool signed_results_using_dominant_modeSpecified { get; set; }
        public bool signed_results_using_dominant_mode { get; set; }
        public signed_results_using_dominant_mode_base signed_results { get; set; }
    }
    public partial class spectral_analysisInclude_missing_masses
    {
        public bool residual_mode { get; set; }
        public bool zero_periodic_accelerationSpecified { get; set; }
        public bool zpaSpecified { get; set; }
        public double? zpa { get; set; }
        public zero_periodic_accelerations zero_periodic_acceleration { get; set; }
    }
    public partial class spline_line : line_base
    {
    }
    public partial class spring_base : spring_inefficacy
    {
        public bool materialSpecified { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool rigid { get; set; }
        public bool valueSpecified { get; set; }
    }
    public partial class spring_connection_multiplier : spring_base
    {
        public double coefficient { get; set; }
    }
    public partial class spring_diagram : spring_base
    {
        public diagram_xy_base diagram_force_displacement { get; set; }
    }
    public partial class spring_diagram_coupled : spring_base
    {
        public diagram_xy_base diagram_force_displacement { get; set; }
    }
    public partial class spring_friction_one_force : spring_base
    {
        public double coefficient { get; set; }
        public direction force_direction { get; set; }
    }
    public partial class spring_friction_plane : spring_base
    {
        public double coefficient { get; set; }
        public direction force_direction { get; set; }
    }
    public partial class spring_friction_resultant : spring_base
    {
        public double coefficient { get; set; }
    }
    public partial class spring_friction_two_forces : spring_base
    {
        public double[] coefficients { get; set; }
        public direction[] forces_directions { get; set; }
    }
    public partial class spring_inefficacy
    {
        public double value { get; set; }
        public spring_inefficacy_type inefficacy_type { get; set; }
    }
    public partial class spring_inefficacy_definition_friction_in_plane_xy : spring_base
    {
        public double coefficient { get; set; }
    }
    public enum spring_inefficacy_type
    {
        INACTIVE_IF_NEGATIVE_FORCE,
        INACTIVE_IF_POSITIVE_FORCE,
        INACTIVE_ALL_IF_NEGATIVE_FORCE,
        INACTIVE_ALL_IF_POSITIVE_FORCE
    }
    public partial class spring_inefficacy_yielding_from_contact_stress : spring_base
    {
        public double stress { get; set; }
    }
    public partial class spring_linear : spring_base
    {
    }
    public partial class spring_scaffold : spring_base
    {
        public double gap { get; set; }
        public double exc_0 { get; set; }
        public double exc_max { get; set; }
    }
    public partial class spring_scaffold_hinge : spring_base
    {
        public diagram_xy_base diagram_force_displacement { get; set; }
    }
    public partial class spring_scaffold_hinge_uy_uz : spring_base
    {
        public diagram_xy_base diagram_force_displacement { get; set; }
    }
    public partial class spring_scaffold_support : spring_base
    {
        public double gap { get; set; }
        public double exc_0 { get; set; }
        public double exc_max { get; set; }
    }
    public partial class static_analysis : analysis_setting_base
    {
        public bool calculate_instabil_structureSpecified { get; set; }
        public bool incrementsSpecified { get; set; }
        public bool iterationsSpecified { get; set; }
        public bool loading_multiplier_factorSpecified { get; set; }
        public bool nonlinear_system_methodSpecified { get; set; }
        public bool plate_bending_theorySpecified { get; set; }
        public precision_and_tolerance precision_and_tolerance { get; set; }
        public bool solver_of_equationsSpecified { get; set; }
        public static_analysis_type analysis_type { get; set; }
        public static_nonlinear_method nonlinear_system_method { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public method_of_equation_system_type solver_of_equations { get; set; }
        public bool calculate_instabil_structure { get; set; }
        public int increments { get; set; }
        public int iterations { get; set; }
        public double loading_multiplier_factor { get; set; }
    }
    public partial class static_analysisForm_finding
    {
        public uint number_of_iterations_for_loading_prestress { get; set; }
        public bool integrate_preliminary_form_finding { get; set; }
        public double speed_of_convergence { get; set; }
    }
    public partial class static_analysis_content
    {
        public bool dxf_coefSpecified { get; set; }
        public double? dxf_coef { get; set; }
        public bool minimum_initial_strain_for_cable_membraneSpecified { get; set; }
        public double? minimum_initial_strain_for_cable_membrane { get; set; }
        public bool members_codeSpecified { get; set; }
        public bool plate_bending_theorySpecified { get; set; }
        public bool incrementsSpecified { get; set; }
        public int? increments { get; set; }
        public time_dependent_analysis_setting_base time_dependent_analysis { get; set; }
        public bool time_incrementsSpecified { get; set; }
        public bool iterationsSpecified { get; set; }
        public int? iterations { get; set; }
        public bool loading_multiplier_factorSpecified { get; set; }
        public double? loading_multiplier_factor { get; set; }
        public bool consider_favourable_effect_due_to_tensionSpecified { get; set; }
        public bool consider_favourable_effect_due_to_tension { get; set; }
        public bool save_results_of_all_load_incrementsSpecified { get; set; }
        public bool save_results_of_all_load_increments { get; set; }
        public bool calculate_instabil_structure { get; set; }
        public bool write_results_for_singular_systemSpecified { get; set; }
        public bool write_results_for_singular_system { get; set; }
        public static_analysis_contentIterative_method_settings iterative_method_settings { get; set; }
        public static_analysis_contentPrecision_and_tolerance precision_and_tolerance { get; set; }
        public bool force_findingSpecified { get; set; }
        public bool force_finding { get; set; }
        public static_analysisForm_finding form_finding { get; set; }
        public conversion_mass_to_loads conversion_mass_to_loads { get; set; }
        public reactivation_of_failing_members_base reactivation_of_failing_members { get; set; }
        public static_analysis_contentMaster_modification master_modification { get; set; }
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public static_analysis_type analysis_type { get; set; }
        public static_nonlinear_method nonlinear_system_method { get; set; }
        public method_of_equation_system_type solver_of_equations { get; set; }
        public members_code_type members_code { get; set; }
        public double time_increments { get; set; }
    }
    public partial class static_analysis_contentIterative_method_settings
    {
        public bool iteration_percentage_newton_raphson_picardSpecified { get; set; }
        public double iteration_percentage_newton_raphson_picard { get; set; }
        public static_analysis_contentIterative_method_settingsSecond_order_refer_internal_forces_to_deformed_structure second_order_refer_internal_forces_to_deformed_structure { get; set; }
        public bool instability_criterionSpecified { get; set; }
        public bool terminate_calculation_criterionSpecified { get; set; }
        public instability_criterion instability_criterion { get; set; }
        public terminate_calculation_criterion terminate_calculation_criterion { get; set; }
    }
    public partial class static_analysis_contentIterative_method_settingsSecond_order_refer_internal_forces_to_deformed_structure
    {
        public bool normal_forces { get; set; }
        public bool shear_forces { get; set; }
        public bool moments { get; set; }
    }
    public partial class static_analysis_contentMaster_modification
    {
        public bool deactivate_stress_stiffness_interactionSpecified { get; set; }
        public bool deactivate_singularity_controlSpecified { get; set; }
        public bool deactivate_all_nonlinearitiesSpecified { get; set; }
        public bool deactivate_stress_stiffness_interaction { get; set; }
        public bool deactivate_singularity_control { get; set; }
        public bool deactivate_all_nonlinearities { get; set; }
    }
    public partial class static_analysis_contentPrecision_and_tolerance
    {
        public double? precision_of_convergence_criteria { get; set; }
        public bool matrix_singularity_epsilonSpecified { get; set; }
        public double? matrix_singularity_epsilon { get; set; }
        public bool matrix_singularity_ratioSpecified { get; set; }
        public double? matrix_singularity_ratio { get; set; }
        public bool robustness_of_iterative_calculationSpecified { get; set; }
        public double? robustness_of_iterative_calculation { get; set; }
        public bool time_step_coefficient_for_dynamic_relaxationSpecified { get; set; }
        public double? time_step_coefficient_for_dynamic_relaxation { get; set; }
    }
    public enum static_analysis_type
    {
        GEOMETRICALLY_LINEAR,
        SECOND_ORDER,
        LARGE_DEFORMATIONS,
        LARGE_DEFORMATIONS_POSTCRITICAL
    }
    public partial class static_deformation : imperfection_case_base
    {
        public reference_location_type reference_location { get; set; }
        public uint id { get; set; }
        public uint analysis { get; set; }
        public double imperfection_magnitude { get; set; }
        public bool imperfection_magnitude_directionSpecified { get; set; }
        public imperfection_method method { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public translation_direction imperfection_magnitude_direction { get; set; }
    }
    public enum static_nonlinear_method
    {
        DYNAMIC_RELAXATION,
        MODIFIED_NEWTON_RAPHSON,
        NEWTON_RAPHSON,
        NEWTON_RAPHSON_CONSTANT_STIFFNESS,
        NEWTON_RAPHSON_PICARD,
        PICARD
    }
    public partial class stiffness_diagram : spring_base
    {
        public diagram_xy_base diagram_force_spring_constant { get; set; }
        public bool dependent_on_forceSpecified { get; set; }
        public direction dependent_on_force { get; set; }
    }
    public partial class strains : initial_state_base
    {
        public strainsStrain_multiplication strain_multiplication { get; set; }
    }
    public partial class strainsStrain_multiplication
    {
        public bool default_coefficientSpecified { get; set; }
        public int default_coefficient { get; set; }
        public strainsStrain_multiplicationIndividual_factors individual_factors { get; set; }
    }
    public partial class strainsStrain_multiplicationIndividual_factors
    {
        public initial_strain_individual_objects[] members { get; set; }
        public initial_strain_individual_objects[] surfaces { get; set; }
        public initial_strain_individual_objects[] solids { get; set; }
    }
    public enum stress_matrix_type
    {
        STANDARD,
        UNIT
    }
    public partial class structure_modification_type
    {
        public uint id { get; set; }
        public structure_modification_typeGlobal_properties global_properties { get; set; }
        public material_modification_type_base[] materials { get; set; }
        public section_modification_type[] member_sections { get; set; }
        public node_modification_base[] nodes { get; set; }
        public member_modification_base[] members { get; set; }
        public member_hinge_modification_base[] member_hinges { get; set; }
        public structure_modification_typeContacts contacts { get; set; }
        public surface_modification_base[] surfaces { get; set; }
        public solid_modification_base[] solids { get; set; }
        public structure_modification_typeNodal_supports nodal_supports { get; set; }
        public structure_modification_typeLine_supports line_supports { get; set; }
        public structure_modification_typeSurface_supports surface_supports { get; set; }
        public member_subsoil_modification_base[] member_subsoils { get; set; }
        public surface_subsoil_modification_base[] surface_subsoils { get; set; }
        public assign_temperature_from_load assign_temperature_from_load { get; set; }
        public deactivation_type deactivation { get; set; }
        public deactivate_nonlinearities deactivate_nonlinearities { get; set; }
        public line_hinge_modification_base[] line_hinges { get; set; }
    }
    public partial class structure_modification_typeContacts
    {
        public node_release_modification_base[] node_releases { get; set; }
        public surface_release_modification_base[] surface_releases { get; set; }
        public line_release_modification_base[] line_releases { get; set; }
        public line_connection_modification_factor[] line_connections { get; set; }
    }
    public partial class structure_modification_typeGlobal_properties
    {
        public double? relative_humidity { get; set; }
        public bool relative_humiditySpecified { get; set; }
        public bool curing_timeSpecified { get; set; }
        public double curing_time { get; set; }
    }
    public partial class structure_modification_typeLine_supports
    {
        public line_support_modification_base[] line_support_modification { get; set; }
        public line_reactivation_type[] support_reactivation { get; set; }
    }
    public partial class structure_modification_typeNodal_supports
    {
        public nodal_support_modification_base[] support { get; set; }
        public nodal_reactivation_type[] support_reactivation { get; set; }
    }
    public partial class structure_modification_typeSurface_supports
    {
        public surface_support_modification_base[] surface_support_modification { get; set; }
        public surface_reactivation_type[] support_reactivation { get; set; }
    }
    public partial class submodel_deformations_definition
    {
        public direction[] specific_directions { get; set; }
        public uint[] refs { get; set; }
    }
    public partial class submodel_import_deformations
    {
        public submodel_import_deformationsModel_reference model_reference { get; set; }
        public submodel_deformations_definition[] nodes { get; set; }
        public submodel_deformations_definition[] lines { get; set; }
        public submodel_deformations_definition[] surfaces { get; set; }
    }
    public partial class submodel_import_deformationsModel_reference
    {
        public uint analysis { get; set; }
    }
    public partial class submodel_reference_different_model : submodel_import_deformationsModel_reference
    {
        public string model_path { get; set; }
    }
    public partial class substructure_generation
    {
        public uint id { get; set; }
        public substructure_generationRetained retained { get; set; }
        public substructure_generationCondensed condensed { get; set; }
    }
    public partial class substructure_generationCondensed
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class substructure_generationRetained
    {
        public uint[] members { get; set; }
        public uint[] surfaces { get; set; }
        public uint[] solids { get; set; }
    }
    public partial class substructure_reference
    {
        public uint analysis_ref { get; set; }
        public uint[] substructure_ids { get; set; }
    }
    public partial class support_eccentricity
    {
        public bool xSpecified { get; set; }
        public double x { get; set; }
        public bool ySpecified { get; set; }
        public double y { get; set; }
        public bool zSpecified { get; set; }
        public double z { get; set; }
        public rotation_base rotation { get; set; }
    }
    public enum support_reactivation_position_type
    {
        ORIGINAL,
        DEFORMED
    }
    public enum surface_alignment_type
    {
        MINUS_Z,
        PLUS_Z
    }
    public partial class surface_base
    {
        public uint id { get; set; }
        public surface_baseGeometry_definition geometry_definition { get; set; }
        public uint[] integrated_nodes { get; set; }
        public uint[] integrated_lines { get; set; }
        public uint[] integrated_openings { get; set; }
        public surface_baseAge age { get; set; }
        public uint[] integrated_surfaces { get; set; }
        public uint[] integrated_nodes_independent { get; set; }
        public uint[] integrated_lines_independent { get; set; }
        public uint[] integrated_surfaces_independent { get; set; }
        public surface_baseIntersection_definition[] intersection_definition { get; set; }
        public line_hinge_base[] line_hinge { get; set; }
        public axes_rotation_base[] axes_rotation { get; set; }
    }
    public partial class surface_baseAge
    {
        public double t { get; set; }
        public double ts { get; set; }
    }
    public partial class surface_baseGeometry_definition
    {
        public uint[] definition_lines { get; set; }
        public double[] reverse_lines { get; set; }
    }
    public partial class surface_baseIntersection_definition
    {
        public int[] nodes_lines { get; set; }
    }
    public partial class surface_contact
    {
        public uint id { get; set; }
        public uint[] surface1 { get; set; }
        public uint[] surface2 { get; set; }
        public bool materialSpecified { get; set; }
        public uint material { get; set; }
        public bool independent_mesh_master_surfacesSpecified { get; set; }
        public surface_contact_independent independent_mesh_master_surfaces { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
    }
    public enum surface_contact_independent
    {
        Item1,
        Item2,
        AUTOMATIC
    }
    public partial class surface_deformation : surface_load_base
    {
        public surface_load_uniform_local_force[] uniform { get; set; }
        public surface_load_linear_in_local_force[] linear_in { get; set; }
    }
    public partial class surface_discontinuity : surface_base
    {
    }
    public partial class surface_fluid_base
    {
    }
    public partial class surface_fluid_flux_linear_in : surface_fluid_base
    {
        public uint[] nodes { get; set; }
        public double[] fluxes { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_fluid_flux_uniform : surface_fluid_base
    {
        public double flux { get; set; }
    }
    public partial class surface_fluid_pressure_linear_in : surface_fluid_base
    {
        public uint[] nodes { get; set; }
        public double[] pressures { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_fluid_pressure_uniform : surface_fluid_base
    {
        public double pressure { get; set; }
    }
    public partial class surface_fluid_transfer_linear_in : surface_fluid_base
    {
        public uint[] nodes { get; set; }
        public double[] pressures { get; set; }
        public double[] phis { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_fluid_transfer_uniform : surface_fluid_base
    {
        public double pressure { get; set; }
        public double phi { get; set; }
    }
    public partial class surface_force : surface_load_base
    {
        public surface_load_uniform_force[] uniform_force { get; set; }
        public surface_load_uniform_local_force[] uniform_local_force { get; set; }
        public surface_load_linear_3nodes_force[] linear_3nodes_force { get; set; }
        public surface_load_linear_3nodes_local_force[] linear_3nodes_local_force { get; set; }
        public surface_load_linear_in_force[] linear_in_force { get; set; }
        public surface_load_linear_in_local_force[] linear_in_local_force { get; set; }
        public surface_load_radial_force[] radial_force { get; set; }
        public surface_load_radial_local_force[] radial_local_force { get; set; }
        public surface_load_variable_type[] variable_force { get; set; }
        public surface_load_variable_local_type[] variable_local_force { get; set; }
    }
    public partial class surface_form_finding : surface_load_ff_base
    {
        public surface_load_form_finding[] load { get; set; }
        public surface_load_projection_in_ortogonal_direction_form_finding[] projection_load_in_ortogonal_direction { get; set; }
        public surface_load_projection_in_radial_direction_form_finding[] projection_load_in_radial_direction { get; set; }
        public surface_load_projection_default_form_finding[] projection_load_default_direction { get; set; }
        public surface_load_density_form_finding[] load_density { get; set; }
    }
    public partial class surface_general_geometry_definition : surface_baseGeometry_definition
    {
    }
    public partial class surface_heat_base
    {
    }
    public partial class surface_heat_flux_linear_in : surface_heat_base
    {
        public uint[] nodes { get; set; }
        public double[] fluxs { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_heat_flux_uniform : surface_heat_base
    {
        public double flux { get; set; }
    }
    public partial class surface_heat_temperature_linear_in : surface_heat_base
    {
        public uint[] nodes { get; set; }
        public double[] temperatures { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_heat_temperature_uniform : surface_heat_base
    {
        public double temperature { get; set; }
    }
    public partial class surface_heat_transfer_linear_in : surface_heat_base
    {
        public uint[] nodes { get; set; }
        public double[] temperatures { get; set; }
        public double[] alphas { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_heat_transfer_uniform : surface_heat_base
    {
        public double temperature { get; set; }
        public double alpha { get; set; }
    }
    public partial class surface_imperfection_base
    {
        public surface_imperfection_baseNode[] node { get; set; }
        public surface_imperfection_baseLine[] line { get; set; }
    }
    public partial class surface_imperfection_baseLine
    {
        public double[] distances { get; set; }
        public double[] value_imperfection_in_z { get; set; }
        public uint @ref { get; set; }
    }
    public partial class surface_imperfection_baseNode
    {
        public bool xSpecified { get; set; }
        public bool ySpecified { get; set; }
        public bool zSpecified { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
        public surface_imperfection_baseNodeVector vector { get; set; }
        public double? value_imperfection_in_z { get; set; }
    }
    public partial class surface_imperfection_baseNodeVector
    {
        public bool xSpecified { get; set; }
        public bool ySpecified { get; set; }
        public bool zSpecified { get; set; }
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }
    }
    public partial class surface_imperfections : imperfection_case_base
    {
        public uint id { get; set; }
        public surface_imperfection_base[] surface_imperfection { get; set; }
    }
    public partial class surface_load_according_inclination_snow
    {
        public double characteristic_load_value { get; set; }
        public double specific_weight { get; set; }
        public diagram_xy_base snow_shape_coefficient_diagram { get; set; }
        public bool repose_angleSpecified { get; set; }
        public double repose_angle { get; set; }
        public bool cohesionSpecified { get; set; }
        public double cohesion { get; set; }
    }
    public partial class surface_load_base : surface_load_base_all
    {
        public double[] surfaces { get; set; }
        public double[] elements { get; set; }
    }
    public partial class surface_load_base_all
    {
        public uint id { get; set; }
    }
    public partial class surface_load_density_form_finding
    {
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        public double value_1 { get; set; }
        public double value_2 { get; set; }
    }
    public partial class surface_load_ff_base : surface_load_base_all
    {
        public surface_load_ff_baseSurface_set[] surface_set { get; set; }
    }
    public partial class surface_load_ff_baseSurface_set
    {
        public uint[] surfaces { get; set; }
    }
    public partial class surface_load_form_finding
    {
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        public double value_1 { get; set; }
        public double value_2 { get; set; }
    }
    public partial class surface_load_linear_3nodes_force
    {
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public uint[] nodes { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_force
    {
        public double[] values { get; set; }
        public translation_direction direction { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_mass
    {
        public double[] values { get; set; }
        public translation_direction projection_direction { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_strain
    {
        public double[] epsilons_x { get; set; }
        public double[] epsilons_y { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_temperature
    {
        public double[] values { get; set; }
        public double[] deltaT { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_mass
    {
        public double[] values { get; set; }
        public translation_direction projection_direction { get; set; }
        public rotation_base rotation { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public uint[] nodes { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_linear_in_force
    {
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public translation_direction linear_in { get; set; }
        public uint[] nodes { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_linear_in_local_force
    {
        public double[] values { get; set; }
        public translation_direction direction { get; set; }
        public translation_direction linear_in { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_in_local_mass
    {
        public double[] values { get; set; }
        public translation_direction projection_direction { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public translation_direction linear_in { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_in_local_strain
    {
        public double[] epsilons_x { get; set; }
        public double[] epsilons_y { get; set; }
        public uint[] nodes { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_load_linear_in_local_temperature
    {
        public double[] values { get; set; }
        public double[] deltaT { get; set; }
        public uint[] nodes { get; set; }
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_load_linear_in_mass
    {
        public double[] values { get; set; }
        public translation_direction projection_direction { get; set; }
        public rotation_base rotation { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public translation_direction linear_in { get; set; }
        public uint[] nodes { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_projection_default_form_finding
    {
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        public double value_1 { get; set; }
        public double value_2 { get; set; }
    }
    public partial class surface_load_projection_in_ortogonal_direction_form_finding
    {
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        public double value_1 { get; set; }
        public double value_2 { get; set; }
        public point_3d node_1 { get; set; }
        public point_3d node_2 { get; set; }
        public point_3d node_3 { get; set; }
    }
    public partial class surface_load_projection_in_radial_direction_form_finding
    {
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        public double value_1 { get; set; }
        public double value_2 { get; set; }
        public point_3d node_1 { get; set; }
        public point_3d node_2 { get; set; }
    }
    public partial class surface_load_radial_force
    {
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
        public uint[] nodes { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_radial_local_force
    {
        public double[] values { get; set; }
        public uint[] nodes { get; set; }
        public translation_direction direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
    }
    public partial class surface_load_radial_local_mass
    {
        public double[] values { get; set; }
        public translation_direction projection_direction { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_radial_local_temperature
    {
        public double[] values { get; set; }
        public double[] deltaT { get; set; }
        public uint[] nodes { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
    }
    public partial class surface_load_radial_mass
    {
        public double[] values { get; set; }
        public translation_direction projection_direction { get; set; }
        public rotation_base rotation { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
        public uint[] nodes { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_uniform_force
    {
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public translation_direction direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_uniform_local_force
    {
        public double value { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class surface_load_uniform_local_mass
    {
        public double value { get; set; }
        public translation_direction projection_direction { get; set; }
        public mass_translation_direction effect_direction { get; set; }
    }
    public partial class surface_load_uniform_local_precamber
    {
        public bool valueSpecified { get; set; }
        public double? value { get; set; }
        public bool kappa_xSpecified { get; set; }
        public bool kappa_ySpecified { get; set; }
        public double kappa_x { get; set; }
        public double kappa_y { get; set; }
    }
    public partial class surface_load_uniform_local_strain
    {
        public double epsilon_x { get; set; }
        public double epsilon_y { get; set; }
    }
    public partial class surface_load_uniform_local_temperature
    {
        public double value { get; set; }
        public bool deltaTSpecified { get; set; }
        public double? deltaT { get; set; }
    }
    public partial class surface_load_uniform_mass
    {
        public double value { get; set; }
        public translation_direction projection_direction { get; set; }
        public mass_translation_direction effect_direction { get; set; }
        public projection_type on { get; set; }
    }
    public partial class surface_load_uniform_ponding
    {
        public double value { get; set; }
        public bool precipitationSpecified { get; set; }
        public double precipitation { get; set; }
    }
    public partial class surface_load_variable_local_type
    {
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public varying_load_in_direction_type varying_load_in_direction { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class surface_load_variable_type
    {
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public rotation_base rotation { get; set; }
        public projection_type on { get; set; }
        public varying_load_in_direction_type varying_load_in_direction { get; set; }
        public translation_direction direction { get; set; }
    }
    public partial class surface_mass : surface_load_base
    {
        public surface_load_linear_in_local_mass[] linear_in_local_mass { get; set; }
        public surface_load_linear_in_mass[] linear_in_mass { get; set; }
        public surface_load_linear_3nodes_local_mass[] linear_3nodes_local_mass { get; set; }
        public surface_load_linear_3nodes_mass[] linear_3nodes_mass { get; set; }
        public surface_load_radial_local_mass[] radial_local_mass { get; set; }
        public surface_load_radial_mass[] radial_mass { get; set; }
        public surface_load_uniform_local_mass[] uniform_local_mass { get; set; }
        public surface_load_uniform_mass[] uniform_mass { get; set; }
    }
    public partial class surface_member_section : surface_base
    {
        public bool dryingSpecified { get; set; }
        public bool drying { get; set; }
    }
    public partial class surface_modification_base
    {
        public uint[] refs { get; set; }
    }
    public partial class surface_modification_creep : surface_modification_base
    {
        public int creep_coefficient { get; set; }
    }
    public partial class surface_modification_deactivate
    {
    }
    public partial class surface_modification_material : surface_modification_base
    {
        public uint[] layers { get; set; }
        public bool materialSpecified { get; set; }
        public uint material { get; set; }
        public bool material_visco_parameter_deactivation { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strain_deactivation { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool curing_timeSpecified { get; set; }
        public double curing_time { get; set; }
    }
    public partial class surface_modification_partial_factors : surface_modification_base
    {
        public bool bending_and_torsional_stiffness_factorSpecified { get; set; }
        public double bending_and_torsional_stiffness_factor { get; set; }
        public bool shear_stiffness_factorSpecified { get; set; }
        public double shear_stiffness_factor { get; set; }
        public bool membrane_stiffness_factorSpecified { get; set; }
        public double membrane_stiffness_factor { get; set; }
        public bool eccentric_effects_stiffness_factorSpecified { get; set; }
        public double eccentric_effects_stiffness_factor { get; set; }
        public bool weight_factorSpecified { get; set; }
        public double weight_factor { get; set; }
        public bool mass_factorSpecified { get; set; }
        public double mass_factor { get; set; }
        public bool shear_coupling_switchSpecified { get; set; }
        public bool shear_coupling_switch { get; set; }
        public bool shear_coupling_deactivationSpecified { get; set; }
        public bool shear_coupling_deactivation { get; set; }
    }
    public partial class surface_modification_semirigid : surface_modification_base
    {
        public semirigid_type type { get; set; }
    }
    public partial class surface_modification_stiffness_matrix_factors : surface_modification_base
    {
        public bool k11Specified { get; set; }
        public double k11 { get; set; }
        public bool k12Specified { get; set; }
        public double k12 { get; set; }
        public bool k13Specified { get; set; }
        public double k13 { get; set; }
        public bool k22Specified { get; set; }
        public double k22 { get; set; }
        public bool k23Specified { get; set; }
        public double k23 { get; set; }
        public bool k33Specified { get; set; }
        public double k33 { get; set; }
        public bool k44Specified { get; set; }
        public double k44 { get; set; }
        public bool k45Specified { get; set; }
        public double k45 { get; set; }
        public bool k55Specified { get; set; }
        public double k55 { get; set; }
        public bool k66Specified { get; set; }
        public double k66 { get; set; }
        public bool k67Specified { get; set; }
        public double k67 { get; set; }
        public bool k68Specified { get; set; }
        public double k68 { get; set; }
        public bool k77Specified { get; set; }
        public double k77 { get; set; }
        public bool k78Specified { get; set; }
        public double k78 { get; set; }
        public bool k88Specified { get; set; }
        public double k88 { get; set; }
        public bool k16Specified { get; set; }
        public double k16 { get; set; }
        public bool k17Specified { get; set; }
        public double k17 { get; set; }
        public bool k18Specified { get; set; }
        public double k18 { get; set; }
        public bool k27Specified { get; set; }
        public double k27 { get; set; }
        public bool k28Specified { get; set; }
        public double k28 { get; set; }
        public bool k38Specified { get; set; }
        public double k38 { get; set; }
        public bool weight_factorSpecified { get; set; }
        public double weight_factor { get; set; }
        public bool mass_factorSpecified { get; set; }
        public double mass_factor { get; set; }
    }
    public partial class surface_modification_total_stiffness_factor : surface_modification_base
    {
        public double total_stiffness_factor { get; set; }
    }
    public partial class surface_multiphysics : surface_load_base
    {
        public surface_heat_base heat_conduction { get; set; }
        public surface_fluid_base fluid_flow { get; set; }
    }
    public partial class surface_nonstiff_base
    {
    }
    public partial class surface_nonstiff_masonry : surface_nonstiff_base
    {
    }
    public partial class surface_nonstiff_membrane : surface_nonstiff_base
    {
        public bool act_in_compressionSpecified { get; set; }
        public bool act_in_compression { get; set; }
    }
    public partial class surface_nonstiff_recoc_crack : surface_nonstiff_base
    {
    }
    public partial class surface_nonstiff_recoc_creep : surface_nonstiff_base
    {
    }
    public partial class surface_nurbs_geometry_definition : surface_baseGeometry_definition
    {
        public control_point_nurbs[] control_point_nurbs { get; set; }
    }
    public partial class surface_nurbs_independent_geometry_definition : surface_baseGeometry_definition
    {
        public control_point_nurbs[] control_point_nurbs { get; set; }
        public int degree_u { get; set; }
        public int degree_v { get; set; }
        public double[] knot_u { get; set; }
        public double[] knot_v { get; set; }
        public int matrix_rows { get; set; }
        public int matrix_columns { get; set; }
    }
    public partial class surface_nurbs_open_cascade_string : surface_baseGeometry_definition
    {
        public string definition { get; set; }
    }
    public partial class surface_part
    {
        public finite_element_data_2d_center_section[] elements { get; set; }
        public object[] regions { get; set; }
    }
    public partial class surface_pipe_geometry_definition : surface_baseGeometry_definition
    {
        public uint trajectory { get; set; }
    }
    public partial class surface_pipe_independent_geometry_definition : surface_baseGeometry_definition
    {
        public uint trajectory { get; set; }
        public double radius { get; set; }
    }
    public partial class surface_ponding : surface_load_base
    {
        public surface_load_uniform_ponding[] uniform { get; set; }
    }
    public partial class surface_quadrangle_geometry_definition : surface_baseGeometry_definition
    {
        public uint[] corner_nodes { get; set; }
    }
    public partial class surface_reactivation_type
    {
        public uint[] refs { get; set; }
        public uint[] specific_item { get; set; }
        public surface_reactivation_typeAdd_shift[] add_shift { get; set; }
        public support_reactivation_position_type reference_geometry { get; set; }
    }
    public partial class surface_reactivation_typeAdd_shift
    {
        public surface_load_uniform_local_force[] uniform_local { get; set; }
        public surface_load_linear_in_local_force[] linear_in_local { get; set; }
    }
    public partial class surface_release : releases_base
    {
        public bool partial_overlapSpecified { get; set; }
        public bool partial_overlap { get; set; }
        public uint release_type { get; set; }
        public double original { get; set; }
        public bool releasedSpecified { get; set; }
        public double released { get; set; }
        public surface_release_local_axis local_axis { get; set; }
        public release_location_of_object_release control_object { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_base additional_rotation { get; set; }
    }
    public enum surface_release_local_axis
    {
        SAME_AS_SURFACE,
        REVERSED_TO_SURFACE
    }
    public partial class surface_release_modification_base
    {
        public uint[] ids { get; set; }
        public uint[] types { get; set; }
    }
    public partial class surface_release_modification_factor : surface_release_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
    }
    public partial class surface_release_type
    {
        public uint id { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
    }
    public partial class surface_rotary_motion : surface_load_base
    {
        public member_load_rotary_motion[] rotary_motion { get; set; }
    }
    public partial class surface_rotated_geometry_definition : surface_baseGeometry_definition
    {
        public vector_3d vector_rotation { get; set; }
        public double rotation_angle { get; set; }
        public point_3d axis_node_origin { get; set; }
    }
    public partial class surface_rotated_independent_geometry_definition : surface_baseGeometry_definition
    {
        public vector_3d vector_rotation { get; set; }
        public double rotation_angle { get; set; }
        public uint trajectory { get; set; }
        public point_3d axis_node_origin { get; set; }
    }
    public partial class surface_sag_type
    {
        public bool surfacesSpecified { get; set; }
        public double value_sag { get; set; }
        public uint surfaces { get; set; }
        public point_3d sag_node_1 { get; set; }
        public point_3d sag_node_2 { get; set; }
        public point_3d sag_node_3 { get; set; }
    }
    public partial class surface_section_base
    {
        public bool materialSpecified { get; set; }
        public uint id { get; set; }
        public uint material { get; set; }
    }
    public partial class surface_section_laminated : surface_section_base
    {
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public surface_section_laminatedLayers layers { get; set; }
        public bool automatic_shear_stiffnessSpecified { get; set; }
        public bool automatic_shear_stiffness { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public bool quadrature_typeSpecified { get; set; }
    }
    public partial class surface_section_laminatedLayers
    {
        public bool shear_coupling_deactivationSpecified { get; set; }
        public bool shear_coupling_deactivation { get; set; }
        public surface_section_laminated_layer[] layer { get; set; }
    }
    public partial class surface_section_laminated_layer
    {
        public uint id { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public int? number_of_integration_points { get; set; }
        public bool quadrature_typeSpecified { get; set; }
        public double material { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public double thickness { get; set; }
        public double z_location { get; set; }
        public bool reinforcement_diameterSpecified { get; set; }
        public double reinforcement_diameter { get; set; }
        public double direction { get; set; }
        public bool drying_sidesSpecified { get; set; }
        public drying_type drying_sides { get; set; }
        public quadrature_type quadrature_type { get; set; }
    }
    public partial class surface_section_stiffness_matrix : surface_section_base
    {
        public double self_thickness { get; set; }
        public surface_section_stiffness_matrixStiffness_matrix stiffness_matrix { get; set; }
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public bool quadrature_typeSpecified { get; set; }
    }
    public partial class surface_section_stiffness_matrixStiffness_matrix
    {
        public double d11 { get; set; }
        public double d12 { get; set; }
        public double d13 { get; set; }
        public double d22 { get; set; }
        public double d23 { get; set; }
        public double d33 { get; set; }
        public double d44 { get; set; }
        public double d45 { get; set; }
        public double d55 { get; set; }
        public double d66 { get; set; }
        public double d67 { get; set; }
        public double d68 { get; set; }
        public double d77 { get; set; }
        public double d78 { get; set; }
        public double d88 { get; set; }
        public double d16 { get; set; }
        public double d17 { get; set; }
        public double d18 { get; set; }
        public double d27 { get; set; }
        public double d28 { get; set; }
        public double d38 { get; set; }
        public double rotation_z_axis { get; set; }
    }
    public partial class surface_section_swap_modification : surface_modification_base
    {
        public uint new_section { get; set; }
    }
    public partial class surface_section_uniform : surface_section_base
    {
        public double thickness { get; set; }
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public bool drying_sidesSpecified { get; set; }
        public drying_type drying_sides { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public int number_of_integration_points { get; set; }
        public bool quadrature_typeSpecified { get; set; }
        public quadrature_type quadrature_type { get; set; }
    }
    public partial class surface_section_variable : surface_section_base
    {
        public double[] definition_nodes { get; set; }
        public double[] thicknesses { get; set; }
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public bool drying_sidesSpecified { get; set; }
        public drying_type drying_sides { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public int number_of_integration_points { get; set; }
        public bool quadrature_typeSpecified { get; set; }
        public quadrature_type quadrature_type { get; set; }
    }
    public partial class surface_section_variable_circle : surface_section_base
    {
        public double thickness_center { get; set; }
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public bool drying_sidesSpecified { get; set; }
        public drying_type drying_sides { get; set; }
        public bool material_visco_parameterSpecified { get; set; }
        public uint material_visco_parameter { get; set; }
        public bool material_initial_strainSpecified { get; set; }
        public uint material_initial_strain { get; set; }
        public double gradient { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public int number_of_integration_points { get; set; }
        public bool quadrature_typeSpecified { get; set; }
        public quadrature_type quadrature_type { get; set; }
        public point_3d center_circle { get; set; }
    }
    public partial class surface_section_variable_direction : surface_section_base
    {
        public double[] definition_nodes { get; set; }
        public double[] thicknesses { get; set; }
        public bool phase_sectionSpecified { get; set; }
        public bool phase_section { get; set; }
        public bool drying_sidesSpecified { get; set; }
        public drying_type drying_sides { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public int number_of_integration_points { get; set; }
        public bool quadrature_typeSpecified { get; set; }
        public quadrature_type quadrature_type { get; set; }
        public plate_thickness_direction direction { get; set; }
    }
    public partial class surface_snow : surface_load_base
    {
        public surface_load_according_inclination_snow[] according_inclination { get; set; }
    }
    public partial class surface_strain : surface_load_base
    {
        public surface_load_uniform_local_strain[] uniform_local_strain { get; set; }
        public surface_load_linear_3nodes_local_strain[] linear_3nodes_local_strain { get; set; }
        public surface_load_linear_in_local_strain[] linear_in_local_strain { get; set; }
        public surface_load_uniform_local_precamber[] uniform_local_precamber { get; set; }
    }
    public partial class surface_subsoil_deactivate : surface_subsoil_modification_base
    {
    }
    public partial class surface_subsoil_modification_base
    {
        public uint[] refs { get; set; }
    }
    public partial class surface_subsoil_modification_factor : surface_subsoil_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool shear_xz_factorSpecified { get; set; }
        public double shear_xz_factor { get; set; }
        public bool shear_yz_factorSpecified { get; set; }
        public double shear_yz_factor { get; set; }
    }
    public partial class surface_subsoil_type
    {
        public uint id { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
        public spring_base shear_xz { get; set; }
        public spring_base shear_yz { get; set; }
    }
    public partial class surface_support : surface_support_base
    {
    }
    public partial class surface_support_base
    {
        public uint id { get; set; }
        public uint[] surfaces { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
        public spring_base phi_x { get; set; }
        public spring_base phi_y { get; set; }
        public spring_base phi_z { get; set; }
    }
    public partial class surface_support_deactivate : surface_support_modification_base
    {
        public direction[] specific_directions { get; set; }
    }
    public partial class surface_support_local : surface_support_base
    {
    }
    public partial class surface_support_modification_base
    {
        public uint[] refs { get; set; }
        public uint[] specific_surfaces { get; set; }
    }
    public partial class surface_support_modification_factor : surface_support_modification_base
    {
        public bool translation_x_factorSpecified { get; set; }
        public double translation_x_factor { get; set; }
        public bool translation_y_factorSpecified { get; set; }
        public double translation_y_factor { get; set; }
        public bool translation_z_factorSpecified { get; set; }
        public double translation_z_factor { get; set; }
        public bool rotation_phi_x_factorSpecified { get; set; }
        public double rotation_phi_x_factor { get; set; }
        public bool rotation_phi_y_factorSpecified { get; set; }
        public double rotation_phi_y_factor { get; set; }
        public bool rotation_phi_z_factorSpecified { get; set; }
        public double rotation_phi_z_factor { get; set; }
    }
    public partial class surface_temperature : surface_load_base
    {
        public surface_load_uniform_local_temperature[] uniform_local_temperature { get; set; }
        public surface_load_linear_3nodes_local_temperature[] linear_3nodes_local_temperature { get; set; }
        public surface_load_linear_in_local_temperature[] linear_in_local_temperature { get; set; }
        public surface_load_radial_local_temperature[] radial_local_temperature { get; set; }
    }
    public partial class surface_trailed_geometry_definition : surface_baseGeometry_definition
    {
        public uint trajectory { get; set; }
        public bool rotation_angleSpecified { get; set; }
        public double rotation_angle { get; set; }
        public uint[] trailed_lines { get; set; }
    }
    public partial class surface_type_duplicate : surface_base
    {
        public double original { get; set; }
        public bool sectionSpecified { get; set; }
        public double section { get; set; }
        public bool subsoilSpecified { get; set; }
        public double subsoil { get; set; }
        public bool eccentricitySpecified { get; set; }
        public double? eccentricity { get; set; }
        public bool face_alignmentSpecified { get; set; }
        public surface_alignment_type face_alignment { get; set; }
    }
    public partial class surface_type_for_modelling : surface_base
    {
        public bool subsoilSpecified { get; set; }
        public double subsoil { get; set; }
    }
    public partial class surface_type_rigid : surface_base
    {
        public bool eccentricitySpecified { get; set; }
        public double? eccentricity { get; set; }
        public bool subsoilSpecified { get; set; }
        public double subsoil { get; set; }
    }
    public partial class surface_type_standard : surface_base
    {
        public surface_nonstiff_base nonlinearity { get; set; }
        public double section { get; set; }
        public bool eccentricitySpecified { get; set; }
        public double? eccentricity { get; set; }
        public bool subsoilSpecified { get; set; }
        public double subsoil { get; set; }
        public surface_part[] part { get; set; }
        public bool face_alignmentSpecified { get; set; }
        public surface_alignment_type face_alignment { get; set; }
        public bool membraneSpecified { get; set; }
        public bool membrane { get; set; }
    }
    public partial class surfaces
    {
        public surface_base[] surface { get; set; }
        public surfacesSurface_settings surface_settings { get; set; }
    }
    public partial class surfacesSurface_settings
    {
        public bool stabilization_element_material_linearSpecified { get; set; }
        public double stabilization_element_material_linear { get; set; }
        public bool stabilization_element_material_nonlinearSpecified { get; set; }
        public double stabilization_element_material_nonlinear { get; set; }
        public bool number_of_integration_pointsSpecified { get; set; }
        public int number_of_integration_points { get; set; }
        public bool save_results_in_all_integration_pointsSpecified { get; set; }
        public bool save_results_in_all_integration_points { get; set; }
        public bool membranes_act_in_compressionSpecified { get; set; }
        public bool membranes_act_in_compression { get; set; }
        public bool quadrature_typeSpecified { get; set; }
        public quadrature_type quadrature_type { get; set; }
    }
    public enum system_type
    {
        LOCAL,
        GLOBAL
    }
    public partial class task_analysis : task_base
    {
        public uint analysis { get; set; }
    }
    public partial class task_base
    {
        public uint id { get; set; }
    }
    public partial class task_clean_result_files : task_base
    {
        public double[] analyses { get; set; }
        public double[] sections { get; set; }
        public task_clean_result_filesMesh mesh { get; set; }
    }
    public partial class task_clean_result_filesMesh
    {
    }
    public partial class task_cutting_patterns : task_base
    {
        public uint cutting_patterns_group { get; set; }
    }
    public partial class task_mesh_generation : task_base
    {
        public bool auto_mesh_refinementSpecified { get; set; }
        public bool auto_mesh_refinement { get; set; }
        public bool only_meshSpecified { get; set; }
        public bool only_mesh { get; set; }
    }
    public partial class task_min_curvature : task_base
    {
        public uint surface { get; set; }
    }
    public partial class task_sections : task_base
    {
        public double section { get; set; }
    }
    public partial class tension_stiffening
    {
    }
    public partial class tension_stiffening_base
    {
        public double calculational_axial_tensile_strength { get; set; }
        public double exponent_tension_stiffening { get; set; }
    }
    public partial class tension_stiffening_modified_quast : tension_stiffening_base
    {
    }
    public partial class tension_stiffening_quast : tension_stiffening_base
    {
        public double exponent_parabola { get; set; }
        public double calculational_crack_strain { get; set; }
    }
    public enum terminate_calculation_criterion
    {
        INCREMENT_NOT_CONVERGED
    }
    public partial class thermal_material_reference
    {
        public uint @ref { get; set; }
        public double temperature { get; set; }
    }
    public partial class time_analysis_base
    {
        public uint id { get; set; }
    }
    public partial class time_dependent_analysis
    {
        public bool only_calculation_at_t_startSpecified { get; set; }
        public bool only_calculation_at_t_start { get; set; }
        public double t_start { get; set; }
        public double t_end { get; set; }
        public bool linearSpecified { get; set; }
        public bool linear { get; set; }
    }
    public partial class time_dependent_analysis_setting_base
    {
    }
    public partial class time_dependent_analysis_setting_function : time_dependent_analysis_setting_base
    {
        public bool time_incrementsSpecified { get; set; }
        public int? time_increments { get; set; }
        public diagram_xy_base function { get; set; }
    }
    public partial class time_dependent_analysis_setting_linear : time_dependent_analysis_setting_base
    {
        public double time_increments { get; set; }
    }
    public partial class time_dependent_analysis_setting_logarithmic : time_dependent_analysis_setting_base
    {
        public int? time_increments { get; set; }
        public bool initial_time_stepSpecified { get; set; }
        public double? initial_time_step { get; set; }
    }
    public partial class traject_line : line_base
    {
        public double angle_rotation { get; set; }
        public double[] definition_trajectory { get; set; }
    }
    public enum translation_direction
    {
        X,
        Y,
        Z
    }
    public partial class underground_water
    {
        public object[] Items { get; set; }
    }
    public partial class underground_water_by_surfaces
    {
        public uint[] from { get; set; }
        public uint[] to { get; set; }
    }
    public partial class underground_water_by_values
    {
        public double from { get; set; }
        public double to { get; set; }
    }
    public partial class user_defined_refinement_of_last_increment : refinement_of_last_increment_base
    {
        public uint value { get; set; }
    }
    public partial class using_dominant_mode_auto : signed_results_using_dominant_mode_base
    {
    }
    public partial class using_dominant_mode_auto_directional : signed_results_using_dominant_mode_base
    {
    }
    public partial class using_dominant_mode_manual : signed_results_using_dominant_mode_base
    {
        public uint mode { get; set; }
    }
    public partial class varying_load_along_perimeter_base
    {
        public double start_angle { get; set; }
        public double[] alfa { get; set; }
        public double[] coefficient_alfa { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
    }
    public partial class varying_load_in_direction_base
    {
        public double[] coordinate { get; set; }
        public double[] coefficient { get; set; }
        public rotation_base coordinate_system { get; set; }
        public translation_direction load_axis_direction { get; set; }
    }
    public partial class varying_load_in_direction_type
    {
        public double[] coordinate { get; set; }
        public double[] coefficient { get; set; }
        public rotation_base coordinate_system { get; set; }
        public translation_direction varying_direction { get; set; }
    }
    public partial class varying_load_in_z_base
    {
        public double[] z { get; set; }
        public double[] coefficient_z { get; set; }
    }
    public partial class vector_3d
    {
        public bool xSpecified { get; set; }
        public int x { get; set; }
        public bool ySpecified { get; set; }
        public int y { get; set; }
        public bool zSpecified { get; set; }
        public int z { get; set; }
    }
    public partial class viscoelastic_parameters_creep : viscoelastic_properties_base
    {
        public bool e_modulus_oneSpecified { get; set; }
        public double e_modulus_one { get; set; }
        public double[] eta { get; set; }
        public double[] e_modulus_viscosity { get; set; }
    }
    public partial class viscoelastic_parameters_relaxation : viscoelastic_properties_base
    {
        public bool e_modulus_oneSpecified { get; set; }
        public double e_modulus_one { get; set; }
        public double[] eta { get; set; }
        public double[] e_modulus_viscosity { get; set; }
    }
    public partial class viscoelastic_properties_base
    {
        public bool aging { get; set; }
    }
    public partial class viscoelastic_properties_creep_or_properities : viscoelastic_properties_base
    {
        public bool threshold_normSpecified { get; set; }
        public double? threshold_norm { get; set; }
        public viscoelastic_properties_creep_or_properitiesControlled_point controlled_point { get; set; }
    }
    public partial class viscoelastic_properties_creep_or_properitiesControlled_point
    {
        public double controlled_time { get; set; }
        public double? threshold_time_percent { get; set; }
    }
    public partial class viscoelastic_properties_relaxation_or_properities : viscoelastic_properties_base
    {
        public bool threshold_normSpecified { get; set; }
        public double? threshold_norm { get; set; }
        public viscoelastic_properties_relaxation_or_properitiesControlled_point controlled_point { get; set; }
    }
    public partial class viscoelastic_properties_relaxation_or_properitiesControlled_point
    {
        public double controlled_time { get; set; }
        public double? threshold_time_percent { get; set; }
    }
    public partial class warping_support_type
    {
        public uint id { get; set; }
        public double distance { get; set; }
        public bool rigid { get; set; }
        public bool valueSpecified { get; set; }
        public double value { get; set; }
    }
    public enum weave_pattern_type
    {
        PLAIN,
        BASKET
    }
    public partial class welding_line : cutting_line_settings_base
    {
        public bool cutting_pattern_allowance_at_cutting_lineSpecified { get; set; }
        public double cutting_pattern_allowance_at_cutting_line { get; set; }
        public welding_line_types alignment_type { get; set; }
    }
    public enum welding_line_types
    {
        HALF_OF_WELD_ALLOWANCE_TO_NEIGBOURDING_PATTERN,
        WELD_ALLOWANCE_TO_LEFT_PATTERN,
        WELD_ALLOWANCE_TO_RIGHT_PATTERN
    }
    public enum zero_periodic_accelerations
    {
        ACCORDING_TO_RESPONSE_SPECTRUM,
        ACCELERATION_OF_LAST_CALCULATED_FREQUENCY,
        USER_DEFINED
    }
}

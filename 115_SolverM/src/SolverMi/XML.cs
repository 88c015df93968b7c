// The input schema of the solver (xsd-style classes), rebuilt from their uses.
namespace SolverMi;

public static partial class XML
{
    public partial class B_spline_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double degree { get; set; }
    }
    public partial class accelerogram
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlElement("node")]
        public accelerogramNode[] node { get; set; }
    }
    public partial class accelerogramNode
    {
        [System.Xml.Serialization.XmlAttribute]
        public double t { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ax { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ay { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double az { get; set; }
    }
    public enum accelerogram_application
    {
        FORCES,
        DISPLACEMENTS
    }
    public partial class accidental_eccentricity_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool elf_refSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool spectral_refSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint elf_ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint spectral_ref { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool accelerationsSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mode_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint mode_shape { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] eccentricity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double width { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tolerance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public string tag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structure_modificationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structure_modification { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool finite_element_data_blockSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double finite_element_data_block { get; set; }
        public substructure_reference substructure_ref { get; set; }
        public geotechnical_analysis_settings_base geotechnic_settings { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool cutting_patternsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool cutting_patterns { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint settings { get; set; }
    }
    public partial class analysis_equivalent_load : analysis_spectral_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint reference_to_static_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_ZSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_Z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool torsion_about_z_signSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public sign_type torsion_about_z_sign { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class analysis_footfall : analysis_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint modal_analysis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint footfall_diagram { get; set; }
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public analysis_footfallLoad_case[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public analysis_footfallLoad_combination[] load_combination { get; set; }
        public analysis_footfallMasses masses { get; set; }
        public analysis_footfallAdditional_stresses additional_stresses { get; set; }
    }
    public partial class analysis_footfallAdditional_stresses
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_footfallLoad_case : load_case_ref_in_analysis
    {
        public consideration_of_force_base consideration_of_force { get; set; }
    }
    public partial class analysis_footfallLoad_combination
    {
        public consideration_of_force_base consideration_of_force { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_angleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phase_angle { get; set; }
    }
    public partial class analysis_footfallMasses
    {
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
    }
    public partial class analysis_harmonic : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        public harmonic_analysis_type_base type { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public analysis_harmonicLoad_case[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public analysis_harmonicLoad_combination[] load_combination { get; set; }
        public analysis_harmonicMasses masses { get; set; }
        public analysis_harmonicAdditional_stresses additional_stresses { get; set; }
    }
    public partial class analysis_harmonicAdditional_stresses
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_harmonicLoad_case : load_case_ref_in_analysis
    {
        public consideration_of_force_base consideration_of_force { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_angleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phase_angle { get; set; }
    }
    public partial class analysis_harmonicLoad_combination
    {
        public consideration_of_force_base consideration_of_force { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_angleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phase_angle { get; set; }
    }
    public partial class analysis_harmonicMasses
    {
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
    }
    public partial class analysis_imperfection : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool imperfection_caseSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint imperfection_case { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] discontinuities { get; set; }
    }
    public partial class analysis_influence : analysis_base
    {
        public analysis_influenceMember_influence member_influence { get; set; }
        public analysis_influenceSurface_influence surface_influence { get; set; }
        public analysis_influenceSupported_node_influence supported_node_influence { get; set; }
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool imperfection_caseSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint imperfection_case { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] imperfection_analyses { get; set; }
        public time_dependent_analysis time_dependent { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool factor_for_unit_forceSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double factor_for_unit_force { get; set; }
    }
    public partial class analysis_influenceMember_influence
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint member_id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type distance_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public influence_quantity_member quantity { get; set; }
    }
    public partial class analysis_influenceSupported_node_influence
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint node_id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public influence_quantity_member quantity { get; set; }
    }
    public partial class analysis_influenceSurface_influence
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint surface_id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool node_idSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint node_id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public influence_quantity_surface quantity { get; set; }
        public projection_plane_base plane { get; set; }
    }
    public partial class analysis_modal : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool reductionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint reduction { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_pushover : analysis_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint modal_analysis { get; set; }
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double scale_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_z { get; set; }
        public push_over_normalized_displacement_type_base normalized_displacement { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction_pushover direction { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_setting_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool limit_ncpuSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int limit_ncpu { get; set; }
    }
    public partial class analysis_spectral : analysis_spectral_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_ZSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_Z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool torsion_about_z_signSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public sign_type torsion_about_z_sign { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class analysis_spectral_base : analysis_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint modal_analysis { get; set; }
        public analysis_spectral_baseMode_shapes mode_shapes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricity_xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity_x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricity_ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity_y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool filter_total_modal_mass_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double filter_total_modal_mass_ratio { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool filter_min_modal_mass_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double filter_min_modal_mass_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint response_spectrum_diagram { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double scale_factor { get; set; }
        public signed_results_using_dominant_mode_base signed_results { get; set; }
    }
    public partial class analysis_spectral_baseMode_shapes
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] modes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] damping { get; set; }
    }
    public partial class analysis_spectral_coeffs : analysis_spectral_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] spatial_coeffs { get; set; }
    }
    public partial class analysis_stability_linear : analysis_base
    {
        public initial_state_base increasing_state { get; set; }
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
    }
    public partial class analysis_stability_nonlinear : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool imperfection_caseSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint imperfection_case { get; set; }
        public analysis_stability_nonlinearAdditional_stresses additional_stresses { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_stability_nonlinearAdditional_stresses
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_static : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool thermal_analysisSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool thermal_analysis { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool fluid_flow_analysisSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool fluid_flow_analysis { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool fluid_flow_refSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint fluid_flow_ref { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool imperfection_caseSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint imperfection_case { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] imperfection_analyses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] discontinuities { get; set; }
        public time_dependent_analysis time_dependent { get; set; }
        public analysis_staticAdditional_stresses additional_stresses { get; set; }
        public equivalent_lateral_forces_base equivalent_lateral_forces { get; set; }
        public accidental_eccentricity_base accidental_eccentricity { get; set; }
        public analysis_staticSubmodeling submodeling { get; set; }
        public analysis_staticMoving_load moving_load { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
    }
    public partial class analysis_staticAdditional_stresses
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_staticMoving_load
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint moving_load { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool multiplierSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double multiplier { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool analysis_influence_refSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis_influence_ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction[] directions { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] directions_values { get; set; }
    }
    public partial class analysis_substructure : analysis_base
    {
        [System.Xml.Serialization.XmlArrayItem("substructure")]
        public substructure_generation[] substructures { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis_ref { get; set; }
    }
    public partial class analysis_time : analysis_base
    {
        public initial_state_base initial_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint initial_shape { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public analysis_timeLoad_case[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public analysis_timeLoad_combination[] load_combination { get; set; }
        public analysis_timeAccelerogram accelerogram { get; set; }
        public analysis_timeMasses masses { get; set; }
        public analysis_timeAdditional_stresses additional_stresses { get; set; }
    }
    public partial class analysis_timeAccelerogram
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public accelerogram_application apply_as { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z_rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ax_multiplier { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ay_multiplier { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double az_multiplier { get; set; }
    }
    public partial class analysis_timeAdditional_stresses
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool geostatical_initial_stresses { get; set; }
    }
    public partial class analysis_timeLoad_case : load_case_ref_in_analysis
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint diagram1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool time_slipSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double time_slip { get; set; }
    }
    public partial class analysis_timeLoad_combination
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool time_slipSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double time_slip { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint diagram1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
    }
    public partial class analysis_timeMasses
    {
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination_ref_in_analysis[] load_combination { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
    }
    public partial class arc_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_nodes { get; set; }
    }
    public partial class artificial_shape_for_visualization
    {
        [System.Xml.Serialization.XmlArrayItem("node")]
        public submodel_deformations_definition[] nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public submodel_deformations_definition[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public submodel_deformations_definition[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] calculated_surfaces { get; set; }
    }
    public partial class assign_reduced_stiffness_to_failing_members : reactivation_exceptional_handling_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double reduction_factor_of_stiffness { get; set; }
    }
    public partial class assign_stiffness : geotechnical_analysis_settings_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
        public assign_stiffnessSurface_models_coefficients surface_models_coefficients { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool surface_models_lift_conditionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool surface_models_lift_condition { get; set; }
    }
    public partial class assign_stiffnessSurface_models_coefficients
    {
        [System.Xml.Serialization.XmlAttribute]
        public double c1_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c1_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c1_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c2_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c2_y { get; set; }
    }
    public partial class assign_temperature_from_load
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool load_caseSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool load_combinationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] load_case { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public bool refine_master { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool refine_slave { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool layers_numberSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint layers_number { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool max_division_levelSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint max_division_level { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool refinement_styleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public refinement_style_type refinement_style { get; set; }
    }
    public partial class automatic_to_reach_effective_modal_mass_factor : number_of_eigenvalues_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double factor { get; set; }
    }
    public partial class automatic_to_reach_frequency : number_of_eigenvalues_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double frequency { get; set; }
    }
    public partial class axes_rotation_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool additional_rotationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double additional_rotation { get; set; }
    }
    public partial class axes_rotation_nonparallel_to_line : axes_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool acute_angle { get; set; }
        public axes_rotation_nonparallel_to_linePoint_1 point_1 { get; set; }
        public axes_rotation_nonparallel_to_linePoint_2 point_2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_nonparallel_to_linePoint_1
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class axes_rotation_nonparallel_to_linePoint_2
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class axes_rotation_parallel_to_surface : axes_rotation_base
    {
        public vector_3d vector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane : axes_rotation_base
    {
        public vector_3d vector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_defined_by_point : axes_rotation_base
    {
        public axes_rotation_to_vector_in_plane_defined_by_pointPoint point { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_defined_by_pointPoint
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_normal_to_line : axes_rotation_base
    {
        public axes_rotation_to_vector_in_plane_normal_to_linePoint_1 point_1 { get; set; }
        public axes_rotation_to_vector_in_plane_normal_to_linePoint_2 point_2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_normal_to_linePoint_1
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class axes_rotation_to_vector_in_plane_normal_to_linePoint_2
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class axis_rotation_angle : axes_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double angle { get; set; }
    }
    public partial class axis_rotation_parallel_to_coordinate_system : axes_rotation_base
    {
        public rotation_base rotation { get; set; }
    }
    public partial class axis_rotation_parallel_to_lines : axes_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axis_rotation_to_point : axes_rotation_base
    {
        public axis_rotation_to_pointPoint_1 point_1 { get; set; }
        public axis_rotation_to_pointPoint_2 point_2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class axis_rotation_to_pointPoint_1
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class axis_rotation_to_pointPoint_2
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool cutting_patterns_allowance_at_cutting_lineSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cutting_patterns_allowance_at_cutting_line { get; set; }
    }
    public partial class circle_line : line_base
    {
    }
    public partial class circular_force_linear_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value_center { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_rim { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class circular_force_uniform_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class circular_local_force_linear_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value_center { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_rim { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class circular_local_force_uniform_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class combination_rule_ABSOLUTE_SUM : spectral_analysisCombination_rules_for_periodic_responses
    {
    }
    public partial class combination_rule_CQC_constant_damping : spectral_analysisCombination_rules_for_periodic_responses
    {
        [System.Xml.Serialization.XmlAttribute]
        public double damping { get; set; }
    }
    public partial class combination_rule_CQC_variable_damping : spectral_analysisCombination_rules_for_periodic_responses
    {
    }
    public partial class combination_rule_MAX : spectral_analysisCombination_rules_for_periodic_responses
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool unify_eigenshapesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double unify_eigenshapes { get; set; }
    }
    public partial class combination_rule_SRSS : spectral_analysisCombination_rules_for_periodic_responses
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool unify_eigenshapesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double unify_eigenshapes { get; set; }
    }
    public partial class concentrated_force_moment_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class concentrated_local_force_moment_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class conical_line : line_base
    {
        public vector_3d local_axis_x { get; set; }
        public vector_3d local_axis_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] parameters { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] constants { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public line_type line_type { get; set; }
        public point_3d start_point { get; set; }
    }
    public partial class consideration_of_force_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int[] shapes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
    }
    public partial class constraint_condition
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public perpendicular_contact_type perpendicular_type { get; set; }
    }
    public partial class contacts_deactivation
    {
        public contacts_deactivationNodal_constraints nodal_constraints { get; set; }
        [System.Xml.Serialization.XmlArrayItem("nodal_release")]
        public nodal_release_deactivation[] nodal_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line_release")]
        public line_release_deactivation[] line_releases { get; set; }
        public contacts_deactivationSurface_contacts surface_contacts { get; set; }
        public contacts_deactivationLine_connections line_connections { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface_releases { get; set; }
    }
    public partial class contacts_deactivationLine_connections
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class contacts_deactivationNodal_constraints
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class contacts_deactivationSurface_contacts
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class control_point_nurbs
    {
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double weight { get; set; }
    }
    public partial class conversion_mass_to_loads
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool acceleration_xSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool acceleration_ySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool acceleration_zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double acceleration_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double acceleration_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double acceleration_z { get; set; }
    }
    public partial class coordinate_origin
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class crack : discontinuity_base
    {
        [System.Xml.Serialization.XmlArrayItem("line")]
        public line_base[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public surface_discontinuity[] surfaces { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public node_base[] nodes { get; set; }
    }
    public partial class curve_creep : viscoelastic_properties_creep_or_properities
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool number_chain_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint number_chain_elements { get; set; }
        public diagram_xy curve_creep1 { get; set; }
    }
    public partial class curve_creep_dll : viscoelastic_properties_creep_or_properities
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool number_chain_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint number_chain_elements { get; set; }
    }
    public partial class curve_relaxation : viscoelastic_properties_relaxation_or_properities
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool number_chain_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint number_chain_elements { get; set; }
        public diagram_xy curve_relaxation1 { get; set; }
    }
    public partial class curve_relaxation_dll_formula : viscoelastic_properties_relaxation_or_properities
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool number_chain_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint number_chain_elements { get; set; }
    }
    public partial class curve_relaxation_dll_table : viscoelastic_properties_relaxation_or_properities
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool number_chain_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint number_chain_elements { get; set; }
    }
    public partial class cut_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public cut_line_types cut_type { get; set; }
        [System.Xml.Serialization.XmlElement("definition_plane")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class cutting_patterns_group_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool analysisSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlElement("cutting_pattern")]
        public cutting_pattern_I[] cutting_pattern { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string guid { get; set; }
    }
    public partial class damping_base
    {
    }
    public partial class damping_ratio : damping_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class damping_ratio_table : damping_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] modes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] ratios { get; set; }
    }
    public partial class damping_rayleigh : damping_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool alphaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alpha { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool betaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta { get; set; }
    }
    public partial class deactivate_nonlinearities
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool material_nonlinearity_modelsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] material_nonlinearity_models_for_materials { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool temperature_dependenciesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool temperature_dependencies { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool line_hingesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool line_hinges { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool line_releasesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool line_releases { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_typesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_types { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hingesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinges { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_nonlinearitiesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_nonlinearities { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool contactsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool contacts { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nodal_releasesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool nodal_releases { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nodal_supportsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool nodal_supports { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool line_supportsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool line_supports { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool surface_supportsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool surface_supports { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_subsoilsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_subsoils { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool surface_subsoilsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool surface_subsoils { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool surface_nonlinearity_typesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool surface_nonlinearity_types { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlArrayItem("nodal_support")]
        public nodal_support_deactivate[] nodal_supports { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line_support")]
        public line_support_deactivate[] line_supports { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_support")]
        public surface_support_deactivate[] surface_supports { get; set; }
        public deactivation_typeSurface_section_layers surface_section_layers { get; set; }
        public deactivation_typeSurface_section_partial surface_section_partial { get; set; }
        public deactivation_typeMember_section_physical_properties member_section_physical_properties { get; set; }
        public deactivate_nonlinearities nonlinearities { get; set; }
        [System.Xml.Serialization.XmlArrayItem("load")]
        public deactivation_typeLoads[] loads { get; set; }
    }
    public partial class deactivation_typeLoads
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodal_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] member_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] line_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] free_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solid_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_lc { get; set; }
    }
    public partial class deactivation_typeMember_section_physical_properties
    {
        [System.Xml.Serialization.XmlElement("section")]
        public deactivation_typeMember_section_physical_propertiesSection[] section { get; set; }
        [System.Xml.Serialization.XmlElement("member")]
        public deactivation_typeMember_section_physical_propertiesMember[] member { get; set; }
    }
    public partial class deactivation_typeMember_section_physical_propertiesMember
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class deactivation_typeMember_section_physical_propertiesSection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class deactivation_typeMembers
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeNodes
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSolids
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSubsoil_on_members
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSubsoil_on_surfaces
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class deactivation_typeSurface_section_layers
    {
        [System.Xml.Serialization.XmlElement("section")]
        public deactivation_typeSurface_section_layersSection[] section { get; set; }
        [System.Xml.Serialization.XmlElement("surface")]
        public deactivation_typeSurface_section_layersSurface[] surface { get; set; }
    }
    public partial class deactivation_typeSurface_section_layersSection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] layers { get; set; }
    }
    public partial class deactivation_typeSurface_section_layersSurface
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] layers { get; set; }
    }
    public partial class deactivation_typeSurface_section_partial
    {
        [System.Xml.Serialization.XmlElement("surface")]
        public deactivation_typeSurface_section_partialSurface[] surface { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool without_reference_plane_shiftSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool without_reference_plane_shift { get; set; }
    }
    public partial class deactivation_typeSurface_section_partialSurface
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool topSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool bottomSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double top { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bottom { get; set; }
    }
    public partial class deactivation_typeSurfaces
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class defined : number_of_eigenvalues_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint count { get; set; }
    }
    public enum diagram_interpolation_type
    {
        LINEAR,
        LOGARITHMIC
    }
    public enum diagram_modification
    {
        [System.Xml.Serialization.XmlEnum("1st_segment")]
        _1st_segment,
        WHOLE
    }
    public partial class diagram_xy : diagram_xy_base
    {
        [System.Xml.Serialization.XmlElement("node")]
        public diagram_xyNode[] node { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram_startSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public extrapolation_type diagram_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public extrapolation_type diagram_end { get; set; }
    }
    public partial class diagram_xyNode
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
    }
    public partial class diagram_xy_base
    {
    }
    public partial class diagram_xy_function : diagram_xy_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool time_limitSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double time_limit { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram_startSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public extrapolation_type diagram_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public extrapolation_type diagram_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string definition { get; set; }
    }
    public partial class diagram_xy_ref : diagram_xy_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
    }
    public partial class diaphragm_constraint : nodal_constraint_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public constraint_plane constraint_plane { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class direct_material_parameters_reduction : safety_factor_calculation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool lambdaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double lambda { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool delta_lambdaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double delta_lambda { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool delta_lambda_minSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double delta_lambda_min { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool maximum_number_stepsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint maximum_number_steps { get; set; }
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
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class direction_local : direction_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class discontinuity_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] in_solids { get; set; }
    }
    public enum distance_projection_type
    {
        ELEMENT,
        PROJECTION
    }
    public enum distance_type
    {
        [System.Xml.Serialization.XmlEnum("%")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double original { get; set; }
    }
    public partial class duplicate_node : node_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double original { get; set; }
    }
    public partial class eccentricity_3d
    {
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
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
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_coefficient { get; set; }
    }
    public partial class elastic_friction_with_limit : contact_solid_types_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double limit_stress { get; set; }
    }
    public partial class elastic_solid_behavior : contact_solid_types_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness { get; set; }
    }
    public partial class entity_selection_all : entity_selection_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool membersSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool surfacesSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool solidsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool solids { get; set; }
    }
    public partial class entity_selection_base
    {
    }
    public partial class entity_selection_list : entity_selection_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class equal_condition_constraint : nodal_constraint_base
    {
        [System.Xml.Serialization.XmlElement("constraint_condition")]
        public constraint_condition[] constraint_condition { get; set; }
    }
    public partial class equivalent_lateral_forces_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint modal_irs_ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint response_spectrum_diagram { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] spatial_coeffs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double scale_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool period_maxSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double period_max { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public seismic_force_type seismic_force { get; set; }
    }
    public partial class equivalent_lateral_forces_distribution_of_accelerations_from_mode_shape : equivalent_lateral_forces_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint mode_shape { get; set; }
    }
    public partial class equivalent_lateral_forces_distribution_of_accelerations_linear : equivalent_lateral_forces_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double overturning_reference_level_Z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool period_inputSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double period_input { get; set; }
    }
    public partial class equivalent_lateral_forces_distribution_of_accelerations_polynomial : equivalent_lateral_forces_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool period_inputSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double period_input { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mode_shapeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint mode_shape { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double overturning_reference_level_Z { get; set; }
    }
    public partial class explicit_nonlinear : time_analysis_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rayleigh_damping_alphaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rayleigh_damping_alpha { get; set; }
        public explicit_nonlinearRayleigh_damping rayleigh_damping { get; set; }
        public explicit_nonlinearTime time { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_lumpingSpecified { get; set; }
        public reactivation_of_failing_members_base reactivation_of_failing_members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double timestep_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction[] acting_masses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_matrix_definition mass_matrix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_lumping_definition mass_lumping { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_bending_theory_type plate_bending_theory { get; set; }
    }
    public partial class explicit_nonlinearRayleigh_damping
    {
        [System.Xml.Serialization.XmlAttribute]
        public double alpha { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool alphaSpecified { get; set; }
    }
    public partial class explicit_nonlinearTime
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool calculation_time_stepSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double saving_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end_time { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d15 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d16 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d44 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d55 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d56 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d66 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool alfaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ex1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ex1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ey1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ey1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ez1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ez1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ex2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ex2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ey2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ey2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ez2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ez2 { get; set; }
    }
    public partial class finite_element_data_1d_center_section : finite_element_data_block_element_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ex1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ex1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ey1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ey1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ez1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ez1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ex2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ex2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ey2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ey2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ez2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ez2 { get; set; }
    }
    public partial class finite_element_data_2d_center : finite_element_data_block_element_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d16 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d17 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d18 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d27 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d28 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d38 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d44 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d45 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d55 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d66 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d67 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d68 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d77 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d78 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d88 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thickness { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ezSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ez { get; set; }
    }
    public partial class finite_element_data_2d_center_section : finite_element_data_block_element_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double alfa { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ezSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ez { get; set; }
    }
    public partial class finite_element_data_3d_center : finite_element_data_block_element_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d44 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d55 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d66 { get; set; }
    }
    public partial class finite_element_data_3d_center_material : finite_element_data_block_element_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
    }
    public partial class finite_element_data_block
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public finite_element_data_blockElements_1d elements_1d { get; set; }
        public finite_element_data_blockElements_2d elements_2d { get; set; }
        public finite_element_data_blockElements_3d elements_3d { get; set; }
    }
    public partial class finite_element_data_blockElements_1d
    {
        [System.Xml.Serialization.XmlElement("center")]
        public finite_element_data_1d_center[] center { get; set; }
        [System.Xml.Serialization.XmlElement("section")]
        public finite_element_data_1d_center_section[] section { get; set; }
    }
    public partial class finite_element_data_blockElements_2d
    {
        [System.Xml.Serialization.XmlElement("section")]
        public finite_element_data_2d_center_section[] section { get; set; }
        [System.Xml.Serialization.XmlElement("center")]
        public finite_element_data_2d_center[] center { get; set; }
    }
    public partial class finite_element_data_blockElements_3d
    {
        [System.Xml.Serialization.XmlElement("center")]
        public finite_element_data_3d_center[] center { get; set; }
        [System.Xml.Serialization.XmlElement("material")]
        public finite_element_data_3d_center_material[] material { get; set; }
    }
    public partial class finite_element_data_block_element_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] elem { get; set; }
    }
    public partial class footfall_analysis : time_analysis_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool maximal_frequencySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double maximal_frequency { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool vibration_dose_valueSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double vibration_dose_value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double weight_walker { get; set; }
        public damping_base damping { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public footfall_analysis_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public footfall_combination_method combination_method { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public footfall_excitation_method excitation_method { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public footfall_diagramsHarmonic_loads harmonic_loads { get; set; }
        public footfall_diagramsResponse_reduction response_reduction { get; set; }
        public footfall_diagramsWeighting_factors_xy weighting_factors_xy { get; set; }
        public footfall_diagramsWeighting_factors_z weighting_factors_z { get; set; }
    }
    public partial class footfall_diagramsHarmonic_loads
    {
        [System.Xml.Serialization.XmlElement("harmonic_load")]
        public footfall_diagramsHarmonic_loadsHarmonic_load[] harmonic_load { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool t_aSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double t_a { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public response_spectrum_diagram_type type { get; set; }
    }
    public partial class footfall_diagramsHarmonic_loadsHarmonic_load
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double amplitude { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phase_shift { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool weighting_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double weighting_factor { get; set; }
    }
    public partial class footfall_diagramsResponse_reduction : diagram_xy_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool interpolationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public diagram_interpolation_type interpolation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public response_spectrum_diagram_type type { get; set; }
    }
    public partial class footfall_diagramsWeighting_factors_xy : diagram_xy_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool interpolationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public diagram_interpolation_type interpolation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public response_spectrum_diagram_type type { get; set; }
    }
    public partial class footfall_diagramsWeighting_factors_z : diagram_xy_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool interpolationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public diagram_interpolation_type interpolation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local_force_moment")]
        public concentrated_local_force_moment_type[] concentrated_local_force_moment { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_force_moment")]
        public concentrated_force_moment_type[] concentrated_force_moment { get; set; }
        [System.Xml.Serialization.XmlElement("line_force_local_uniform")]
        public line_local_force_uniform_type[] line_force_local_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("line_force_local_variable")]
        public free_loadLine_force_local_variable[] line_force_local_variable { get; set; }
        [System.Xml.Serialization.XmlElement("line_force_uniform")]
        public line_force_uniform_type[] line_force_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("line_force_variable")]
        public line_force_variable_type[] line_force_variable { get; set; }
        [System.Xml.Serialization.XmlElement("rectangular_force_local_uniform")]
        public polygon_local_force_uniform_type[] rectangular_force_local_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("rectangular_force_local_linear")]
        public polygon_local_force_linear_in_type[] rectangular_force_local_linear { get; set; }
        [System.Xml.Serialization.XmlElement("rectangular_force_local_variable")]
        public rectangular_local_force_variable_type[] rectangular_force_local_variable { get; set; }
        [System.Xml.Serialization.XmlElement("rectangular_force_uniform")]
        public polygon_force_uniform_type[] rectangular_force_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("rectangular_force_linear")]
        public polygon_force_linear_in_type[] rectangular_force_linear { get; set; }
        [System.Xml.Serialization.XmlElement("rectangular_force_variable")]
        public rectangular_force_variable_type[] rectangular_force_variable { get; set; }
        [System.Xml.Serialization.XmlElement("circular_force_local_uniform")]
        public circular_local_force_uniform_type[] circular_force_local_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("circular_force_local_linear")]
        public circular_local_force_linear_type[] circular_force_local_linear { get; set; }
        [System.Xml.Serialization.XmlElement("circular_force_uniform")]
        public circular_force_uniform_type[] circular_force_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("circular_force_linear")]
        public circular_force_linear_type[] circular_force_linear { get; set; }
        [System.Xml.Serialization.XmlArrayItem("polygon_force_local_linear_3node")]
        public polygon_local_force_linear_3nodes_type[] polygon_force_local_linear_3nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("polygon_force_linear_3node")]
        public polygon_force_linear_3nodes_type[] polygon_force_linear_3nodes { get; set; }
        [System.Xml.Serialization.XmlElement("polygon_force_uniform")]
        public polygon_force_uniform_type[] polygon_force_uniform { get; set; }
        [System.Xml.Serialization.XmlElement("polygon_force_local_linear_in")]
        public polygon_local_force_linear_in_type[] polygon_force_local_linear_in { get; set; }
        [System.Xml.Serialization.XmlElement("polygon_force_linear_in")]
        public polygon_force_linear_in_type[] polygon_force_linear_in { get; set; }
        [System.Xml.Serialization.XmlElement("line_force_local_linear")]
        public line_local_force_linear_type[] line_force_local_linear { get; set; }
        [System.Xml.Serialization.XmlElement("line_force_linear")]
        public line_force_linear_type[] line_force_linear { get; set; }
        [System.Xml.Serialization.XmlElement("polygon_force_local_uniform")]
        public polygon_local_force_uniform_type[] polygon_force_local_uniform { get; set; }
    }
    public partial class free_loadLine_force_local_variable
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public enum free_load_projection
    {
        DEFINABLE,
        GLOBAL
    }
    public partial class frequency_response : harmonic_analysis_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] frequencies { get; set; }
    }
    public partial class full_force_transmission : contact_solid_types_base
    {
    }
    public partial class full_harmonic_analysis : time_analysis_base
    {
        public harmonic_analysis_type_base type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_lumpingSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction[] acting_masses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_matrix_definition mass_matrix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_lumping_definition mass_lumping { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
    public partial class geotechnical_analysis_settings_subsoil_model : geotechnical_analysis_settings_base
    {
        public geotechnical_analysis_settings_subsoil_modelStart_parameters start_parameters { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool precision_test_valueSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double precision_test_value { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool max_contact_stressSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double max_contact_stress { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool generate_edge_lines_springsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool generate_edge_lines_springs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool generate_edge_nodes_springsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool generate_edge_nodes_springs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int maximum_number_iteration { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] massive { get; set; }
    }
    public partial class geotechnical_analysis_settings_subsoil_modelStart_parameters
    {
        [System.Xml.Serialization.XmlAttribute]
        public double c1_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c1_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c1_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c2_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double c2_y { get; set; }
    }
    public partial class geotechnical_region
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] samples { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool bottom_layer_rigid { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deformation_depthSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double deformation_depth { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] result_nodes { get; set; }
    }
    public partial class geotechnical_soil_layer
    {
        [System.Xml.Serialization.XmlAttribute]
        public double thickness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
    }
    public partial class geotechnical_soil_sample
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double terrain_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double water_z { get; set; }
        [System.Xml.Serialization.XmlArrayItem("layer")]
        public geotechnical_soil_layer[] layers { get; set; }
    }
    public partial class geotechnical_solids : solver_inputStructureGeotechnical_model
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool generate_as_one_solid { get; set; }
        public solid_geotechnic_map_mesh map_mesh { get; set; }
        public underground_water underground_water { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] support_surfaces { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deformation_depthSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double deformation_depth { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool rigid_bottom_layers { get; set; }
    }
    public partial class geotechnical_surfaces : solver_inputStructureGeotechnical_model
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] support_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] support_nodes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deformation_depthSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double deformation_depth { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool rigid_bottom_layers { get; set; }
        [System.Xml.Serialization.XmlArrayItem("soil_sample")]
        public geotechnical_soil_sample[] soil_samples { get; set; }
        [System.Xml.Serialization.XmlArrayItem("geological_region")]
        public geotechnical_region[] geological_regions { get; set; }
    }
    public partial class global_contact_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool positive_direction { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool gapSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gap { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool penalty_stiffnessSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double penalty_stiffness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public contact_entity slave_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public contact_entity master_type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool master_macro_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public contact_entity master_macro_type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool slave_macro_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public contact_entity slave_macro_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] master_macros { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] slave_macros { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] master_elements { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] slave_elements { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public general_contact_method method { get; set; }
    }
    public partial class hanging_nodes_2d
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] master_surfaces { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool slave_surfacesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint slave_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] slave_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlElement("imperfection_case_assignement")]
        public imperfection_case_sumImperfection_case_assignement[] imperfection_case_assignement { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class imperfection_case_sumImperfection_case_assignement
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double factor { get; set; }
    }
    public partial class imperfection_eigenmode : imperfection_case_base
    {
        public reference_location_type reference_location { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint mode { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double imperfection_magnitude { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool imperfection_magnitude_directionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public imperfection_method method { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double height_floor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double maximum_radius { get; set; }
        public point_3d node_coordinate { get; set; }
    }
    public partial class improved_reduced_systems : reduction_for_modal_analysis_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double global_height_floor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double global_maximum_radius { get; set; }
        [System.Xml.Serialization.XmlElement("improved_reduced_system")]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool approx_region_minSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint approx_region_min { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool approx_region_radiusSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double approx_region_radius { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool weight_function_modificationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool weight_function_modification { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_in_projectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool distance_in_projection { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool modify_solid_stiffness_insideSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool modify_solid_stiffness_inside { get; set; }
    }
    public partial class independent_mesh_spherical_region_selection
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool approx_region_minSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint approx_region_min { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool approx_region_radiusSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double approx_region_radius { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool weight_function_modificationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool weight_function_modification { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_in_projectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool distance_in_projection { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool modify_solid_stiffness_insideSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool modify_solid_stiffness_inside { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] selection { get; set; }
    }
    public partial class independent_mesh_technology_base
    {
    }
    public partial class independent_mesh_weights : independent_mesh_technology_base
    {
        [System.Xml.Serialization.XmlArrayItem("spherical_region_for_solid")]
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
        [System.Xml.Serialization.XmlElement("analysis")]
        public initial_state_baseAnalysis[] analysis { get; set; }
    }
    public partial class initial_state_baseAnalysis
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool multiplierSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double multiplier { get; set; }
    }
    public partial class initial_strain_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eps_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_z { get; set; }
    }
    public partial class initial_strain_individual_objects
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double factor { get; set; }
    }
    public partial class initial_sway_via_table : imperfection_case_base
    {
        [System.Xml.Serialization.XmlElement("level_imperfection")]
        public initial_sway_via_tableLevel_imperfection[] level_imperfection { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public imperfection_method method { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction level_direction { get; set; }
    }
    public partial class initial_sway_via_tableLevel_imperfection
    {
        [System.Xml.Serialization.XmlAttribute]
        public double level { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_z { get; set; }
    }
    public enum instability_criterion
    {
        DEFORMATION_RATE
    }
    public partial class integrate_line_continue : integrate_line_to_line_ends_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double entity { get; set; }
    }
    public partial class integrate_line_node : integrate_line_to_line_ends_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint node { get; set; }
    }
    public partial class integrate_line_perpendicular : integrate_line_to_line_ends_base
    {
    }
    public partial class integrate_line_position : integrate_line_to_line_ends_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double accuracy_penetration { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class k_contact
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlElement("master")]
        public k_contactMaster[] master { get; set; }
        [System.Xml.Serialization.XmlElement("slave")]
        public k_contactSlave[] slave { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class k_contactMaster
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint dimension { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double material_density_per_dimension { get; set; }
    }
    public partial class k_contactSlave
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint dimension { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double material_density_per_dimension { get; set; }
    }
    public partial class limit_base
    {
    }
    public partial class limit_nodal_deformation : limit_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public limit_value_direction direction { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nodeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class limit_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlArrayItem("entity")]
        public entity_selection_base[] entities { get; set; }
    }
    public partial class limit_strains : limit_base
    {
        [System.Xml.Serialization.XmlElement("limit")]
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
        [System.Xml.Serialization.XmlAttribute]
        public double x_rotation { get; set; }
        public vector_3d start_vector { get; set; }
        public vector_3d end_vector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class line_base
    {
        [System.Xml.Serialization.XmlElement("node", typeof(uint))]
        [System.Xml.Serialization.XmlElement("point", typeof(point_3d))]
        public object[] Items { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool persistentSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool persistent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes_on_line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines_independent { get; set; }
        public rotation_angle rotation_angle { get; set; }
        public rotation_help_node rotation_help_node { get; set; }
    }
    public partial class line_connection_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ignore_distanceSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool ignore_distance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint master_line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint slave_line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] master_line_part { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] slave_line_part { get; set; }
        public line_connection_rotation_base rotation { get; set; }
        public line_connections_location_base location { get; set; }
    }
    public partial class line_connection_elastic : line_connection_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool release_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint release_type { get; set; }
    }
    public partial class line_connection_modification_factor
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] ids { get; set; }
    }
    public partial class line_connection_rigid : line_connection_base
    {
    }
    public partial class line_connection_rotation_angle : line_connection_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double angle { get; set; }
    }
    public partial class line_connection_rotation_base
    {
    }
    public partial class line_connection_rotation_help_node : line_connection_rotation_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class line_connection_rotation_z_by_surface : line_connection_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint surface { get; set; }
    }
    public partial class line_connection_weld : line_connection_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double height { get; set; }
        public line_connection_weld_material_base material { get; set; }
    }
    public partial class line_connection_weld_material_base
    {
    }
    public partial class line_connection_weld_plasticity_norm_i : line_connection_weld_material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double E { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double fy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double Ep { get; set; }
    }
    public partial class line_connection_weld_plasticity_norm_ii : line_connection_weld_material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double E { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double fy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double Ep { get; set; }
    }
    public partial class line_connections_location_base
    {
    }
    public partial class line_connections_location_local : line_connections_location_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class line_connections_location_relative : line_connections_location_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_deformationX
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_deformationY
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_deformationZ
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_fluid_base
    {
    }
    public partial class line_fluid_flux : line_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double flux_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double flux_end { get; set; }
    }
    public partial class line_fluid_pressure : line_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double pressure_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double pressure_end { get; set; }
    }
    public partial class line_fluid_transfer : line_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double pressure_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double pressure_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phi_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phi_end { get; set; }
    }
    public partial class line_force_linear_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class line_force_moment : line_load_base
    {
        public line_force_momentEccentricity_start eccentricity_start { get; set; }
        public line_force_momentEccentricity_end eccentricity_end { get; set; }
        public line_force_momentEccentricity eccentricity { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_force")]
        public member_load_uniform_force[] uniform_force { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_force")]
        public member_load_uniform_local_force[] uniform_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_force")]
        public member_load_concentrated_force[] concentrated_force { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local_force")]
        public member_load_concentrated_local_force[] concentrated_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("variable_force")]
        public member_load_variable_force[] variable_force { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local_force")]
        public member_load_variable_local_force[] variable_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_moment")]
        public member_load_uniform_moment[] uniform_moment { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_moment")]
        public member_load_uniform_local_moment[] uniform_local_moment { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_moment")]
        public member_load_concentrated_moment[] concentrated_moment { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local_moment")]
        public member_load_concentrated_local_moment[] concentrated_local_moment { get; set; }
        [System.Xml.Serialization.XmlElement("variable_moment")]
        public member_load_variable_moment[] variable_moment { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local_moment")]
        public member_load_variable_local_moment[] variable_local_moment { get; set; }
    }
    public partial class line_force_momentEccentricity
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool systemSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public system_type system { get; set; }
        public line_force_momentEccentricityStart start { get; set; }
        public line_force_momentEccentricityEnd end { get; set; }
    }
    public partial class line_force_momentEccentricityEnd
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class line_force_momentEccentricityStart
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class line_force_momentEccentricity_end
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class line_force_momentEccentricity_start
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class line_force_uniform_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class line_force_variable_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        public projection_plane_base plane { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class line_heat_base
    {
    }
    public partial class line_heat_flux : line_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double flux_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double flux_end { get; set; }
    }
    public partial class line_heat_temperature : line_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double temperature_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature_end { get; set; }
    }
    public partial class line_heat_transfer : line_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double temperature_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa_end { get; set; }
    }
    public partial class line_hinge_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint release_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
    }
    public partial class line_hinge_deactivation
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint surface { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public contact_deactivation_type deactivation_type { get; set; }
    }
    public partial class line_hinge_force_moment_diagram : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public direction dependent_on_force { get; set; }
        public diagram_xy_base diagram_force_positive_moment { get; set; }
        public diagram_xy_base diagram_force_negative_moment { get; set; }
    }
    public partial class line_hinge_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint surface { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_lines { get; set; }
    }
    public partial class line_hinge_modification_factor : line_hinge_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
    }
    public partial class line_load_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
    }
    public partial class line_local_force_linear_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class line_local_force_uniform_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class line_mass : line_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_mass")]
        public member_load_uniform_local_mass[] uniform_mass { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_mass")]
        public member_load_concentrated_local_mass[] concentrated_mass { get; set; }
        [System.Xml.Serialization.XmlElement("variable_mass")]
        public member_load_variable_local_mass[] variable_mass { get; set; }
    }
    public partial class line_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint layers_count { get; set; }
    }
    public partial class line_mesh_refinement_gradually : line_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint number_of_rows { get; set; }
    }
    public partial class line_mesh_refinement_number_of_finite_elements : line_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint number_of_finite_elements { get; set; }
    }
    public partial class line_mesh_refinement_target_finite_element_length : line_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double length { get; set; }
    }
    public partial class line_multiphysics : line_load_base
    {
        public line_heat_base heat_conduction { get; set; }
        public line_fluid_base fluid_flow { get; set; }
    }
    public partial class line_reactivation_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_item { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public support_reactivation_position_type reference_geometry { get; set; }
        public line_reactivation_typeAdd_shift_x add_shift_x { get; set; }
        public line_reactivation_typeAdd_shift_y add_shift_y { get; set; }
        public line_reactivation_typeAdd_shift_z add_shift_z { get; set; }
    }
    public partial class line_reactivation_typeAdd_shift_x
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_reactivation_typeAdd_shift_y
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_reactivation_typeAdd_shift_z
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
    }
    public partial class line_release : releases_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint release_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double original { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool releasedSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double released { get; set; }
        public rotation_angle rotation_angle { get; set; }
        public rotation_help_node rotation_help_node { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_z_axis_perpendicular_to_surfaceSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public release_location_of_object_release control_object { get; set; }
        public rotation_base additional_rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint rotation_z_axis_perpendicular_to_surface { get; set; }
    }
    public partial class line_release_deactivation
    {
        [System.Xml.Serialization.XmlArrayItem("type")]
        public references_type_deactivation[] types { get; set; }
        [System.Xml.Serialization.XmlArrayItem("id")]
        public references_type_deactivation[] ids { get; set; }
        [System.Xml.Serialization.XmlElement("surface_hinge")]
        public line_hinge_deactivation[] surface_hinge { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
    }
    public partial class line_release_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] ids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] types { get; set; }
        [System.Xml.Serialization.XmlElement("line_hinge")]
        public line_release_modification_baseLine_hinge[] line_hinge { get; set; }
    }
    public partial class line_release_modification_baseLine_hinge
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint surface { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_lines { get; set; }
    }
    public partial class line_release_modification_factor : line_release_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
    }
    public partial class line_release_type
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
    }
    public partial class line_support_local : line_support_base
    {
        public rotation_angle_around_axis rotation_angle { get; set; }
    }
    public partial class line_support_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_lines { get; set; }
    }
    public partial class line_support_modification_factor : line_support_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool consider_favourable_effect_due_to_tensionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool consider_favourable_effect_due_to_tension { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool division_for_straight_membersSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eigenvectors_beyond_critical_load_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eigenvectors_beyond_critical_load_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_torsion_rotations_if_greater_thenSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool minimum_initial_strain_for_cable_membraneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double minimum_initial_strain_for_cable_membrane { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool no_loading_for_instability_checkSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool no_loading_for_instability_check { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint number_of_eigenvalues { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public eigenvalue_method_type method { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public stress_matrix_type stress_matrix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_bending_theory_type plate_bending_theory { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool division_for_straight_members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double member_torsion_rotations_if_greater_then { get; set; }
    }
    public partial class linear_type
    {
    }
    public partial class load_case
    {
        [System.Xml.Serialization.XmlElement("own_load")]
        public own_load_base[] own_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public load_caseInherited_loads inherited_loads { get; set; }
        [System.Xml.Serialization.XmlElement("nodal_load")]
        public nodal_load_base[] nodal_load { get; set; }
        [System.Xml.Serialization.XmlElement("member_load")]
        public member_load_base_all[] member_load { get; set; }
        [System.Xml.Serialization.XmlElement("line_load")]
        public line_load_base[] line_load { get; set; }
        [System.Xml.Serialization.XmlElement("surface_load")]
        public surface_load_base_all[] surface_load { get; set; }
        [System.Xml.Serialization.XmlElement("solid_load")]
        public solid_load_base_all[] solid_load { get; set; }
        [System.Xml.Serialization.XmlElement("free_load")]
        public free_load[] free_load { get; set; }
    }
    public partial class load_caseInherited_loads
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint from_analysis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double multiplier { get; set; }
    }
    public partial class load_case_ref_in_analysis
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool multiplierSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double multiplier { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class load_case_ref_in_time_analysis : load_case_ref_in_analysis
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram1Specified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool time_slipSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double time_slip { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint diagram1 { get; set; }
    }
    public partial class load_combination
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_time_analysis[] load_case { get; set; }
    }
    public partial class load_combination_ref_in_analysis
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlElement("criterion")]
        public local_imperfections_onlyCriterion[] criterion { get; set; }
        [System.Xml.Serialization.XmlElement("member_imperfection_general")]
        public local_imperfections_onlyMember_imperfection_general[] member_imperfection_general { get; set; }
        [System.Xml.Serialization.XmlElement("member_imperfection")]
        public member_load_ff_base[] member_imperfection { get; set; }
    }
    public partial class local_imperfections_onlyCriterion
    {
        [System.Xml.Serialization.XmlAttribute]
        public double mean_compression { get; set; }
        [System.Xml.Serialization.XmlElement("member_imperfection")]
        public member_imperfection_type_base[] member_imperfection { get; set; }
    }
    public partial class local_imperfections_onlyMember_imperfection_general
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool mean_compressionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double mean_compression { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mean_compression_from_analysisSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint mean_compression_from_analysis { get; set; }
        [System.Xml.Serialization.XmlElement("member_imperfection")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_linearity_type linearity_type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool linearity_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool only_linear_elastic { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool only_linear_elasticSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool xfem_discontinuity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool xfem_discontinuitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double density { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool densitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double heat_capacity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool heat_capacitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moisture_capacity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moisture_capacitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double diffusion_coefficient { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diffusion_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] thermal_conductivity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public diagram_xy diagram { get; set; }
    }
    public partial class material_initial_strain_base_member : material_initial_strain_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double eps_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_z { get; set; }
    }
    public partial class material_initial_strain_base_solid : material_initial_strain_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double eps_v { get; set; }
    }
    public partial class material_initial_strain_base_surface : material_initial_strain_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double eps_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eps_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_z { get; set; }
    }
    public partial class material_isotropic_anisotropic_damage_concrete : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reference_element_size { get; set; }
        public tension_stiffening_base tension_stiffening { get; set; }
    }
    public partial class material_isotropic_base : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient { get; set; }
    }
    public partial class material_isotropic_damage_faria : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reference_element_size { get; set; }
        public tension_stiffening_base tension_stiffening { get; set; }
    }
    public partial class material_isotropic_damage_mazars : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reference_element_size { get; set; }
        public tension_stiffening_base tension_stiffening { get; set; }
    }
    public partial class material_isotropic_linear_elastic : material_isotropic_base
    {
    }
    public partial class material_isotropic_linear_elastic_stiffness_matrix : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_drucker_prager : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_geotechnics_soil : material_isotropic_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_oedometric_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double pressure_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double m_power { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_modus_initial_referenceSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_strainthresholdSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modus_initial_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_strainthreshold { get; set; }
    }
    public partial class material_isotropic_nonlinear_elastic_masonry_surface : material_isotropic_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_cam_clay : material_isotropic_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double unit_void_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool reference_pressureSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reference_pressure { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool temperatureSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double lambda { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double csl_inclination { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ocr { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool saturated_specific_weightSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drainage_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structural_strength_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double pop { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_drainage_type drainage_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double saturated_specific_weight { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_hoek_brown : material_isotropic_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public material_stiffness_matrix_type material_stiffness_matrix { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_intact_rock { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double strength_m_b_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double strength_s_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double strength_a_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_m_b_g_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_s_g_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_a_g_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structural_strength_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_jointed_rock : material_isotropic_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool temperatureSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structural_strength_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_tangent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_tangent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int num_planes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta_1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool alfa_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool beta_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool alfa_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa_3 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool beta_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta_3 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool cohesion_1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion_1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool friction_angle_1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_angle_1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool dilatancy_angle_1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_angle_1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool tension_cut_off_1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_strength_1Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tension_cut_off_strength_1 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool cohesion_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool friction_angle_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_angle_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool dilatancy_angle_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_angle_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool tension_cut_off_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_strength_2Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tension_cut_off_strength_2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool cohesion_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion_3 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool friction_angle_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_angle_3 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool dilatancy_angle_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_angle_3 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool tension_cut_off_3 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_strength_3Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tension_cut_off_strength_3 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_mass_yield_criteria mass_yield_criteria { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_planes_yield_criteria planes_yield_criteria { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_modified_hardening_soil : material_isotropic_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool tension_cut_off_enabled { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool tension_cut_off_strengthSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tension_cut_off_strength { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_oedometric_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double pressure_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double m_power { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool a_matSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool e_50_referenceSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double a_mat { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_50_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_unloading_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_unloading { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool preoverburden_pressureSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool overconsolidation_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double preoverburden_pressure { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double overconsolidation_ratio { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_modulus_initial_referenceSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_strain_thresholdSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_initial_reference { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_strain_threshold { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan : material_isotropic_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structural_strength_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double friction_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dilatancy_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_geotechnics_mohr_coulomb_classic : material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan
    {
    }
    public partial class material_isotropic_plastic_member : material_isotropic_base
    {
        public tension_stiffening_base tension_stiffening { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool damage { get; set; }
        public diagram_xy_base diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool damageSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_drucker_prager : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_mises : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_mohr_coulomb : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_membrane_tresca : material_isotropic_base
    {
        public diagram_xy_base diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_mises : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_mohr_coulomb : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_plastic_tresca : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior nonlinear_behavior { get; set; }
    }
    public partial class material_isotropic_reinforcement : material_isotropic_base
    {
        public diagram_xy diagram_stress_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_behaviorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool e_modulus_oneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_modulus_one { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eta { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double creep_coefficient { get; set; }
    }
    public partial class material_modification_factor : material_modification_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double factor_for_E_and_G { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram_compressionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public diagram_modification diagram_compression { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diagram_tensionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public diagram_modification diagram_tension { get; set; }
    }
    public partial class material_modification_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tensile_fracture_energy_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tensile_fracture_energy_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tensile_fracture_energy_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_fracture_energy_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_fracture_energy_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_fracture_energy_xy { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_layer : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_yx { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_solid_stiffness_matrix : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d44 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d55 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d66 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_z { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_stiffness_matrix_layer : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_surface_stiffness_matrix : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
    }
    public partial class material_orthotropic_linear_elastic_timber : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_wall_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_wall_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_yx { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_wall_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_wall_yx { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
    }
    public partial class material_orthotropic_membrane_nonlinear_elastic_surface : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double RVE_length_height_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public weave_pattern_type weave_pattern { get; set; }
    }
    public partial class material_orthotropic_plastic_rankine_hill_surface : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        public rankine_hill_parameters_base parameters { get; set; }
    }
    public partial class material_orthotropic_plastic_tsai_wu_solid : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_xy { get; set; }
    }
    public partial class material_orthotropic_plastic_tsai_wu_surface : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_shear_strength_xy { get; set; }
    }
    public partial class material_orthotropic_plastic_weld_surface : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_yz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double hardening_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double yield_strength_equivalent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double yield_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double parameter_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double parameter_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double parameter_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double parameter_x_xz { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool use_dllSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double use_dll { get; set; }
    }
    public partial class material_relaxation_formula : material_relaxation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double ro1000 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool kpSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kp { get; set; }
    }
    public partial class material_relaxation_table : material_relaxation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double fp { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double fpk { get; set; }
        public diagram_xy relaxation_loss_diagram { get; set; }
        public diagram_xy relative_decrease_of_stress_diagram { get; set; }
    }
    public partial class material_soilin : material_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structural_strength_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool saturated_specific_weightSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double saturated_specific_weight { get; set; }
    }
    public enum material_stiffness_matrix_type
    {
        TANGENT,
        ELASTIC
    }
    public partial class material_thermal : material_base
    {
        [System.Xml.Serialization.XmlElement("material")]
        public thermal_material_reference[] material { get; set; }
    }
    public partial class material_type_swap_modification : material_modification_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool e_modulus_oneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_modulus_one { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eta { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_modulus_viscosity { get; set; }
    }
    public partial class material_woven_membrane_microstructure : material_base
    {
        public material_woven_membrane_microstructureFibers fibers { get; set; }
        public material_woven_membrane_microstructureLinks links { get; set; }
        public material_woven_membrane_microstructureSupports supports { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double length_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double length_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double height_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double height_2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cover_elasticity_modulus { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cover_poisson_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cover_thickness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double elasticity_modulus_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_modulus_xy { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thermal_expansion_coefficient_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public weave_pattern_type weave_pattern { get; set; }
    }
    public partial class material_woven_membrane_microstructureFibers
    {
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior part_nonlinearity { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class material_woven_membrane_microstructureLinks
    {
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior part_nonlinearity { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class material_woven_membrane_microstructureSupports
    {
        [System.Xml.Serialization.XmlAttribute]
        public material_nonlinear_behavior part_nonlinearity { get; set; }
        public diagram_xy_base diagram { get; set; }
    }
    public partial class member_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint line { get; set; }
        public member_baseAge age { get; set; }
        public rotation_angle rotation_angle { get; set; }
        public rotation_help_node rotation_help_node { get; set; }
        public line_axes_direction_vectors axis_vectors { get; set; }
        public vector_3d axis_z_direction { get; set; }
    }
    public partial class member_baseAge
    {
        [System.Xml.Serialization.XmlAttribute]
        public double t { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ts { get; set; }
    }
    public partial class member_eccentricities_base
    {
        [System.Xml.Serialization.XmlElement("part")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class member_eccentricity_global : member_eccentricity_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity { get; set; }
    }
    public partial class member_eccentricity_local : member_eccentricity_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity { get; set; }
    }
    public partial class member_force_moment : member_load_base
    {
        public member_force_momentEccentricity_start eccentricity_start { get; set; }
        public member_force_momentEccentricity_end eccentricity_end { get; set; }
        public member_force_momentEccentricity eccentricity { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_force")]
        public member_load_uniform_force[] uniform_force { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_force")]
        public member_load_uniform_local_force[] uniform_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local_force")]
        public member_load_concentrated_local_force[] concentrated_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_moment")]
        public member_load_uniform_moment[] uniform_moment { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_moment")]
        public member_load_uniform_local_moment[] uniform_local_moment { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_moment")]
        public member_load_concentrated_moment[] concentrated_moment { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local_moment")]
        public member_load_concentrated_local_moment[] concentrated_local_moment { get; set; }
        [System.Xml.Serialization.XmlElement("variable_moment")]
        public member_load_variable_moment[] variable_moment { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local_moment")]
        public member_load_variable_local_moment[] variable_local_moment { get; set; }
        [System.Xml.Serialization.XmlElement("varying_in_z_force")]
        public member_load_varying_in_z_force[] varying_in_z_force { get; set; }
        [System.Xml.Serialization.XmlElement("varying_in_z_local_force")]
        public member_load_varying_in_z_local_force[] varying_in_z_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("initial_prestress")]
        public member_load_initial_prestress[] initial_prestress { get; set; }
        [System.Xml.Serialization.XmlElement("delta_sigma_pr")]
        public member_load_initial_prestress[] delta_sigma_pr { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_force")]
        public member_load_concentrated_force[] concentrated_force { get; set; }
        [System.Xml.Serialization.XmlElement("variable_force")]
        public member_load_variable_force[] variable_force { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local_force")]
        public member_load_variable_local_force[] variable_local_force { get; set; }
    }
    public partial class member_force_momentEccentricity
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool systemSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public system_type system { get; set; }
        public member_force_momentEccentricityStart start { get; set; }
        public member_force_momentEccentricityEnd end { get; set; }
    }
    public partial class member_force_momentEccentricityEnd
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class member_force_momentEccentricityStart
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class member_force_momentEccentricity_end
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class member_force_momentEccentricity_start
    {
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class member_form_finding : member_load_ff_base
    {
        [System.Xml.Serialization.XmlElement("average_load")]
        public member_form_findingAverage_load[] average_load { get; set; }
        [System.Xml.Serialization.XmlElement("minimal_load")]
        public member_form_findingMinimal_load[] minimal_load { get; set; }
        [System.Xml.Serialization.XmlElement("maximal_load")]
        public member_form_findingMaximal_load[] maximal_load { get; set; }
        [System.Xml.Serialization.XmlElement("load_density")]
        public member_form_findingLoad_density[] load_density { get; set; }
        [System.Xml.Serialization.XmlElement("horizontal_load_component")]
        public member_form_findingHorizontal_load_component[] horizontal_load_component { get; set; }
        [System.Xml.Serialization.XmlElement("load_at_the_start")]
        public member_form_findingLoad_at_the_start[] load_at_the_start { get; set; }
        [System.Xml.Serialization.XmlElement("load_at_the_end")]
        public member_form_findingLoad_at_the_end[] load_at_the_end { get; set; }
        [System.Xml.Serialization.XmlElement("minimum_load_at_the_start")]
        public member_form_findingMinimum_load_at_the_start[] minimum_load_at_the_start { get; set; }
        [System.Xml.Serialization.XmlElement("minimum_load_at_the_end")]
        public member_form_findingMinimum_load_at_the_end[] minimum_load_at_the_end { get; set; }
        [System.Xml.Serialization.XmlElement("lenght_resulting_absolute")]
        public member_form_findingLenght_resulting_absolute[] lenght_resulting_absolute { get; set; }
        [System.Xml.Serialization.XmlElement("lenght_resulting_relative")]
        public member_form_findingLenght_resulting_relative[] lenght_resulting_relative { get; set; }
        [System.Xml.Serialization.XmlElement("lenght_undeformed_absolute")]
        public member_form_findingLenght_undeformed_absolute[] lenght_undeformed_absolute { get; set; }
        [System.Xml.Serialization.XmlElement("lenght_undeformed_relative")]
        public member_form_findingLenght_undeformed_relative[] lenght_undeformed_relative { get; set; }
        [System.Xml.Serialization.XmlElement("sag_resulting_absolute")]
        public member_form_findingSag_resulting_absolute[] sag_resulting_absolute { get; set; }
        [System.Xml.Serialization.XmlElement("sag_resulting_relative")]
        public member_form_findingSag_resulting_relative[] sag_resulting_relative { get; set; }
        [System.Xml.Serialization.XmlElement("sag_low_point_absolute")]
        public member_form_findingSag_low_point_absolute[] sag_low_point_absolute { get; set; }
        [System.Xml.Serialization.XmlElement("sag_low_point_relative")]
        public member_form_findingSag_low_point_relative[] sag_low_point_relative { get; set; }
        [System.Xml.Serialization.XmlElement("end_prestress")]
        public member_form_findingEnd_prestress[] end_prestress { get; set; }
    }
    public partial class member_form_findingAverage_load
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingEnd_prestress
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingHorizontal_load_component
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingLenght_resulting_absolute
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class member_form_findingLenght_resulting_relative
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class member_form_findingLenght_undeformed_absolute
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class member_form_findingLenght_undeformed_relative
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class member_form_findingLoad_at_the_end
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingLoad_at_the_start
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingLoad_density
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMaximal_load
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMinimal_load
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMinimum_load_at_the_end
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingMinimum_load_at_the_start
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
    }
    public partial class member_form_findingSag_low_point_absolute
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint node { get; set; }
    }
    public partial class member_form_findingSag_low_point_relative
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint node { get; set; }
    }
    public partial class member_form_findingSag_resulting_absolute
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
    }
    public partial class member_form_findingSag_resulting_relative
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public direction_type_base direction_type { get; set; }
    }
    public partial class member_hinge_deactivate : member_hinge_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public contact_deactivation_type deactivation_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
    }
    public partial class member_hinge_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public member_sides member_side { get; set; }
    }
    public partial class member_hinge_modification_factor : member_hinge_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_factor { get; set; }
    }
    public partial class member_hinge_type
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] z { get; set; }
    }
    public partial class member_imperfection_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] member { get; set; }
    }
    public partial class member_imperfection_type_general : member_imperfection_type_base
    {
        [System.Xml.Serialization.XmlElement("y")]
        public member_imperfection_type_generalY[] y { get; set; }
        [System.Xml.Serialization.XmlElement("z")]
        public member_imperfection_type_generalZ[] z { get; set; }
    }
    public partial class member_imperfection_type_generalY
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricity_startSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricity_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity_end { get; set; }
        public member_imperfection_type_generalYSign_attributes sign_attributes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool camberSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double camber { get; set; }
    }
    public partial class member_imperfection_type_generalYSign_attributes
    {
        [System.Xml.Serialization.XmlAttribute]
        public double sign_member_begin { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_member_middle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_member_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_location_begin { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_location_middle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_location_end { get; set; }
    }
    public partial class member_imperfection_type_generalZ
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricity_startSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricity_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity_end { get; set; }
        public member_imperfection_type_generalZSign_attributes sign_attributes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool camberSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double camber { get; set; }
    }
    public partial class member_imperfection_type_generalZSign_attributes
    {
        [System.Xml.Serialization.XmlAttribute]
        public double sign_member_begin { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_member_middle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_member_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_location_begin { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_location_middle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double sign_location_end { get; set; }
    }
    public partial class member_load_base : member_load_base_all
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] elements { get; set; }
    }
    public partial class member_load_base_all
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class member_load_concentrated_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction direction { get; set; }
    }
    public partial class member_load_concentrated_local_moment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_local_rotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
    }
    public partial class member_load_concentrated_local_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class member_load_concentrated_moment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_concentrated_rotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_concentrated_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_ff_base : member_load_base_all
    {
        [System.Xml.Serialization.XmlElement("member_set")]
        public member_set_type[] member_set { get; set; }
    }
    public partial class member_load_initial_prestress
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class member_load_local_strain_absolut
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class member_load_rotary_motion
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] velocity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction direction { get; set; }
    }
    public partial class member_load_uniform_local_moment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_local_rotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
    }
    public partial class member_load_uniform_local_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class member_load_uniform_moment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_uniform_rotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class member_load_uniform_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class member_load_uniform_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deltaTSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double deltaT { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public axis_yz direction { get; set; }
    }
    public partial class member_load_variable_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction direction { get; set; }
    }
    public partial class member_load_variable_local_moment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_local_rotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
    }
    public partial class member_load_variable_local_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
    }
    public partial class member_load_variable_moment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class member_load_variable_rotation
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_variable_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_onSpecified { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_projection_type distance_on { get; set; }
    }
    public partial class member_load_variable_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] deltaT { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public axis_yz direction { get; set; }
    }
    public partial class member_load_varying_in_z_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficient_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] z { get; set; }
    }
    public partial class member_load_varying_in_z_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficient_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] z { get; set; }
    }
    public partial class member_mass : member_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_mass")]
        public member_load_uniform_local_mass[] uniform_mass { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_mass")]
        public member_load_concentrated_local_mass[] concentrated_mass { get; set; }
        [System.Xml.Serialization.XmlElement("variable_mass")]
        public member_load_variable_local_mass[] variable_mass { get; set; }
    }
    public partial class member_mesh_refinement_distance
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] node_id { get; set; }
    }
    public partial class member_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class member_modification_creep : member_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double creep_coefficient { get; set; }
    }
    public partial class member_modification_deactivate : member_modification_base
    {
    }
    public partial class member_modification_material : member_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool material_visco_parameter_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool material_initial_strain_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool curing_timeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double curing_time { get; set; }
    }
    public partial class member_nonlinearity_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class member_nonlinearity_slippage : member_nonlinearity_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double u_c { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double u_t { get; set; }
    }
    public partial class member_nonlinearity_tearing : member_nonlinearity_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double n_c { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double n_t { get; set; }
    }
    public partial class member_nonlinearity_yielding : member_nonlinearity_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double n_c { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double n_t { get; set; }
    }
    public partial class member_properties_modification : member_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool tendon_prestressingSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool tendon_prestressing { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool act_in_compressionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool act_in_compression { get; set; }
    }
    public partial class member_rotary_motion : member_load_base
    {
        [System.Xml.Serialization.XmlElement("rotary_motion")]
        public member_load_rotary_motion[] rotary_motion { get; set; }
    }
    public partial class member_rotation : member_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_local")]
        public member_load_uniform_local_rotation[] uniform_local { get; set; }
        [System.Xml.Serialization.XmlElement("uniform")]
        public member_load_uniform_rotation[] uniform { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local")]
        public member_load_concentrated_local_rotation[] concentrated_local { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated")]
        public member_load_concentrated_rotation[] concentrated { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local")]
        public member_load_variable_local_rotation[] variable_local { get; set; }
        [System.Xml.Serialization.XmlElement("variable")]
        public member_load_variable_rotation[] variable { get; set; }
    }
    public partial class member_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class member_section_geometry : member_section_base
    {
        [System.Xml.Serialization.XmlArrayItem("node")]
        public member_section_geometryNodes[] nodes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool user_deltaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double user_delta { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool warping_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_eccentricity_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_eccentricity_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool depth_for_temperature_loadSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double depth_for_temperature_load { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool width_for_temperature_loadSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double width_for_temperature_load { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool consider_as_section_propertiesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool consider_as_section_properties { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public line_base[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("opening")]
        public opening_base[] openings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public surface_member_section[] surfaces { get; set; }
        public member_section_geometryPhysical_properties physical_properties { get; set; }
        public member_section_geometryDefined_properties defined_properties { get; set; }
        public member_section_geometryGradient_mesh_on_lines gradient_mesh_on_lines { get; set; }
        public member_section_geometryDefined_coefficients defined_coefficients { get; set; }
    }
    public partial class member_section_geometryDefined_coefficients
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool axial_areaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double axial_area { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_shear_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_shear_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_bending_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_bending_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_inertia_torsionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_inertia_torsion { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_constantSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_constant { get; set; }
    }
    public partial class member_section_geometryDefined_properties
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool axial_areaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double axial_area { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_shear_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_shear_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_bending_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_bending_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_inertia_torsionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_inertia_torsion { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_constantSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_constant { get; set; }
    }
    public partial class member_section_geometryGradient_mesh_on_lines
    {
        [System.Xml.Serialization.XmlAttribute]
        public int gradient_number { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gradient_ratio { get; set; }
    }
    public partial class member_section_geometryNodes : node_yz
    {
    }
    public partial class member_section_geometryPhysical_properties
    {
        [System.Xml.Serialization.XmlArrayItem("initial_strain")]
        public initial_strain_base[] initial_strains { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public physical_node[] nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public physical_line[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public physical_surface[] surfaces { get; set; }
    }
    public enum member_section_method
    {
        PnLin,
        Linear
    }
    public partial class member_section_properties : member_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double axial_area { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_deactivation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_inertia_torsion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double depth_for_temperature_load { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double width_for_temperature_load { get; set; }
        public member_section_propertiesPlastic_code_values plastic_code_values { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_for_self_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double inclination_of_main_axes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_center_distance_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_center_distance_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_center_distance_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_center_distance_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_constantSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool warping_deactivation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_constant { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_beta_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_beta_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_beta_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_beta_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_beta_omegaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_beta_omega { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_perimeterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double drying_perimeter { get; set; }
    }
    public partial class member_section_propertiesPlastic_code_values
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool moments_of_bending_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double normal { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double torsion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moments_of_bending_ratio { get; set; }
    }
    public partial class member_section_rigid : member_section_base
    {
    }
    public partial class member_section_swap_modification : member_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint new_section { get; set; }
    }
    public partial class member_set_base
    {
    }
    public partial class member_set_tendon : member_set_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] macros { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] tendon_members { get; set; }
        public integrate_line_to_line_ends_base start { get; set; }
        public integrate_line_to_line_ends_base end { get; set; }
        public integrate_line_to_line_along_base along { get; set; }
    }
    public partial class member_set_type
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double axial_area { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_for_self_weight { get; set; }
        public member_stiffness_matrixStiffness_matrix stiffness_matrix { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool depth_for_temperature_loadSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double depth_for_temperature_load { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool width_for_temperature_loadSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double width_for_temperature_load { get; set; }
    }
    public partial class member_stiffness_matrixPlastic_code_values
    {
        [System.Xml.Serialization.XmlAttribute]
        public double normal { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double torsion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moments_of_bending_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moments_of_bending_ratio { get; set; }
    }
    public partial class member_stiffness_matrixStiffness_matrix
    {
        [System.Xml.Serialization.XmlAttribute]
        public double inclination_of_main_axes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d44 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d55 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d66 { get; set; }
    }
    public partial class member_stiffness_modification_code_aisc : member_stiffness_modification_code_base
    {
    }
    public partial class member_stiffness_modification_code_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double reduction_factor { get; set; }
    }
    public partial class member_stiffness_modification_code_csa : member_stiffness_modification_code_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool axial_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_stiffness_factor_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_stiffness_factor_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool torsional_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool bending_stiffness_factor_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool bending_stiffness_factor_v { get; set; }
    }
    public partial class member_stiffness_modification_partial_factors : member_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool axial_stiffness_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double axial_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_stiffness_factor_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness_factor_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_stiffness_factor_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness_factor_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool torsional_stiffness_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double torsional_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool bending_stiffness_factor_uSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_stiffness_factor_u { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool bending_stiffness_factor_vSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_stiffness_factor_v { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool weight_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double weight_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double mass_factor { get; set; }
        public member_stiffness_modification_code_base code { get; set; }
    }
    public partial class member_stiffness_modification_total_stiffness_factor : member_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double total_stiffness_factor { get; set; }
    }
    public partial class member_strain : member_load_base
    {
        [System.Xml.Serialization.XmlElement("absolute_value")]
        public member_load_local_strain_absolut[] absolute_value { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local")]
        public member_load_uniform_local_strain[] uniform_local { get; set; }
        [System.Xml.Serialization.XmlElement("uniform")]
        public member_load_uniform_strain[] uniform { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated")]
        public member_load_concentrated_strain[] concentrated { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local")]
        public member_load_variable_local_strain[] variable_local { get; set; }
        [System.Xml.Serialization.XmlElement("variable")]
        public member_load_variable_strain[] variable { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_bourdon_effect")]
        public member_load_uniform_local_strain[] uniform_bourdon_effect { get; set; }
        [System.Xml.Serialization.XmlElement("variable_bourdon_effect")]
        public member_load_variable_local_strain[] variable_bourdon_effect { get; set; }
        [System.Xml.Serialization.XmlElement("concentrated_local")]
        public member_load_concentrated_local_strain[] concentrated_local { get; set; }
    }
    public partial class member_subsoil_deactivate : member_subsoil_modification_base
    {
    }
    public partial class member_subsoil_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class member_subsoil_modification_factor : member_subsoil_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
    }
    public partial class member_subsoil_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
        public spring_base shear_x { get; set; }
        public spring_base shear_y { get; set; }
        public spring_base shear_z { get; set; }
        public spring_base phi_x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool reduction_of_winkler_rotationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int reduction_of_winkler_rotation { get; set; }
        public point_yz eccentricity { get; set; }
    }
    public partial class member_temperature : member_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform")]
        public member_load_uniform_temperature[] uniform { get; set; }
        [System.Xml.Serialization.XmlElement("variable")]
        public member_load_variable_temperature[] variable { get; set; }
    }
    public partial class member_type_beam : member_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_hingeSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_hingeSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool subsoilSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint subsoil { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool element_theorySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinearitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint nonlinearity { get; set; }
        [System.Xml.Serialization.XmlElement("segment")]
        public segment_type[] segment { get; set; }
        [System.Xml.Serialization.XmlArrayItem("section")]
        public part_section[] sections { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricity_startSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity_start { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricity_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity_end { get; set; }
        [System.Xml.Serialization.XmlArrayItem("warping_support")]
        public warping_support_type[] warping_supports { get; set; }
        [System.Xml.Serialization.XmlElement("node_on_member")]
        public node_on_member[] node_on_member { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public beam_theory element_theory { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_hinge { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_hinge { get; set; }
        public member_type_beamPile pile { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool lineSpecified { get; set; }
    }
    public partial class member_type_beamPile
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool lineSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double diameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int angles_count { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool spikes_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint spikes_section { get; set; }
    }
    public partial class member_type_buckling : member_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
    }
    public partial class member_type_cable : member_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool act_in_compressionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool act_in_compression { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlElement("segment")]
        public segment_type[] segment { get; set; }
    }
    public partial class member_type_cable_on_pulley_old : member_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
    }
    public partial class member_type_compression : member_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
    }
    public partial class member_type_rigid : member_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool subsoilSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double subsoil { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_hingeSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_hingeSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinearitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint nonlinearity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricity_startSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity_start { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricity_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity_end { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool lineSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_hinge { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_hinge { get; set; }
    }
    public partial class member_type_spring : member_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool specific_weightSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_for_self_weightSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_for_self_weight { get; set; }
        public spring_base diagram { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool dashpotSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dashpot { get; set; }
    }
    public partial class member_type_tension : member_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
    }
    public partial class member_type_truss : member_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinearitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint nonlinearity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        [System.Xml.Serialization.XmlElement("node_on_member")]
        public node_on_member[] node_on_member { get; set; }
    }
    public partial class member_type_truss_n : member_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinearitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint nonlinearity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool start_hingeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint start_hinge { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool end_hingeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_hinge { get; set; }
        public member_eccentricities_base member_eccentricities { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricity_startSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool member_hinge_eccentricity_start { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_hinge_eccentricity_endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double required_average_length_of_finite_elements { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool required_average_lenght_of_finite_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double required_average_lenght_of_finite_elements { get; set; }
        public mesh_global_settingsMaximal_finite_element_limits maximal_finite_element_limits { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool maximal_node_and_line_integration_distanceSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double maximal_node_and_line_integration_distance { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool maximal_ratio_of_finite_element_rectangle_diagonalsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double maximal_ratio_of_finite_element_rectangle_diagonals { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool maximal_out_of_plane_inclination_of_quadrangle_elementSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double maximal_out_of_plane_inclination_of_quadrangle_element { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool solid_mesh_generatorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public solid_mesh_generator_type solid_mesh_generator { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool generate_elastic_meshSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool generate_elastic_mesh { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool generate_same_squares_where_possibleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool generate_same_squares_where_possible { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool connect_nodes_on_free_membersSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool connect_nodes_on_free_members { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool finish_surface_mesh_even_solid_mesh_generation_failedSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool finish_surface_mesh_even_solid_mesh_generation_failed { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shape_of_finite_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public shape_of_finite_elements_type shape_of_finite_elements { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool divide_lines_with_nodes_lying_on_themSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool divide_lines_with_nodes_lying_on_them { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool solid_preventive_refinement_maximal_elements_countSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint solid_preventive_refinement_maximal_elements_count { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool error_for_surfaces_without_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool error_for_surfaces_without_elements { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool use_open_cascade_coordinate_systemSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool use_open_cascade_coordinate_system { get; set; }
    }
    public partial class mesh_global_settingsFree_member_division_settings
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool average_lenght_of_finite_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double average_lenght_of_finite_elements { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool finite_element_length_on_curved_memberSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double finite_element_length_on_curved_member { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint finite_elements_count { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double min_finite_element_length { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double max_finite_element_length { get; set; }
    }
    public partial class mesh_global_settingsMaximal_finite_element_limits
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool mesh_nodesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint mesh_nodes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double member_elements { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool surface_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double surface_elements { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool solid_elementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double solid_elements { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinement
    {
        public automatic_mesh_refinement_base automatic { get; set; }
        [System.Xml.Serialization.XmlElement("block")]
        public mesh_independent_connection_settingsRefinementBlock[] block { get; set; }
        [System.Xml.Serialization.XmlElement("cylinder")]
        public mesh_independent_connection_settingsRefinementCylinder[] cylinder { get; set; }
        public mesh_independent_connection_settingsRefinementAround around { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAround
    {
        [System.Xml.Serialization.XmlElement("node")]
        public mesh_independent_connection_settingsRefinementAroundNode[] node { get; set; }
        [System.Xml.Serialization.XmlElement("line")]
        public mesh_independent_connection_settingsRefinementAroundLine[] line { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundLine
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool levelSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementAroundLineEntity_selection entity_selection { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundLineEntity_selection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundNode
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool levelSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementAroundNodeEntity_selection entity_selection { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementAroundNodeEntity_selection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementBlock
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool levelSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementBlockEntity_selection entity_selection { get; set; }
        [System.Xml.Serialization.XmlElement("node")]
        public normal_node[] node { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementBlockEntity_selection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementCylinder
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool levelSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint level { get; set; }
        public mesh_independent_connection_settingsRefinementCylinderEntity_selection entity_selection { get; set; }
        [System.Xml.Serialization.XmlElement("node")]
        public normal_node[] node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
    }
    public partial class mesh_independent_connection_settingsRefinementCylinderEntity_selection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class mesh_refinement_settings
    {
        public solver_inputMesh_settingsRefinement_settingsSurface_reverse_local_axis surface_reverse_local_axis { get; set; }
        [System.Xml.Serialization.XmlElement("nodal_mesh_refinement")]
        public nodal_mesh_refinement_base[] nodal_mesh_refinement { get; set; }
        [System.Xml.Serialization.XmlElement("line_mesh_refinement")]
        public line_mesh_refinement_base[] line_mesh_refinement { get; set; }
        [System.Xml.Serialization.XmlElement("surface_mesh_refinement")]
        public mesh_refinement_settingsSurface_mesh_refinement[] surface_mesh_refinement { get; set; }
        [System.Xml.Serialization.XmlElement("solid_mesh_refinement")]
        public mesh_refinement_settingsSolid_mesh_refinement[] solid_mesh_refinement { get; set; }
        [System.Xml.Serialization.XmlElement("radial_mesh_refinement")]
        public radial_mesh_refinement_base[] radial_mesh_refinement { get; set; }
        public mesh_refinement_settingsSurface_mesh_refinement_triangle surface_mesh_refinement_triangle { get; set; }
        [System.Xml.Serialization.XmlElement("solid_layered_mesh")]
        public mesh_refinement_settingsSolid_layered_mesh[] solid_layered_mesh { get; set; }
        public mesh_refinement_settingsPrefer_mapped_mesh prefer_mapped_mesh { get; set; }
        public mesh_refinement_settingsPrefer_mapped_mesh_on_member prefer_mapped_mesh_on_member { get; set; }
        public mesh_refinement_settingsAuto_mesh_refinement auto_mesh_refinement { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] excluded_nodes { get; set; }
        [System.Xml.Serialization.XmlElement("member_mesh_refinement")]
        public member_mesh_refinement_distance[] member_mesh_refinement { get; set; }
    }
    public partial class mesh_refinement_settingsAuto_mesh_refinement
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double target_error { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint max_iter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool min_elements_lengthSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double min_elements_length { get; set; }
    }
    public partial class mesh_refinement_settingsPrefer_mapped_mesh
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool all_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class mesh_refinement_settingsPrefer_mapped_mesh_on_member
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool all_members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
    }
    public partial class mesh_refinement_settingsSolid_layered_mesh
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint solid { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint definition_surface { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool according_mesh_settingsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool according_mesh_settings { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool finite_element_layers_countSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint finite_element_layers_count { get; set; }
    }
    public partial class mesh_refinement_settingsSolid_mesh_refinement
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double average_finite_element_length { get; set; }
    }
    public partial class mesh_refinement_settingsSurface_mesh_refinement
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double average_finite_element_length { get; set; }
    }
    public partial class mesh_refinement_settingsSurface_mesh_refinement_triangle
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] ordinates { get; set; }
    }
    public partial class min_curvature_surface
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public line_base[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public surface_member_section[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double mesh_size { get; set; }
        [System.Xml.Serialization.XmlArrayItem("value")]
        public min_curvature_node_values[] values { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public node_base[] nodes { get; set; }
    }
    public partial class modal_analysis : analysis_setting_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_lumpingSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eigenvectors_beyond_frequencySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eigenvectors_beyond_frequency { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool minimum_initial_strain_for_cable_membraneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double minimum_initial_strain_for_cable_membrane { get; set; }
        public modal_analysisPrecision_and_tolerance precision_and_tolerance { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction[] acting_masses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_matrix_definition mass_matrix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_lumping_definition mass_lumping { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public load_mass_conversion_type loads_to_mass_conversion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public eigenvalue_method_type method { get; set; }
        public number_of_eigenvalues_base number_of_eigenvalues { get; set; }
    }
    public partial class modal_analysisPrecision_and_tolerance
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool matrix_singularity_epsilonSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double matrix_singularity_epsilon { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool matrix_singularity_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double matrix_singularity_ratio { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool precision_of_convergence_criteriaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double precision_of_convergence_criteria { get; set; }
    }
    public partial class modal_linear : time_analysis_base
    {
        public modal_linearTime time { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint modal_analysis { get; set; }
        public damping_base damping { get; set; }
    }
    public partial class modal_linearTime
    {
        [System.Xml.Serialization.XmlAttribute]
        public double calculation_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double saving_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end_time { get; set; }
    }
    public partial class mode_superposition_harmonic_analysis : time_analysis_base
    {
        public harmonic_analysis_type_base type { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool old_amplitude_sumSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool old_amplitude_sum { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint modal_analysis { get; set; }
        public damping_base damping { get; set; }
    }
    public partial class moving_load
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces_for_2d_load { get; set; }
        [System.Xml.Serialization.XmlElement("sequence")]
        public moving_loadSequence[] sequence { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public moving_load_target load_on_target { get; set; }
    }
    public partial class moving_loadSequence : moving_load_sequence
    {
    }
    public partial class moving_load_distance_base
    {
    }
    public partial class moving_load_distance_fixed : moving_load_distance_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class moving_load_distance_variable : moving_load_distance_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int count { get; set; }
    }
    public partial class moving_load_sequence
    {
        [System.Xml.Serialization.XmlAttribute]
        public int group { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool multiplierSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double multiplier { get; set; }
        [System.Xml.Serialization.XmlElement("line_set")]
        public moving_load_sequenceLine_set[] line_set { get; set; }
        [System.Xml.Serialization.XmlElement("set")]
        public moving_load_sequenceSet[] set { get; set; }
        public moving_load_sequenceEccentricity eccentricity { get; set; }
        public setback_type setback { get; set; }
        public moving_load_sequencePermanent_actions permanent_actions { get; set; }
    }
    public partial class moving_load_sequenceEccentricity
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class moving_load_sequenceLine_set
    {
        [System.Xml.Serialization.XmlAttribute]
        public int[] refs { get; set; }
    }
    public partial class moving_load_sequencePermanent_actions
    {
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case_ref_in_analysis[] load_case { get; set; }
    }
    public partial class moving_load_sequenceSet
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        public moving_load_distance_base distance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] influence_multipliers { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ignore_for_permanent_actionsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool ignore_for_permanent_actions { get; set; }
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool u_xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool u_x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool u_ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool u_y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool u_zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool u_z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phi_xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phi_x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phi_ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phi_y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phi_zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phi_z { get; set; }
    }
    public partial class neglect_masses_type
    {
        [System.Xml.Serialization.XmlArrayItem("node")]
        public neglect_masses_element_type[] nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public neglect_masses_element_type[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member")]
        public neglect_masses_element_type[] members { get; set; }
        [System.Xml.Serialization.XmlArrayItem("subsoil_on_member")]
        public neglect_masses_element_type[] subsoil_on_members { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public neglect_masses_element_type[] surfaces { get; set; }
        [System.Xml.Serialization.XmlArrayItem("solid")]
        public neglect_masses_element_type[] solids { get; set; }
        [System.Xml.Serialization.XmlArrayItem("supports_at_node")]
        public neglect_masses_element_type[] supports_at_nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("supports_at_line")]
        public neglect_masses_element_type[] supports_at_lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("supports_at_surface")]
        public neglect_masses_element_type[] supports_at_surfaces { get; set; }
    }
    public partial class newmark_linear : time_analysis_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public newmark_linearTime time { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_lumpingSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction[] acting_masses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_matrix_definition mass_matrix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_lumping_definition mass_lumping { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public damping_rayleigh rayleigh_damping { get; set; }
    }
    public partial class newmark_linearTime
    {
        [System.Xml.Serialization.XmlAttribute]
        public double calculation_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double saving_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end_time { get; set; }
    }
    public partial class newmark_nonlinear : time_analysis_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        public neglect_masses_type neglect_masses { get; set; }
        public newmark_nonlinearTime time { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_lumpingSpecified { get; set; }
        public reactivation_of_failing_members_base reactivation_of_failing_members { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool iterationsSpecified { get; set; }
        public newmark_nonlinearPrecision_and_tolerance precision_and_tolerance { get; set; }
        public newmark_nonlinearIntegration_parameters integration_parameters { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int iterations { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction[] acting_masses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_matrix_definition mass_matrix { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_lumping_definition mass_lumping { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_bending_theory_type plate_bending_theory { get; set; }
        public damping_rayleigh rayleigh_damping { get; set; }
    }
    public partial class newmark_nonlinearIntegration_parameters
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool gammaSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool betaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gamma { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta { get; set; }
    }
    public partial class newmark_nonlinearPrecision_and_tolerance
    {
        [System.Xml.Serialization.XmlAttribute]
        public double precision_of_convergence_criteria { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool matrix_singularity_epsilonSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double matrix_singularity_epsilon { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool matrix_singularity_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double matrix_singularity_ratio { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool robustness_of_iterative_calculationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double robustness_of_iterative_calculation { get; set; }
    }
    public partial class newmark_nonlinearTime
    {
        [System.Xml.Serialization.XmlAttribute]
        public double calculation_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double saving_time_step { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end_time { get; set; }
    }
    public partial class nodal_constraint_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool central_nodeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_deformationPhi_y
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_deformationPhi_z
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_deformationX
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_deformationY
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_deformationZ
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_fluid_base
    {
    }
    public partial class nodal_fluid_flux : nodal_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double flux { get; set; }
    }
    public partial class nodal_fluid_pressure : nodal_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double pressure { get; set; }
    }
    public partial class nodal_fluid_transfer : nodal_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double pressure { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phi { get; set; }
    }
    public partial class nodal_force_moment : nodal_load_base
    {
        [System.Xml.Serialization.XmlElement("force")]
        public nodal_force_momentForce[] force { get; set; }
        [System.Xml.Serialization.XmlElement("moment")]
        public nodal_force_momentMoment[] moment { get; set; }
        public eccentricity_3d eccentricity { get; set; }
        public rotation_base rotation { get; set; }
        public varying_load_in_direction_base varying_load_in_direction { get; set; }
    }
    public partial class nodal_force_momentForce
    {
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_force_momentMoment
    {
        [System.Xml.Serialization.XmlAttribute]
        public rotation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class nodal_heat_base
    {
    }
    public partial class nodal_heat_flux : nodal_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double flux { get; set; }
    }
    public partial class nodal_heat_temperature : nodal_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
    }
    public partial class nodal_heat_transfer : nodal_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alfa { get; set; }
    }
    public partial class nodal_load_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class nodal_load_mass_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_direction direction { get; set; }
    }
    public partial class nodal_mass : nodal_load_base
    {
        [System.Xml.Serialization.XmlElement("mass")]
        public nodal_load_mass_base[] mass { get; set; }
    }
    public partial class nodal_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlElement("point")]
        public point_3d[] point { get; set; }
    }
    public partial class nodal_mesh_refinement_circular : nodal_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public nodal_mesh_refinement_circular_types type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double inner_finite_element_length { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double outer_finite_element_length { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool equidistant_1D_elementSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool equidistant_1D_element { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double inside_finite_element_length { get; set; }
        public nodal_mesh_refinement_rectangularVectorU vectorU { get; set; }
        public nodal_mesh_refinement_rectangularVectorV vectorV { get; set; }
    }
    public partial class nodal_mesh_refinement_rectangularVectorU
    {
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class nodal_mesh_refinement_rectangularVectorV
    {
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class nodal_multiphysics : nodal_load_base
    {
        public nodal_heat_base heat_conduction { get; set; }
        public nodal_fluid_base fluid_flow { get; set; }
    }
    public partial class nodal_reactivation_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_item { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public support_reactivation_position_type reference_geometry { get; set; }
        public nodal_reactivation_typeAdd_shift add_shift { get; set; }
    }
    public partial class nodal_reactivation_typeAdd_shift
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class nodal_release_deactivation
    {
        [System.Xml.Serialization.XmlArrayItem("type")]
        public references_type_deactivation[] types { get; set; }
        [System.Xml.Serialization.XmlArrayItem("id")]
        public references_type_deactivation[] ids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
    }
    public partial class nodal_support_column_base : nodal_supportsNodal_support
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface_ids { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation { get; set; }
        public nodal_support_column_base Item { get; set; }
    }
    public partial class nodal_support_column_circular : nodal_support_column_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double breadth { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double height { get; set; }
    }
    public partial class nodal_support_deactivate : nodal_support_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_nodes { get; set; }
    }
    public partial class nodal_support_modification_factor : nodal_support_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_z_factor { get; set; }
    }
    public partial class nodal_supports
    {
        [System.Xml.Serialization.XmlElement("nodal_support")]
        public nodal_supportsNodal_support[] nodal_support { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] fix_rotations_at_nodes { get; set; }
    }
    public partial class nodal_supportsNodal_support
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class node : reference_location_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
    }
    public partial class node_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class node_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class node_modification_deactivate : node_modification_base
    {
    }
    public partial class node_modification_move : node_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint as_node { get; set; }
    }
    public partial class node_on_member
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint node_id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance_on_line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type type { get; set; }
    }
    public partial class node_release : releases_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint release_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double original { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool releasedSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double released { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public release_location_of_object_release control_object { get; set; }
        public rotation_base rotation { get; set; }
        public rotation_base additional_rotation { get; set; }
    }
    public partial class node_release_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] ids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] types { get; set; }
    }
    public partial class node_release_modification_factor : node_release_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool warping_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double warping_factor { get; set; }
    }
    public partial class node_xy
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
    }
    public partial class node_yz
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class nonlinear_stability : analysis_setting_base
    {
        public limit_base limit_value { get; set; }
        public static_analysis_content setting_explicitly { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool setting_by_reference_to_static_analysis_settingsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint setting_by_reference_to_static_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint max_increments { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool save_results_of_all_load_increments { get; set; }
        public conversion_mass_to_loads conversion_mass_to_loads { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double initial_load_factor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double load_factor_increment { get; set; }
        public refinement_of_last_increment_base refinement_of_last_increment { get; set; }
    }
    public partial class normal_node : node_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class notional_loads_from_load_case : imperfection_case_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint load_case { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool multiplierSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double multiplier { get; set; }
    }
    public partial class number_of_eigenvalues_base
    {
    }
    public partial class nurbs_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double degree { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] knot { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] definition_node_weights { get; set; }
        [System.Xml.Serialization.XmlArrayItem("control_point_nurb")]
        public control_point_nurbs[] control_point_nurbs { get; set; }
    }
    public partial class on_surface_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint on_surface { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] parametric_coordinate_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] parametric_coordinate_end { get; set; }
    }
    public partial class opening : discontinuity_base
    {
        [System.Xml.Serialization.XmlArrayItem("line")]
        public line_base[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public surface_discontinuity[] surfaces { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public node_base[] nodes { get; set; }
    }
    public partial class opening_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class opening_surface : opening_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
    }
    public partial class optimized_cutting_pattern_II : cutting_pattern_I
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint line { get; set; }
    }
    public partial class own_load_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool a_xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double a_x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool a_ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double a_y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool a_zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double a_z { get; set; }
        public own_load_baseSelected_entities_only selected_entities_only { get; set; }
    }
    public partial class own_load_baseSelected_entities_only
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class parallel : multicut_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double width { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tolerance { get; set; }
    }
    public partial class part_eccentricity
    {
        [System.Xml.Serialization.XmlAttribute]
        public double distance_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z_1 { get; set; }
    }
    public partial class part_section
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool distance_startSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance_end { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section_end { get; set; }
    }
    public enum pasternak_calculate_type
    {
        LINEAR,
        ITERATIVE
    }
    public partial class pasternak_model_calculate : geotechnical_analysis_settings_subsoil_model
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool maximum_number_iterationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double initial_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thickness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool relaxationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint relaxation { get; set; }
    }
    public partial class physical_node
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double initial_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool diameterSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool areaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool relaxationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint relaxation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double diameter { get; set; }
    }
    public partial class physical_surface
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double initial_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_perimeterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double drying_perimeter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool relaxationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint relaxation { get; set; }
    }
    public partial class pile_definition
    {
        [System.Xml.Serialization.XmlElement("input")]
        public pile_definitionInput[] input { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public distance_type distance_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint member { get; set; }
    }
    public partial class pile_definitionInput
    {
        [System.Xml.Serialization.XmlAttribute]
        public double distance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double diameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double poisson_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_strength { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness { get; set; }
    }
    public partial class plane_definable : projection_plane_base
    {
        [System.Xml.Serialization.XmlElement("node")]
        public plane_definableNode[] node { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool projection_load_onSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double interval_from { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double interval_to { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public free_load_projection projection_load_on { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class plane_definableNode : point_xy
    {
    }
    public partial class plane_xy : projection_plane_base
    {
        [System.Xml.Serialization.XmlElement("node")]
        public plane_xyNode[] node { get; set; }
    }
    public partial class plane_xyNode : point_xy
    {
    }
    public partial class plane_xz : projection_plane_base
    {
        [System.Xml.Serialization.XmlElement("node")]
        public plane_xzNode[] node { get; set; }
    }
    public partial class plane_xzNode : point_xz
    {
    }
    public partial class plane_yz : projection_plane_base
    {
        [System.Xml.Serialization.XmlElement("node")]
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
        [System.Xml.Serialization.XmlAttribute]
        public double yielding_moment { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reinforcement_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double conforming_reinforcement_maximum_shear_force { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double coefficient_of_shear_force_variable { get; set; }
    }
    public partial class plastic_rc_hingePositive_moment_parameters
    {
        [System.Xml.Serialization.XmlAttribute]
        public double yielding_moment { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reinforcement_ratio { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double conforming_reinforcement_maximum_shear_force { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class point_xy
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool idSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
    }
    public partial class point_xz
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool idSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class point_yz
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool idSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
    }
    public partial class poly_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_nodes { get; set; }
    }
    public partial class polygon_force_linear_3nodes_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class polygon_force_linear_in_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class polygon_force_uniform_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class polygon_local_force_linear_3nodes_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class polygon_local_force_linear_in_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class polygon_local_force_uniform_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class precision_and_tolerance
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool robustness_of_iterative_calculationSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool time_step_coefficient_for_dynamic_relaxationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double precision_of_convergence_criteria { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double robustness_of_iterative_calculation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double w { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
    }
    public partial class quaternion_type : rotation_ref_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double w { get; set; }
    }
    public partial class radial_conenction : radial_connection_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public int surface { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public radial_contact type { get; set; }
    }
    public partial class radial_connection_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public int surface { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint segments { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint layers { get; set; }
    }
    public partial class radial_mesh_refinement_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
    }
    public partial class rankine_hill_diagram : rankine_hill_parameters_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double alpha_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gamma_coefficient { get; set; }
        public diagram_xy_base diagram_stress_strain_x { get; set; }
        public diagram_xy_base diagram_stress_strain_y { get; set; }
    }
    public partial class rankine_hill_parameters_base
    {
    }
    public partial class rankine_hill_strength : rankine_hill_parameters_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double alpha_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double beta_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gamma_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double compressive_fracture_energy_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double compressive_fracture_energy_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double compressive_plastic_strain_peak { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tensile_fracture_energy_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tensile_fracture_energy_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_compressive_strength_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ultimate_tensile_strength_y { get; set; }
    }
    public partial class reactivation_exceptional_handling_base
    {
    }
    public partial class reactivation_of_failing_members_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool maximum_number_of_reactivationsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint maximum_number_of_reactivations { get; set; }
        public reactivation_exceptional_handling_base reactivation_exceptional_handling { get; set; }
    }
    public partial class rectangular_force_variable_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public rotation_base rotation { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        public varying_load_in_z_base varying_load_in_z { get; set; }
    }
    public partial class rectangular_local_force_variable_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public projection_plane_base plane { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public varying_load_in_z_base varying_load_in_z { get; set; }
    }
    public partial class reduction_for_modal_analysis_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class reduction_mass_to_node
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint node_id_result { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class reduction_mass_to_node_type : reduction_for_modal_analysis_base
    {
        [System.Xml.Serialization.XmlElement("reduction_node")]
        public reduction_mass_to_node[] reduction_node { get; set; }
    }
    public partial class reference_location_type
    {
    }
    public partial class references_type_deactivation
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] released_member { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] released_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] released_solids { get; set; }
        [System.Xml.Serialization.XmlElement("eccentricity")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class rigid_friction : contact_solid_types_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double friction_coefficient { get; set; }
    }
    public partial class rigid_friction_with_limit : contact_solid_types_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double limit_stress { get; set; }
    }
    public partial class rotated : multicut_type_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double width { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double tolerance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool preserve_same_angle_between_cutting_lines { get; set; }
    }
    public partial class rotation_angle
    {
        [System.Xml.Serialization.XmlAttribute]
        public double angle { get; set; }
    }
    public partial class rotation_angle_around_axis
    {
        [System.Xml.Serialization.XmlAttribute]
        public double angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_angleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction axis { get; set; }
    }
    public partial class rotation_matrix : rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double r11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r21 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r31 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r32 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r33 { get; set; }
        public coordinate_origin coordinate_origin { get; set; }
    }
    public partial class rotation_matrix_type : rotation_ref_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r21 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r31 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r32 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double r33 { get; set; }
    }
    public partial class rotation_ref : rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool axial_area_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double axial_area_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_shear_u_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_u_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool area_shear_v_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double area_shear_v_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_inertia_torsion_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_inertia_torsion_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_bending_u_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_u_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool moment_of_bending_v_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double moment_of_bending_v_factor { get; set; }
    }
    public partial class segment_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint start_node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint end_node { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance_end { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlArrayItem("section")]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool startSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool endSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double end { get; set; }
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_nodes { get; set; }
    }
    public enum soilin_code
    {
        CSN,
        DIN,
        EC
    }
    public partial class soilin_model_calculate : geotechnical_analysis_settings_subsoil_model
    {
        [System.Xml.Serialization.XmlAttribute]
        public double soil_rigid_factor { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public soilin_code soilin_code { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool structural_strength_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double structural_strength_coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double depth_m { get; set; }
    }
    public partial class solid_as_xfem : discontinuity_base
    {
    }
    public partial class solid_axes_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] curves { get; set; }
    }
    public partial class solid_axes_rotation_plane_curve : solid_axes_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] curves { get; set; }
    }
    public partial class solid_axes_rotation_point_and_vector : solid_axes_rotation_base
    {
        public vector_3d vector { get; set; }
        public solid_axes_rotation_point_and_vectorPoint point { get; set; }
    }
    public partial class solid_axes_rotation_point_and_vectorPoint
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class solid_axes_rotation_surface : solid_axes_rotation_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class solid_axes_rotation_two_point : solid_axes_rotation_base
    {
        public solid_axes_rotation_two_pointPoint_1 point_1 { get; set; }
        public solid_axes_rotation_two_pointPoint_2 point_2 { get; set; }
    }
    public partial class solid_axes_rotation_two_pointPoint_1
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class solid_axes_rotation_two_pointPoint_2
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class solid_axes_rotation_two_vector : solid_axes_rotation_base
    {
        public vector_3d vector_1 { get; set; }
        public vector_3d vector_2 { get; set; }
    }
    public partial class solid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class solid_force : solid_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_force")]
        public solid_load_uniform_force[] uniform_force { get; set; }
        [System.Xml.Serialization.XmlElement("buoyancy_load")]
        public solid_load_buoyancy[] buoyancy_load { get; set; }
    }
    public partial class solid_form_finding : solid_load_ff_base
    {
        [System.Xml.Serialization.XmlElement("volume_increment")]
        public solid_form_findingVolume_increment[] volume_increment { get; set; }
        [System.Xml.Serialization.XmlElement("resulting_volume")]
        public solid_form_findingResulting_volume[] resulting_volume { get; set; }
        [System.Xml.Serialization.XmlElement("overpressure_increment")]
        public solid_form_findingOverpressure_increment[] overpressure_increment { get; set; }
        [System.Xml.Serialization.XmlElement("resulting_overpressure")]
        public solid_form_findingResulting_overpressure[] resulting_overpressure { get; set; }
    }
    public partial class solid_form_findingOverpressure_increment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solid_form_findingResulting_overpressure
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solid_form_findingResulting_volume
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solid_form_findingVolume_increment
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solid_gas_parameter
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double pressure { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
    }
    public partial class solid_geotechnic_map_mesh
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool connect_upSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool connect_up { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool connect_downSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool connect_down { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool sphere { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool distanceSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool element_lengthSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double element_length { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool gradientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gradient { get; set; }
    }
    public partial class solid_load_base : solid_load_base_all
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] elements { get; set; }
    }
    public partial class solid_load_base_all
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class solid_load_buoyancy
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solid_load_ff_base : solid_load_base_all
    {
        [System.Xml.Serialization.XmlElement("solid_set")]
        public solid_load_ff_baseSolid_set[] solid_set { get; set; }
    }
    public partial class solid_load_ff_baseSolid_set
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class solid_load_linear_in_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class solid_load_linear_in_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class solid_load_uniform_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public rotation_base rotation { get; set; }
    }
    public partial class solid_load_uniform_global_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
    }
    public partial class solid_load_uniform_mass : solid_load_uniform_global_mass
    {
    }
    public partial class solid_load_uniform_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double epsilon_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double epsilon_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double epsilon_z { get; set; }
    }
    public partial class solid_load_uniform_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solid_mass : solid_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_global_mass")]
        public solid_load_uniform_mass[] uniform_global_mass { get; set; }
    }
    public enum solid_mesh_generator_type
    {
        ONLY_GENEX,
        GENEX_AND_T3D_FOR_GENEX
    }
    public partial class solid_model_calculate : geotechnical_analysis_settings_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool reset_small_strain_state { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool bisection_lambdaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bisection_lambda { get; set; }
        public safety_factor_calculation_base safety_factor_calculation { get; set; }
    }
    public partial class solid_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class solid_modification_deactivate
    {
    }
    public partial class solid_modification_initial_conditions : solid_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool gas_parametersSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint gas_parameters { get; set; }
    }
    public partial class solid_modification_material : solid_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool material_visco_parameter_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool material_initial_strain_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
    }
    public partial class solid_rotary_motion : solid_load_base
    {
        [System.Xml.Serialization.XmlElement("rotary_motion")]
        public member_load_rotary_motion[] rotary_motion { get; set; }
    }
    public partial class solid_strain : solid_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_strain")]
        public solid_load_uniform_strain[] uniform_strain { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_strain")]
        public solid_load_linear_in_strain[] linear_in_strain { get; set; }
    }
    public partial class solid_temperature : solid_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_temperature")]
        public solid_load_uniform_temperature[] uniform_temperature { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_temperature")]
        public solid_load_linear_in_temperature[] linear_in_temperature { get; set; }
    }
    public partial class solid_type_contact : solid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_solids_independent { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deactivate_solid_rotational_degreesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool deactivate_solid_rotational_degrees { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double contact_type { get; set; }
    }
    public partial class solid_type_gas : solid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_solids_independent { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint gas_parameters { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deactivate_solid_rotational_degreesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool deactivate_solid_rotational_degrees { get; set; }
    }
    public partial class solid_type_standard : solid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_solids_independent { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deactivate_solid_rotational_degreesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool deactivate_solid_rotational_degrees { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
    }
    public partial class solids
    {
        public solidsSolid_settings solid_settings { get; set; }
        [System.Xml.Serialization.XmlElement("solid")]
        public solid_base[] solid { get; set; }
    }
    public partial class solidsSolid_settings
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool without_rotation_dofsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool without_rotation_dofs { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool stabilization_element_material_linearSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double stabilization_element_material_linear { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool stabilization_element_material_nonlinearSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double stabilization_element_material_nonlinear { get; set; }
    }
    public partial class solver_input
    {
        public solver_inputStructure structure { get; set; }
        public solver_inputMesh_settings mesh_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("analysis")]
        public analysis_base[] analyses { get; set; }
        public solver_inputLoading loading { get; set; }
        [System.Xml.Serialization.XmlArrayItem("finite_element_data_block")]
        public finite_element_data_block[] finite_element_data_blocks { get; set; }
        [System.Xml.Serialization.XmlArrayItem("function")]
        public solver_inputFunctions[] functions { get; set; }
        [System.Xml.Serialization.XmlArrayItem("cutting_pattern")]
        public solver_inputCutting_patterns[] cutting_patterns { get; set; }
        [System.Xml.Serialization.XmlArrayItem("min_curvature_surface")]
        public solver_inputMin_curvature_surfaces[] min_curvature_surfaces { get; set; }
        public solver_inputAnalysis_settings analysis_settings { get; set; }
        public solver_inputDiscontinuities discontinuities { get; set; }
        [System.Xml.Serialization.XmlArrayItem("structure_modification")]
        public structure_modification_type[] structure_modifications { get; set; }
        public solver_inputMember_result_cuts member_result_cuts { get; set; }
        public solver_inputSettings settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("task")]
        public task_base[] tasks { get; set; }
        [System.Xml.Serialization.XmlArrayItem("global_parameter")]
        public solver_inputGlobal_parameters[] global_parameters { get; set; }
        public solver_inputGenerated_loads generated_loads { get; set; }
    }
    public partial class solver_inputAnalysis_settings
    {
        [System.Xml.Serialization.XmlArrayItem("static_analysis_setting")]
        public static_analysis[] static_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("stability_analysis_setting")]
        public analysis_setting_base[] stability_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("modal_analysis_setting")]
        public modal_analysis[] modal_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("pushover_analysis_setting")]
        public nonlinear_stability[] pushover_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("time_analysis_setting")]
        public time_analysis_base[] time_analysis_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("spectral_analysis_setting")]
        public spectral_analysis[] spectral_analysis_settings { get; set; }
    }
    public partial class solver_inputCutting_patterns : cutting_patterns_group_base
    {
    }
    public partial class solver_inputDiscontinuities
    {
        [System.Xml.Serialization.XmlElement("discontinuity")]
        public discontinuity_base[] discontinuity { get; set; }
    }
    public partial class solver_inputFunctions
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public diagram_xy_base item { get; set; }
    }
    public partial class solver_inputGenerated_loads
    {
        [System.Xml.Serialization.XmlArrayItem("movingLoadSequence")]
        public moving_load_sequence[] movingLoadSequences { get; set; }
    }
    public partial class solver_inputGlobal_parameters
    {
        [System.Xml.Serialization.XmlAttribute]
        public string name { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class solver_inputLoading
    {
        [System.Xml.Serialization.XmlElement("load_case")]
        public load_case[] load_case { get; set; }
        [System.Xml.Serialization.XmlElement("load_combination")]
        public load_combination[] load_combination { get; set; }
        [System.Xml.Serialization.XmlElement("time_diagram")]
        public solver_inputLoadingTime_diagram[] time_diagram { get; set; }
        [System.Xml.Serialization.XmlElement("accelerogram")]
        public solver_inputLoadingAccelerogram[] accelerogram { get; set; }
        [System.Xml.Serialization.XmlElement("footfall_diagram")]
        public footfall_diagrams[] footfall_diagram { get; set; }
        [System.Xml.Serialization.XmlElement("response_spectrum_diagram")]
        public solver_inputLoadingResponse_spectrum_diagram[] response_spectrum_diagram { get; set; }
        [System.Xml.Serialization.XmlElement("moving_load")]
        public moving_load[] moving_load { get; set; }
        [System.Xml.Serialization.XmlElement("moving_load_set")]
        public load_case[] moving_load_set { get; set; }
        [System.Xml.Serialization.XmlElement("imperfection_case")]
        public imperfection_case_base[] imperfection_case { get; set; }
    }
    public partial class solver_inputLoadingAccelerogram : accelerogram
    {
    }
    public partial class solver_inputLoadingResponse_spectrum_diagram : diagram_xy_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public response_spectrum_diagram_type type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class solver_inputLoadingTime_diagram
    {
        public diagram_xy_base item { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class solver_inputMember_result_cuts
    {
        [System.Xml.Serialization.XmlElement("member")]
        public solver_inputMember_result_cutsMember[] member { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool create_cuts_on_deactivated_membersSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool create_cuts_on_deactivated_members { get; set; }
    }
    public partial class solver_inputMember_result_cutsMember
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool regular_divisionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint regular_division { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] single_cuts_I { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] single_cuts_II { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] single_cuts_III { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class solver_inputMin_curvature_surfaces : min_curvature_surface
    {
    }
    public partial class solver_inputSettings
    {
        [System.Xml.Serialization.XmlAttribute]
        public string guid { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_coresSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_cores { get; set; }
    }
    public partial class solver_inputStructure
    {
        public solver_inputStructureGlobal_settings global_settings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("opening")]
        public opening_base[] openings { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public node_base[] nodes { get; set; }
        [System.Xml.Serialization.XmlElement("reductions_for_modal_analysis")]
        public reduction_for_modal_analysis_base[] reductions_for_modal_analysis { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public line_base[] lines { get; set; }
        public surfaces surfaces { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_eccentricity")]
        public member_eccentricity_base[] member_eccentricities { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_subsoil")]
        public member_subsoil_type[] member_subsoils { get; set; }
        public solver_inputStructureLine_supports line_supports { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_subsoil")]
        public surface_subsoil_type[] surface_subsoils { get; set; }
        public nodal_supports nodal_supports { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node_release_type")]
        public member_hinge_type[] node_release_types { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_release_type")]
        public surface_release_type[] surface_release_types { get; set; }
        public solver_inputStructureLine_releases line_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_release")]
        public surface_release[] surface_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("contact_solid_type")]
        public contact_solid_types_base[] contact_solid_types { get; set; }
        public solids solids { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_contact")]
        public solver_inputStructureSurface_contacts[] surface_contacts { get; set; }
        public solver_inputStructureLine_connections line_connections { get; set; }
        public solver_inputStructureRadial_connections radial_connections { get; set; }
        [System.Xml.Serialization.XmlArrayItem("nodal_constraint")]
        public nodal_constraint_base[] nodal_constraints { get; set; }
        [System.Xml.Serialization.XmlArrayItem("k_contact")]
        public k_contact[] k_contacts { get; set; }
        [System.Xml.Serialization.XmlArrayItem("d_contact")]
        public global_contact_type[] d_contacts { get; set; }
        public solver_inputStructureMember_warping_connections member_warping_connections { get; set; }
        public solver_inputStructureMembers members { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_hinge")]
        public member_hinge_type[] member_hinges { get; set; }
        public solver_inputStructureTendons tendons { get; set; }
        public solver_inputStructureRebars rebars { get; set; }
        [System.Xml.Serialization.XmlArrayItem("rotation")]
        public rotation_ref_base[] rotations { get; set; }
        [System.Xml.Serialization.XmlElement("geotechnical_model")]
        public solver_inputStructureGeotechnical_model[] geotechnical_model { get; set; }
        [System.Xml.Serialization.XmlArrayItem("individual_reference_temperature")]
        public solver_inputStructureIndividual_reference_temperatures[] individual_reference_temperatures { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_nonlinearity")]
        public member_nonlinearity_base[] member_nonlinearities { get; set; }
        [System.Xml.Serialization.XmlArrayItem("material")]
        public material_base[] materials { get; set; }
        [System.Xml.Serialization.XmlArrayItem("material_initial_strain")]
        public material_initial_strain_base[] material_initial_strains { get; set; }
        [System.Xml.Serialization.XmlArrayItem("solid_gas_parameter")]
        public solid_gas_parameter[] solid_gas_parameters { get; set; }
        public solver_inputStructureMember_sections member_sections { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_section")]
        public surface_section_base[] surface_sections { get; set; }
        [System.Xml.Serialization.XmlArrayItem("material_relaxation")]
        public material_relaxation_base[] material_relaxations { get; set; }
        public solver_inputStructureMaterial_visco_parameters material_visco_parameters { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_support")]
        public surface_support_base[] surface_supports { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line_release_type")]
        public line_release_type[] line_release_types { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node_release")]
        public node_release[] node_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("hanging_node")]
        public hanging_nodes_2d[] hanging_nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("function")]
        public solver_inputFunctions[] functions { get; set; }
    }
    public partial class solver_inputStructureGeotechnical_model
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class solver_inputStructureGlobal_settings
    {
        public independent_mesh_technology_base independent_mesh_technology { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public solver_model_type model_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double acceleration_of_gravity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool has_global_axis_z_downward_orientation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool has_local_axis_z_downward_orientation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool maximal_number_of_analysisSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int maximal_number_of_analysis { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool temperatureSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public string project_name { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool use_lagrange_multipliersSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool use_lagrange_multipliers { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool model_typeSpecified { get; set; }
    }
    public partial class solver_inputStructureIndividual_reference_temperatures
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class solver_inputStructureLine_connections
    {
        [System.Xml.Serialization.XmlElement("connection")]
        public line_connection_base[] connection { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool old_merge_in_intersectionsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool old_merge_in_intersections { get; set; }
    }
    public partial class solver_inputStructureLine_releases
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool old_merge_in_intersectionsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool old_merge_in_intersections { get; set; }
        [System.Xml.Serialization.XmlElement("line_release")]
        public line_release[] line_release { get; set; }
    }
    public partial class solver_inputStructureLine_supports
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool convert_member_load_to_nodalSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool convert_member_load_to_nodal { get; set; }
        [System.Xml.Serialization.XmlElement("line_support")]
        public line_support_base[] line_support { get; set; }
    }
    public partial class solver_inputStructureMaterial_visco_parameters
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool max_ageSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public long max_age { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool min_ageSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public long min_age { get; set; }
        [System.Xml.Serialization.XmlElement("material_visco_parameter")]
        public material_base[] material_visco_parameter { get; set; }
    }
    public partial class solver_inputStructureMember_sections
    {
        [System.Xml.Serialization.XmlElement("member_section")]
        public member_section_base[] member_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool fiberSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool fiber { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool member_section_cross_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public member_section_method member_section_cross_section { get; set; }
    }
    public partial class solver_inputStructureMember_warping_connections
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool set_default_as_freeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool set_default_as_free { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool set_default_at_hinges_as_freeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool set_default_at_hinges_as_free { get; set; }
        [System.Xml.Serialization.XmlElement("member_warping_connection")]
        public solver_inputStructureMember_warping_connectionsMember_warping_connection[] member_warping_connection { get; set; }
    }
    public partial class solver_inputStructureMember_warping_connectionsMember_warping_connection
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
    }
    public partial class solver_inputStructureMembers
    {
        [System.Xml.Serialization.XmlElement("member")]
        public member_base[] member { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool consider_stress_stiffness_for_rigid_membersSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool consider_stress_stiffness_for_rigid_members { get; set; }
    }
    public partial class solver_inputStructureRadial_connections
    {
        [System.Xml.Serialization.XmlElement("node_to_line")]
        public radial_connection_base[] node_to_line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool radial_connection_of_rods_and_contacts { get; set; }
    }
    public partial class solver_inputStructureRebars
    {
        [System.Xml.Serialization.XmlElement("on_1d")]
        public member_set_base[] on_1d { get; set; }
        [System.Xml.Serialization.XmlElement("on_2d")]
        public member_set_base[] on_2d { get; set; }
        [System.Xml.Serialization.XmlElement("on_3d")]
        public member_set_base[] on_3d { get; set; }
    }
    public partial class solver_inputStructureSurface_contacts : solid_type_contact
    {
    }
    public partial class solver_inputStructureTendons
    {
        [System.Xml.Serialization.XmlElement("on_1d")]
        public member_set_base[] on_1d { get; set; }
        [System.Xml.Serialization.XmlElement("on_2d")]
        public member_set_base[] on_2d { get; set; }
        [System.Xml.Serialization.XmlElement("on_3d")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint period_division { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double frequency { get; set; }
    }
    public partial class specific_weight
    {
    }
    public partial class spectral_analysis
    {
        public spectral_analysisCombination_rules_for_periodic_responses combination_rules_for_periodic_responses { get; set; }
        public spectral_analysisInclude_missing_masses include_missing_masses { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool use_equivalent_linear_combinationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool use_equivalent_linear_combination { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool overturning_reference_level_ZSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double overturning_reference_level_Z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class spectral_analysisCombination_rules_for_periodic_responses
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool signed_results_using_dominant_modeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool signed_results_using_dominant_mode { get; set; }
        public signed_results_using_dominant_mode_base signed_results { get; set; }
    }
    public partial class spectral_analysisInclude_missing_masses
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool residual_mode { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zero_periodic_accelerationSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zpaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double zpa { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public zero_periodic_accelerations zero_periodic_acceleration { get; set; }
    }
    public partial class spline_line : line_base
    {
    }
    public partial class spring_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool rigid { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool valueSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public partial class spring_connection_multiplier : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction force_direction { get; set; }
    }
    public partial class spring_friction_plane : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double coefficient { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction force_direction { get; set; }
    }
    public partial class spring_friction_resultant : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double coefficient { get; set; }
    }
    public partial class spring_friction_two_forces : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficients { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction[] forces_directions { get; set; }
    }
    public partial class spring_inefficacy : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public spring_inefficacy_type inefficacy_type { get; set; }
    }
    public partial class spring_inefficacy_definition_friction_in_plane_xy : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double stress { get; set; }
    }
    public partial class spring_linear : spring_base
    {
    }
    public partial class spring_scaffold : spring_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double gap { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double exc_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public double gap { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double exc_0 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double exc_max { get; set; }
    }
    public partial class static_analysis : analysis_setting_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool calculate_instabil_structureSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool incrementsSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool iterationsSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool loading_multiplier_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool nonlinear_system_methodSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        public precision_and_tolerance precision_and_tolerance { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool solver_of_equationsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public static_analysis_type analysis_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public static_nonlinear_method nonlinear_system_method { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_bending_theory_type plate_bending_theory { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public method_of_equation_system_type solver_of_equations { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool calculate_instabil_structure { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int increments { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int iterations { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double loading_multiplier_factor { get; set; }
    }
    public partial class static_analysisForm_finding
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint number_of_iterations_for_loading_prestress { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool integrate_preliminary_form_finding { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double speed_of_convergence { get; set; }
    }
    public partial class static_analysis_content
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool dxf_coefSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double dxf_coef { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool minimum_initial_strain_for_cable_membraneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double minimum_initial_strain_for_cable_membrane { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool members_codeSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool plate_bending_theorySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool incrementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int increments { get; set; }
        public time_dependent_analysis_setting_base time_dependent_analysis { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool time_incrementsSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool iterationsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int iterations { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool loading_multiplier_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double loading_multiplier_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool consider_favourable_effect_due_to_tensionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool consider_favourable_effect_due_to_tension { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool save_results_of_all_load_incrementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool save_results_of_all_load_increments { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool calculate_instabil_structure { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool write_results_for_singular_systemSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool write_results_for_singular_system { get; set; }
        public static_analysis_contentIterative_method_settings iterative_method_settings { get; set; }
        public static_analysis_contentPrecision_and_tolerance precision_and_tolerance { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool force_findingSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool force_finding { get; set; }
        public static_analysisForm_finding form_finding { get; set; }
        public conversion_mass_to_loads conversion_mass_to_loads { get; set; }
        public reactivation_of_failing_members_base reactivation_of_failing_members { get; set; }
        public static_analysis_contentMaster_modification master_modification { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_bending_theory_type plate_bending_theory { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public static_analysis_type analysis_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public static_nonlinear_method nonlinear_system_method { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public method_of_equation_system_type solver_of_equations { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public members_code_type members_code { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double time_increments { get; set; }
    }
    public partial class static_analysis_contentIterative_method_settings
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool iteration_percentage_newton_raphson_picardSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double iteration_percentage_newton_raphson_picard { get; set; }
        public static_analysis_contentIterative_method_settingsSecond_order_refer_internal_forces_to_deformed_structure second_order_refer_internal_forces_to_deformed_structure { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool instability_criterionSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool terminate_calculation_criterionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public instability_criterion instability_criterion { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public terminate_calculation_criterion terminate_calculation_criterion { get; set; }
    }
    public partial class static_analysis_contentIterative_method_settingsSecond_order_refer_internal_forces_to_deformed_structure
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool normal_forces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_forces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool moments { get; set; }
    }
    public partial class static_analysis_contentMaster_modification
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool deactivate_stress_stiffness_interactionSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deactivate_singularity_controlSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deactivate_all_nonlinearitiesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool deactivate_stress_stiffness_interaction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool deactivate_singularity_control { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool deactivate_all_nonlinearities { get; set; }
    }
    public partial class static_analysis_contentPrecision_and_tolerance
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool precision_of_convergence_criteriaSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double precision_of_convergence_criteria { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool matrix_singularity_epsilonSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double matrix_singularity_epsilon { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool matrix_singularity_ratioSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double matrix_singularity_ratio { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool robustness_of_iterative_calculationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double robustness_of_iterative_calculation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool time_step_coefficient_for_dynamic_relaxationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double time_step_coefficient_for_dynamic_relaxation { get; set; }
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double imperfection_magnitude { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool imperfection_magnitude_directionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public imperfection_method method { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction imperfection_magnitude_direction { get; set; }
    }
    public enum static_nonlinear_method
    {
        NEWTON_RAPHSON,
        DYNAMIC_RELAXATION,
        MODIFIED_NEWTON_RAPHSON,
        NEWTON_RAPHSON_CONSTANT_STIFFNESS,
        NEWTON_RAPHSON_PICARD,
        PICARD
    }
    public partial class stiffness_diagram : spring_base
    {
        public diagram_xy_base diagram_force_spring_constant { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool dependent_on_forceSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public direction dependent_on_force { get; set; }
    }
    public partial class strains : initial_state_base
    {
        public strainsStrain_multiplication strain_multiplication { get; set; }
    }
    public partial class strainsStrain_multiplication
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool default_coefficientSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double default_coefficient { get; set; }
        public strainsStrain_multiplicationIndividual_factors individual_factors { get; set; }
    }
    public partial class strainsStrain_multiplicationIndividual_factors
    {
        [System.Xml.Serialization.XmlArrayItem("member")]
        public initial_strain_individual_objects[] members { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public initial_strain_individual_objects[] surfaces { get; set; }
        [System.Xml.Serialization.XmlArrayItem("solid")]
        public initial_strain_individual_objects[] solids { get; set; }
    }
    public enum stress_matrix_type
    {
        STANDARD,
        UNIT
    }
    public partial class structure_modification_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public structure_modification_typeGlobal_properties global_properties { get; set; }
        [System.Xml.Serialization.XmlArrayItem("material")]
        public material_modification_type_base[] materials { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_section")]
        public section_modification_type[] member_sections { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public node_modification_base[] nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member")]
        public member_modification_base[] members { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_hinge")]
        public member_hinge_modification_base[] member_hinges { get; set; }
        public structure_modification_typeContacts contacts { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public surface_modification_base[] surfaces { get; set; }
        [System.Xml.Serialization.XmlArrayItem("solid")]
        public solid_modification_base[] solids { get; set; }
        public structure_modification_typeNodal_supports nodal_supports { get; set; }
        public structure_modification_typeLine_supports line_supports { get; set; }
        public structure_modification_typeSurface_supports surface_supports { get; set; }
        [System.Xml.Serialization.XmlArrayItem("member_subsoil")]
        public member_subsoil_modification_base[] member_subsoils { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_subsoil")]
        public surface_subsoil_modification_base[] surface_subsoils { get; set; }
        public assign_temperature_from_load assign_temperature_from_load { get; set; }
        public deactivation_type deactivation { get; set; }
        public deactivate_nonlinearities deactivate_nonlinearities { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line_hinge")]
        public line_hinge_modification_base[] line_hinges { get; set; }
    }
    public partial class structure_modification_typeContacts
    {
        [System.Xml.Serialization.XmlArrayItem("node_release")]
        public node_release_modification_base[] node_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface_release")]
        public surface_release_modification_base[] surface_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line_release")]
        public line_release_modification_base[] line_releases { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line_connection")]
        public line_connection_modification_factor[] line_connections { get; set; }
    }
    public partial class structure_modification_typeGlobal_properties
    {
        [System.Xml.Serialization.XmlAttribute]
        public double relative_humidity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool relative_humiditySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool curing_timeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double curing_time { get; set; }
    }
    public partial class structure_modification_typeLine_supports
    {
        [System.Xml.Serialization.XmlElement("line_support_modification")]
        public line_support_modification_base[] line_support_modification { get; set; }
        [System.Xml.Serialization.XmlElement("support_reactivation")]
        public line_reactivation_type[] support_reactivation { get; set; }
    }
    public partial class structure_modification_typeNodal_supports
    {
        [System.Xml.Serialization.XmlElement("support")]
        public nodal_support_modification_base[] support { get; set; }
        [System.Xml.Serialization.XmlElement("support_reactivation")]
        public nodal_reactivation_type[] support_reactivation { get; set; }
    }
    public partial class structure_modification_typeSurface_supports
    {
        [System.Xml.Serialization.XmlElement("surface_support_modification")]
        public surface_support_modification_base[] surface_support_modification { get; set; }
        [System.Xml.Serialization.XmlElement("support_reactivation")]
        public surface_reactivation_type[] support_reactivation { get; set; }
    }
    public partial class submodel_deformations_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class submodel_import_deformations
    {
        public submodel_import_deformationsModel_reference model_reference { get; set; }
        [System.Xml.Serialization.XmlArrayItem("node")]
        public submodel_deformations_definition[] nodes { get; set; }
        [System.Xml.Serialization.XmlArrayItem("line")]
        public submodel_deformations_definition[] lines { get; set; }
        [System.Xml.Serialization.XmlArrayItem("surface")]
        public submodel_deformations_definition[] surfaces { get; set; }
    }
    public partial class submodel_import_deformationsModel_reference
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
    }
    public partial class submodel_reference_different_model : submodel_import_deformationsModel_reference
    {
        [System.Xml.Serialization.XmlAttribute]
        public string model_path { get; set; }
    }
    public partial class substructure_generation
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public substructure_generationRetained retained { get; set; }
        public substructure_generationCondensed condensed { get; set; }
    }
    public partial class substructure_generationCondensed
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class substructure_generationRetained
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] members { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] solids { get; set; }
    }
    public partial class substructure_reference
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis_ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] substructure_ids { get; set; }
    }
    public partial class support_eccentricity
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public surface_baseGeometry_definition geometry_definition { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_openings { get; set; }
        public surface_baseAge age { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_nodes_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_lines_independent { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] integrated_surfaces_independent { get; set; }
        [System.Xml.Serialization.XmlElement("intersection_definition")]
        public surface_baseIntersection_definition[] intersection_definition { get; set; }
        [System.Xml.Serialization.XmlElement("line_hinge")]
        public line_hinge_base[] line_hinge { get; set; }
        [System.Xml.Serialization.XmlElement("axes_rotation")]
        public axes_rotation_base[] axes_rotation { get; set; }
    }
    public partial class surface_baseAge
    {
        [System.Xml.Serialization.XmlAttribute]
        public double t { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double ts { get; set; }
    }
    public partial class surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_lines { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] reverse_lines { get; set; }
    }
    public partial class surface_baseIntersection_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public int[] nodes_lines { get; set; }
    }
    public partial class surface_contact
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surface2 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool independent_mesh_master_surfacesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public surface_contact_independent independent_mesh_master_surfaces { get; set; }
        public solid_axes_rotation_base axes_rotation { get; set; }
    }
    public enum surface_contact_independent
    {
        [System.Xml.Serialization.XmlEnum("1")]
        Item1,
        [System.Xml.Serialization.XmlEnum("2")]
        Item2,
        AUTOMATIC
    }
    public partial class surface_deformation : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform")]
        public surface_load_uniform_local_force[] uniform { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] fluxes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_fluid_flux_uniform : surface_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double flux { get; set; }
    }
    public partial class surface_fluid_pressure_linear_in : surface_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] pressures { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_fluid_pressure_uniform : surface_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double pressure { get; set; }
    }
    public partial class surface_fluid_transfer_linear_in : surface_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] pressures { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] phis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_fluid_transfer_uniform : surface_fluid_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double pressure { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double phi { get; set; }
    }
    public partial class surface_force : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_force")]
        public surface_load_uniform_force[] uniform_force { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_force")]
        public surface_load_uniform_local_force[] uniform_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("linear_3nodes_force")]
        public surface_load_linear_3nodes_force[] linear_3nodes_force { get; set; }
        [System.Xml.Serialization.XmlElement("linear_3nodes_local_force")]
        public surface_load_linear_3nodes_local_force[] linear_3nodes_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_force")]
        public surface_load_linear_in_force[] linear_in_force { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_local_force")]
        public surface_load_linear_in_local_force[] linear_in_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("radial_force")]
        public surface_load_radial_force[] radial_force { get; set; }
        [System.Xml.Serialization.XmlElement("radial_local_force")]
        public surface_load_radial_local_force[] radial_local_force { get; set; }
        [System.Xml.Serialization.XmlElement("variable_force")]
        public surface_load_variable_type[] variable_force { get; set; }
        [System.Xml.Serialization.XmlElement("variable_local_force")]
        public surface_load_variable_local_type[] variable_local_force { get; set; }
    }
    public partial class surface_form_finding : surface_load_ff_base
    {
        [System.Xml.Serialization.XmlElement("load")]
        public surface_load_form_finding[] load { get; set; }
        [System.Xml.Serialization.XmlElement("projection_load_in_ortogonal_direction")]
        public surface_load_projection_in_ortogonal_direction_form_finding[] projection_load_in_ortogonal_direction { get; set; }
        [System.Xml.Serialization.XmlElement("projection_load_in_radial_direction")]
        public surface_load_projection_in_radial_direction_form_finding[] projection_load_in_radial_direction { get; set; }
        [System.Xml.Serialization.XmlElement("projection_load_default_direction")]
        public surface_load_projection_default_form_finding[] projection_load_default_direction { get; set; }
        [System.Xml.Serialization.XmlElement("load_density")]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] fluxs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_heat_flux_uniform : surface_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double flux { get; set; }
    }
    public partial class surface_heat_temperature_linear_in : surface_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] temperatures { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_heat_temperature_uniform : surface_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
    }
    public partial class surface_heat_transfer_linear_in : surface_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] temperatures { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] alphas { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_heat_transfer_uniform : surface_heat_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double alpha { get; set; }
    }
    public partial class surface_imperfection_base
    {
        [System.Xml.Serialization.XmlElement("node")]
        public surface_imperfection_baseNode[] node { get; set; }
        [System.Xml.Serialization.XmlElement("line")]
        public surface_imperfection_baseLine[] line { get; set; }
    }
    public partial class surface_imperfection_baseLine
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] distances { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] value_imperfection_in_z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
    }
    public partial class surface_imperfection_baseNode
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
        public surface_imperfection_baseNodeVector vector { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_imperfection_in_z { get; set; }
    }
    public partial class surface_imperfection_baseNodeVector
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class surface_imperfections : imperfection_case_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlElement("surface_imperfection")]
        public surface_imperfection_base[] surface_imperfection { get; set; }
    }
    public partial class surface_load_according_inclination_snow
    {
        [System.Xml.Serialization.XmlAttribute]
        public double characteristic_load_value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double specific_weight { get; set; }
        public diagram_xy_base snow_shape_coefficient_diagram { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool repose_angleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double repose_angle { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool cohesionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cohesion { get; set; }
    }
    public partial class surface_load_base : surface_load_base_all
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] elements { get; set; }
    }
    public partial class surface_load_base_all
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class surface_load_density_form_finding
    {
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_2 { get; set; }
    }
    public partial class surface_load_ff_base : surface_load_base_all
    {
        [System.Xml.Serialization.XmlElement("surface_set")]
        public surface_load_ff_baseSurface_set[] surface_set { get; set; }
    }
    public partial class surface_load_ff_baseSurface_set
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] surfaces { get; set; }
    }
    public partial class surface_load_form_finding
    {
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_2 { get; set; }
    }
    public partial class surface_load_linear_3nodes_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_local_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] deltaT { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_3nodes_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_linear_in_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_linear_in_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_in_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_linear_in_local_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] epsilons_y { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_load_linear_in_local_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] deltaT { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
    }
    public partial class surface_load_linear_in_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction linear_in { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_projection_default_form_finding
    {
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_2 { get; set; }
    }
    public partial class surface_load_projection_in_ortogonal_direction_form_finding
    {
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_2 { get; set; }
        public point_3d node_1 { get; set; }
        public point_3d node_2 { get; set; }
        public point_3d node_3 { get; set; }
    }
    public partial class surface_load_projection_in_radial_direction_form_finding
    {
        [System.Xml.Serialization.XmlAttribute]
        public load_type load_type { get; set; }
        public surface_sag_type surface_sag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_1 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_2 { get; set; }
        public point_3d node_1 { get; set; }
        public point_3d node_2 { get; set; }
    }
    public partial class surface_load_radial_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_radial_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
    }
    public partial class surface_load_radial_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
    }
    public partial class surface_load_radial_local_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] deltaT { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
    }
    public partial class surface_load_radial_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] values { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_uniform_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_uniform_local_force
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class surface_load_uniform_local_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
    }
    public partial class surface_load_uniform_local_precamber
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool valueSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool kappa_xSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool kappa_ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double kappa_y { get; set; }
    }
    public partial class surface_load_uniform_local_strain
    {
        [System.Xml.Serialization.XmlAttribute]
        public double epsilon_x { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double epsilon_y { get; set; }
    }
    public partial class surface_load_uniform_local_temperature
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool deltaTSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double deltaT { get; set; }
    }
    public partial class surface_load_uniform_mass
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction projection_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public mass_translation_direction effect_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
    }
    public partial class surface_load_uniform_ponding
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool precipitationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double precipitation { get; set; }
    }
    public partial class surface_load_variable_local_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public varying_load_in_direction_type varying_load_in_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class surface_load_variable_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
        public varying_load_along_perimeter_base varying_load_along_perimeter { get; set; }
        public rotation_base rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public projection_type on { get; set; }
        public varying_load_in_direction_type varying_load_in_direction { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction direction { get; set; }
    }
    public partial class surface_mass : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("linear_in_local_mass")]
        public surface_load_linear_in_local_mass[] linear_in_local_mass { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_mass")]
        public surface_load_linear_in_mass[] linear_in_mass { get; set; }
        [System.Xml.Serialization.XmlElement("linear_3nodes_local_mass")]
        public surface_load_linear_3nodes_local_mass[] linear_3nodes_local_mass { get; set; }
        [System.Xml.Serialization.XmlElement("linear_3nodes_mass")]
        public surface_load_linear_3nodes_mass[] linear_3nodes_mass { get; set; }
        [System.Xml.Serialization.XmlElement("radial_local_mass")]
        public surface_load_radial_local_mass[] radial_local_mass { get; set; }
        [System.Xml.Serialization.XmlElement("radial_mass")]
        public surface_load_radial_mass[] radial_mass { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_mass")]
        public surface_load_uniform_local_mass[] uniform_local_mass { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_mass")]
        public surface_load_uniform_mass[] uniform_mass { get; set; }
    }
    public partial class surface_member_section : surface_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool dryingSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool drying { get; set; }
    }
    public partial class surface_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class surface_modification_creep : surface_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double creep_coefficient { get; set; }
    }
    public partial class surface_modification_deactivate
    {
    }
    public partial class surface_modification_material : surface_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] layers { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool material_visco_parameter_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool material_initial_strain_deactivation { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool curing_timeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double curing_time { get; set; }
    }
    public partial class surface_modification_partial_factors : surface_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool bending_and_torsional_stiffness_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double bending_and_torsional_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_stiffness_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool membrane_stiffness_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double membrane_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentric_effects_stiffness_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentric_effects_stiffness_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool weight_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double weight_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double mass_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_coupling_switchSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_coupling_switch { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_coupling_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_coupling_deactivation { get; set; }
    }
    public partial class surface_modification_semirigid : surface_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public semirigid_type type { get; set; }
    }
    public partial class surface_modification_stiffness_matrix_factors : surface_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool k11Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k11 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k12Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k12 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k13Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k13 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k22Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k22 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k23Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k23 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k33Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k33 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k44Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k44 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k45Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k45 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k55Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k55 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k66Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k66 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k67Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k67 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k68Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k68 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k77Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k77 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k78Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k78 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k88Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k88 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k16Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k16 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k17Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k17 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k18Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k18 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k27Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k27 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k28Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k28 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool k38Specified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double k38 { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool weight_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double weight_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool mass_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double mass_factor { get; set; }
    }
    public partial class surface_modification_total_stiffness_factor : surface_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlIgnore]
        public bool act_in_compressionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlArrayItem("control_point_nurb")]
        public control_point_nurbs[] control_point_nurbs { get; set; }
    }
    public partial class surface_nurbs_independent_geometry_definition : surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlArrayItem("control_point_nurb")]
        public control_point_nurbs[] control_point_nurbs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int degree_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int degree_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] knot_u { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] knot_v { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int matrix_rows { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int matrix_columns { get; set; }
    }
    public partial class surface_nurbs_open_cascade_string : surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public string definition { get; set; }
    }
    public partial class surface_part
    {
        [System.Xml.Serialization.XmlArrayItem("element")]
        public finite_element_data_2d_center_section[] elements { get; set; }
        public object[] regions { get; set; }
    }
    public partial class surface_pipe_geometry_definition : surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint trajectory { get; set; }
    }
    public partial class surface_pipe_independent_geometry_definition : surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint trajectory { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double radius { get; set; }
    }
    public partial class surface_ponding : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform")]
        public surface_load_uniform_ponding[] uniform { get; set; }
    }
    public partial class surface_quadrangle_geometry_definition : surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] corner_nodes { get; set; }
    }
    public partial class surface_reactivation_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_item { get; set; }
        [System.Xml.Serialization.XmlElement("add_shift")]
        public surface_reactivation_typeAdd_shift[] add_shift { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public support_reactivation_position_type reference_geometry { get; set; }
    }
    public partial class surface_reactivation_typeAdd_shift
    {
        [System.Xml.Serialization.XmlElement("uniform_local")]
        public surface_load_uniform_local_force[] uniform_local { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_local")]
        public surface_load_linear_in_local_force[] linear_in_local { get; set; }
    }
    public partial class surface_release : releases_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool partial_overlapSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool partial_overlap { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint release_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double original { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool releasedSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double released { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public surface_release_local_axis local_axis { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint[] ids { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] types { get; set; }
    }
    public partial class surface_release_modification_factor : surface_release_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
    }
    public partial class surface_release_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        public spring_base translation_x { get; set; }
        public spring_base translation_y { get; set; }
        public spring_base translation_z { get; set; }
    }
    public partial class surface_rotary_motion : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("rotary_motion")]
        public member_load_rotary_motion[] rotary_motion { get; set; }
    }
    public partial class surface_rotated_geometry_definition : surface_baseGeometry_definition
    {
        public vector_3d vector_rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_angle { get; set; }
        public point_3d axis_node_origin { get; set; }
    }
    public partial class surface_rotated_independent_geometry_definition : surface_baseGeometry_definition
    {
        public vector_3d vector_rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint trajectory { get; set; }
        public point_3d axis_node_origin { get; set; }
    }
    public partial class surface_sag_type
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool surfacesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value_sag { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint surfaces { get; set; }
        public point_3d sag_node_1 { get; set; }
        public point_3d sag_node_2 { get; set; }
        public point_3d sag_node_3 { get; set; }
    }
    public partial class surface_section_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool materialSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
    }
    public partial class surface_section_laminated : surface_section_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        public surface_section_laminatedLayers layers { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool automatic_shear_stiffnessSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool automatic_shear_stiffness { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
    }
    public partial class surface_section_laminatedLayers
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_coupling_deactivationSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool shear_coupling_deactivation { get; set; }
        [System.Xml.Serialization.XmlElement("layer")]
        public surface_section_laminated_layer[] layer { get; set; }
    }
    public partial class surface_section_laminated_layer
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double thickness { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z_location { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool reinforcement_diameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double reinforcement_diameter { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double direction { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_sidesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public drying_type drying_sides { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public quadrature_type quadrature_type { get; set; }
    }
    public partial class surface_section_stiffness_matrix : surface_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double self_thickness { get; set; }
        public surface_section_stiffness_matrixStiffness_matrix stiffness_matrix { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
    }
    public partial class surface_section_stiffness_matrixStiffness_matrix
    {
        [System.Xml.Serialization.XmlAttribute]
        public double d11 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d12 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d13 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d22 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d23 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d33 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d44 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d45 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d55 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d66 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d67 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d68 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d77 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d78 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d88 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d16 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d17 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d18 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d27 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d28 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double d38 { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_z_axis { get; set; }
    }
    public partial class surface_section_swap_modification : surface_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint new_section { get; set; }
    }
    public partial class surface_section_uniform : surface_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double thickness { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_sidesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public drying_type drying_sides { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public quadrature_type quadrature_type { get; set; }
    }
    public partial class surface_section_variable : surface_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] thicknesses { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_sidesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public drying_type drying_sides { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public quadrature_type quadrature_type { get; set; }
    }
    public partial class surface_section_variable_circle : surface_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double thickness_center { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_sidesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public drying_type drying_sides { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_visco_parameterSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_visco_parameter { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool material_initial_strainSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint material_initial_strain { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double gradient { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public quadrature_type quadrature_type { get; set; }
        public point_3d center_circle { get; set; }
    }
    public partial class surface_section_variable_direction : surface_section_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] definition_nodes { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] thicknesses { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool phase_sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool phase_section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool drying_sidesSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public drying_type drying_sides { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public quadrature_type quadrature_type { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public plate_thickness_direction direction { get; set; }
    }
    public partial class surface_snow : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("according_inclination")]
        public surface_load_according_inclination_snow[] according_inclination { get; set; }
    }
    public partial class surface_strain : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_local_strain")]
        public surface_load_uniform_local_strain[] uniform_local_strain { get; set; }
        [System.Xml.Serialization.XmlElement("linear_3nodes_local_strain")]
        public surface_load_linear_3nodes_local_strain[] linear_3nodes_local_strain { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_local_strain")]
        public surface_load_linear_in_local_strain[] linear_in_local_strain { get; set; }
        [System.Xml.Serialization.XmlElement("uniform_local_precamber")]
        public surface_load_uniform_local_precamber[] uniform_local_precamber { get; set; }
    }
    public partial class surface_subsoil_deactivate : surface_subsoil_modification_base
    {
    }
    public partial class surface_subsoil_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
    }
    public partial class surface_subsoil_modification_factor : surface_subsoil_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_xz_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_xz_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool shear_yz_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double shear_yz_factor { get; set; }
    }
    public partial class surface_subsoil_type
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public direction[] specific_directions { get; set; }
    }
    public partial class surface_support_local : surface_support_base
    {
    }
    public partial class surface_support_modification_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] refs { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] specific_surfaces { get; set; }
    }
    public partial class surface_support_modification_factor : surface_support_modification_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool translation_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double translation_z_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_x_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_x_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_y_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_y_factor { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_phi_z_factorSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_phi_z_factor { get; set; }
    }
    public partial class surface_temperature : surface_load_base
    {
        [System.Xml.Serialization.XmlElement("uniform_local_temperature")]
        public surface_load_uniform_local_temperature[] uniform_local_temperature { get; set; }
        [System.Xml.Serialization.XmlElement("linear_3nodes_local_temperature")]
        public surface_load_linear_3nodes_local_temperature[] linear_3nodes_local_temperature { get; set; }
        [System.Xml.Serialization.XmlElement("linear_in_local_temperature")]
        public surface_load_linear_in_local_temperature[] linear_in_local_temperature { get; set; }
        [System.Xml.Serialization.XmlElement("radial_local_temperature")]
        public surface_load_radial_local_temperature[] radial_local_temperature { get; set; }
    }
    public partial class surface_trailed_geometry_definition : surface_baseGeometry_definition
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint trajectory { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool rotation_angleSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double rotation_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] trailed_lines { get; set; }
    }
    public partial class surface_type_duplicate : surface_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double original { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool sectionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool subsoilSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double subsoil { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool face_alignmentSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public surface_alignment_type face_alignment { get; set; }
    }
    public partial class surface_type_for_modelling : surface_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool subsoilSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double subsoil { get; set; }
    }
    public partial class surface_type_rigid : surface_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool subsoilSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double subsoil { get; set; }
    }
    public partial class surface_type_standard : surface_base
    {
        public surface_nonstiff_base nonlinearity { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool eccentricitySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double eccentricity { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool subsoilSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double subsoil { get; set; }
        [System.Xml.Serialization.XmlElement("part")]
        public surface_part[] part { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool face_alignmentSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public surface_alignment_type face_alignment { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool membraneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool membrane { get; set; }
    }
    public partial class surfaces
    {
        [System.Xml.Serialization.XmlElement("surface")]
        public surface_base[] surface { get; set; }
        public surfacesSurface_settings surface_settings { get; set; }
    }
    public partial class surfacesSurface_settings
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool stabilization_element_material_linearSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double stabilization_element_material_linear { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool stabilization_element_material_nonlinearSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double stabilization_element_material_nonlinear { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool number_of_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int number_of_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool save_results_in_all_integration_pointsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool save_results_in_all_integration_points { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool membranes_act_in_compressionSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool membranes_act_in_compression { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool quadrature_typeSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public quadrature_type quadrature_type { get; set; }
    }
    public enum system_type
    {
        LOCAL,
        GLOBAL
    }
    public partial class task_analysis : task_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint analysis { get; set; }
    }
    public partial class task_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class task_clean_result_files : task_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] analyses { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] sections { get; set; }
        public task_clean_result_filesMesh mesh { get; set; }
    }
    public partial class task_clean_result_filesMesh
    {
    }
    public partial class task_cutting_patterns : task_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint cutting_patterns_group { get; set; }
    }
    public partial class task_mesh_generation : task_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool auto_mesh_refinementSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool auto_mesh_refinement { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool only_meshSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool only_mesh { get; set; }
    }
    public partial class task_min_curvature : task_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint surface { get; set; }
    }
    public partial class task_sections : task_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint section { get; set; }
    }
    public partial class tension_stiffening
    {
    }
    public partial class tension_stiffening_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double calculational_axial_tensile_strength { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double exponent_tension_stiffening { get; set; }
    }
    public partial class tension_stiffening_modified_quast : tension_stiffening_base
    {
    }
    public partial class tension_stiffening_quast : tension_stiffening_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double exponent_parabola { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double calculational_crack_strain { get; set; }
    }
    public enum terminate_calculation_criterion
    {
        INCREMENT_NOT_CONVERGED
    }
    public partial class thermal_material_reference
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint @ref { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double temperature { get; set; }
    }
    public partial class time_analysis_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
    }
    public partial class time_dependent_analysis
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool only_calculation_at_t_startSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool only_calculation_at_t_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double t_start { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double t_end { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool linearSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool linear { get; set; }
    }
    public partial class time_dependent_analysis_setting_base
    {
    }
    public partial class time_dependent_analysis_setting_function : time_dependent_analysis_setting_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool time_incrementsSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public int time_increments { get; set; }
        public diagram_xy_base function { get; set; }
    }
    public partial class time_dependent_analysis_setting_linear : time_dependent_analysis_setting_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double time_increments { get; set; }
    }
    public partial class time_dependent_analysis_setting_logarithmic : time_dependent_analysis_setting_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public int time_increments { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool initial_time_stepSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double initial_time_step { get; set; }
    }
    public partial class traject_line : line_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double angle_rotation { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlElement("underground_water_by_values", typeof(underground_water_by_values))]
        [System.Xml.Serialization.XmlElement("underground_water_by_surfaces", typeof(underground_water_by_surfaces))]
        public object[] Items { get; set; }
    }
    public partial class underground_water_by_surfaces
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint[] from { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public uint[] to { get; set; }
    }
    public partial class underground_water_by_values
    {
        [System.Xml.Serialization.XmlAttribute]
        public double from { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double to { get; set; }
    }
    public partial class user_defined_refinement_of_last_increment : refinement_of_last_increment_base
    {
        [System.Xml.Serialization.XmlAttribute]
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
        [System.Xml.Serialization.XmlAttribute]
        public uint mode { get; set; }
    }
    public partial class varying_load_along_perimeter_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double start_angle { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] alfa { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficient_alfa { get; set; }
        public point_3d axisnode1 { get; set; }
        public point_3d axisnode2 { get; set; }
    }
    public partial class varying_load_in_direction_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] coordinate { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficient { get; set; }
        public rotation_base coordinate_system { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction load_axis_direction { get; set; }
    }
    public partial class varying_load_in_direction_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] coordinate { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficient { get; set; }
        public rotation_base coordinate_system { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public translation_direction varying_direction { get; set; }
    }
    public partial class varying_load_in_z_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public double[] z { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] coefficient_z { get; set; }
    }
    public partial class vector_3d
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool xSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double x { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool ySpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double y { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool zSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double z { get; set; }
    }
    public partial class viscoelastic_parameters_creep : viscoelastic_properties_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool e_modulus_oneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_modulus_one { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] eta { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] e_modulus_viscosity { get; set; }
    }
    public partial class viscoelastic_parameters_relaxation : viscoelastic_properties_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool e_modulus_oneSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double e_modulus_one { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] eta { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double[] e_modulus_viscosity { get; set; }
    }
    public partial class viscoelastic_properties_base
    {
        [System.Xml.Serialization.XmlAttribute]
        public bool aging { get; set; }
    }
    public partial class viscoelastic_properties_creep_or_properities : viscoelastic_properties_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool threshold_normSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double threshold_norm { get; set; }
        public viscoelastic_properties_creep_or_properitiesControlled_point controlled_point { get; set; }
    }
    public partial class viscoelastic_properties_creep_or_properitiesControlled_point
    {
        [System.Xml.Serialization.XmlAttribute]
        public double controlled_time { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double threshold_time_percent { get; set; }
    }
    public partial class viscoelastic_properties_relaxation_or_properities : viscoelastic_properties_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool threshold_normSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double threshold_norm { get; set; }
        public viscoelastic_properties_relaxation_or_properitiesControlled_point controlled_point { get; set; }
    }
    public partial class viscoelastic_properties_relaxation_or_properitiesControlled_point
    {
        [System.Xml.Serialization.XmlAttribute]
        public double controlled_time { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double threshold_time_percent { get; set; }
    }
    public partial class warping_support_type
    {
        [System.Xml.Serialization.XmlAttribute]
        public uint id { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double distance { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public bool rigid { get; set; }
        [System.Xml.Serialization.XmlIgnore]
        public bool valueSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double value { get; set; }
    }
    public enum weave_pattern_type
    {
        PLAIN,
        BASKET
    }
    public partial class welding_line : cutting_line_settings_base
    {
        [System.Xml.Serialization.XmlIgnore]
        public bool cutting_pattern_allowance_at_cutting_lineSpecified { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public double cutting_pattern_allowance_at_cutting_line { get; set; }
        [System.Xml.Serialization.XmlAttribute]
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

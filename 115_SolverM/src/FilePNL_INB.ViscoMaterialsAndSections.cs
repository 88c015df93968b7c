/*
 * Holds the parsed contents of a solver input file as plain data objects. Material variants
 * override Equals: each checks the shared base fields first, then its own temperatures, moduli and
 * flags within a fixed tolerance, and stops at the first mismatch. Initial surface strains are
 * time histories built either from a referenced function's nodes or from parallel arrays. Cross
 * sections are stored by id, and the first section added for an id is kept. Auxiliary per-macro
 * records carry ids, element ranges, counts and a stream offset that is set later through
 * ChangeOffset.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;


namespace SolverM
{
    public partial class FilePNL_INB
    {
        public partial class Materials
        {
            public partial class Material_isotropic_damage_faria : Materials.Material_isotropic_base
            {
                /// <summary>
                /// The cast uses `as`, so a material of another class becomes null and is handed to
                /// base.Equals before any field of mat2 is read. After the base fields match,
                /// temperature and ref_elem_size are compared within show_accuracy and linear must
                /// match exactly. Fields declared in the other part of this partial class are not
                /// compared here.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_damage_faria mat2 = mat_b as Material_isotropic_damage_faria;
                    // This tolerance goes to Functions.CompareTwoValues for every floating-point
                    // field. The same constant is repeated in each material's Equals, so
                    // comparisons behave alike across material kinds.
                    const double show_accuracy = 0.000001;

                    if (base.Equals(mat2) == false)                                         { return false; }
                    if (Functions.CompareTwoValues(temperature, mat2.temperature, show_accuracy) == false) { return false; }
                    if (linear != mat2.linear)                                          { return false; }

                    if (Functions.CompareTwoValues(ref_elem_size, mat2.ref_elem_size, show_accuracy) == false) { return false; }

                    return true;
                }
            }

            /// <summary>
            /// Concrete damage material with a stress-strain diagram, tension stiffening data and a
            /// reference element size on top of the common isotropic constants. All its own values
            /// are set once in the constructor and are read-only afterwards.
            /// </summary>
            public class Material_isotropic_anisotropic_damage_concrete : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public VelkaData.TensionStiffening tension_stiffening { get; private set; }
                public double ref_elem_size { get; private set; }

                /// <summary>
                /// The base receives thermal_expansion_coefficient before specific_weight, which is
                /// the reverse of this constructor's own parameter order. Callers must pass these
                /// two values in this constructor's order.
                /// </summary>
                public Material_isotropic_anisotropic_damage_concrete(int material_id, int material_ix, double temperature,
                                                                       double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                                                                       bool linear, Diagram diagram, VelkaData.TensionStiffening tension_stiffening, double ref_elem_size) :
                                                                       base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    this.tension_stiffening = tension_stiffening;
                    this.ref_elem_size = ref_elem_size;
                }
                /// <summary>
                /// Only temperature, linear and ref_elem_size are compared beyond the base fields.
                /// Two materials that differ only in diagram or tension_stiffening therefore count
                /// as equal.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_anisotropic_damage_concrete mat2 = mat_b as Material_isotropic_anisotropic_damage_concrete;
                    const double show_accuracy = 0.000001;

                    if (base.Equals(mat2) == false)                                         { return false; }
                    if (Functions.CompareTwoValues(temperature, mat2.temperature, show_accuracy) == false) { return false; }
                    if (linear != mat2.linear)                                          { return false; }

                    if (Functions.CompareTwoValues(ref_elem_size, mat2.ref_elem_size, show_accuracy) == false) { return false; }

                    return true;
                }
            }

            /// <summary>
            /// Reinforcement material: common isotropic constants plus temperature, a linearity
            /// flag, a diagram and a nonlinear behavior mode decoded from an integer code.
            /// </summary>
            public class Material_isotropic_reinforcement : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public Material.e_nonlinear_behavior behavior { get; private set; }

                /// <summary>
                /// nonlinear_behavior is a raw integer code that the switch below turns into the
                /// enum, while the other values are stored unchanged.
                /// </summary>
                public Material_isotropic_reinforcement(int material_id, int material_ix, int nonlinear_behavior, double temperature,
                                                                                  double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                                                                                  bool linear, Diagram diagram) :
                                                                     base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    // Code 0 maps to Plastic and 1 maps to Elastic. Any other code matches no
                    // case, so behavior keeps the enum's default (zero) value and no error is
                    // raised.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = Material.e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = Material.e_nonlinear_behavior.Elastic;
                            break;
                    }
                }
                /// <summary>
                /// Beyond the base fields, temperature is compared within tolerance, while linear
                /// and behavior must match exactly. The diagram is not part of the comparison.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_reinforcement mat2 = mat_b as Material_isotropic_reinforcement;
                    const double show_accuracy = 0.000001;

                    if (base.Equals(mat2) == false)                                         { return false; }
                    if (Functions.CompareTwoValues(temperature, mat2.temperature, show_accuracy) == false) { return false; }
                    if (linear != mat2.linear)                                          { return false; }
                    if (behavior != mat2.behavior)                                      { return false; }

                    return true;
                }
            }

            /// <summary>
            /// Standard linear solid viscoelastic material. It stores eta and two extra moduli next
            /// to the common elastic constants.
            /// </summary>
            public class Material_isotropic_visco_elastic_standard_linear_solid : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public double eta { get; private set; }
                public double e_modulus_one { get; private set; }
                public double e_modulus_viscosity { get; private set; }
                public Material_isotropic_visco_elastic_standard_linear_solid(int material_id, int material_ix, double temperature,
                                                                              double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                                                                              bool linear, double eta, double e_modulus_one, double e_modulus_viscosity) :
                                                                 base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.eta = eta;
                    this.e_modulus_one = e_modulus_one;
                    this.e_modulus_viscosity = e_modulus_viscosity;
                }
                /// <summary>
                /// Checks the base fields, then temperature, linear, eta, e_modulus_one and
                /// e_modulus_viscosity in that order. The first difference returns false, so later
                /// fields are never examined once an earlier one differs.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_visco_elastic_standard_linear_solid mat2 = mat_b as Material_isotropic_visco_elastic_standard_linear_solid;
                    const double show_accuracy = 0.000001;

                    if (base.Equals(mat2) == false)                                         { return false; }
                    if (Functions.CompareTwoValues(temperature, mat2.temperature, show_accuracy)     == false) { return false; }
                    if (linear != mat2.linear)                                              { return false; }
                    if (Functions.CompareTwoValues(eta, mat2.eta, show_accuracy)                     == false) { return false; }
                    if (Functions.CompareTwoValues(e_modulus_one, mat2.e_modulus_one, show_accuracy) == false) { return false; }
                    if (Functions.CompareTwoValues(e_modulus_viscosity, mat2.e_modulus_viscosity, show_accuracy) == false) { return false; }

                    return true;
                }
            }

            /// <summary>
            /// Generalized Maxwell chain material. Its time behavior is described by a
            /// FittingFunction together with e_modulus_one.
            /// </summary>
            public class Material_isotropic_visco_elastic_generalized_maxwell_chain : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public FittingFunction fittingFunction { get; private set; }
                
                public double e_modulus_one { get; private set; }
                
                public Material_isotropic_visco_elastic_generalized_maxwell_chain(int material_id, int material_ix, double temperature,
                                                                              double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                                                                              bool linear, FittingFunction fittingFunction, double e_modulus_one) :
                                                                 base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.fittingFunction = fittingFunction;
                    this.e_modulus_one = e_modulus_one;
                }
                /// <summary>
                /// Only temperature, linear and e_modulus_one are compared after the base fields.
                /// fittingFunction is not compared, so chains with different fitting functions can
                /// still be equal.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_visco_elastic_generalized_maxwell_chain mat2 = mat_b as Material_isotropic_visco_elastic_generalized_maxwell_chain;
                    const double show_accuracy = 0.000001;

                    if (base.Equals(mat2) == false)                                         { return false; }
                    if (Functions.CompareTwoValues(temperature, mat2.temperature, show_accuracy) == false) { return false; }
                    if (linear != mat2.linear)                                              { return false; }
                    if (Functions.CompareTwoValues(e_modulus_one, mat2.e_modulus_one, show_accuracy) == false) { return false; }

                    return true;
                }
            }

            /// <summary>
            /// Generalized Kelvin chain material. It has the same fields as the Maxwell chain plus
            /// an aging flag.
            /// </summary>
            public class Material_isotropic_visco_elastic_generalized_kelvin_chain : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public FittingFunction fittingFunction { get; private set; }                
                public double e_modulus_one { get; private set; }
                public bool aging { get; private set; }
                
                public Material_isotropic_visco_elastic_generalized_kelvin_chain(int material_id, int material_ix, double temperature,
                                                                              double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                                                                              bool linear, FittingFunction fittingFunction, double e_modulus_one, bool aging) :
                                                                 base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.fittingFunction = fittingFunction;
                    this.e_modulus_one = e_modulus_one;
                    this.aging = aging;
                }
                /// <summary>
                /// Compares the base fields, then temperature, linear, e_modulus_one and aging. As
                /// in the Maxwell chain, fittingFunction is left out of the comparison.
                /// </summary>
                public override bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_visco_elastic_generalized_kelvin_chain mat2 = mat_b as Material_isotropic_visco_elastic_generalized_kelvin_chain;
                    const double show_accuracy = 0.000001;

                    if (base.Equals(mat2) == false)                                         { return false; }
                    if (Functions.CompareTwoValues(temperature, mat2.temperature, show_accuracy) == false) { return false; }
                    if (linear != mat2.linear)                                              { return false; }
                    if (Functions.CompareTwoValues(e_modulus_one, mat2.e_modulus_one, show_accuracy) == false) { return false; }
                    // The aging flag must match exactly, because a bool has no tolerance to apply.
                    if (aging != mat2.aging)                                                { return false; }

                    return true;
                }
            }
        }
        /// <summary>
        /// Container for initial surface strain histories, plus two stream offsets. Callers can set
        /// the offsets freely through their public setters.
        /// </summary>
        public class InitialStrains
        {
            public int header_initial_strains_version { get; private set; } = 20230601;
            public long offset_initial_strains_surface { get; set; }
            public long offset_initial_strains_solid { get; set; }

            /// <summary>
            /// One entry per initial-strain surface definition. The list starts empty and callers
            /// fill it.
            /// </summary>
            public List<InitialStrainsSurface> strain_surface = new List<InitialStrainsSurface>();
            public InitialStrains() { }
            /// <summary>
            /// A single initial-strain definition: an id, an index, one time-independent strain
            /// record and a time-ordered list of strain records.
            /// </summary>
            public class InitialStrainsSurface
            {
                public int id { get; private set; }
                public int ix { get; private set; }
                public InitialStrainSurface strain_surface_independet = new InitialStrainSurface();
                public List<InitialStrainSurface> strain_surface = new List<InitialStrainSurface>();
                
                /// <summary>
                /// Builds the history from a function's nodes. Each node's x becomes the time and
                /// its y becomes both EPS_X and EPS_Y. Curvatures and shear strain stay zero.
                /// </summary>
                public InitialStrainsSurface(int index, Material_initial_strain_surface m, List<Function> function)
                {
                    id = m.id;
                    this.ix = index;
                    // m.nfunction is treated as a 1-based position in the function list. A value
                    // of 0, or one larger than the list's count, throws
                    // ArgumentOutOfRangeException.
                    Function xmakr = function[m.nfunction - 1];
                    // The independent record copies the first node. Because First() is used, a
                    // function with no nodes throws InvalidOperationException here before the loop
                    // runs.
                    this.strain_surface_independet = new InitialStrainSurface(xmakr.nodes.First().x, xmakr.nodes.First().y, xmakr.nodes.First().y);
                    for (int i = 0; i < xmakr.nodes.Count; i++)
                    {
                        // A node is added only when the list is empty or its x is strictly greater
                        // than the last stored TIME. This keeps times strictly increasing.
                        // Example: node x values 0, 1, 1, 2, 1.5 give stored times 0, 1, 2, so the
                        // repeated 1 and the backward 1.5 are dropped.
                        if (strain_surface.Count <= 0 || xmakr.nodes[i].x > strain_surface[strain_surface.Count - 1].TIME)
                        {
                            this.strain_surface.Add(new InitialStrainSurface(xmakr.nodes[i].x, xmakr.nodes[i].y, xmakr.nodes[i].y));
                        }
                    }
                }

                /// <summary>
                /// Builds the history from parallel arrays already read elsewhere. The int time is
                /// widened to double for the independent record.
                /// </summary>
                public InitialStrainsSurface(int id, int ix, double eps_x, double eps_y, int time, double[] time_arr, double[] eps_x_arr, double[] eps_y_arr, int number_nodes)
                {
                    this.id = id;
                    this.ix = ix;

                    this.strain_surface_independet = new InitialStrainSurface(time, eps_x, eps_y);
                    // Reads exactly number_nodes entries from each array, without the ordering
                    // filter used by the other constructor. Each array must hold at least
                    // number_nodes items, or an IndexOutOfRangeException follows. A count of zero
                    // leaves the list empty.
                    for (int i = 0; i < number_nodes; i++)
                    {
                        this.strain_surface.Add(new InitialStrainSurface(time_arr[i], eps_x_arr[i], eps_y_arr[i]));
                    }
                }
            }
            /// <summary>
            /// One strain state at a given time: membrane strains EPS_X, EPS_Y and EPS_XY, and
            /// curvatures KAPPA_X, KAPPA_Y and KAPPA_XY.
            /// </summary>
            public class InitialStrainSurface
            {
                public double TIME { get; private set; }
                public double KAPPA_X { get; private set; }
                public double KAPPA_Y { get; private set; }
                public double KAPPA_XY { get; private set; }
                public double EPS_X { get; private set; }
                public double EPS_Y { get; private set; }
                public double EPS_XY { get; private set; }

                public InitialStrainSurface() { }
                /// <summary>
                /// Only time and the two normal strains are required. The curvatures and EPS_XY
                /// default to 0.0, which is what both InitialStrainsSurface constructors rely on.
                /// </summary>
                public InitialStrainSurface(double time, double eps_x, double eps_y, double kappa_x = 0.0, double kappa_y = 0.0, double kappa_xy = 0.0, double eps_xy = 0.0)
                {
                    TIME = time;
                    EPS_X = eps_x;
                    EPS_Y = eps_y;
                    KAPPA_X = kappa_x;
                    KAPPA_Y = kappa_y;
                    KAPPA_XY = kappa_xy;
                    EPS_XY = eps_xy;
                }
            }
        }
        /// <summary>
        /// Registry of cross sections keyed by section id.
        /// </summary>
        public class Sections
        {
            public Dictionary<int, SectionBase> section { get; private set; } = new Dictionary<int, SectionBase>();
            public int header_cross_section_version { get; private set; } = 1;
            public int lenght_of_character { get; private set; } = 16;

            /// <summary>
            /// Inserts a section only when its id is not already present. A duplicate id is
            /// silently ignored and the first section stays, so the call never throws on repeats.
            /// </summary>
            public void AddSection(int id, SectionBase sec)
            {
                if (this.section.TryGetValue(id, out SectionBase ds) == false)
                {
                    this.section.Add(id, sec);
                }
            }

            public Sections() { }

            public class SectionBase
            {
                public int section_id { get; private set; }

                public SectionBase(int section_id)
                {
                    this.section_id = section_id;
                }
            }
            /// <summary>
            /// Layered section made of a list of Laminate layers, plus two shear-related flags.
            /// </summary>
            public class SectionLaminate: SectionBase
            {
                /// <summary>
                /// The initializer value true is always overwritten by the constructor argument,
                /// because this type's only constructor sets it.
                /// </summary>
                public bool automatic_shear_minimum_enabled { get; private set; } = true;
                public bool shear_coupling_deactivation { get; private set; }

                public List<Laminate> layer = new List<Laminate>();
                public SectionLaminate(int section_id, List<Laminate> layer, bool automatic_shear_minimum_enabled, bool shear_coupling_deactivation) : base(section_id)
                {
                    this.automatic_shear_minimum_enabled = automatic_shear_minimum_enabled;
                    this.shear_coupling_deactivation = shear_coupling_deactivation;

                    // Stores the caller's list reference, not a copy. Later changes the caller
                    // makes to that list show up in this section's layers.
                    this.layer = layer;
                }
            }
            /// <summary>
            /// Section made of a single material, with an optional initial-strain reference and
            /// integration settings.
            /// </summary>
            public class SectionOneLayer : SectionBase
            {
                public int material_reference { get; private set; }
                /// <summary>
                /// Stays null until SetPreviouMaterial is called. Code reading it must handle the
                /// unset case.
                /// </summary>
                public int? material_previous { get; private set; }
                public int initial_strain_surface_reference { get; private set; }
                public int quadrature_type { get; private set; }
                public int number_of_integration_points { get; private set; }

                public SectionOneLayer(int section_id, int material_reference, int? initial_strain_surface_reference, int number_of_integration_points, int quadrature_type) : base(section_id)
                {
                    this.material_reference = material_reference;
                    // A missing initial-strain reference is stored as 0. After construction,
                    // "none" and an explicit 0 look the same.
                    if(initial_strain_surface_reference.HasValue)
                    {
                        this.initial_strain_surface_reference = initial_strain_surface_reference.Value;
                    }
                    else
                    {
                        this.initial_strain_surface_reference = 0;
                    }
                    
                    this.number_of_integration_points = number_of_integration_points;
                    this.quadrature_type = quadrature_type;
                }

                public void SetPreviouMaterial(int material_old)
                {
                    this.material_previous = material_old;
                }
            }

            /// <summary>
            /// One layer of a laminate section. It holds the layer's material, its position and
            /// thickness, reinforcement diameter, direction and integration settings.
            /// </summary>
            public class Laminate
            {
                public int layer_id { get; private set; }

                public int material_reference { get; private set; }
                /// <summary>
                /// Null until SetPreviouMaterial assigns it, exactly as in SectionOneLayer.
                /// </summary>
                public int? material_previous { get; private set; }
                public int initial_strain_surface_reference { get; private set; }
                public double z_location { get; private set; }
                public double thickness { get; private set; }
                public double reinforcement_diameter { get; private set; }
                public double direction { get; private set; }
                public int number_of_integration_points { get; private set; }
                public int quadrature_type { get; private set; }
                public int disable { get; private set; }

                /// <summary>
                /// The parameter order places disable before quadrature_type, which differs from
                /// the order of the property declarations. Callers must follow the parameter order.
                /// </summary>
                public Laminate(int layer_id, int material_reference, int? initial_strain_surface_reference, double z_location, double thickness, double reinforcement_diameter, double direction, int number_of_integration_points, int disable, int quadrature_type)
                {
                    this.layer_id = layer_id;

                    this.material_reference = material_reference;
                    // A null initial-strain reference becomes 0, so "none" and id 0 cannot be told
                    // apart afterwards.
                    if (initial_strain_surface_reference.HasValue)
                    {
                        this.initial_strain_surface_reference = initial_strain_surface_reference.Value;
                    }
                    else
                    {
                        this.initial_strain_surface_reference = 0;
                    }

                    this.z_location = z_location;
                    this.thickness = thickness;
                    this.reinforcement_diameter = reinforcement_diameter;
                    this.direction = direction;
                    this.number_of_integration_points = number_of_integration_points;
                    this.disable = disable;
                    this.quadrature_type = quadrature_type;
                }

                public void SetPreviouMaterial(int material_old)
                {
                    this.material_previous = material_old;
                }
            }
        }
        /// <summary>
        /// Extra per-macro data: plain macro records, finite-element result descriptors, a summary
        /// table and geotechnical solid values.
        /// </summary>
        public class OtherData
        {
            public List<PNL_INB_macro_data> macro_data = new List<PNL_INB_macro_data>();
            /// <summary>
            /// Unlike macro_data, this field has no initializer and is null until a caller assigns
            /// a list.
            /// </summary>
            public List<PNL_INB_finite_element_data> finite_element_data;
            /// <summary>
            /// Uses a Tuple&lt;int, int&gt; key. Tuples compare by value, so lookups with a freshly
            /// built tuple holding the same two ints find the entry.
            /// </summary>
            public Dictionary<Tuple<int, int>, PNL_INB_table_summary> summay_table = new Dictionary<Tuple<int, int>, PNL_INB_table_summary>();

            /// <summary>
            /// Also has no initializer, so it is null until assigned. Each value is an unnamed pair
            /// of doubles.
            /// </summary>
            public Dictionary<int, (double, double)> geotechSolidInfo;
            public OtherData() { }

            /// <summary>
            /// Per-macro record holding the macro id, a length value and the membrane flag.
            /// </summary>
            public class PNL_INB_macro_data
            {
                public int macro_id { get; private set; }
                public double lenght_sup { get; private set; }
                /// <summary>
                /// Compute membrane
                /// False - no, True - yes
                /// </summary>
                public bool membrane { get; private set; }
                public PNL_INB_macro_data() { }
                public PNL_INB_macro_data(int macro_id, double lenght, bool membrane)
                {
                    this.macro_id = macro_id;
                    this.lenght_sup = lenght;
                    this.membrane = membrane;
                }
            }
            /// <summary>
            /// Summary row for one macro: its element id range, dimension and type code.
            /// </summary>
            public class PNL_INB_table_summary
            {
                public int macro_id { get; private set; }
                public int macro_element_id_from { get; private set; }
                public int macro_element_id_to { get; private set; }
                public int macro_dimension { get; private set; }
                public int macro_type { get; private set; }

                public PNL_INB_table_summary() { }
                public PNL_INB_table_summary(int macro_id, int macro_element_id_from, int macro_element_id_to, int macro_dimension, int macro_type)
                {
                    this.macro_id = macro_id;
                    this.macro_element_id_from = macro_element_id_from;
                    this.macro_element_id_to = macro_element_id_to;
                    this.macro_dimension = macro_dimension;
                    this.macro_type = macro_type;
                }
            }

            /// <summary>
            /// Describes how the stored values for one macro's elements are laid out: the element
            /// range, integration points per element, the value count and a value type code, plus a
            /// stream offset.
            /// </summary>
            public class PNL_INB_finite_element_data
            {
                public int macro_id { get; private set; }
                public int macro_element_id_from { get; private set; }
                public int macro_element_id_to { get; private set; }
                public int macro_dimension { get; private set; }
                public int macro_type { get; private set; } 
                public int number_integration_point_in_element { get; private set; }
                public int number_values { get; private set; }
                public int values_type { get; private set; }
                /// <summary>
                /// The value -1 marks an offset that has not been assigned yet. It changes only
                /// through ChangeOffset.
                /// </summary>
                public long offset_macro { get; private set; } = -1;

                public PNL_INB_finite_element_data() { }
                /// <summary>
                /// values_type arrives as a double but is stored as an int.
                /// </summary>
                public PNL_INB_finite_element_data(int macro_id, int macro_element_id_from, int macro_element_id_to, int macro_dimension, int macro_type, int number_integration_point_in_element, int number_values, double values_type)
                {
                    this.macro_id = macro_id;
                    this.macro_element_id_from = macro_element_id_from;
                    this.macro_element_id_to = macro_element_id_to;
                    this.macro_dimension = macro_dimension;
                    this.macro_type = macro_type;
                    this.number_integration_point_in_element = number_integration_point_in_element;
                    this.number_values = number_values;
                    // The checked cast truncates toward zero, so 2.7 becomes 2 and -1.9 becomes
                    // -1. A value outside the int range, or NaN, throws OverflowException instead
                    // of wrapping.
                    this.values_type = checked((int)values_type);
                }

                /// <summary>
                /// Replaces the -1 placeholder with the actual offset. Any long is accepted, and
                /// repeated calls overwrite the previous value.
                /// </summary>
                public void ChangeOffset(long offset)
                {
                    this.offset_macro = offset;
                }
            }
        }
    }
}

/*
 * Defines the parameter sets of isotropic nonlinear-elastic and plastic materials, several
 * geotechnical models among them, and of an orthotropic damage material, as nested classes of
 * Materials. Each isotropic constructor shown forwards the id, index and five elastic constants to
 * Material_isotropic_base, directly or through its parent. It keeps its own parameters in
 * properties with private setters and turns integer codes into e_nonlinear_behavior or
 * e_material_stiffness_matrix values. Each Equals override narrows its MaterialBase argument with
 * an as cast, calls base.Equals first, then compares any fields of its own. Doubles go through
 * Functions.CompareTwoValues with a tolerance of 1e-6; flags, enums and integer codes are compared
 * with ==.
 */
using SolverM;
using SolverMc;
using static SolverM.VelkaData;
using static SolverM.VelkaData.Material;
using Functions = SolverMc.Functions;

namespace SolverM
{
    public partial class FilePNL_INB
    {
        public partial class Materials
        {
            public partial class Material_isotropic_nonlinear_elastic_without_wall_tension_surface : Material_isotropic_base
            {
                /// <summary>
                /// After base.Equals, only linear and temperature are checked. The as cast turns an
                /// argument of any unrelated type into null, and that null is what base.Equals
                /// receives. Because &amp;&amp; short-circuits, the reads of m_b.linear and
                /// m_b.temperature only run once base.Equals has returned true.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_without_wall_tension_surface m_b = mat_b as Material_isotropic_nonlinear_elastic_without_wall_tension_surface;

                    // The same tolerance value is declared separately in each override that
                    // compares doubles, so a change to the tolerance has to be repeated in each of
                    // them.
                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        this.linear == m_b.linear &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)))
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Nonlinear elastic soil material. On top of the base elastic constants it holds
            /// cohesion, friction angle, an oedometric reference modulus with its reference
            /// pressure and power, a structural strength coefficient, and two nullable shear values
            /// that may be left unset.
            /// </summary>
            public class Material_isotropic_nonlinear_elastic_geotechnics_soil : Material_isotropic_base
            {
                public bool linear { get; private set; }
                public double temperature { get; private set; }
                public double cohesion { get; private set; }
                public double friction_angle { get; private set; }
                public double e_oedometric_reference { get; private set; }
                public double pressure_reference { get; private set; }
                public double m_power { get; private set; }
                public double structural_strength_coefficient { get; private set; }
                /// <summary>
                /// Nullable so a material can be built without these two values. Equals passes them
                /// to CompareTwoValues as double? values rather than plain doubles.
                /// </summary>
                public double? shear_modus_initial_reference { get; private set; }
                public double? shear_strainthreshold { get; private set; }

                /// <summary>
                /// Takes specific_weight before thermal_expansion_coefficient but hands them to the
                /// base constructor the other way round, thermal_expansion_coefficient first. Every
                /// isotropic constructor in this file uses this same forwarding order, so keep the
                /// argument names lined up when editing either list.
                /// </summary>
                public Material_isotropic_nonlinear_elastic_geotechnics_soil(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    double cohesion, double friction_angle, double e_oedometric_reference, double pressure_reference, double m_power, double structural_strength_coefficient,
                    bool linear, double? shear_modus_initial_reference, double? shear_strainthreshold) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    // Everything beyond the base constants is copied straight from the arguments
                    // with no range checks. Zero or negative moduli, pressures or powers, and null
                    // for the two nullable values, are stored exactly as given.
                    this.temperature = temperature;
                    this.cohesion = cohesion;
                    this.friction_angle = friction_angle;
                    this.e_oedometric_reference = e_oedometric_reference;
                    this.pressure_reference = pressure_reference;
                    this.m_power = m_power;
                    this.structural_strength_coefficient = structural_strength_coefficient;
                    this.linear = linear;
                    this.shear_modus_initial_reference = shear_modus_initial_reference;
                    this.shear_strainthreshold = shear_strainthreshold;
                }
                /// <summary>
                /// Every stored field takes part: base.Equals first, then linear exactly, then the
                /// eight numeric fields within epsilon, the last two through the nullable form.
                /// Evaluation stops at the first mismatch. A mat_b of another type reaches
                /// base.Equals as null.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_nonlinear_elastic_geotechnics_soil m_b = mat_b as Material_isotropic_nonlinear_elastic_geotechnics_soil;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        this.linear == m_b.linear &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        (Functions.CompareTwoValues(this.cohesion, m_b.cohesion, epsilon)) &&
                        (Functions.CompareTwoValues(this.friction_angle, m_b.friction_angle, epsilon)) &&
                        (Functions.CompareTwoValues(this.e_oedometric_reference, m_b.e_oedometric_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.pressure_reference, m_b.pressure_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.m_power, m_b.m_power, epsilon)) &&
                        (Functions.CompareTwoValues(this.structural_strength_coefficient, m_b.structural_strength_coefficient, epsilon)) &&
                        (Functions.CompareTwoValues(this.shear_modus_initial_reference, m_b.shear_modus_initial_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.shear_strainthreshold, m_b.shear_strainthreshold, epsilon)))
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Isotropic plastic material that, besides temperature and linear, keeps a Diagram, a
            /// behavior mode decoded from an integer code, a TensionStiffening value and a damage
            /// flag.
            /// </summary>
            public class Material_isotropic_plastic_member : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public TensionStiffening tension_stiffening { get; private set; }
                public bool damage { get; private set; }
                /// <summary>
                /// Unlike the Mises, Tresca, Drucker-Prager and Mohr-Coulomb constructors below,
                /// this one takes nonlinear_behavior before tension_stiffening and damage and has
                /// no membrane argument. Callers must match this parameter order.
                /// </summary>
                public Material_isotropic_plastic_member(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, Diagram diagram, int nonlinear_behavior, TensionStiffening tension_stiffening, bool damage) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    // Code 0 selects Plastic and 1 selects Elastic. Any other code matches no
                    // case, so behavior keeps default(e_nonlinear_behavior), the enum's zero
                    // value, and no error is raised. For example, nonlinear_behavior = 1 stores
                    // Elastic, while nonlinear_behavior = 2 leaves the zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                    this.tension_stiffening = tension_stiffening;
                    this.damage = damage;

                }
                /// <summary>
                /// A match here depends on base.Equals, the five elastic constants E, G, mi,
                /// alfa and specific_weight, and temperature, linear, behavior and damage. The
                /// diagram and tension_stiffening references are not part of the comparison.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    // The cast succeeds for this type and for any type derived from it. For every
                    // other argument m_b is null, and base.Equals is what sees that null first.
                    Material_isotropic_plastic_member m_b = mat_b as Material_isotropic_plastic_member;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.E, m_b.E, epsilon)) &&
                        (Functions.CompareTwoValues(this.G, m_b.G, epsilon)) &&
                        (Functions.CompareTwoValues(this.mi, m_b.mi, epsilon)) &&
                        (Functions.CompareTwoValues(this.alfa, m_b.alfa, epsilon)) &&
                        (Functions.CompareTwoValues(this.specific_weight, m_b.specific_weight, epsilon)) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        this.damage == m_b.damage)
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Stores temperature, linear, a Diagram, the behavior mode and a membrane flag. The
            /// Tresca, Drucker-Prager and Mohr-Coulomb classes below hold the same fields and build
            /// and compare them the same way, so a change to one usually applies to all four.
            /// </summary>
            public class Material_isotropic_plastic_mises : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }

                public bool membrane { get; private set; }
                /// <summary>
                /// Here membrane comes before nonlinear_behavior, and there is no
                /// tension_stiffening or damage argument. The three sibling classes below use this
                /// same order.
                /// </summary>
                public Material_isotropic_plastic_mises(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, Diagram diagram, bool membrane, int nonlinear_behavior) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    this.membrane = membrane;
                    // Same decoding as above: 0 gives Plastic, 1 gives Elastic, and any other code
                    // leaves behavior at the enum's zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                }

                /// <summary>
                /// Temperature is compared within epsilon and linear, behavior and membrane
                /// exactly. Diagram is never compared, so two Mises materials that differ only in
                /// their Diagram are equal here.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_mises m_b = mat_b as Material_isotropic_plastic_mises;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        this.membrane == m_b.membrane)
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Same fields and logic as the Mises class. Only the type keeps the two apart: the as
            /// cast in Equals turns a Mises argument into null, so a Tresca and a Mises material
            /// with identical values go to base.Equals with null.
            /// </summary>
            public class Material_isotropic_plastic_tresca : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public bool membrane { get; private set; }
                public Material_isotropic_plastic_tresca(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, Diagram diagram, bool membrane, int nonlinear_behavior) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    this.membrane = membrane;
                    // Integer code mapping identical to the Mises constructor. Codes other than 0
                    // and 1 leave behavior at the enum's zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                }

                /// <summary>
                /// Diagram is left out of the comparison here as well. Two Tresca materials that
                /// differ only in their Diagram compare equal.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_tresca m_b = mat_b as Material_isotropic_plastic_tresca;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        this.membrane == m_b.membrane)
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Drucker-Prager variant with the same five fields as the Mises and Tresca classes.
            /// Its identity in Equals likewise comes from the type cast.
            /// </summary>
            public class Material_isotropic_plastic_drucker_prager : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public bool membrane { get; private set; }
                public Material_isotropic_plastic_drucker_prager(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, Diagram diagram, bool membrane, int nonlinear_behavior) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    this.membrane = membrane;
                    // 0 gives Plastic, 1 gives Elastic, and any other value leaves the zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                }

                /// <summary>
                /// Same comparison set as the Mises and Tresca overrides. The Diagram does not take
                /// part.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_drucker_prager m_b = mat_b as Material_isotropic_plastic_drucker_prager;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        this.membrane == m_b.membrane)
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Mohr-Coulomb variant holding the same five fields, including a Diagram that is
            /// stored but not compared.
            /// </summary>
            public class Material_isotropic_plastic_mohr_coulomb : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public Diagram diagram { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public bool membrane { get; private set; }

                public Material_isotropic_plastic_mohr_coulomb(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, Diagram diagram, bool membrane, int nonlinear_behavior) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    this.diagram = diagram;
                    this.membrane = membrane;
                    // 0 gives Plastic, 1 gives Elastic, and any other value leaves the zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                }
                /// <summary>
                /// A Mohr-Coulomb argument passes the cast, while a geotechnical Mohr-Coulomb
                /// material of the classes below does not, because those derive from
                /// Material_isotropic_base along another branch.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_mohr_coulomb m_b = mat_b as Material_isotropic_plastic_mohr_coulomb;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        this.membrane == m_b.membrane)
                        return true;
                    return false;
                }
            }

            /// <summary>
            /// Geotechnical Mohr-Coulomb material without a Diagram or membrane flag. Its plastic
            /// parameters are cohesion, friction angle and dilatancy angle. It is also the parent
            /// of the classic variant below, which inherits all of this state.
            /// </summary>
            public class Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public double cohesion { get; private set; }
                public double friction_angle { get; private set; }
                public double dilatancy_angle { get; private set; }

                /// <summary>
                /// Here nonlinear_behavior follows linear and comes before the three strength
                /// values. The last argument, spelled dilatacy_angle, becomes dilatancy_angle.
                /// </summary>
                public Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan(int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, int nonlinear_behavior, double cohesion, double friction_angle, double dilatacy_angle) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    // 0 gives Plastic, 1 gives Elastic, and any other code leaves the zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                    this.cohesion = cohesion;
                    this.friction_angle = friction_angle;
                    this.dilatancy_angle = dilatacy_angle;
                }

                /// <summary>
                /// Because the cast also accepts derived types, an Abbo-Sloan object compared with
                /// a classic object passes the cast here and has all its fields compared. The
                /// classic override, by contrast, turns a plain Abbo-Sloan argument into null.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan m_b = mat_b as Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan;

                    double epsilon = 0.000001;
                    // Compares temperature, cohesion, friction_angle and dilatancy_angle within
                    // epsilon, and linear and behavior exactly.
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        (Functions.CompareTwoValues(this.cohesion, m_b.cohesion, epsilon)) &&
                        (Functions.CompareTwoValues(this.friction_angle, m_b.friction_angle, epsilon)) &&
                        (Functions.CompareTwoValues(this.dilatancy_angle, m_b.dilatancy_angle, epsilon)))
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Adds no fields. It passes every argument unchanged to the Abbo-Sloan constructor in
            /// that constructor's own parameter order, so the specific_weight and
            /// thermal_expansion_coefficient swap happens only once, inside the parent's call to
            /// Material_isotropic_base.
            /// </summary>
            public class Material_isotropic_plastic_geotechnics_mohr_coulomb_classic : Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan
            {
                public Material_isotropic_plastic_geotechnics_mohr_coulomb_classic(int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, int nonlinear_behavior, double cohesion, double friction_angle, double dilatacy_angle) : base(
                    material_id,
                    material_ix,
                        temperature,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        specific_weight,
                        thermal_expansion_coefficient,
                        linear,
                        nonlinear_behavior,
                        cohesion,
                        friction_angle,
                        dilatacy_angle)
                {
                }

                /// <summary>
                /// Here base.Equals is the Abbo-Sloan override, which does all the field
                /// comparisons. This method only narrows the argument to the classic type first, so
                /// a plain Abbo-Sloan argument arrives there as null.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_geotechnics_mohr_coulomb_classic m_b = mat_b as Material_isotropic_plastic_geotechnics_mohr_coulomb_classic;

                    if (base.Equals(m_b))
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Hoek-Brown rock material. It holds the intact rock compressive strength, the
            /// strength parameters m_b, s and a, a matching set of dilatancy parameters m_b_g, s_g
            /// and a_g, and a choice of material stiffness matrix.
            /// </summary>
            public class Material_isotropic_plastic_geotechnics_hoek_brown : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public double ultimate_compressive_strength_intact_rock { get; private set; }
                public double strength_m_b_parameter { get; private set; }
                public double strength_s_parameter { get; private set; }
                public double strength_a_parameter { get; private set; }
                public double dilatancy_m_b_g_parameter { get; private set; }
                public double dilatancy_s_g_parameter { get; private set; }
                public double dilatancy_a_g_parameter { get; private set; }
                public e_material_stiffness_matrix material_stiffness_matrix { get; private set; }

                /// <summary>
                /// Two integer codes, nonlinear_behavior and material_stiffness_matrix, are each
                /// turned into an enum. The arguments strenth_s_parameter and
                /// dilatacy_m_b_g_parameter feed strength_s_parameter and
                /// dilatancy_m_b_g_parameter.
                /// </summary>
                public Material_isotropic_plastic_geotechnics_hoek_brown(int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, int nonlinear_behavior, double ultimate_compressive_strength_intact_rock,
                    double strength_m_b_parameter, double strenth_s_parameter, double strength_a_parameter, 
                    double dilatacy_m_b_g_parameter, double dilatancy_s_g_parameter, double dilatancy_a_g_parameter,
                    int material_stiffness_matrix) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    // 0 gives Plastic, 1 gives Elastic, and any other code leaves the zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                    this.ultimate_compressive_strength_intact_rock = ultimate_compressive_strength_intact_rock;
                    this.strength_m_b_parameter = strength_m_b_parameter;
                    this.strength_s_parameter = strenth_s_parameter;
                    this.strength_a_parameter = strength_a_parameter;
                    this.dilatancy_m_b_g_parameter = dilatacy_m_b_g_parameter;
                    this.dilatancy_s_g_parameter = dilatancy_s_g_parameter;
                    this.dilatancy_a_g_parameter = dilatancy_a_g_parameter;
                    // Code 0 gives Tangent and 1 gives Elastic. Any other code leaves the property
                    // at the enum's zero value, the same fallback as the behavior switch. For
                    // example, material_stiffness_matrix = 1 stores Elastic.
                    switch(material_stiffness_matrix)
                    {
                        case 0:
                            this.material_stiffness_matrix = e_material_stiffness_matrix.Tangent;
                            break;
                        case 1: 
                            this.material_stiffness_matrix = e_material_stiffness_matrix.Elastic;
                            break;
                    }

                }

                /// <summary>
                /// Every stored field is compared: temperature and the seven strength and dilatancy
                /// doubles within epsilon, and linear, behavior and material_stiffness_matrix
                /// exactly.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_geotechnics_hoek_brown m_b = mat_b as Material_isotropic_plastic_geotechnics_hoek_brown;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        (Functions.CompareTwoValues(this.ultimate_compressive_strength_intact_rock, m_b.ultimate_compressive_strength_intact_rock, epsilon)) &&
                        (Functions.CompareTwoValues(this.strength_m_b_parameter, m_b.strength_m_b_parameter, epsilon)) &&
                        (Functions.CompareTwoValues(this.strength_s_parameter, m_b.strength_s_parameter, epsilon)) &&
                        (Functions.CompareTwoValues(this.strength_a_parameter, m_b.strength_a_parameter, epsilon)) &&
                        (Functions.CompareTwoValues(this.dilatancy_m_b_g_parameter, m_b.dilatancy_m_b_g_parameter, epsilon)) &&
                        (Functions.CompareTwoValues(this.dilatancy_s_g_parameter, m_b.dilatancy_s_g_parameter, epsilon)) &&
                        (Functions.CompareTwoValues(this.dilatancy_a_g_parameter, m_b.dilatancy_a_g_parameter, epsilon)) &&
                        this.material_stiffness_matrix == m_b.material_stiffness_matrix)
                        return true;
                    return false;
                }
            }
            /// <summary>
            /// Hardening-soil material with the largest parameter set here. It holds cohesion,
            /// friction and dilatancy angles, a tension cut-off flag and strength, the oedometric
            /// reference values, shear hardening and preconsolidation settings, unloading stiffness
            /// and Poisson ratio, and optional small-strain shear values.
            /// </summary>
            public class Material_isotropic_plastic_geotechnics_modified_hardening_soil : Material_isotropic_base
            {
                public double temperature { get; private set; }
                public bool linear { get; private set; }
                public e_nonlinear_behavior behavior { get; private set; }
                public double cohesion { get; private set; }
                public double friction_angle { get; private set; }
                public double dilatancy_angle { get; private set; }
                public bool tension_cut_off_enabled { get; private set; }
                public double tension_cut_off_strength { get; private set; }
                public double e_oedometric_reference { get; private set; }
                public double pressure_reference { get; private set; }
                public double m_power { get; private set; }
                public double structural_strength_coefficient { get; private set; }
                /// <summary>
                /// This and type_preconsolidation_parameter and small_strain_stiffness_enabled stay
                /// as raw integers, not mapped to enums, so any int is stored and Equals compares
                /// them with ==.
                /// </summary>
                public int type_shear_hardening_parameter { get; private set; }
                public double a_mat { get; private set; }
                public double e_50_reference { get; private set; }
                public double e_unloading_reference { get; private set; }
                public double poisson_ratio_unloading { get; private set; }
                public int type_preconsolidation_parameter { get; private set; }
                public double preoverburden_pressure { get; private set; }
                public double overconsolidation_ratio { get; private set; }
                public int small_strain_stiffness_enabled { get; private set; }
                /// <summary>
                /// The 0.0 initializers run before the constructor body, which always assigns both
                /// properties from the arguments. The stored value is therefore whatever was
                /// passed, null included.
                /// </summary>
                public double? shear_modulus_initial_reference { get; private set; } = 0.0;
                public double? shear_strain_threshold { get; private set; } = 0.0;

                /// <summary>
                /// Several argument names are spelled differently from their properties
                /// (dilatacy_angle, type_shear_hardening_parametr, poisson_ration_unloading,
                /// type_preconsolidation_parametr, small_stran_stiffness_enabled,
                /// shear_strain_treshold). Trace assignments by property name.
                /// </summary>
                public Material_isotropic_plastic_geotechnics_modified_hardening_soil(int material_id, int material_ix, double temperature, double elasticity_modulus,
                    double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                    bool linear, int nonlinear_behavior, double cohesion, double friction_angle, double dilatacy_angle,
                    bool tension_cut_off_enabled, double tension_cut_off_strength, 
                    double e_oedometric_reference, double pressure_reference, double m_power, double structural_strength_coefficient, 
                    int type_shear_hardening_parametr, double a_mat, double e_50_reference, double e_unloading_reference, double poisson_ration_unloading, 
                    int type_preconsolidation_parametr, double preoverburden_pressure, double overconsolidation_ratio, int small_stran_stiffness_enabled,
                    double? shear_modulus_initial_reference, double? shear_strain_treshold) : base(
                    material_id,
                    material_ix,
                        elasticity_modulus,
                        shear_modulus,
                        poisson_ratio,
                        thermal_expansion_coefficient,
                        specific_weight)
                {
                    this.temperature = temperature;
                    this.linear = linear;
                    // 0 gives Plastic, 1 gives Elastic, and any other code leaves the zero value.
                    switch (nonlinear_behavior)
                    {
                        case 0:
                            this.behavior = e_nonlinear_behavior.Plastic;
                            break;
                        case 1:
                            this.behavior = e_nonlinear_behavior.Elastic;
                            break;
                    }
                    this.cohesion = cohesion;
                    this.friction_angle = friction_angle;
                    this.dilatancy_angle = dilatacy_angle;
                    // The cut-off strength is stored whatever the flag says, and Equals compares
                    // it even when tension_cut_off_enabled is false. Two materials with the
                    // cut-off disabled still differ if their strengths differ beyond epsilon.
                    this.tension_cut_off_enabled = tension_cut_off_enabled;
                    this.tension_cut_off_strength = tension_cut_off_strength;
                    this.e_oedometric_reference = e_oedometric_reference;
                    this.pressure_reference = pressure_reference;
                    this.m_power = m_power;
                    this.structural_strength_coefficient = structural_strength_coefficient;
                    this.type_shear_hardening_parameter = type_shear_hardening_parametr;
                    this.a_mat = a_mat;
                    this.e_50_reference = e_50_reference;
                    this.e_unloading_reference = e_unloading_reference;
                    this.poisson_ratio_unloading = poisson_ration_unloading;
                    // preoverburden_pressure and overconsolidation_ratio are both stored
                    // regardless of type_preconsolidation_parameter, and Equals compares all
                    // three.
                    this.type_preconsolidation_parameter = type_preconsolidation_parametr;
                    this.preoverburden_pressure = preoverburden_pressure;
                    this.overconsolidation_ratio = overconsolidation_ratio;
                    this.small_strain_stiffness_enabled = small_stran_stiffness_enabled;
                    this.shear_modulus_initial_reference = shear_modulus_initial_reference;
                    this.shear_strain_threshold = shear_strain_treshold;
                }
                /// <summary>
                /// Checks all 23 properties declared on this class after base.Equals. Doubles are
                /// compared within epsilon, the bools, behavior enum and integer codes exactly, and
                /// the two nullable shear values through their double? form. Evaluation stops at
                /// the first mismatch.
                /// </summary>
                override public bool Equals(MaterialBase mat_b)
                {
                    Material_isotropic_plastic_geotechnics_modified_hardening_soil m_b = mat_b as Material_isotropic_plastic_geotechnics_modified_hardening_soil;

                    double epsilon = 0.000001;
                    if (base.Equals(m_b) &&
                        (Functions.CompareTwoValues(this.temperature, m_b.temperature, epsilon)) &&
                        this.linear == m_b.linear &&
                        this.behavior == m_b.behavior &&
                        (Functions.CompareTwoValues(this.cohesion, m_b.cohesion, epsilon)) &&
                        (Functions.CompareTwoValues(this.friction_angle, m_b.friction_angle, epsilon)) &&
                        (Functions.CompareTwoValues(this.dilatancy_angle, m_b.dilatancy_angle, epsilon)) &&
                        this.tension_cut_off_enabled == m_b.tension_cut_off_enabled &&
                        (Functions.CompareTwoValues(this.tension_cut_off_strength, m_b.tension_cut_off_strength, epsilon)) &&
                        (Functions.CompareTwoValues(this.e_oedometric_reference, m_b.e_oedometric_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.pressure_reference, m_b.pressure_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.m_power, m_b.m_power, epsilon)) &&
                        (Functions.CompareTwoValues(this.structural_strength_coefficient, m_b.structural_strength_coefficient, epsilon)) &&
                        this.type_shear_hardening_parameter == m_b.type_shear_hardening_parameter &&
                        (Functions.CompareTwoValues(this.a_mat, m_b.a_mat, epsilon)) &&
                        (Functions.CompareTwoValues(this.e_50_reference, m_b.e_50_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.e_unloading_reference, m_b.e_unloading_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.poisson_ratio_unloading, m_b.poisson_ratio_unloading, epsilon)) &&
                        this.type_preconsolidation_parameter == m_b.type_preconsolidation_parameter &&
                        (Functions.CompareTwoValues(this.preoverburden_pressure, m_b.preoverburden_pressure, epsilon)) &&
                        (Functions.CompareTwoValues(this.overconsolidation_ratio, m_b.overconsolidation_ratio, epsilon)) &&
                        this.small_strain_stiffness_enabled == m_b.small_strain_stiffness_enabled &&
                        (Functions.CompareTwoValues(this.shear_modulus_initial_reference, m_b.shear_modulus_initial_reference, epsilon)) &&
                        (Functions.CompareTwoValues(this.shear_strain_threshold, m_b.shear_strain_threshold, epsilon)))
                        return true;
                    return false;
                }
            }
            public partial class material_orthotropic_damage_sandhaas : MaterialBase
            {
                /// <summary>
                /// Derives from MaterialBase directly rather than the isotropic base, so every
                /// constant is per direction. There are three axis moduli, then shear moduli and
                /// Poisson ratios per plane in yz, xz, xy order, the order the shear strength and
                /// shear fracture energy groups below also follow.
                /// </summary>
                public double Ex { get; private set; }
                public double Ey { get; private set; }
                public double Ez { get; private set; }
                public double Gyz { get; private set; }
                public double Gxz { get; private set; }
                public double Gxy { get; private set; }
                public double poisson_yz { get; private set; }
                public double poisson_xz { get; private set; }
                public double poisson_xy { get; private set; }
                /// <summary>
                /// Specific weight and one thermal coefficient per axis are held on this class
                /// itself, because it does not inherit them from Material_isotropic_base.
                /// </summary>
                public double specific_weight { get; private set; }
                public double thermal_coef_x { get; private set; }
                public double thermal_coef_y { get; private set; }
                public double thermal_coef_z { get; private set; }
                /// <summary>
                /// Hardening, compressive strength and tensile strength each come as an x, y, z
                /// triple.
                /// </summary>
                public double hardening_x { get; private set; }
                public double hardening_y { get; private set; }
                public double hardening_z { get; private set; }
                public double ultimate_compressive_strength_x { get; private set; }
                public double ultimate_compressive_strength_y { get; private set; }
                public double ultimate_compressive_strength_z { get; private set; }
                public double ultimate_tensile_strength_x { get; private set; }
                public double ultimate_tensile_strength_y { get; private set; }
                public double ultimate_tensile_strength_z { get; private set; }
                /// <summary>
                /// Shear strengths are per plane, not per axis, in the same yz, xz, xy order as the
                /// shear moduli.
                /// </summary>
                public double ultimate_shear_strength_yz { get; private set; }
                public double ultimate_shear_strength_xz { get; private set; }
                public double ultimate_shear_strength_xy { get; private set; }
                /// <summary>
                /// Tensile fracture energies are per axis and shear fracture energies per plane,
                /// mirroring the tensile and shear strength groups above.
                /// </summary>
                public double tensile_fracture_energy_x { get; private set; }
                public double tensile_fracture_energy_y { get; private set; }
                public double tensile_fracture_energy_z { get; private set; }
                public double shear_fracture_energy_yz { get; private set; }
                public double shear_fracture_energy_xz { get; private set; }
                public double shear_fracture_energy_xy { get; private set; }
                /// <summary>
                /// All properties of this class have private setters, so only code inside the class
                /// can assign them.
                /// </summary>
                public bool linear { get; private set; }
            }
        }
    }
}

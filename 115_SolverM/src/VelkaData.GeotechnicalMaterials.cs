/*
 * Builds the solver's geotechnical material records for jointed rock, Cam clay, nonlinear elastic
 * soil and modified hardening soil, each on top of Material_isotropic_base. Most types have two
 * constructors: one reads an XML record (rim), range-checks it, throws an Exception naming the
 * material id on bad input, and fills defaults for fields marked as not specified; the other takes
 * explicit arguments and maps integer codes onto Material enums through switch statements. Equals
 * first calls base.Equals and then compares each type-specific field, doubles with
 * Functions.CompareTwoValues at a tolerance of 1e-6 and enums, ints and booleans exactly. Modify
 * passes straight to the base, so only base quantities are scaled. The Cam clay type does not take
 * its elastic moduli from input: it derives E and G from void ratio, kappa, reference pressure and
 * Poisson ratio before calling the base constructor.
 */
using System;
using System.Xml.Serialization;
using Serilog;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Material_isotropic_plastic_geotechnics_jointed_rock :
            Material_isotropic_base
        {
            /// <summary>
            /// XML constructor: the base receives a linear type built by Material.LinearType from
            /// linearity_type (Nonlinear when absent) and only_linear_elastic (false when absent).
            /// The body then copies the rock-mass and joint-plane data and rejects any angle
            /// outside its range.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_jointed_rock(
            SolverMi.XML.material_isotropic_plastic_geotechnics_jointed_rock rim, int i, MaterialViscoParameters mvp)
            : base(rim, i, mvp,
            Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                // Optional fields whose Specified flag is false are not assigned here, so
                // behavior, temperature and structural_strength_coefficient keep whatever value
                // they already hold after the base constructor.
                if (rim.nonlinear_behaviorSpecified)
                    this.behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                if (rim.temperatureSpecified) this.temperature = rim.temperature;
                if (rim.structural_strength_coefficientSpecified) this.structural_strength_coefficient = rim.structural_strength_coefficient;

                // Tangent modulus, tangent Poisson ratio, both yield-criteria enums and num_planes
                // are always read, with no Specified check.
                this.elasticity_modulus_tangent = rim.elasticity_modulus_tangent;
                this.poisson_ratio_tangent = rim.poisson_ratio_tangent;
                this.mass_yield_criteria = Material.ConvertMassYieldCriteriaType(rim.mass_yield_criteria);
                this.planes_yield_criteria = Material.ConvertPlanesYieldCriteriaType(rim.planes_yield_criteria);
                this.num_planes = rim.num_planes;
                // Both ends of the range are allowed: alfa_1 = -PI/2 is stored, while alfa_1 = 2.0
                // (greater than PI/2, about 1.5708) throws with the id and the rejected value in
                // the message.
                if (rim.alfa_1 >= -Math.PI / 2.0 && rim.alfa_1 <= Math.PI / 2.0)
                    this.alfa_1 = rim.alfa_1;
                else
                    throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): alfa_1 (" + rim.alfa_1.ToString() + ") must be in <-PI/2, PI/2>.");
                // Unlike the second and third planes, the first plane's angles have no Specified
                // flag and are always checked.
                if (rim.beta_1 >= -Math.PI / 2.0 && rim.beta_1 <= Math.PI / 2.0)
                    this.beta_1 = rim.beta_1;
                else
                    throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): beta_1 (" + rim.beta_1.ToString() + ") must be in <-PI/2, PI/2>.");
                // Angles for the second and third planes are optional. When absent, the field is
                // left untouched rather than set to zero; when present, it must lie in the same
                // closed range <-PI/2, PI/2>.
                if (rim.alfa_2Specified)
                {
                    if (rim.alfa_2 >= -Math.PI / 2.0 && rim.alfa_2 <= Math.PI / 2.0)
                        this.alfa_2 = rim.alfa_2;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): alfa_2 (" + rim.alfa_2.ToString() + ") must be in <-PI/2, PI/2>.");
                }
                if (rim.beta_2Specified)
                {
                    if (rim.beta_2 >= -Math.PI / 2.0 && rim.beta_2 <= Math.PI / 2.0)
                        this.beta_2 = rim.beta_2;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): beta_2 (" + rim.beta_2.ToString() + ") must be in <-PI/2, PI/2>.");
                }
                if (rim.alfa_3Specified)
                {
                    if (rim.alfa_3 >= -Math.PI / 2.0 && rim.alfa_3 <= Math.PI / 2.0)
                        this.alfa_3 = rim.alfa_3;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): alfa_3 (" + rim.alfa_3.ToString() + ") must be in <-PI/2, PI/2>.");
                }
                if (rim.beta_3Specified)
                {
                    if (rim.beta_3 >= -Math.PI / 2.0 && rim.beta_3 <= Math.PI / 2.0)
                        this.beta_3 = rim.beta_3;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): beta_3 (" + rim.beta_3.ToString() + ") must be in <-PI/2, PI/2>.");
                }

                // Joint plane 1 strength: missing cohesion becomes 0.0. Friction and dilatancy
                // angles must lie in <0, PI/2> when given, so a negative angle such as -0.1
                // throws. When they are absent, they keep their prior value.
                this.cohesion_1 = rim.cohesion_1Specified ? rim.cohesion_1 : 0.0;
                if (rim.friction_angle_1Specified)
                {
                    if (rim.friction_angle_1 >= 0 && rim.friction_angle_1 <= Math.PI / 2.0)
                        this.friction_angle_1 = rim.friction_angle_1;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): friction_angle_1 (" + rim.friction_angle_1.ToString() + ") must be in <0, PI/2>.");
                }
                if (rim.dilatancy_angle_1Specified)
                {
                    if (rim.dilatancy_angle_1 >= 0 && rim.dilatancy_angle_1 <= Math.PI / 2.0)
                        this.dilatancy_angle_1 = rim.dilatancy_angle_1;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): dilatancy_angle_1 (" + rim.dilatancy_angle_1.ToString() + ") must be in <0, PI/2>.");
                }
                // A missing tension cut-off flag means no cut-off, and a missing strength means
                // 0.0, so a plane with neither given has no tension limit.
                this.tension_cut_off_1 = rim.tension_cut_off_1Specified ? rim.tension_cut_off_1 : false;
                this.tension_cut_off_strength_1 = rim.tension_cut_off_strength_1Specified ? rim.tension_cut_off_strength_1 : 0.0;

                // Plane 2 follows the same defaults and range rules as plane 1.
                this.cohesion_2 = rim.cohesion_2Specified ? rim.cohesion_2 : 0.0;
                if (rim.friction_angle_2Specified)
                {
                    if (rim.friction_angle_2 >= 0 && rim.friction_angle_2 <= Math.PI / 2.0)
                        this.friction_angle_2 = rim.friction_angle_2;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): friction_angle_2 (" + rim.friction_angle_2.ToString() + ") must be in <0, PI/2>.");
                }
                if (rim.dilatancy_angle_2Specified)
                {
                    if (rim.dilatancy_angle_2 >= 0 && rim.dilatancy_angle_2 <= Math.PI / 2.0)
                        this.dilatancy_angle_2 = rim.dilatancy_angle_2;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): dilatancy_angle_2 (" + rim.dilatancy_angle_2.ToString() + ") must be in <0, PI/2>.");
                }
                this.tension_cut_off_2 = rim.tension_cut_off_2Specified ? rim.tension_cut_off_2 : false;
                this.tension_cut_off_strength_2 = rim.tension_cut_off_strength_2Specified ? rim.tension_cut_off_strength_2 : 0.0;

                // Plane 3 follows the same defaults and range rules as plane 1.
                this.cohesion_3 = rim.cohesion_3Specified ? rim.cohesion_3 : 0.0;
                if (rim.friction_angle_3Specified)
                {
                    if (rim.friction_angle_3 >= 0 && rim.friction_angle_3 <= Math.PI / 2.0)
                        this.friction_angle_3 = rim.friction_angle_3;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): friction_angle_3 (" + rim.friction_angle_3.ToString() + ") must be in <0, PI/2>.");
                }
                if (rim.dilatancy_angle_3Specified)
                {
                    if (rim.dilatancy_angle_3 >= 0 && rim.dilatancy_angle_3 <= Math.PI / 2.0)
                        this.dilatancy_angle_3 = rim.dilatancy_angle_3;
                    else
                        throw new Exception("material_isotropic_plastic_geotechnics_jointed_rock (id=" + rim.id.ToString() + "): dilatancy_angle_3 (" + rim.dilatancy_angle_3.ToString() + ") must be in <0, PI/2>.");
                }
                this.tension_cut_off_3 = rim.tension_cut_off_3Specified ? rim.tension_cut_off_3 : false;
                this.tension_cut_off_strength_3 = rim.tension_cut_off_strength_3Specified ? rim.tension_cut_off_strength_3 : 0.0;
            }
            /// <summary>
            /// Argument constructor: stores every value as passed. The XML constructor's angle
            /// range checks do not run here, so callers must supply angles already inside
            /// &lt;-PI/2, PI/2&gt; and &lt;0, PI/2&gt;. structural_strength_coefficient defaults to
            /// 0.2 when omitted.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_jointed_rock(int material_id, int material_ix, double temperature, double elasticity_modulus, double elasticity_modulus_tangent, double shear_modulus, double poisson_ratio, double poisson_ratio_tangent, double specific_weight, double saturated_specific_weight, double thermal_expansion_coefficient, bool only_linear_elastic, int nonlinear_behavior, int mass_yield_criteria, int planes_yield_criteria, int num_planes, double alfa_1, double beta_1, double alfa_2, double beta_2, double alfa_3, double beta_3, double cohesion_1, double friction_angle_1, double dilatancy_angle_1, bool tension_cut_off_1, double tension_cut_off_strength_1, double cohesion_2, double friction_angle_2, double dilatancy_angle_2, bool tension_cut_off_2, double tension_cut_off_strength_2, double cohesion_3, double friction_angle_3, double dilatancy_angle_3, bool tension_cut_off_3, double tension_cut_off_strength_3, double structural_strength_coefficient = 0.2)
                : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.saturated_specific_weight = saturated_specific_weight;
                this.structural_strength_coefficient = structural_strength_coefficient;
                // The flag is cast straight to the enum: true stores the member with value 1 and
                // false the member with value 0.
                this.linear_type = (Material.e_linear_type)(only_linear_elastic ? 1 : 0);
                // Only codes 0 and 1 are mapped. Any other nonlinear_behavior code matches no case
                // and leaves behavior unchanged.
                switch (nonlinear_behavior)
                {
                    case 0: this.behavior = Material.e_nonlinear_behavior.Elastic; break;
                    case 1: this.behavior = Material.e_nonlinear_behavior.Plastic; break;
                }
                // Mass criterion codes: 0 is Elastic and 1 is MohrCoulomb. Other codes leave the
                // field as it was.
                switch (mass_yield_criteria)
                {
                    case 0: this.mass_yield_criteria = Material.e_mass_yield_criteria.Elastic; break;
                    case 1: this.mass_yield_criteria = Material.e_mass_yield_criteria.MohrCoulomb; break;
                }
                // Plane criterion codes: 0 is MohrCoulombSimple and 1 is BartonBandis. Other codes
                // leave the field as it was.
                switch (planes_yield_criteria)
                {
                    case 0: this.planes_yield_criteria = Material.e_planes_yield_criteria.MohrCoulombSimple; break;
                    case 1: this.planes_yield_criteria = Material.e_planes_yield_criteria.BartonBandis; break;
                }
                this.elasticity_modulus_tangent = elasticity_modulus_tangent;
                this.poisson_ratio_tangent = poisson_ratio_tangent;
                this.num_planes = num_planes;
                this.alfa_1 = alfa_1;
                this.beta_1 = beta_1;
                this.alfa_2 = alfa_2;
                this.beta_2 = beta_2;
                this.alfa_3 = alfa_3;
                this.beta_3 = beta_3;
                this.cohesion_1 = cohesion_1;
                this.friction_angle_1 = friction_angle_1;
                this.dilatancy_angle_1 = dilatancy_angle_1;
                this.tension_cut_off_1 = tension_cut_off_1;
                this.tension_cut_off_strength_1 = tension_cut_off_strength_1;
                this.cohesion_2 = cohesion_2;
                this.friction_angle_2 = friction_angle_2;
                this.dilatancy_angle_2 = dilatancy_angle_2;
                this.tension_cut_off_2 = tension_cut_off_2;
                this.tension_cut_off_strength_2 = tension_cut_off_strength_2;
                this.cohesion_3 = cohesion_3;
                this.friction_angle_3 = friction_angle_3;
                this.dilatancy_angle_3 = dilatancy_angle_3;
                this.tension_cut_off_3 = tension_cut_off_3;
                this.tension_cut_off_strength_3 = tension_cut_off_strength_3;
            }
            /// <summary>
            /// mat_b is cast with 'as' and then used directly. The &amp;&amp; chain stops at the
            /// first differing field, with base fields checked first.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_geotechnics_jointed_rock m = mat_b as Material_isotropic_plastic_geotechnics_jointed_rock;

                double tol = 0.000001;
                return
                  base.Equals(m) &&
                  this.behavior == m.behavior &&
                  Functions.CompareTwoValues(this.structural_strength_coefficient, m.structural_strength_coefficient, tol) &&
                  Functions.CompareTwoValues(this.elasticity_modulus_tangent, m.elasticity_modulus_tangent, tol) &&
                  Functions.CompareTwoValues(this.poisson_ratio_tangent, m.poisson_ratio_tangent, tol) &&
                  this.mass_yield_criteria == m.mass_yield_criteria &&
                  this.planes_yield_criteria == m.planes_yield_criteria &&
                  this.num_planes == m.num_planes &&
                  Functions.CompareTwoValues(this.alfa_1, m.alfa_1, tol) &&
                  Functions.CompareTwoValues(this.beta_1, m.beta_1, tol) &&
                  Functions.CompareTwoValues(this.alfa_2, m.alfa_2, tol) &&
                  Functions.CompareTwoValues(this.beta_2, m.beta_2, tol) &&
                  Functions.CompareTwoValues(this.alfa_3, m.alfa_3, tol) &&
                  Functions.CompareTwoValues(this.beta_3, m.beta_3, tol) &&
                  Functions.CompareTwoValues(this.cohesion_1, m.cohesion_1, tol) &&
                  Functions.CompareTwoValues(this.friction_angle_1, m.friction_angle_1, tol) &&
                  Functions.CompareTwoValues(this.dilatancy_angle_1, m.dilatancy_angle_1, tol) &&
                  this.tension_cut_off_1 == m.tension_cut_off_1 &&
                  Functions.CompareTwoValues(this.tension_cut_off_strength_1, m.tension_cut_off_strength_1, tol) &&
                  Functions.CompareTwoValues(this.cohesion_2, m.cohesion_2, tol) &&
                  Functions.CompareTwoValues(this.friction_angle_2, m.friction_angle_2, tol) &&
                  Functions.CompareTwoValues(this.dilatancy_angle_2, m.dilatancy_angle_2, tol) &&
                  this.tension_cut_off_2 == m.tension_cut_off_2 &&
                  Functions.CompareTwoValues(this.tension_cut_off_strength_2, m.tension_cut_off_strength_2, tol) &&
                  Functions.CompareTwoValues(this.cohesion_3, m.cohesion_3, tol) &&
                  Functions.CompareTwoValues(this.friction_angle_3, m.friction_angle_3, tol) &&
                  Functions.CompareTwoValues(this.dilatancy_angle_3, m.dilatancy_angle_3, tol) &&
                  this.tension_cut_off_3 == m.tension_cut_off_3 &&
                  Functions.CompareTwoValues(this.tension_cut_off_strength_3, m.tension_cut_off_strength_3, tol);
            }

            /// <summary>
            /// Only the base Modify runs, so joint angles, cohesions and other rock-specific values
            /// are not scaled by the modification factor.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                base.Modify(m);
            }
        }

        /// <summary>
        /// Cam clay material. The elastic moduli handed to the base are not read from input; they
        /// are computed from the compression parameters by ComputeE and ComputeG.
        /// </summary>
        [SerializableAttribute()]
        public class Material_isotropic_plastic_geotechnics_cam_clay :
            Material_isotropic_base
        {
            public Material.e_nonlinear_behavior behavior { get; private set; }
            public Material.e_drainage_type drainage_type { get; private set; }
            /// <summary>
            /// Used when the XML record has no structural_strength_coefficient and when the
            /// parameterless constructor runs.
            /// </summary>
            public double structural_strength_coefficient { get; private set; } = 0.2;
            public double csl_inclination { get; private set; }
            public double unit_void_ratio { get; private set; }
            public double lambda { get; private set; }
            public double kappa { get; private set; }
            public double ocr { get; private set; }
            public double pop { get; private set; }
            /// <summary>
            /// The default reference pressure of 100000.0 matches the fallback used in the XML
            /// constructor's base call, so E and G stay consistent with the stored value.
            /// </summary>
            public double reference_pressure { get; private set; } = 100000.0;

            /// <summary>
            /// E = 3(1 + e) / kappa * p_ref * (1 - 2 nu). Example: e = 1, kappa = 0.02, p_ref =
            /// 100000 and nu = 0.3 give 3*2/0.02 = 300, then 300*100000 = 3e7, then 3e7*0.4 =
            /// 1.2e7. kappa = 0 yields infinity rather than an exception, and nu = 0.5 yields zero.
            /// </summary>
            private static double ComputeE(double unit_void_ratio, double kappa, double reference_pressure, double poisson_ratio)
            {
                return (3.0 * (1.0 + unit_void_ratio)) / kappa * reference_pressure * (1.0 - 2.0 * poisson_ratio);
            }

            /// <summary>
            /// G comes from E through the isotropic relation G = E / (2(1 + nu)). With the ComputeE
            /// example (E = 1.2e7, nu = 0.3), G = 1.2e7 / 2.6, about 4.615e6.
            /// </summary>
            private static double ComputeG(double unit_void_ratio, double kappa, double reference_pressure,
                    double poisson_ratio)
            {
                return ComputeE(unit_void_ratio, kappa, reference_pressure, poisson_ratio) / (2.0 * (1.0 + poisson_ratio));
            }

            /// <summary>
            /// Leaves structural_strength_coefficient at 0.2, reference_pressure at 100000.0, and
            /// every other property at its type default.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_cam_clay()
            {

            }

            // XML constructor
            public Material_isotropic_plastic_geotechnics_cam_clay(
      SolverMi.XML.material_isotropic_plastic_geotechnics_cam_clay rim, int i, MaterialViscoParameters mvp)
            : base(checked((int)rim.id), i,
            ComputeE(rim.unit_void_ratio, rim.kappa, rim.reference_pressureSpecified ? rim.reference_pressure : 100000.0, rim.poisson_ratio),
            ComputeG(rim.unit_void_ratio, rim.kappa, rim.reference_pressureSpecified ? rim.reference_pressure : 100000.0, rim.poisson_ratio),
            rim.poisson_ratio, rim.thermal_expansion_coefficient, rim.specific_weight,
                  rim.temperatureSpecified ? rim.temperature : 0.0)
            {
                // check kappa < lambda
                if (rim.kappa >= rim.lambda)
                    throw new Exception("material_isotropic_plastic_geotechnics_cam_clay (id=" + rim.id.ToString()
                        + "): kappa (" + rim.kappa.ToString()
                        + ") must be less than lambda (" + rim.lambda.ToString() + ").");
                // check 0 <= poisson_ratio < 0.5
                if (rim.poisson_ratio < 0 || rim.poisson_ratio >= 0.5)
                    throw new Exception("material_isotropic_plastic_geotechnics_cam_clay (id=" + rim.id.ToString()
                        + "): poisson_ratio (" + rim.poisson_ratio.ToString()
                        + ") must be in <0, 0.5).");
                // check csl_inclination > 0
                if (rim.csl_inclination <= 0)
                    throw new Exception("material_isotropic_plastic_geotechnics_cam_clay (id=" + rim.id.ToString()
                        + "): csl_inclination (" + rim.csl_inclination.ToString()
                        + ") must be greater than 0.");
                // check ocr >= 1
                if (rim.ocr < 1.0)
                    throw new Exception("material_isotropic_plastic_geotechnics_cam_clay (id=" + rim.id.ToString()
                        + "): ocr (" + rim.ocr.ToString() + ") must be >= 1.");

                // The checks above (kappa < lambda, 0 <= nu < 0.5, csl_inclination > 0, ocr >= 1)
                // run only after the base constructor has already received E and G computed from
                // these inputs. A missing saturated specific weight falls back to the dry
                // specific_weight.
                this.saturated_specific_weight = rim.saturated_specific_weightSpecified ? rim.saturated_specific_weight : rim.specific_weight;

                // This base constructor takes no linear type, so it is set here with the same
                // defaults the other XML constructors use: Nonlinear and not only linear elastic.
                this.linear_type = Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false);
                // behavior, drainage_type and structural_strength_coefficient change only when
                // specified. Otherwise they keep their defaults: the enum zero values and 0.2.
                if (rim.nonlinear_behaviorSpecified)
                    this.behavior = Material.ConvertNonlinearBehavior(rim.nonlinear_behavior);
                if (rim.drainage_typeSpecified)
                    this.drainage_type = Material.ConvertDrainageType(rim.drainage_type);
                if (rim.structural_strength_coefficientSpecified)
                    this.structural_strength_coefficient = rim.structural_strength_coefficient;

                this.csl_inclination = rim.csl_inclination;
                this.unit_void_ratio = rim.unit_void_ratio;
                this.lambda = rim.lambda;
                this.kappa = rim.kappa;
                this.ocr = rim.ocr;
                // pop is copied without a range check, whereas ocr must already be at least 1.
                this.pop = rim.pop;
                // This must use the same 100000.0 fallback as the base call above, or the stored
                // pressure would no longer match the one that produced E and G.
                this.reference_pressure = rim.reference_pressureSpecified ? rim.reference_pressure : 100000.0;
            }

            /// <summary>
            /// Argument constructor: E and G are derived from unit_void_ratio, kappa,
            /// reference_pressure and poisson_ratio just as in the XML path, but none of that
            /// constructor's parameter checks are repeated here.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_cam_clay(int material_id, int material_ix,
                    double temperature, double poisson_ratio, double specific_weight, double saturated_specific_weight, double thermal_expansion_coefficient,
                    bool only_linear_elastic,
                    int nonlinear_behavior, int drainage_type,
                    double csl_inclination, double unit_void_ratio, double lambda, double kappa,
                    double ocr, double pop, double reference_pressure, double structural_strength_coefficient = 0.2)
            : base(material_id, material_ix,
            ComputeE(unit_void_ratio, kappa, reference_pressure, poisson_ratio),
            ComputeG(unit_void_ratio, kappa, reference_pressure, poisson_ratio),
            poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.saturated_specific_weight = saturated_specific_weight;
                this.structural_strength_coefficient = structural_strength_coefficient;
                // true stores the linear-type member with value 1, and false the member with value
                // 0.
                this.linear_type = (Material.e_linear_type)(only_linear_elastic ? 1 : 0);
                switch (nonlinear_behavior)
                {
                    case 0: this.behavior = Material.e_nonlinear_behavior.Elastic; break;
                    case 1: this.behavior = Material.e_nonlinear_behavior.Plastic; break;
                }
                // Drainage codes: 0 is Drained, 1 is UndrainedA, 2 is UndrainedB and 3 is
                // UndrainedC. Any other code leaves drainage_type at its current value.
                switch (drainage_type)
                {
                    case 0: this.drainage_type = Material.e_drainage_type.Drained; break;
                    case 1: this.drainage_type = Material.e_drainage_type.UndrainedA; break;
                    case 2: this.drainage_type = Material.e_drainage_type.UndrainedB; break;
                    case 3: this.drainage_type = Material.e_drainage_type.UndrainedC; break;
                }
                this.csl_inclination = csl_inclination;
                this.unit_void_ratio = unit_void_ratio;
                this.lambda = lambda;
                this.kappa = kappa;
                this.ocr = ocr;
                this.pop = pop;
                this.reference_pressure = reference_pressure;
            }

            /// <summary>
            /// The E and G stored in the base are compared through base.Equals, and the inputs that
            /// produced them are compared again below. The comparison stops at the first mismatch.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_plastic_geotechnics_cam_clay m = mat_b as Material_isotropic_plastic_geotechnics_cam_clay;

                double tol = 0.000001;
                return
                  base.Equals(m) &&
                  this.behavior == m.behavior &&
                  this.drainage_type == m.drainage_type &&
                  Functions.CompareTwoValues(this.structural_strength_coefficient, m.structural_strength_coefficient, tol) &&
                  Functions.CompareTwoValues(this.csl_inclination, m.csl_inclination, tol) &&
                  Functions.CompareTwoValues(this.unit_void_ratio, m.unit_void_ratio, tol) &&
                  Functions.CompareTwoValues(this.lambda, m.lambda, tol) &&
                  Functions.CompareTwoValues(this.kappa, m.kappa, tol) &&
                  Functions.CompareTwoValues(this.ocr, m.ocr, tol) &&
                  Functions.CompareTwoValues(this.pop, m.pop, tol) &&
                  Functions.CompareTwoValues(this.reference_pressure, m.reference_pressure, tol);
            }

            /// <summary>
            /// Only the base Modify runs. The Cam clay parameters themselves are not scaled, and E
            /// and G are not recomputed from them.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                base.Modify(m);
            }
        }

        /// <summary>
        /// Soil material whose stiffness depends on pressure: a reference oedometric modulus, a
        /// reference pressure and a power exponent, plus an optional small-strain pair (initial
        /// shear modulus and shear strain threshold).
        /// </summary>
        [SerializableAttribute()]
        public class Material_isotropic_nonlinear_elastic_geotechnics_soil :
    Material_isotropic_base
        {
            public double cohesion { get; private set; }
            public double friction_angle { get; private set; }
            public double e_oedometric_reference { get; private set; }
            public double pressure_reference { get; private set; }
            public double m_power { get; private set; }
            public double structural_strength_coefficient { get; private set; }
            /// <summary>
            /// These two nullable values form a pair. In the XML path either both hold values or
            /// both stay null.
            /// </summary>
            public double? shear_modus_initial_reference { get; private set; }
            public double? shear_strainthreshold { get; private set; }

            public Material_isotropic_nonlinear_elastic_geotechnics_soil()
            {

            }

            // XML constructor
            public Material_isotropic_nonlinear_elastic_geotechnics_soil(
            SolverMi.XML.material_isotropic_nonlinear_elastic_geotechnics_soil rim, int i, MaterialViscoParameters mvp)
            : base(rim, i, mvp,
            Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                // Unlike the other XML constructors, every scalar here is read without a Specified
                // check or range validation.
                this.cohesion = rim.cohesion;
                this.friction_angle = rim.friction_angle;
                this.e_oedometric_reference = rim.e_oedometric_reference;
                this.pressure_reference = rim.pressure_reference;
                this.m_power = rim.m_power;
                this.structural_strength_coefficient = rim.structural_strength_coefficient;

                // Both-or-neither rule. When both are given, both are stored. When exactly one is
                // given, an exception is thrown. When neither is given, both properties stay null.
                if (rim.shear_modus_initial_referenceSpecified && rim.shear_strainthresholdSpecified)
                {
                    this.shear_modus_initial_reference = rim.shear_modus_initial_reference;
                    this.shear_strainthreshold = rim.shear_strainthreshold;
                }
                else
                {
                    if (rim.shear_modus_initial_referenceSpecified || rim.shear_strainthresholdSpecified)
                        throw new Exception("Both parameters or none must be specified in material ID:" + rim.id.ToString() + " \"material_isotropic_nonlinear_elastic_geotechnics_soil\".");
                }
            }

            /// <summary>
            /// Argument constructor: elasticity and shear moduli come straight from the caller, and
            /// the linear flag sets linear_type. The nullable pair is stored as passed, so the
            /// both-or-neither rule of the XML path is not enforced here.
            /// </summary>
            public Material_isotropic_nonlinear_elastic_geotechnics_soil(int material_id, int material_ix, double temperature,
                double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient,
                double cohesion, double friction_angle, double e_oedometric_reference, double pressure_reference,
                double m_power, double structural_strength_coefficient, bool linear,
                double? shear_modus_initial_reference, double? shear_strainthreshold)
            : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.cohesion = cohesion;
                this.friction_angle = friction_angle;
                this.e_oedometric_reference = e_oedometric_reference;
                this.pressure_reference = pressure_reference;
                this.m_power = m_power;
                this.structural_strength_coefficient = structural_strength_coefficient;
                // true stores the linear-type member with value 1, and false the member with value
                // 0.
                this.linear_type = (Material.e_linear_type)(linear ? 1 : 0);

                this.shear_modus_initial_reference = shear_modus_initial_reference;
                this.shear_strainthreshold = shear_strainthreshold;
            }

            /// <summary>
            /// temperature is compared explicitly here in addition to the base comparison. The
            /// nullable pair goes through the same CompareTwoValues call with the 1e-6 tolerance.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_nonlinear_elastic_geotechnics_soil m = mat_b as Material_isotropic_nonlinear_elastic_geotechnics_soil;

                double tol = 0.000001;
                return
                  base.Equals(m) &&
                  Functions.CompareTwoValues(this.temperature, m.temperature, tol) &&
                  Functions.CompareTwoValues(this.cohesion, m.cohesion, tol) &&
                  Functions.CompareTwoValues(this.friction_angle, m.friction_angle, tol) &&
                  Functions.CompareTwoValues(this.e_oedometric_reference, m.e_oedometric_reference, tol) &&
                  Functions.CompareTwoValues(this.pressure_reference, m.pressure_reference, tol) &&
                  Functions.CompareTwoValues(this.m_power, m.m_power, tol) &&
                  Functions.CompareTwoValues(this.structural_strength_coefficient, m.structural_strength_coefficient, tol) &&
                  Functions.CompareTwoValues(this.shear_modus_initial_reference, m.shear_modus_initial_reference, tol) &&
                  Functions.CompareTwoValues(this.shear_strainthreshold, m.shear_strainthreshold, tol) &&
                  Functions.CompareTwoValues(this.structural_strength_coefficient, m.structural_strength_coefficient, tol);
            }

            /// <summary>
            /// Only the base Modify runs. The soil-specific stiffness and strength parameters are
            /// left unscaled.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
                base.Modify(m);
            }
        }

        [SerializableAttribute()]
        public partial class Material_isotropic_plastic_geotechnics_modified_hardening_soil :
            Material_isotropic_base
        {
            /// <summary>
            /// Data holder for the modified hardening soil model: strength (cohesion, friction,
            /// dilatancy, tension cut-off), stiffness (oedometric, 50% and unloading reference
            /// moduli, power m), preconsolidation data and optional small-strain stiffness. All
            /// setters are private.
            /// </summary>
            public Material.e_nonlinear_behavior behavior { get; private set; }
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
            /// Integer selectors whose allowed values are not defined in this code. They are stored
            /// as raw ints rather than mapped to enums.
            /// </summary>
            public int type_shear_hardening_parameter { get; private set; }
            public double a_mat { get; private set; }
            public double e_50_reference { get; private set; }
            public double e_unloading_reference { get; private set; }
            public double poisson_ratio_unloading { get; private set; }
            public int type_preconsolidation_parameter { get; private set; }
            public double preoverburden_pressure { get; private set; }
            public double overconsolidation_ratio { get; private set; }
            /// <summary>
            /// An int, not a bool, controls whether small-strain stiffness is used. It is read
            /// alongside the two nullable values below.
            /// </summary>
            public int small_strain_stiffness_enabled { get; private set; }
            /// <summary>
            /// Starts at 0.0 rather than null, so the value is never null unless code assigns null
            /// explicitly.
            /// </summary>
            public double? shear_modulus_initial_reference { get; private set; } = 0.0;
            public double? shear_strain_threshold { get; private set; } = 0.0;

            /// <summary>
            /// Leaves every property at its type default, except that the two small-strain values
            /// start at 0.0.
            /// </summary>
            public Material_isotropic_plastic_geotechnics_modified_hardening_soil()
            {

            }
        }
    }
}

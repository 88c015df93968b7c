/*
 * Defines material types nested in VelkaData: isotropic reinforcement, two membrane types, a
 * visco-elastic standard linear solid, and Mohr-Coulomb, Hoek-Brown and jointed-rock geotechnical
 * materials. Most types have a constructor that copies fields from an input record passed as rim
 * together with an index i, and some add a constructor taking explicit values. Both kinds of
 * constructor run the shared base constructor first and then fill the type's own properties.
 * Equals overrides first cast the other material to their own type, then chain base.Equals with
 * field-by-field comparisons at a tolerance of 1e-6. Modify overrides apply a
 * MaterialModificationFactor, either scaling stiffness or, for the Mohr-Coulomb family, reducing
 * strength parameters.
 */
using Serilog;
using Serilog.Core;
using SolverMc;
using static SolverMi.XML;
using static SolverM.VelkaData;

namespace SolverM;

public partial class VelkaData
{
    public partial class Material_isotropic_reinforcement : Material_isotropic_base
    {
        /// <summary>
        /// Takes the nonlinear behavior as an integer code and the diagram as a Function. All
        /// elastic constants and the temperature go to the Material_isotropic_base constructor
        /// before the body sets this type's own fields.
        /// </summary>
        public Material_isotropic_reinforcement(
            int material_id,
            int material_ix,
            int nonlinear_behavior,
            double temperature,
            double elasticity_modulus,
            double shear_modulus,
            double poisson_ratio,
            double specific_weight,
            double thermal_expansion_coefficient,
            bool linear,
            Function diagram)
             : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
        {
            // The bool maps directly: true gives e_linear_type.Linear and false gives Nonlinear.
            linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
            this.diagram = diagram;
            // Only code 0 (Elastic) and code 1 (Plastic) are mapped. Any other code leaves
            // behavior at the default value of e_nonlinear_behavior, and no error is raised.
            switch (nonlinear_behavior)
            {
                case 0:
                    behavior = e_nonlinear_behavior.Elastic;
                    break;
                case 1:
                    behavior = e_nonlinear_behavior.Plastic;
                    break;
            }
        }

        /// <summary>
        /// Two reinforcement materials are equal when the base comparison holds, their temperatures
        /// match within max_diff and behavior is identical. The diagram is not compared here.
        /// </summary>
        public override bool Equals(Material mat_b)
        {
            const double max_diff = 1e-6;

            // A null argument or a material of another type fails the pattern and returns false
            // before any field is read.
            if ((mat_b as Material_isotropic_reinforcement) is not { } b) return false;

            return (base.Equals(b)
                    && SolverMc.Functions.CompareTwoValues(temperature, b.temperature, max_diff)
                    && behavior == b.behavior);
        }

        /// <summary>
        /// The base part of the factor is applied first. ModifyDiagram then receives the same
        /// factor together with this material's diagram.
        /// </summary>
        public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
        {
            base.Modify(m);
            

            ModifyDiagram(m, diagram);
        }
    }
















    /// <summary>
    /// Membrane material defined by orthotropic moduli Ex, Ey and Gxy, a weave pattern and a
    /// length-height ratio. It is always registered with the base as linear.
    /// </summary>
    [Serializable]
    public class Material_orthotropic_membrane_nonlinear_elastic_surface : Material
    {
        public e_weave_pattern weave_pattern { get; private set; }

        public double Ex { get; private set; }
        public double Ey { get; private set; }
        public double Gxy { get; private set; }

        /// <summary>
        /// Copied from the record's RVE_length_height_ratio.
        /// </summary>
        public double length_height_ratio { get; private set; }

        public double specific_weight { get; private set; }
        public double thermal_coef_x { get; private set; }
        public double thermal_coef_y { get; private set; }






        /// <summary>
        /// Leaves every property at its type default; the typed values come only from the record
        /// constructor.
        /// </summary>
        public Material_orthotropic_membrane_nonlinear_elastic_surface() { }

        /// <summary>
        /// The base receives e_linear_type.Linear regardless of the record, so no linearity setting
        /// is read from input. weave_pattern is converted from the record's enum, while the numeric
        /// values are copied as read.
        /// </summary>
        public Material_orthotropic_membrane_nonlinear_elastic_surface(material_orthotropic_membrane_nonlinear_elastic_surface rim, int i)
            : base(rim, i, e_linear_type.Linear)
        {
            weave_pattern = ConvertWeavePattern(rim.weave_pattern);

            Ex = rim.elasticity_modulus_x;
            Ey = rim.elasticity_modulus_y;
            Gxy = rim.shear_modulus_xy;

            length_height_ratio = rim.RVE_length_height_ratio;

            specific_weight = rim.specific_weight;
            thermal_coef_x = rim.thermal_expansion_coefficient_x;
            thermal_coef_y = rim.thermal_expansion_coefficient_y;
        }




        /// <summary>
        /// Scales only the three stiffness values by factor_E_G; for example, a factor of 0.8 turns
        /// Ex = 1000 into 800. base.Modify is not called, so nothing else in the material changes.
        /// </summary>
        public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
        {
            Ex *= m.factor_E_G;
            Ey *= m.factor_E_G;
            Gxy *= m.factor_E_G;
        }
    }



    /// <summary>
    /// Woven membrane defined by its microstructure: three parts (fibers, links, supports), each
    /// with a nonlinear behavior and a diagram Function registered in the shared function list. It
    /// also holds geometry, cover layer properties and effective orthotropic stiffness.
    /// </summary>
    [Serializable]
    public class Material_woven_membrane_microstructure : Material
    {
        public e_nonlinear_behavior nonlinearity_fibers { get; private set; }
        /// <summary>
        /// Number under which the fibers diagram was registered in vd.functions; the constructor
        /// derives it from the value AddFunction writes back.
        /// </summary>
        public int fibers_function_number { get; private set; }

        public e_nonlinear_behavior nonlinearity_links { get; private set; }
        public int links_function_number { get; private set; }

        public e_nonlinear_behavior nonlinearity_supports { get; private set; }
        public int supports_function_number { get; private set; }

        public e_weave_pattern weave_pattern { get; private set; }

        public double length_x { get; private set; }
        public double length_y { get; private set; }

        public double height_1 { get; private set; }
        public double height_2 { get; private set; }

        public double cover_E { get; private set; }
        public double cover_ny { get; private set; }
        public double cover_thickness { get; private set; }

        public double Ex { get; private set; }
        public double Ey { get; private set; }
        public double Gxy { get; private set; }

        public double specific_weight { get; private set; }
        public double thermal_coef_x { get; private set; }
        public double thermal_coef_y { get; private set; }






        public Material_woven_membrane_microstructure() { }

        /// <summary>
        /// Needs the owning VelkaData because the three part diagrams are added to vd.functions
        /// during construction, so creating this object changes that shared list.
        /// </summary>
        public Material_woven_membrane_microstructure(material_woven_membrane_microstructure rim, int i, VelkaData vd)
            : base(rim, i, e_linear_type.Linear)
        {
            weave_pattern = ConvertWeavePattern(rim.weave_pattern);




            // j is reused by reference across the three AddFunction calls. Each call writes back a
            // value, and the stored number is that value plus one; for example, j returned as 4
            // gives a function number of 5.
            int j = 0;


            // Each number must be read from j right after its own call, because the next
            // AddFunction call overwrites j.
            vd.functions.AddFunction(new Function(rim.fibers.diagram), ref j);
            fibers_function_number = j + 1;

            vd.functions.AddFunction(new Function(rim.links.diagram), ref j);
            links_function_number = j + 1;

            vd.functions.AddFunction(new Function(rim.supports.diagram), ref j);
            supports_function_number = j + 1;




            // Each part's nonlinearity is converted independently from its own record entry, so
            // the three parts may differ.
            nonlinearity_fibers = ConvertNonlinearBehavior(rim.fibers.part_nonlinearity);
            nonlinearity_links = ConvertNonlinearBehavior(rim.links.part_nonlinearity);
            nonlinearity_supports = ConvertNonlinearBehavior(rim.supports.part_nonlinearity);





            length_x = rim.length_x;
            length_y = rim.length_y;

            height_1 = rim.height_1;
            height_2 = rim.height_2;

            cover_E = rim.cover_elasticity_modulus;
            cover_ny = rim.cover_poisson_ratio;
            cover_thickness = rim.cover_thickness;

            Ex = rim.elasticity_modulus_x;
            Ey = rim.elasticity_modulus_y;
            Gxy = rim.shear_modulus_xy;

            specific_weight = rim.specific_weight;
            thermal_coef_x = rim.thermal_expansion_coefficient_x;
            thermal_coef_y = rim.thermal_expansion_coefficient_y;
        }





        /// <summary>
        /// Same scaling as the membrane surface material: Ex, Ey and Gxy are multiplied by
        /// factor_E_G. All other values, including the registered function numbers, stay unchanged.
        /// </summary>
        public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
        {
            Ex *= m.factor_E_G;
            Ey *= m.factor_E_G;
            Gxy *= m.factor_E_G;
        }
    }









    /// <summary>
    /// Isotropic visco-elastic material with three extra scalars, eta, e_modulus_one and
    /// e_modulus_viscosity, on top of the isotropic base data.
    /// </summary>
    [Serializable]
    public class Material_isotropic_visco_elastic_standard_linear_solid : Material_isotropic_base
    {
        public double eta { get; private set; }
        public double e_modulus_one { get; private set; }
        public double e_modulus_viscosity { get; private set; }






        public Material_isotropic_visco_elastic_standard_linear_solid() { }

        /// <summary>
        /// Linearity comes from the record when linearity_type is flagged as specified, and is
        /// Nonlinear otherwise; only_linear_elastic defaults to false when not specified. Both pass
        /// through LinearType before reaching the base constructor, which also receives the
        /// MaterialViscoParameters.
        /// </summary>
        public Material_isotropic_visco_elastic_standard_linear_solid(material_isotropic_visco_elastic_standard_linear_solid rim, int i, MaterialViscoParameters mvp)
            : base(rim, i, mvp, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
        {
            // When the record omits e_modulus_one, the material's own elasticity modulus is used
            // instead; for example, elasticity_modulus = 30000 with no e_modulus_one gives
            // e_modulus_one = 30000.
            if (rim.viscoelastic_properties.e_modulus_oneSpecified)
            {
                e_modulus_one = rim.viscoelastic_properties.e_modulus_one;
            }
            else
            {
                e_modulus_one = rim.elasticity_modulus;
            }

            // eta and e_modulus_viscosity have no specified-flag check and are read directly from
            // viscoelastic_properties.
            eta = rim.viscoelastic_properties.eta;
            e_modulus_viscosity = rim.viscoelastic_properties.e_modulus_viscosity;
        }

        /// <summary>
        /// Explicit-value constructor. Unlike the record constructor, it takes e_modulus_one as
        /// given, with no fallback to elasticity_modulus.
        /// </summary>
        public Material_isotropic_visco_elastic_standard_linear_solid(
            int material_id,
            int material_ix,
            double temperature,
            double elasticity_modulus,
            double shear_modulus,
            double poisson_ratio,
            double specific_weight,
            double thermal_expansion_coefficient,
            bool linear,
            double eta,
            double e_modulus_one,
            double e_modulus_viscosity)
             : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
        {
            this.linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
            this.eta = eta;
            this.e_modulus_one = e_modulus_one;
            this.e_modulus_viscosity = e_modulus_viscosity;
        }

        /// <summary>
        /// Adds temperature and the three visco-elastic scalars to the base comparison, each within
        /// max_diff.
        /// </summary>
        public override bool Equals(Material mat_b)
        {
            const double max_diff = 1e-6;

            if ((mat_b as Material_isotropic_visco_elastic_standard_linear_solid) is not { } b) return false;

            return (
                base.Equals(b)
                && SolverMc.Functions.CompareTwoValues(temperature, b.temperature, max_diff)
                && SolverMc.Functions.CompareTwoValues(eta, b.eta, max_diff)
                && SolverMc.Functions.CompareTwoValues(e_modulus_one, b.e_modulus_one, max_diff)
                && SolverMc.Functions.CompareTwoValues(e_modulus_viscosity, b.e_modulus_viscosity, max_diff)
                );
        }
    }






    /// <summary>
    /// Mohr-Coulomb material with cohesion, friction and dilatancy angles and a structural strength
    /// coefficient. Its Modify reduces strength by a factor lambda, and the classic variant derives
    /// from it.
    /// </summary>
    [Serializable]
    public class Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan : Material_isotropic_base
    {
        public e_nonlinear_behavior behavior { get; private set; }
        public double cohesion { get; private set; }
        public double friction_angle { get; private set; }
        public double dilatancy_angle { get; private set; }
        /// <summary>
        /// Stays at 0.2 unless the record flags the coefficient as specified or the explicit
        /// constructor is given another value.
        /// </summary>
        public double structural_strength_coefficient { get; private set; } = 0.2; // can be defined in .xml








        public Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan() { }

        /// <summary>
        /// Uses the same linearity defaults as the visco-elastic constructor. behavior is set only
        /// when the record flags nonlinear_behavior as specified; otherwise it keeps the enum
        /// default.
        /// </summary>
        public Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan(material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan rim, int i, MaterialViscoParameters mvp)
            : base(rim, i, mvp, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
        {
            if (rim.nonlinear_behaviorSpecified)
            {
                behavior = ConvertNonlinearBehavior(rim.nonlinear_behavior);
            }

            if (rim.structural_strength_coefficientSpecified)
            {
                structural_strength_coefficient = rim.structural_strength_coefficient;
            }

            // Cohesion and both angles are copied as read. Modify later passes the angles to
            // Math.Tan, so they are used there as radians.
            cohesion = rim.cohesion;
            friction_angle = rim.friction_angle;
            dilatancy_angle = rim.dilatancy_angle;
        }

        /// <summary>
        /// Explicit-value constructor. The nonlinear_behavior code is mapped as in the
        /// reinforcement material, so codes other than 0 and 1 leave behavior at its default.
        /// </summary>
        public Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan(
            int material_id,
            int material_ix,
            double temperature,
            double elasticity_modulus,
            double shear_modulus,
            double poisson_ratio,
            double specific_weight,
            double thermal_expansion_coefficient,
            bool linear,
            int nonlinear_behavior,
            double cohesion,
            double friction_angle,
            double dilatacy_angle,
            double structural_strength_coefficient = 0.2)
             : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
        {
            linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;

            switch (nonlinear_behavior)
            {
                case 0:
                    behavior = e_nonlinear_behavior.Elastic;
                    break;
                case 1:
                    behavior = e_nonlinear_behavior.Plastic;
                    break;
            }

            this.cohesion = cohesion;
            this.friction_angle = friction_angle;
            this.dilatancy_angle = dilatacy_angle;
            this.structural_strength_coefficient = structural_strength_coefficient;
        }

        /// <summary>
        /// Compares temperature, behavior, cohesion, both angles and the structural strength
        /// coefficient after the base check. Because the cast also accepts subclasses, a classic
        /// Mohr-Coulomb instance can pass this check.
        /// </summary>
        public override bool Equals(Material mat_b)
        {
            const double max_diff = 1e-6;

            if ((mat_b as Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan) is not { } b) return false;

            return (
                base.Equals(b)
                && SolverMc.Functions.CompareTwoValues(temperature, b.temperature, max_diff)
                && behavior == b.behavior
                && SolverMc.Functions.CompareTwoValues(cohesion, b.cohesion, max_diff)
                && SolverMc.Functions.CompareTwoValues(friction_angle, b.friction_angle, max_diff)
                && SolverMc.Functions.CompareTwoValues(dilatancy_angle, b.dilatancy_angle, max_diff)
                && SolverMc.Functions.CompareTwoValues(structural_strength_coefficient, b.structural_strength_coefficient, max_diff)
                );
        }

        /// <summary>
        /// Strength reduction runs after the base modification: each angle becomes atan(tan(angle)
        /// / lambda) and cohesion is divided by lambda. For example, a friction angle of 30 degrees
        /// with lambda 1.5 gives tan 30° = 0.577, divided by 1.5 = 0.385, so the new angle is about
        /// 21.05 degrees.
        /// </summary>
        public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
        {
            double ReduceAngle(double angle, double lambda)
            {
                return Math.Atan(Math.Tan(angle) / lambda);
            }

            base.Modify(m);

            // Without factor_bisection only base.Modify runs, and the strength parameters stay
            // untouched. Otherwise lambda is taken from Item1 of the tuple.
            if (m.factor_bisection is { })
            {
                double lambda = m.factor_bisection.Value.Item1;
                double? friction;

                // Equal friction and dilatancy angles, compared exactly, skip the correction
                // below. Otherwise the original friction angle is saved so it can be reduced again
                // with a corrected lambda.
                if (friction_angle != dilatancy_angle)
                {
                    friction = friction_angle;
                }
                else
                {
                    friction = null;
                }

                friction_angle = ReduceAngle(friction_angle, lambda);
                dilatancy_angle = ReduceAngle(dilatancy_angle, lambda);

                if (friction != null)
                {
                    // The correction factor uses the already reduced angles. For example, friction
                    // 30°, dilatancy 0° and lambda 1.5 give a reduced friction of about 21.05° and
                    // a dilatancy of 0°; the factor is 1 / cos 21.05° ≈ 1.071, so lambda becomes
                    // about 1.607.
                    lambda *= ((1 - Math.Sin(dilatancy_angle) * Math.Sin(friction_angle)) / (Math.Cos(dilatancy_angle) * Math.Cos(friction_angle)));

                    // The saved original friction angle is reduced with the corrected lambda,
                    // giving atan(0.577 / 1.607) ≈ 19.8° in the example. Dilatancy is then set
                    // equal to it, so after this branch both angles are the same.
                    friction_angle = ReduceAngle(friction.Value, lambda);
                    dilatancy_angle = friction_angle;
                }

                // Cohesion uses the final lambda, so when the angles differed it is divided by the
                // corrected value (about 1.607 in the example), not by the input factor.
                cohesion /= lambda;
            }
        }
    }








    /// <summary>
    /// Classic Mohr-Coulomb variant that reuses all parameters and the strength reduction of the
    /// Abbo-Sloan class, adding no fields of its own.
    /// </summary>
    [Serializable]
    public class Material_isotropic_plastic_geotechnics_mohr_coulomb_classic : Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan
    {
        public Material_isotropic_plastic_geotechnics_mohr_coulomb_classic() { }

        /// <summary>
        /// All fields are filled by the parent record constructor, including its linearity and
        /// behavior defaults.
        /// </summary>
        public Material_isotropic_plastic_geotechnics_mohr_coulomb_classic(material_isotropic_plastic_geotechnics_mohr_coulomb_classic rim, int i, MaterialViscoParameters mvp)
            : base(rim, i, mvp)
        {
            // no additional parameters defined at the moment for "classic" 
        }

        public Material_isotropic_plastic_geotechnics_mohr_coulomb_classic(
            int material_id,
            int material_ix,
            double temperature,
            double elasticity_modulus,
            double shear_modulus,
            double poisson_ratio,
            double specific_weight,
            double thermal_expansion_coefficient,
            bool linear,
            int nonlinear_behavior,
            double cohesion,
            double friction_angle,
            double dilatacy_angle,
            double structural_strength_coefficient = 0.2)
             : base(material_id, material_ix, temperature, elasticity_modulus, shear_modulus, poisson_ratio, specific_weight, thermal_expansion_coefficient, linear, nonlinear_behavior, cohesion, friction_angle, dilatacy_angle, structural_strength_coefficient)
        {
            // no additional parameters defined at the moment for "classic" 
        }

        /// <summary>
        /// Requires the other material to be the classic type and then defers to the parent Equals.
        /// A plain Abbo-Sloan instance compared from this side therefore returns false.
        /// </summary>
        public override bool Equals(Material mat_b)
        {
            if ((mat_b as Material_isotropic_plastic_geotechnics_mohr_coulomb_classic) is not { } b) return false;

            return (base.Equals(b)
                );
        }
    }







    /// <summary>
    /// Hoek-Brown material storing strength parameters (m_b, s, a), dilatancy parameters (m_b_g,
    /// s_g, a_g), the intact rock compressive strength and a choice of material stiffness matrix.
    /// </summary>
    [Serializable]
    public class Material_isotropic_plastic_geotechnics_hoek_brown : Material_isotropic_base
    {
        public e_nonlinear_behavior behavior { get; private set; }
        public double ultimate_compressive_strength_intact_rock { get; private set; }
        public double strength_m_b_parameter { get; private set; }
        public double strength_s_parameter { get; private set; }
        public double strength_a_parameter { get; private set; }
        public double dilatancy_m_b_g_parameter { get; private set; }
        public double dilatancy_s_g_parameter { get; private set; }
        public double dilatancy_a_g_parameter { get; private set; }
        public e_material_stiffness_matrix material_stiffness_matrix { get; private set; }
        public double structural_strength_coefficient { get; private set; } = 0.2; // can be defined in .xml








        public Material_isotropic_plastic_geotechnics_hoek_brown() { }

        /// <summary>
        /// Same linearity and behavior defaults as the Mohr-Coulomb record constructor.
        /// </summary>
        public Material_isotropic_plastic_geotechnics_hoek_brown(material_isotropic_plastic_geotechnics_hoek_brown rim, int i, MaterialViscoParameters mvp)
            : base(rim, i, mvp, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
        {
            if (rim.nonlinear_behaviorSpecified)
            {
                behavior = ConvertNonlinearBehavior(rim.nonlinear_behavior);
            }

            ultimate_compressive_strength_intact_rock = rim.ultimate_compressive_strength_intact_rock;

            strength_m_b_parameter = rim.strength_m_b_parameter;
            strength_s_parameter = rim.strength_s_parameter;
            // The strength a parameter must lie in the closed range 0.5 to 1.0. A value such as
            // 0.4 throws an Exception naming the value, which stops construction of the material.
            if (rim.strength_a_parameter >= 0.5 && rim.strength_a_parameter <= 1.0)
            {
                strength_a_parameter = rim.strength_a_parameter;
            }
            else { throw new Exception("Strength_a_parameter equals " + rim.strength_a_parameter.ToString() + " and must be in <0.5, 1.0>."); }

            dilatancy_m_b_g_parameter = rim.dilatancy_m_b_g_parameter;
            dilatancy_s_g_parameter = rim.dilatancy_s_g_parameter;
            // The dilatancy a parameter is held to the same closed range 0.5 to 1.0 and fails the
            // same way.
            if (rim.dilatancy_a_g_parameter >= 0.5 && rim.dilatancy_a_g_parameter <= 1.0)
            {
                dilatancy_a_g_parameter = rim.dilatancy_a_g_parameter;
            }
            else { throw new Exception("Dilatancy_a_g_parameter equals " + rim.dilatancy_a_g_parameter.ToString() + " and must be in <0.5, 1.0>."); }

            // material_stiffness_matrix is converted from the record without a specified-flag
            // check, unlike behavior and the structural strength coefficient.
            material_stiffness_matrix = ConvertMaterialStiffnessMatrix(rim.material_stiffness_matrix);

            if (rim.structural_strength_coefficientSpecified)
            {
                structural_strength_coefficient = rim.structural_strength_coefficient;
            }
        }

        /// <summary>
        /// Explicit-value constructor. The a parameters are stored as given, without the 0.5 to 1.0
        /// range check of the record constructor.
        /// </summary>
        public Material_isotropic_plastic_geotechnics_hoek_brown(
            int material_id,
            int material_ix,
            double temperature,
            double elasticity_modulus,
            double shear_modulus,
            double poisson_ratio,
            double specific_weight,
            double thermal_expansion_coefficient,
            bool linear,
            int nonlinear_behavior,
            double ultimate_compressive_strength_intact_rock,
            double strength_m_b_parameter,
            double strenth_s_parameter,
            double strength_a_parameter,
            double dilatancy_m_b_g_parameter,
            double dilatancy_s_g_parameter,
            double dilatancy_a_g_parameter,
            int material_stiffness_matrix,
            double structural_strength_coefficient = 0.2)
             : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
        {
            linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;

            switch (nonlinear_behavior)
            {
                case 0:
                    behavior = e_nonlinear_behavior.Elastic;
                    break;
                case 1:
                    behavior = e_nonlinear_behavior.Plastic;
                    break;
            }

            this.ultimate_compressive_strength_intact_rock = ultimate_compressive_strength_intact_rock;

            this.strength_m_b_parameter = strength_m_b_parameter;
            strength_s_parameter = strenth_s_parameter;
            this.strength_a_parameter = strength_a_parameter;

            this.dilatancy_m_b_g_parameter = dilatancy_m_b_g_parameter;
            this.dilatancy_s_g_parameter = dilatancy_s_g_parameter;
            this.dilatancy_a_g_parameter = dilatancy_a_g_parameter;

            // Code 0 selects Tangent and code 1 selects Elastic; any other code leaves the
            // property at the enum default.
            switch (material_stiffness_matrix)
            {
                case 0:
                    this.material_stiffness_matrix = e_material_stiffness_matrix.Tangent;
                    break;
                case 1:
                    this.material_stiffness_matrix = e_material_stiffness_matrix.Elastic;
                    break;
            }

            this.structural_strength_coefficient = structural_strength_coefficient;
        }

        /// <summary>
        /// Compares every stored parameter after the base check: scalars within max_diff, and
        /// behavior and material_stiffness_matrix by exact equality.
        /// </summary>
        public override bool Equals(Material mat_b)
        {
            const double max_diff = 1e-6;

            if ((mat_b as Material_isotropic_plastic_geotechnics_hoek_brown) is not { } b) return false;

            return (
                base.Equals(b)
                && SolverMc.Functions.CompareTwoValues(temperature, b.temperature, max_diff)
                && behavior == b.behavior
                && SolverMc.Functions.CompareTwoValues(ultimate_compressive_strength_intact_rock, b.ultimate_compressive_strength_intact_rock, max_diff)
                && SolverMc.Functions.CompareTwoValues(strength_m_b_parameter, b.strength_m_b_parameter, max_diff)
                && SolverMc.Functions.CompareTwoValues(strength_s_parameter, b.strength_s_parameter, max_diff)
                && SolverMc.Functions.CompareTwoValues(strength_a_parameter, b.strength_a_parameter, max_diff)
                && SolverMc.Functions.CompareTwoValues(dilatancy_m_b_g_parameter, b.dilatancy_m_b_g_parameter, max_diff)
                && SolverMc.Functions.CompareTwoValues(dilatancy_s_g_parameter, b.dilatancy_s_g_parameter, max_diff)
                && SolverMc.Functions.CompareTwoValues(dilatancy_a_g_parameter, b.dilatancy_a_g_parameter, max_diff)
                && material_stiffness_matrix == b.material_stiffness_matrix
                && SolverMc.Functions.CompareTwoValues(structural_strength_coefficient, b.structural_strength_coefficient, max_diff)
                );
        }

        /// <summary>
        /// Only the base modification applies; the Hoek-Brown strength parameters are not reduced
        /// by the factor.
        /// </summary>
        public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
        {
            base.Modify(m);
        }
    }










    [Serializable]
    public partial class Material_isotropic_plastic_geotechnics_jointed_rock : Material_isotropic_base
    {
        /// <summary>
        /// Jointed-rock material holding the base data plus tangent elastic constants, and yield
        /// criteria for both the rock mass and the planes. It also has slots for three planes, each
        /// with its own cohesion, angles and tension cut-off values.
        /// </summary>
        public e_nonlinear_behavior behavior { get; private set; }
        public double elasticity_modulus_tangent { get; private set; }
        public double poisson_ratio_tangent { get; private set; }
        public e_mass_yield_criteria mass_yield_criteria { get; private set; }
        public e_planes_yield_criteria planes_yield_criteria { get; private set; }
        public int num_planes { get; private set; }

        // all planes
        public double alfa_1 { get; private set; }
        public double beta_1 { get; private set; }

        public double alfa_2 { get; private set; }
        public double beta_2 { get; private set; }

        public double alfa_3 { get; private set; }
        public double beta_3 { get; private set; }

        // plane 1
        public double cohesion_1 { get; private set; }
        public double friction_angle_1 { get; private set; }
        public double dilatancy_angle_1 { get; private set; }
        public bool tension_cut_off_1 { get; private set; }
        public double tension_cut_off_strength_1 { get; private set; }

        // plane 2
        public double cohesion_2 { get; private set; }
        public double friction_angle_2 { get; private set; }
        public double dilatancy_angle_2 { get; private set; }
        public bool tension_cut_off_2 { get; private set; }
        public double tension_cut_off_strength_2 { get; private set; }

        // plane 3
        public double cohesion_3 { get; private set; }
        public double friction_angle_3 { get; private set; }
        public double dilatancy_angle_3 { get; private set; }
        public bool tension_cut_off_3 { get; private set; }
        public double tension_cut_off_strength_3 { get; private set; }

        /// <summary>
        /// Starts at 0.2, as in the other geotechnical materials.
        /// </summary>
        public double structural_strength_coefficient { get; private set; } = 0.2; // can be defined in .xml







        /// <summary>
        /// Leaves all plane values at zero or false and the structural strength coefficient at its
        /// initial 0.2.
        /// </summary>
        public Material_isotropic_plastic_geotechnics_jointed_rock() { }
    }

}

/*
 * Describes an orthotropic plastic weld material with elastic and shear moduli, one Poisson ratio,
 * weight, and thermal and hardening coefficients in x and y. It also holds two yield strengths,
 * four surface parameters and a chosen standard. The XML constructor replaces a zero Ey or Gyz
 * with 1e-8, rejects any of the four parameters outside 0 to 5, and maps the XML standard onto the
 * nested Standard enum, throwing on values it does not know. The explicit constructor maps an
 * integer 1 to 3 onto that enum. Equals compares all scalar data and the standard; Modify scales
 * stiffness, and hardening only for Nonlinear materials.
 */
using SolverMc;
using System;
using static SolverM.VelkaData.StructureModification.MaterialModification;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// Derives directly from Material, so all elastic data is held here rather than in an
        /// isotropic base.
        /// </summary>
        [Serializable]
        public class Material_orthotropic_plastic_weld_surface : Material
        {
            /// <summary>
            /// Taken from the XML as given, while Ey may be replaced by 1e-8 when the XML gives
            /// zero.
            /// </summary>
            public double Ex { get; private set; }
            public double Ey { get; private set; }
            /// <summary>
            /// May be 1e-8 after loading from XML; Gxz and Gxy are kept as given.
            /// </summary>
            public double Gyz { get; private set; }
            public double Gxz { get; private set; }
            public double Gxy { get; private set; }
            public double poisson_xy { get; private set; }
            public double specific_weight { get; private set; }
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }
            /// <summary>
            /// Hardening moduli in x and y, scaled by Modify only for Nonlinear materials.
            /// </summary>
            public double hardening_x { get; private set; }
            public double hardening_y { get; private set; }
            /// <summary>
            /// Danove materialove konstanty
            /// </summary>
            public double yield_strength_equivalent { get; private set; }
            /// <summary>
            /// Compared in Equals but not touched by Modify.
            /// </summary>
            public double yield_strength_x { get; private set; }
            /// <summary>
            /// The defaults of 1, 3, 3 and 0 for the four parameters remain only with the
            /// parameterless constructor; both other constructors overwrite them.
            /// </summary>
            public double parameter_x { get; private set; } = 1;
            public double parameter_xz { get; private set; } = 3;
            public double parameter_xy { get; private set; } = 3;
            public double parameter_x_xz { get; private set; }
            /// <summary>
            /// The values 1 to 3 are fixed because the explicit constructor maps its integer
            /// argument onto them.
            /// </summary>
            public enum Standard
            {
                MISES = 1,
                EN_1993_1_8 = 2,
                ANSI_AISC_360 = 3
            }
            /// <summary>
            /// A public field rather than a property, starting as MISES until a constructor assigns
            /// it.
            /// </summary>
            public Standard standard = Standard.MISES;
            /// <summary>
            /// Keeps the initializer defaults, including MISES and the parameter values 1, 3, 3 and
            /// 0.
            /// </summary>
            public Material_orthotropic_plastic_weld_surface()
            {
            }
            /// <summary>
            /// Linearity falls back to Nonlinear and only_linear_elastic to false when the XML
            /// leaves them out.
            /// </summary>
            public Material_orthotropic_plastic_weld_surface(SolverMi.XML.material_orthotropic_plastic_weld_surface rim, int i)
                : base(rim, i, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear,
                                          rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                Ex = rim.elasticity_modulus_x;
                // Only an exact zero is replaced, so Ey is never zero after loading from XML; a
                // negative value passes unchanged.
                if (rim.elasticity_modulus_y != 0)
                {
                    Ey = rim.elasticity_modulus_y;
                }
                else
                {
                    Ey = 0.00000001;
                }
                // Same rule as Ey: an exact zero Gyz becomes 1e-8.
                if (rim.shear_modulus_yz != 0)
                {
                    Gyz = rim.shear_modulus_yz;
                }
                else
                {
                    Gyz = 0.00000001;
                }
                Gxz = rim.shear_modulus_xz;
                Gxy = rim.shear_modulus_xy;
                poisson_xy = rim.poisson_ratio_xy;
                specific_weight = rim.specific_weight;
                thermal_coef_x = rim.thermal_expansion_coefficient_x;
                thermal_coef_y = rim.thermal_expansion_coefficient_y;
                hardening_x = rim.hardening_modulus_x;
                hardening_y = rim.hardening_modulus_y;

                yield_strength_equivalent = rim.yield_strength_equivalent;
                yield_strength_x = rim.yield_strength_x;

                // Each parameter is range-checked right after assignment with both bounds
                // inclusive: 0 and 5 pass, while 5.01 or -0.1 throws with the value in the
                // message.
                parameter_x = rim.parameter_x;
                if (parameter_x < 0 || parameter_x > 5)
                {
                    throw new Exception("Parameter_X = " + parameter_x.ToString() + " out of range <0, 5>.");
                }
                parameter_xz = rim.parameter_xz;
                if (parameter_xz < 0 || parameter_xz > 5)
                {
                    throw new Exception("Parameter_XZ = " + parameter_xz.ToString() + " out of range <0, 5>.");
                }
                parameter_xy = rim.parameter_xy;
                if (parameter_xy < 0 || parameter_xy > 5)
                {
                    throw new Exception("Parameter_XY = " + parameter_xy.ToString() + " out of range <0, 5>.");
                }
                parameter_x_xz = rim.parameter_x_xz;
                if (parameter_x_xz < 0 || parameter_x_xz > 5)
                {
                    throw new Exception("Parameter_X_XZ = " + parameter_x_xz.ToString() + " out of range <0, 5>.");
                }

                // Maps each XML standard to the enum member of the same name; an XML value outside
                // these three throws.
                switch (rim.standard)
                {
                    case SolverMi.XML.material_orthotropic_plastic_weld_surface_standard.MISES:
                        standard = Standard.MISES;
                        break;
                    case SolverMi.XML.material_orthotropic_plastic_weld_surface_standard.EN_1993_1_8:
                        standard = Standard.EN_1993_1_8;
                        break;
                    case SolverMi.XML.material_orthotropic_plastic_weld_surface_standard.ANSI_AISC_360:
                        standard = Standard.ANSI_AISC_360;
                        break;
                    default:
                        throw new Exception("Unknow standart type = " + rim.standard.ToString());
                }
            }
            /// <summary>
            /// Unlike the XML path, this one neither checks the four parameters against 0 to 5 nor
            /// replaces a zero Ey or Gyz, and the base gets only id and index.
            /// </summary>
            public Material_orthotropic_plastic_weld_surface(
                int material_id,
                int material_ix,
                bool linear,
                double Ex,
                double Ey,
                double Gyz,
                double Gxz,
                double Gxy,
                double poisson_xy,
                double specific_weight,
                double thermal_coef_x,
                double thermal_coef_y,
                double hardening_x,
                double hardening_y,
                double yield_strength_equivalent,
                double yield_strength_x,
                double parameter_x,
                double parameter_xz,
                double parameter_xy,
                double parameter_x_xz,
                int standard)
                : base(material_id, material_ix)
            {
                this.Ex = Ex;
                this.Ey = Ey;
                this.Gyz = Gyz;
                this.Gxz = Gxz;
                this.Gxy = Gxy;
                this.poisson_xy = poisson_xy;
                this.specific_weight = specific_weight;
                this.thermal_coef_x = thermal_coef_x;
                this.thermal_coef_y = thermal_coef_y;
                this.hardening_x = hardening_x;
                this.hardening_y = hardening_y;
                this.yield_strength_equivalent = yield_strength_equivalent;
                this.yield_strength_x = yield_strength_x;
                this.parameter_x = parameter_x;
                this.parameter_xz = parameter_xz;
                this.parameter_xy = parameter_xy;
                this.parameter_x_xz = parameter_x_xz;
                // Linear or Nonlinear only, taken straight from the flag.
                linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
                // The integer follows the enum values: 1 gives MISES, 2 EN_1993_1_8 and 3
                // ANSI_AISC_360, while 0 or 4 throws.
                switch (standard)
                {
                    case 1:
                        this.standard = Standard.MISES;
                        break;
                    case 2:
                        this.standard = Standard.EN_1993_1_8;
                        break;
                    case 3:
                        this.standard = Standard.ANSI_AISC_360;
                        break;
                    default:
                        throw new Exception("Unknow standart type = " + standard.ToString());
                }
            }
            /// <summary>
            /// Compares base data, all seventeen scalar properties at tolerance 1e-6, and then the
            /// standard for exact equality.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                // Null for another material class; mat_b_r is read only once base.Equals has
                // returned true.
                Material_orthotropic_plastic_weld_surface mat_b_r = mat_b as Material_orthotropic_plastic_weld_surface;
                double epsilon = 1e-6;

                return base.Equals(mat_b_r)
                    && Functions.CompareTwoValues(Ex, mat_b_r.Ex, epsilon)
                    && Functions.CompareTwoValues(Ey, mat_b_r.Ey, epsilon)
                    && Functions.CompareTwoValues(Gyz, mat_b_r.Gyz, epsilon)
                    && Functions.CompareTwoValues(Gxz, mat_b_r.Gxz, epsilon)
                    && Functions.CompareTwoValues(Gxy, mat_b_r.Gxy, epsilon)
                    && Functions.CompareTwoValues(poisson_xy, mat_b_r.poisson_xy, epsilon)
                    && Functions.CompareTwoValues(specific_weight, mat_b_r.specific_weight, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_x, mat_b_r.thermal_coef_x, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_y, mat_b_r.thermal_coef_y, epsilon)
                    && Functions.CompareTwoValues(hardening_x, mat_b_r.hardening_x, epsilon)
                    && Functions.CompareTwoValues(hardening_y, mat_b_r.hardening_y, epsilon)
                    && Functions.CompareTwoValues(yield_strength_equivalent, mat_b_r.yield_strength_equivalent, epsilon)
                    && Functions.CompareTwoValues(yield_strength_x, mat_b_r.yield_strength_x, epsilon)
                    && Functions.CompareTwoValues(parameter_x, mat_b_r.parameter_x, epsilon)
                    && Functions.CompareTwoValues(parameter_xz, mat_b_r.parameter_xz, epsilon)
                    && Functions.CompareTwoValues(parameter_xy, mat_b_r.parameter_xy, epsilon)
                    && Functions.CompareTwoValues(parameter_x_xz, mat_b_r.parameter_x_xz, epsilon)
                    && standard.Equals(mat_b_r.standard);
            }

            /// <summary>
            /// Multiplies the five moduli by factor_E_G. Poisson ratio, weight, thermal
            /// coefficients, yield strengths, parameters and standard stay as they are, and
            /// base.Modify is not called.
            /// </summary>
            public override void Modify(MaterialModificationFactor m)
            {
                Ex *= m.factor_E_G;
                Ey *= m.factor_E_G;
                Gyz *= m.factor_E_G;
                Gxz *= m.factor_E_G;
                Gxy *= m.factor_E_G;
                // Checks for Nonlinear exactly, so hardening_y = 2000 with factor 0.8 becomes 1600
                // for a Nonlinear material and stays 2000 otherwise.
                if (linear_type == e_linear_type.Nonlinear)
                {
                    hardening_x *= m.factor_E_G;
                    hardening_y *= m.factor_E_G;
                }
            }
        }
    }
}

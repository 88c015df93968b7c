/*
 * Supplies equality and stiffness scaling for the Tsai–Wu orthotropic solid material. After
 * base.Equals, Equals compares twenty-five scalar properties. These cover moduli in three
 * directions, Poisson ratios, weight, thermal coefficients, hardening moduli and ultimate
 * strengths. Modify multiplies the moduli by one factor and applies it to the hardening moduli
 * under the stated linearity condition.
 */
using System;
using SolverMc;
using static SolverM.VelkaData.StructureModification.MaterialModification;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class Material_orthotropic_plastic_tsai_wu_solid : Material
        {
            /// <summary>
            /// Every property is compared with Functions.CompareTwoValues at tolerance 1e-6, and
            /// the &amp;&amp; chain stops at the first mismatch.
            /// </summary>
            public override bool Equals(Material mat_b)
            {
                // The cast is null for other material classes; its properties are read only once
                // base.Equals has returned true.
                Material_orthotropic_plastic_tsai_wu_solid mat_b_r = mat_b as Material_orthotropic_plastic_tsai_wu_solid;
                double epsilon = 1e-6;

                return base.Equals(mat_b_r)
                    && Functions.CompareTwoValues(Ex, mat_b_r.Ex, epsilon)
                    && Functions.CompareTwoValues(Ey, mat_b_r.Ey, epsilon)
                    && Functions.CompareTwoValues(Ez, mat_b_r.Ez, epsilon)
                    && Functions.CompareTwoValues(Gyz, mat_b_r.Gyz, epsilon)
                    && Functions.CompareTwoValues(Gxz, mat_b_r.Gxz, epsilon)
                    && Functions.CompareTwoValues(Gxy, mat_b_r.Gxy, epsilon)
                    && Functions.CompareTwoValues(poisson_yz, mat_b_r.poisson_yz, epsilon)
                    && Functions.CompareTwoValues(poisson_xz, mat_b_r.poisson_xz, epsilon)
                    && Functions.CompareTwoValues(poisson_xy, mat_b_r.poisson_xy, epsilon)
                    && Functions.CompareTwoValues(specific_weight, mat_b_r.specific_weight, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_x, mat_b_r.thermal_coef_x, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_y, mat_b_r.thermal_coef_y, epsilon)
                    && Functions.CompareTwoValues(thermal_coef_z, mat_b_r.thermal_coef_z, epsilon)
                    && Functions.CompareTwoValues(hardening_x, mat_b_r.hardening_x, epsilon)
                    && Functions.CompareTwoValues(hardening_y, mat_b_r.hardening_y, epsilon)
                    && Functions.CompareTwoValues(hardening_z, mat_b_r.hardening_z, epsilon)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_x, mat_b_r.ultimate_compressive_strength_x, epsilon)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_y, mat_b_r.ultimate_compressive_strength_y, epsilon)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_z, mat_b_r.ultimate_compressive_strength_z, epsilon)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_x, mat_b_r.ultimate_tensile_strength_x, epsilon)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_y, mat_b_r.ultimate_tensile_strength_y, epsilon)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_z, mat_b_r.ultimate_tensile_strength_z, epsilon)
                    && Functions.CompareTwoValues(ultimate_shear_strength_yz, mat_b_r.ultimate_shear_strength_yz, epsilon)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xz, mat_b_r.ultimate_shear_strength_xz, epsilon)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xy, mat_b_r.ultimate_shear_strength_xy, epsilon);
            }

            /// <summary>
            /// Strengths, Poisson ratios, weight and thermal coefficients are left unchanged, and
            /// base.Modify is not called.
            /// </summary>
            public override void Modify(MaterialModificationFactor m)
            {
                // All six elastic and shear moduli get the same factor_E_G, so Ex = 20000 with
                // factor 0.9 gives 18000.
                Ex *= m.factor_E_G;
                Ey *= m.factor_E_G;
                Ez *= m.factor_E_G;
                Gyz *= m.factor_E_G;
                Gxz *= m.factor_E_G;
                Gxy *= m.factor_E_G;
                // Hardening moduli are scaled only for non-Linear materials, which is the same
                // condition as the one the weld surface material uses.
                if (linear_type != e_linear_type.Linear)
                {
                    // Uses the factor applied to the moduli, so hardening_x = 500 with factor 0.9
                    // gives 450.
                    hardening_x *= m.factor_E_G;
                    hardening_y *= m.factor_E_G;
                    hardening_z *= m.factor_E_G;
                }
            }
        }
    }
}

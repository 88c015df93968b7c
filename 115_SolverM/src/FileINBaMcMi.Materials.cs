/*
 * Holds the parameter sets of several orthotropic and isotropic material kinds, nested inside
 * FilePNL_INB.Materials. Each type derives from MaterialBase, directly or through
 * Material_isotropic_base, and hands material_id and material_ix to that base constructor. Each
 * constructor copies its arguments into properties without checking them, so callers must enforce
 * ranges and consistency (positive moduli, sensible Poisson ratios and the like). Most of these
 * classes override Equals(MaterialBase): the override casts the other material to its own type,
 * runs the base comparison first, then compares each listed double through
 * Functions.CompareTwoValues with eps 1e-6 and the linear flag with ==. The Rankine-Hill material
 * keeps its strength data in a separate nested parameter object rather than in its own properties.
 */
using System;
using SolverMc;

namespace SolverM;

public partial class FilePNL_INB
{
    public partial class Materials
    {
        public partial class material_orthotropic_damage_sandhaas : MaterialBase
        {
            /// <summary>
            /// The 1e-6 comparison in Equals makes two of these materials count as the same when
            /// their inputs agree, so any value assigned here and read by Equals takes part in that
            /// decision. The constructor calls MaterialBase with material_id and material_ix before
            /// its body runs. It then assigns every other argument it stores directly, with no
            /// scaling, defaults or validation. The argument list is long and purely positional:
            /// temperature and linear come right after the ids, while in the Tsai-Wu classes linear
            /// comes third. Swapping two doubles compiles without error and silently stores wrong
            /// values.
            /// </summary>
            public material_orthotropic_damage_sandhaas(int material_id, int material_ix, double temperature, bool linear, double Ex, double Ey, double Ez, double Gyz, double Gxz, double Gxy, double poisson_yz, double poisson_xz, double poisson_xy, double specific_weight, double thermal_coef_x, double thermal_coef_y, double thermal_coef_z, double hardening_x, double hardening_y, double hardening_z, double ultimate_compressive_strength_x, double ultimate_compressive_strength_y, double ultimate_compressive_strength_z, double ultimate_tensile_strength_x, double ultimate_tensile_strength_y, double ultimate_tensile_strength_z, double ultimate_shear_strength_yz, double ultimate_shear_strength_xz, double ultimate_shear_strength_xy, double tensile_fracture_energy_x, double tensile_fracture_energy_y, double tensile_fracture_energy_z, double shear_fracture_energy_yz, double shear_fracture_energy_xz, double shear_fracture_energy_xy) : base(material_id, material_ix)
            {
                this.Ex = Ex;
                this.Ey = Ey;
                this.Ez = Ez;
                this.Gyz = Gyz;
                this.Gxz = Gxz;
                this.Gxy = Gxy;
                this.poisson_yz = poisson_yz;
                this.poisson_xz = poisson_xz;
                this.poisson_xy = poisson_xy;
                this.specific_weight = specific_weight;
                this.thermal_coef_x = thermal_coef_x;
                this.thermal_coef_y = thermal_coef_y;
                this.thermal_coef_z = thermal_coef_z;
                this.hardening_x = hardening_x;
                this.hardening_y = hardening_y;
                this.hardening_z = hardening_z;
                this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
                this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
                this.ultimate_compressive_strength_z = ultimate_compressive_strength_z;
                this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
                this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
                this.ultimate_tensile_strength_z = ultimate_tensile_strength_z;
                this.ultimate_shear_strength_yz = ultimate_shear_strength_yz;
                this.ultimate_shear_strength_xz = ultimate_shear_strength_xz;
                this.ultimate_shear_strength_xy = ultimate_shear_strength_xy;
                this.tensile_fracture_energy_x = tensile_fracture_energy_x;
                this.tensile_fracture_energy_y = tensile_fracture_energy_y;
                this.tensile_fracture_energy_z = tensile_fracture_energy_z;
                this.shear_fracture_energy_yz = shear_fracture_energy_yz;
                this.shear_fracture_energy_xz = shear_fracture_energy_xz;
                this.shear_fracture_energy_xy = shear_fracture_energy_xy;
                // The flag is assigned after the numeric values. Since no assignment reads
                // another, moving this line changes nothing.
                this.linear = linear;
            }

            /// <summary>
            /// Decides whether two material records describe the same damage material, field by
            /// field. The result depends on the base check plus every stiffness, Poisson, weight,
            /// thermal, hardening, strength and fracture-energy value listed in the chain, and on
            /// the linear flag.
            /// </summary>
            public override bool Equals(MaterialBase mat_b)
            {
                // The as-cast gives null when mat_b is null or another material type. Whatever
                // happens next then depends on how base.Equals treats a null argument, because the
                // later b.Ex style reads run only if that call returns true.
                material_orthotropic_damage_sandhaas b = mat_b as material_orthotropic_damage_sandhaas;
                // One tolerance is shared by every numeric comparison in the chain. Changing it
                // loosens or tightens all of them together.
                double eps = 1e-6;

                // The && operators evaluate left to right and stop at the first false. A
                // base-level mismatch or an early differing modulus therefore ends the comparison
                // before the strength and fracture-energy values are read.
                return base.Equals(b)
                    && Functions.CompareTwoValues(Ex, b.Ex, eps)
                    && Functions.CompareTwoValues(Ey, b.Ey, eps)
                    && Functions.CompareTwoValues(Ez, b.Ez, eps)
                    && Functions.CompareTwoValues(Gyz, b.Gyz, eps)
                    && Functions.CompareTwoValues(Gxz, b.Gxz, eps)
                    && Functions.CompareTwoValues(Gxy, b.Gxy, eps)
                    && Functions.CompareTwoValues(poisson_yz, b.poisson_yz, eps)
                    && Functions.CompareTwoValues(poisson_xz, b.poisson_xz, eps)
                    && Functions.CompareTwoValues(poisson_xy, b.poisson_xy, eps)
                    && Functions.CompareTwoValues(specific_weight, b.specific_weight, eps)
                    && Functions.CompareTwoValues(thermal_coef_x, b.thermal_coef_x, eps)
                    && Functions.CompareTwoValues(thermal_coef_y, b.thermal_coef_y, eps)
                    && Functions.CompareTwoValues(thermal_coef_z, b.thermal_coef_z, eps)
                    && Functions.CompareTwoValues(hardening_x, b.hardening_x, eps)
                    && Functions.CompareTwoValues(hardening_y, b.hardening_y, eps)
                    && Functions.CompareTwoValues(hardening_z, b.hardening_z, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_x, b.ultimate_compressive_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_y, b.ultimate_compressive_strength_y, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_z, b.ultimate_compressive_strength_z, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_x, b.ultimate_tensile_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_y, b.ultimate_tensile_strength_y, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_z, b.ultimate_tensile_strength_z, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_yz, b.ultimate_shear_strength_yz, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xz, b.ultimate_shear_strength_xz, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xy, b.ultimate_shear_strength_xy, eps)
                    && Functions.CompareTwoValues(tensile_fracture_energy_x, b.tensile_fracture_energy_x, eps)
                    && Functions.CompareTwoValues(tensile_fracture_energy_y, b.tensile_fracture_energy_y, eps)
                    && Functions.CompareTwoValues(tensile_fracture_energy_z, b.tensile_fracture_energy_z, eps)
                    && Functions.CompareTwoValues(shear_fracture_energy_yz, b.shear_fracture_energy_yz, eps)
                    && Functions.CompareTwoValues(shear_fracture_energy_xz, b.shear_fracture_energy_xz, eps)
                    && Functions.CompareTwoValues(shear_fracture_energy_xy, b.shear_fracture_energy_xy, eps)
                    && linear == b.linear;
            }
        }

        /// <summary>
        /// Parameter set for an orthotropic material limited to the x and y directions for moduli,
        /// expansion, hardening and normal strengths. It has a single in-plane Poisson ratio (xy),
        /// but it keeps all three shear moduli Gyz, Gxz and Gxy, plus one in-plane shear strength.
        /// </summary>
        public class Material_orthotropic_plastic_tsai_wu_surface : MaterialBase
        {
            /// <summary>
            /// The private setters mean code outside this class can read these values but cannot
            /// change them after construction. The constructor is the place where they are set.
            /// </summary>
            public double Ex { get; private set; }
            public double Ey { get; private set; }
            public double Gyz { get; private set; }
            public double Gxz { get; private set; }
            public double Gxy { get; private set; }
            public double poisson_xy { get; private set; }
            public double specific_weight { get; private set; }
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }
            public double hardening_x { get; private set; }
            public double hardening_y { get; private set; }
            public double ultimate_compressive_strength_x { get; private set; }
            public double ultimate_compressive_strength_y { get; private set; }
            public double ultimate_tensile_strength_x { get; private set; }
            public double ultimate_tensile_strength_y { get; private set; }
            public double ultimate_shear_strength_xy { get; private set; }
            public bool linear { get; private set; }

            /// <summary>
            /// Forwards material_id and material_ix to MaterialBase, then stores the rest as given.
            /// Here linear is the third positional argument, before Ex. This differs from the
            /// damage material above, where temperature precedes it, so the call sites must follow
            /// this exact order.
            /// </summary>
            public Material_orthotropic_plastic_tsai_wu_surface(int material_id, int material_ix, bool linear, double Ex, double Ey, double Gyz, double Gxz, double Gxy, double poisson_xy, double specific_weight, double thermal_coef_x, double thermal_coef_y, double hardening_x, double hardening_y, double ultimate_compressive_strength_x, double ultimate_compressive_strength_y, double ultimate_tensile_strength_x, double ultimate_tensile_strength_y, double ultimate_shear_strength_xy) : base(material_id, material_ix)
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
                this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
                this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
                this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
                this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
                this.ultimate_shear_strength_xy = ultimate_shear_strength_xy;
                this.linear = linear;
            }

            /// <summary>
            /// Reports whether mat_b is a surface Tsai-Wu material whose base identity, elastic,
            /// thermal, hardening and strength values match this one within eps, and whose linear
            /// flag is equal.
            /// </summary>
            public override bool Equals(MaterialBase mat_b)
            {
                // A null from this cast, for a different material type, reaches base.Equals first.
                // The property reads on b further down happen only if that base call returns true.
                Material_orthotropic_plastic_tsai_wu_surface b = mat_b as Material_orthotropic_plastic_tsai_wu_surface;
                double eps = 1e-6;

                // Short-circuit chain: the base comparison runs first, then each double is passed
                // to Functions.CompareTwoValues with the shared eps, and the bool is compared
                // exactly at the end.
                return base.Equals(b)
                    && Functions.CompareTwoValues(Ex, b.Ex, eps)
                    && Functions.CompareTwoValues(Ey, b.Ey, eps)
                    && Functions.CompareTwoValues(Gyz, b.Gyz, eps)
                    && Functions.CompareTwoValues(Gxz, b.Gxz, eps)
                    && Functions.CompareTwoValues(Gxy, b.Gxy, eps)
                    && Functions.CompareTwoValues(poisson_xy, b.poisson_xy, eps)
                    && Functions.CompareTwoValues(specific_weight, b.specific_weight, eps)
                    && Functions.CompareTwoValues(thermal_coef_x, b.thermal_coef_x, eps)
                    && Functions.CompareTwoValues(thermal_coef_y, b.thermal_coef_y, eps)
                    && Functions.CompareTwoValues(hardening_x, b.hardening_x, eps)
                    && Functions.CompareTwoValues(hardening_y, b.hardening_y, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_x, b.ultimate_compressive_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_x, b.ultimate_compressive_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_y, b.ultimate_compressive_strength_y, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_x, b.ultimate_tensile_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_y, b.ultimate_tensile_strength_y, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xy, b.ultimate_shear_strength_xy, eps)
                    && linear == b.linear;
            }


        }

        /// <summary>
        /// Three-dimensional counterpart of the surface Tsai-Wu material. Moduli, Poisson ratios,
        /// thermal coefficients, hardening values and normal strengths are given for x, y and z,
        /// and shear strengths for the yz, xz and xy planes.
        /// </summary>
        public class Material_orthotropic_plastic_tsai_wu_solid : MaterialBase
        {
            public double Ex { get; private set; }
            public double Ey { get; private set; }
            public double Ez { get; private set; }
            public double Gyz { get; private set; }
            public double Gxz { get; private set; }
            public double Gxy { get; private set; }
            public double poisson_yz { get; private set; }
            public double poisson_xz { get; private set; }
            public double poisson_xy { get; private set; }
            public double specific_weight { get; private set; }
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }
            public double thermal_coef_z { get; private set; }
            public double hardening_x { get; private set; }
            public double hardening_y { get; private set; }
            public double hardening_z { get; private set; }
            public double ultimate_compressive_strength_x { get; private set; }
            public double ultimate_compressive_strength_y { get; private set; }
            public double ultimate_compressive_strength_z { get; private set; }
            public double ultimate_tensile_strength_x { get; private set; }
            public double ultimate_tensile_strength_y { get; private set; }
            public double ultimate_tensile_strength_z { get; private set; }
            public double ultimate_shear_strength_yz { get; private set; }
            public double ultimate_shear_strength_xz { get; private set; }
            public double ultimate_shear_strength_xy { get; private set; }
            /// <summary>
            /// Stored alongside the numeric values. It is compared with == in Equals rather than
            /// through the tolerance helper.
            /// </summary>
            public bool linear { get; private set; }

            /// <summary>
            /// Same order as the surface variant but with z terms inserted after each y term: Ex,
            /// Ey, Ez, then Gyz, Gxz, Gxy, then poisson_yz, poisson_xz, poisson_xy, and so on.
            /// linear again comes third, right after the two ids.
            /// </summary>
            public Material_orthotropic_plastic_tsai_wu_solid(int material_id, int material_ix, bool linear, double Ex, double Ey, double Ez, double Gyz, double Gxz, double Gxy, double poisson_yz, double poisson_xz, double poisson_xy, double specific_weight, double thermal_coef_x, double thermal_coef_y, double thermal_coef_z, double hardening_x, double hardening_y, double hardening_z, double ultimate_compressive_strength_x, double ultimate_compressive_strength_y, double ultimate_compressive_strength_z, double ultimate_tensile_strength_x, double ultimate_tensile_strength_y, double ultimate_tensile_strength_z, double ultimate_shear_strength_yz, double ultimate_shear_strength_xz, double ultimate_shear_strength_xy) : base(material_id, material_ix)
            {
                this.Ex = Ex;
                this.Ey = Ey;
                this.Ez = Ez;
                this.Gyz = Gyz;
                this.Gxz = Gxz;
                this.Gxy = Gxy;
                this.poisson_yz = poisson_yz;
                this.poisson_xz = poisson_xz;
                this.poisson_xy = poisson_xy;
                this.specific_weight = specific_weight;
                this.thermal_coef_x = thermal_coef_x;
                this.thermal_coef_y = thermal_coef_y;
                this.thermal_coef_z = thermal_coef_z;
                this.hardening_x = hardening_x;
                this.hardening_y = hardening_y;
                this.hardening_z = hardening_z;
                this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
                this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
                this.ultimate_compressive_strength_z = ultimate_compressive_strength_z;
                this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
                this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
                this.ultimate_tensile_strength_z = ultimate_tensile_strength_z;
                this.ultimate_shear_strength_yz = ultimate_shear_strength_yz;
                this.ultimate_shear_strength_xz = ultimate_shear_strength_xz;
                this.ultimate_shear_strength_xy = ultimate_shear_strength_xy;
                this.linear = linear;
            }

            /// <summary>
            /// Compares every property of the solid Tsai-Wu material against mat_b, after the base
            /// comparison.
            /// </summary>
            public override bool Equals(MaterialBase mat_b)
            {
                // The cast has the same null behaviour as in the other overrides: a different
                // material type yields null, and the result rests on base.Equals.
                Material_orthotropic_plastic_tsai_wu_solid b = mat_b as Material_orthotropic_plastic_tsai_wu_solid;
                double eps = 1e-6;

                // The order of the terms only affects how soon a mismatch stops evaluation, not
                // the result. The whole expression is true only when the base check and all listed
                // comparisons pass.
                return base.Equals(b)
                    && Functions.CompareTwoValues(Ex, b.Ex, eps)
                    && Functions.CompareTwoValues(Ey, b.Ey, eps)
                    && Functions.CompareTwoValues(Ez, b.Ez, eps)
                    && Functions.CompareTwoValues(Gyz, b.Gyz, eps)
                    && Functions.CompareTwoValues(Gxz, b.Gxz, eps)
                    && Functions.CompareTwoValues(Gxy, b.Gxy, eps)
                    && Functions.CompareTwoValues(poisson_yz, b.poisson_yz, eps)
                    && Functions.CompareTwoValues(poisson_xz, b.poisson_xz, eps)
                    && Functions.CompareTwoValues(poisson_xy, b.poisson_xy, eps)
                    && Functions.CompareTwoValues(specific_weight, b.specific_weight, eps)
                    && Functions.CompareTwoValues(thermal_coef_x, b.thermal_coef_x, eps)
                    && Functions.CompareTwoValues(thermal_coef_y, b.thermal_coef_y, eps)
                    && Functions.CompareTwoValues(thermal_coef_z, b.thermal_coef_z, eps)
                    && Functions.CompareTwoValues(hardening_x, b.hardening_x, eps)
                    && Functions.CompareTwoValues(hardening_y, b.hardening_y, eps)
                    && Functions.CompareTwoValues(hardening_z, b.hardening_z, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_x, b.ultimate_compressive_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_y, b.ultimate_compressive_strength_y, eps)
                    && Functions.CompareTwoValues(ultimate_compressive_strength_z, b.ultimate_compressive_strength_z, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_x, b.ultimate_tensile_strength_x, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_y, b.ultimate_tensile_strength_y, eps)
                    && Functions.CompareTwoValues(ultimate_tensile_strength_z, b.ultimate_tensile_strength_z, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_yz, b.ultimate_shear_strength_yz, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xz, b.ultimate_shear_strength_xz, eps)
                    && Functions.CompareTwoValues(ultimate_shear_strength_xy, b.ultimate_shear_strength_xy, eps)
                    && linear == b.linear;
            }
        }

        /// <summary>
        /// Orthotropic surface material described by two yield strengths and four
        /// dimensionless-looking parameters instead of separate tensile and compressive strengths.
        /// It shares the in-plane elastic, thermal and hardening set of the surface Tsai-Wu
        /// material.
        /// </summary>
        public class Material_orthotropic_plastic_weld_surface : MaterialBase
        {
            public double Ex { get; private set; }
            public double Ey { get; private set; }
            public double Gyz { get; private set; }
            public double Gxz { get; private set; }
            public double Gxy { get; private set; }
            public double poisson_xy { get; private set; }
            public double specific_weight { get; private set; }
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }
            public double hardening_x { get; private set; }
            public double hardening_y { get; private set; }
            /// <summary>
            /// yield_strength_equivalent and yield_strength_x are stored exactly as passed. No
            /// relation between them is enforced here.
            /// </summary>
            public double yield_strength_equivalent { get; private set; }
            public double yield_strength_x { get; private set; }
            /// <summary>
            /// These initial values are assigned before the constructor body runs. The constructor
            /// then overwrites parameter_x, parameter_xz and parameter_xy with its arguments, so a
            /// record built through it holds the caller's values, not 1.0 or 3.0.
            /// </summary>
            public double parameter_x { get; private set; } = 1.0;
            public double parameter_xz { get; private set; } = 3.0;
            public double parameter_xy { get; private set; } = 3.0;
            /// <summary>
            /// This property has no initializer, so it keeps the default 0.0 until the constructor
            /// assigns the passed value.
            /// </summary>
            public double parameter_x_xz { get; private set; }
            public bool linear { get; private set; }

            /// <summary>
            /// Unlike the other constructors, all of whose arguments are required doubles and
            /// bools, this one has arguments that each match one property by name. linear is again
            /// third. The four parameter arguments have no default values, so every caller must
            /// supply them explicitly.
            /// </summary>
            public Material_orthotropic_plastic_weld_surface(
                int material_id,
                int material_ix,
                bool linear,
                double Ex, double Ey,
                double Gyz, double Gxz, double Gxy,
                double poisson_xy,
                double specific_weight,
                double thermal_coef_x, double thermal_coef_y,
                double hardening_x, double hardening_y,
                double yield_strength_equivalent,
                double yield_strength_x,
                double parameter_x,
                double parameter_xz,
                double parameter_xy,
                double parameter_x_xz)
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
                this.linear = linear;
            }

            /// <summary>
            /// Matches mat_b against this weld material on the base identity, the elastic and
            /// thermal set, both yield strengths, all four parameters, and the linear flag.
            /// </summary>
            public override bool Equals(MaterialBase mat_b)
            {
                // If mat_b is not a weld surface material, b is null, and the outcome depends on
                // base.Equals handling that null before any property of b is read.
                Material_orthotropic_plastic_weld_surface b = mat_b as Material_orthotropic_plastic_weld_surface;
                double eps = 1e-6;

                // The yield strengths and parameters use the same 1e-6 eps as the moduli, so
                // parameters that differ by less than the helper's tolerance count as equal.
                return base.Equals(b)
                    && Functions.CompareTwoValues(Ex, b.Ex, eps)
                    && Functions.CompareTwoValues(Ey, b.Ey, eps)
                    && Functions.CompareTwoValues(Gyz, b.Gyz, eps)
                    && Functions.CompareTwoValues(Gxz, b.Gxz, eps)
                    && Functions.CompareTwoValues(Gxy, b.Gxy, eps)
                    && Functions.CompareTwoValues(poisson_xy, b.poisson_xy, eps)
                    && Functions.CompareTwoValues(specific_weight, b.specific_weight, eps)
                    && Functions.CompareTwoValues(thermal_coef_x, b.thermal_coef_x, eps)
                    && Functions.CompareTwoValues(thermal_coef_y, b.thermal_coef_y, eps)
                    && Functions.CompareTwoValues(hardening_x, b.hardening_x, eps)
                    && Functions.CompareTwoValues(hardening_y, b.hardening_y, eps)
                    && Functions.CompareTwoValues(yield_strength_equivalent, b.yield_strength_equivalent, eps)
                    && Functions.CompareTwoValues(yield_strength_x, b.yield_strength_x, eps)
                    && Functions.CompareTwoValues(parameter_x, b.parameter_x, eps)
                    && Functions.CompareTwoValues(parameter_xz, b.parameter_xz, eps)
                    && Functions.CompareTwoValues(parameter_xy, b.parameter_xy, eps)
                    && Functions.CompareTwoValues(parameter_x_xz, b.parameter_x_xz, eps)
                    && linear == b.linear;
            }

          
        }

        /// <summary>
        /// Orthotropic surface material whose elastic and thermal values are stored directly. The
        /// strength or diagram data sits in the parameter object, which has no hardening or
        /// strength properties of its own.
        /// </summary>
        public class Material_orthotropic_plastic_rankine_hill_surface : MaterialBase
        {
            public double Ex { get; private set; }
            public double Ey { get; private set; }
            public double Gyz { get; private set; }
            public double Gxz { get; private set; }
            public double Gxy { get; private set; }
            public double poisson_xy { get; private set; }
            public double specific_weight { get; private set; }
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }
            /// <summary>
            /// Kept for Equals and for callers. It is set through the constructor's second-to-last
            /// argument.
            /// </summary>
            public bool linear { get; private set; }

            /// <summary>
            /// Declared with the base parameter type, so the object can be a plain
            /// Parameter_rankine_hill_base or one of its two derived forms. Code reading strength
            /// values or diagrams must check or cast to the concrete type.
            /// </summary>
            public Parameter_rankine_hill_base parameter { get; private set; }

            /// <summary>
            /// Argument order differs from the other orthotropic classes: linear is passed near the
            /// end, just before parameter, rather than right after the ids. The parameter reference
            /// is stored as given, with no null check.
            /// </summary>
            public Material_orthotropic_plastic_rankine_hill_surface(
                int material_id,
                int material_ix,
                double Ex, double Ey,
                double Gyz, double Gxz, double Gxy,
                double poisson_xy,
                double specific_weight,
                double thermal_coef_x, double thermal_coef_y,
                bool linear, Parameter_rankine_hill_base parameter)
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
                this.linear = linear;
                this.parameter = parameter;
            }

            /// <summary>
            /// Compares mat_b to this Rankine-Hill material on the base identity, the in-plane
            /// elastic values, specific weight, both thermal coefficients and the linear flag.
            /// </summary>
            public override bool Equals(MaterialBase mat_b)
            {
                // Same cast pattern: any other material type gives null, and the chain relies on
                // base.Equals to stop before b is read.
                Material_orthotropic_plastic_rankine_hill_surface b = mat_b as Material_orthotropic_plastic_rankine_hill_surface;
                double eps = 1e-6;

                // The chain ends with the linear flag. Its terms are the properties listed in it,
                // each double checked with eps 1e-6.
                return base.Equals(b)
                    && Functions.CompareTwoValues(Ex, b.Ex, eps)
                    && Functions.CompareTwoValues(Ey, b.Ey, eps)
                    && Functions.CompareTwoValues(Gyz, b.Gyz, eps)
                    && Functions.CompareTwoValues(Gxz, b.Gxz, eps)
                    && Functions.CompareTwoValues(Gxy, b.Gxy, eps)
                    && Functions.CompareTwoValues(poisson_xy, b.poisson_xy, eps)
                    && Functions.CompareTwoValues(specific_weight, b.specific_weight, eps)
                    && Functions.CompareTwoValues(thermal_coef_x, b.thermal_coef_x, eps)
                    && Functions.CompareTwoValues(thermal_coef_y, b.thermal_coef_y, eps)
                    && linear == b.linear;
            }

            /// <summary>
            /// SerializableAttribute is not inherited by derived classes, so each derived parameter
            /// class below carries its own attribute to be serializable as well.
            /// </summary>
            [Serializable]

            public class Parameter_rankine_hill_base
            {
                /// <summary>
                /// The three coefficients are the part shared by both derived parameter forms.
                /// Their meaning is not interpreted in this code, and no range is enforced.
                /// </summary>
                public double alpha_coefficient { get; private set; }
                public double beta_coefficient { get; private set; }
                public double gamma_coefficient { get; private set; }

                /// <summary>
                /// Stores the three coefficients exactly as passed. The derived classes call this
                /// through their base(...) initializer before setting their own values.
                /// </summary>
                public Parameter_rankine_hill_base(
                    double alpha_coefficient,
                    double beta_coefficient,
                    double gamma_coefficient)
                {
                    this.alpha_coefficient = alpha_coefficient;
                    this.beta_coefficient = beta_coefficient;
                    this.gamma_coefficient = gamma_coefficient;
                }
            }

            /// <summary>
            /// Parameter form that gives tensile and compressive behaviour as numeric strengths and
            /// fracture energies for x and y, plus a compressive peak plastic strain, on top of the
            /// three shared coefficients.
            /// </summary>
            [Serializable]

            public class Parameter_rankine_hill_strenth : Parameter_rankine_hill_base
            {
                public double compressive_fracture_energy_x { get; private set; }
                public double compressive_fracture_energy_y { get; private set; }
                /// <summary>
                /// Unlike the neighbouring values, this one has no x/y split: a single value is
                /// stored for both directions.
                /// </summary>
                public double compressive_plastic_strain_peak { get; private set; }
                public double tensile_fracture_energy_x { get; private set; }
                public double tensile_fracture_energy_y { get; private set; }
                public double ultimate_compressive_strength_x { get; private set; }
                public double ultimate_compressive_strength_y { get; private set; }
                public double ultimate_tensile_strength_x { get; private set; }
                public double ultimate_tensile_strength_y { get; private set; }

                /// <summary>
                /// The first three arguments go to Parameter_rankine_hill_base. The remaining nine
                /// are assigned unchanged, in the same grouping as the properties: compressive
                /// energies and peak strain, tensile energies, then compressive and tensile
                /// strengths.
                /// </summary>
                public Parameter_rankine_hill_strenth(
                    double alpha_coefficient,
                    double beta_coefficient,
                    double gamma_coefficient,
                    double compressive_fracture_energy_x,
                    double compressive_fracture_energy_y,
                    double compressive_plastic_strain_peak,
                    double tensile_fracture_energy_x,
                    double tensile_fracture_energy_y,
                    double ultimate_compressive_strength_x,
                    double ultimate_compressive_strength_y,
                    double ultimate_tensile_strength_x,
                    double ultimate_tensile_strength_y)
                    : base(alpha_coefficient, beta_coefficient, gamma_coefficient)
                {
                    this.compressive_fracture_energy_x = compressive_fracture_energy_x;
                    this.compressive_fracture_energy_y = compressive_fracture_energy_y;
                    this.compressive_plastic_strain_peak = compressive_plastic_strain_peak;
                    this.tensile_fracture_energy_x = tensile_fracture_energy_x;
                    this.tensile_fracture_energy_y = tensile_fracture_energy_y;
                    this.ultimate_compressive_strength_x = ultimate_compressive_strength_x;
                    this.ultimate_compressive_strength_y = ultimate_compressive_strength_y;
                    this.ultimate_tensile_strength_x = ultimate_tensile_strength_x;
                    this.ultimate_tensile_strength_y = ultimate_tensile_strength_y;
                }
            }

            /// <summary>
            /// Parameter form that describes the x and y behaviour with one Diagram each, instead
            /// of numeric strengths and fracture energies, on top of the shared coefficients.
            /// </summary>
            [Serializable]

            public class Parameter_rankine_hill_diagram : Parameter_rankine_hill_base
            {
                /// <summary>
                /// Both diagrams are stored as given, and either may be null if the caller passes
                /// null.
                /// </summary>
                public Diagram diagram_strain_x { get; private set; }
                public Diagram diagram_strain_y { get; private set; }

                /// <summary>
                /// Passes the coefficients up first, then stores the x diagram and the y diagram in
                /// that order.
                /// </summary>
                public Parameter_rankine_hill_diagram(
                    double alpha_coefficient,
                    double beta_coefficient,
                    double gamma_coefficient,
                    Diagram diagram_strain_x,
                    Diagram diagram_strain_y)
                    : base(alpha_coefficient, beta_coefficient, gamma_coefficient)
                {
                    this.diagram_strain_x = diagram_strain_x;
                    this.diagram_strain_y = diagram_strain_y;
                }
            }

        }

        /// <summary>
        /// Isotropic damage material. The elastic constants, thermal expansion and specific weight
        /// go into Material_isotropic_base, while temperature, the linear flag, a stress-strain
        /// Diagram, tension stiffening data and a reference element size are held here.
        /// </summary>
        public class Material_isotropic_damage_mazars : Material_isotropic_base
        {
            /// <summary>
            /// Stored here, not in the base, and compared in Equals with the same eps as the base
            /// values.
            /// </summary>
            public double temperature { get; private set; }
            public bool linear { get; private set; }
            public Diagram diagram { get; private set; }
            public VelkaData.TensionStiffening tension_stiffening { get; private set; }
            /// <summary>
            /// Stored as given. This class does not scale any value by it.
            /// </summary>
            public double ref_elem_size { get; private set; }

            /// <summary>
            /// The constructor receives specific_weight before thermal_expansion_coefficient, but
            /// the base call passes thermal_expansion_coefficient before specific_weight. That
            /// order must be kept when either signature changes, or the two values get swapped
            /// without any compile error.
            /// </summary>
            public Material_isotropic_damage_mazars(
                int material_id,
                int material_ix,
                double temperature,
                double elasticity_modulus,
                double shear_modulus,
                double poisson_ratio,
                double specific_weight,
                double thermal_expansion_coefficient,
                bool linear,
                Diagram diagram,
                VelkaData.TensionStiffening tension_stiffening,
                double ref_elem_size)
                : base(material_id, material_ix,
                       elasticity_modulus,
                       shear_modulus,
                       poisson_ratio,
                       thermal_expansion_coefficient,
                       specific_weight)
            {
                this.temperature = temperature;
                this.linear = linear;
                this.diagram = diagram;
                this.tension_stiffening = tension_stiffening;
                this.ref_elem_size = ref_elem_size;
            }

            /// <summary>
            /// Equal when base.Equals accepts b and temperature, linear and ref_elem_size agree.
            /// The diagram and tension_stiffening references are not part of this expression.
            /// </summary>
            public override bool Equals(MaterialBase mat_b)
            {
                // A non-Mazars mat_b casts to null, which is then passed to base.Equals.
                Material_isotropic_damage_mazars b = mat_b as Material_isotropic_damage_mazars;
                double eps = 1e-6;

                // The explicit cast to MaterialBase makes the call bind to the
                // Equals(MaterialBase) overload of the base chain rather than
                // object.Equals(object). This keeps the comparison on the same path as the other
                // material classes.
                return base.Equals((MaterialBase)b)
                    && Functions.CompareTwoValues(this.temperature, b.temperature, eps)
                    && this.linear == b.linear
                    && Functions.CompareTwoValues(this.ref_elem_size, b.ref_elem_size, eps);
            }

        }

        public partial class Material_isotropic_damage_faria : Material_isotropic_base
        {
            /// <summary>
            /// Same set of extra properties as the Mazars material: temperature, linear flag,
            /// diagram, tension stiffening and reference element size.
            /// </summary>
            public double temperature { get; private set; }
            public bool linear { get; private set; }
            public Diagram diagram { get; private set; }
            public VelkaData.TensionStiffening tension_stiffening { get; private set; }
            public double ref_elem_size { get; private set; }

            /// <summary>
            /// Same signature and the same reordering of specific_weight and
            /// thermal_expansion_coefficient in the base call as the Mazars constructor. Any change
            /// to one of the two should keep the argument order in step with the base constructor.
            /// </summary>
            public Material_isotropic_damage_faria(
                int material_id,
                int material_ix,
                double temperature,
                double elasticity_modulus,
                double shear_modulus,
                double poisson_ratio,
                double specific_weight,
                double thermal_expansion_coefficient,
                bool linear,
                Diagram diagram,
                VelkaData.TensionStiffening tension_stiffening,
                double ref_elem_size)
                : base(material_id, material_ix,
                       elasticity_modulus,
                       shear_modulus,
                       poisson_ratio,
                       thermal_expansion_coefficient,
                       specific_weight)
            {
                // The five values beyond the base constants are assigned unchanged, with no checks
                // on temperature, the diagram or the element size.
                this.temperature = temperature;
                this.linear = linear;
                this.diagram = diagram;
                this.tension_stiffening = tension_stiffening;
                this.ref_elem_size = ref_elem_size;
            }
        }

    }
}

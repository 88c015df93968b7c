/*
 * Fills the material stiffness terms of a 2D finite element, either from plain isotropic constants
 * or from one of several orthotropic or membrane material objects, and declares a record of
 * subsoil springs under surfaces. CalcStiffness2D first picks the analysis model, then
 * pattern-matches the material, and writes its results into the shared Stiffness properties H, E,
 * Mi, G, AlfaT and the DB and DS families; it returns nothing, so callers read those properties
 * afterwards. For the layered stiffness-matrix material it builds the full matrix from the fields
 * it has just written and throws a solver task error with code 10400 if that matrix is not
 * positive definite. StiffnessComparer hashes NONSTIFF, NCSS, H and the DB and DS terms, so any
 * field added to the equality test should also be added to that hash list. Subsoil only stores
 * constructor values behind private setters.
 */
using static SolverM.Errors;
using SolverMc;
using static SolverM.VelkaData;
using Functions = SolverMc.Functions;

namespace SolverM;


/// <summary>
/// Port of file "FilPXDS.pas"
/// </summary>
public partial class FilPXDS
{
    /// <summary>
    /// class for "2D - buckling" members in "SOLVER - M" binary files
    /// </summary>
    public partial class Elements_2D
    {
        /// <summary>
        /// class for "2D - stiffness" members in "SOLVER - M" binary files
        /// </summary>
        public partial class Stiffness
        {
            /// <summary>
            /// return compare of Nomonstiff and NCSS (and DB and DS values, if needed)
            /// </summary>
            public class StiffnessComparer : IEqualityComparer<Stiffness>
            {

                /// <summary>
                /// return compare of Nomonstiff and NCSS (and DB and DS values, if needed)
                /// </summary>
                /// <param name="s1"></param>
                /// <param name="s2"></param>
                /// <returns></returns>
                public bool Equals(Stiffness s1, Stiffness s2) =>
                    Stiffness.Equals(s1, s2);


                /// <summary>
                /// 
                /// </summary>
                /// <param name="obj"></param>
                /// <returns></returns>
                public int GetHashCode(Stiffness obj) =>
                    Functions.CombineHashes<object>([
                    obj.NONSTIFF, obj.NCSS, 
                    obj.H, obj.DB11, obj.DB22, obj.DB33, obj.DB44, obj.DB55, obj.DB12, obj.DB13, obj.DB23, obj.DB45, 
                    obj.DS11, obj.DS22 ,obj.DS33, obj.DS12, obj.DS13, obj.DS23], 17, 31);
            }

            /// <summary>
            /// calculate stiffness of "2D stiffness element"
            /// </summary>
            /// <param name="E"></param>
            /// <param name="G"></param>
            /// <param name="Mi"></param>
            /// <param name="matt"></param>
            /// <param name="elem_id">element id</param>
            /// <param name="model"></param>
            /// <exception cref="Errors.BaseExceptionTask"></exception> 
            private void CalcStiffness2D(double thickness, double E, double G, double Mi, Material matt, int elem_id,
                                        model_type model)
            {
           
                    // With no material object the element is treated as isotropic. The passed
                    // thickness and the E, Mi and G constants are stored here, before the model
                    // switch, so H and the constants are already set when the null-material
                    // branches below run.
                    if (matt == null)
                    {
                        H = thickness;

                        #region Create ISOTROPIC materila if material equal null
                            this.E = E;
                            this.Mi = Mi;
                            this.G = G;
                        #endregion

                    }

                // The model decides which stiffness families are filled. The plane-strain XZ wall
                // fills mainly DS, the rotational-symmetry wall fills DS plus DB22, DB12 and DB23,
                // and every other model falls to the default branch, which fills both DB and DS.
                // No field is cleared at the start, so any field a branch does not write keeps the
                // value it had before the call.
                switch (model)
                {
                    #region case model = model_type.WALL_XZ_PLANE_STRAIN, WALL_XZ_ROTATIONAL_SYMMETRY
                    // Plane-strain branch. After this inner switch, the outer break at the end
                    // stops control from falling into the rotational-symmetry case.
                    case model_type.WALL_XZ_PLANE_STRAIN://рошение 2-х мерной задачи в плоскости  XZ 
                        // Type pattern on the material object: case null catches the isotropic
                        // path, each listed material class gets its own formulas, and an unlisted
                        // type reaches default and changes nothing.
                        switch (matt)
                        {

                            case null://size of wall/membrane member is 'thickness'
                                // Common plane-strain factor. Example: E 210000, thickness 0.2, Mi
                                // 0.25 gives (1.25)(0.5) = 0.625 and Dis = 42000 / 0.625 = 67200.
                                // With Mi 0.5 the denominator is exactly zero and the double
                                // division yields infinity rather than throwing.
                                double Dis = E * thickness / ((1 + Mi) * (1 - 2 * Mi));
                                // Continuing the example, DS11 = 67200 · 0.75 = 50400, and DS22
                                // copies it because the isotropic material has the same stiffness
                                // in both directions.
                                DS11 = Dis * (1 - Mi);
                                DS22 = DS11;

                                // Dis·(1 − 2Mi)/2 reduces algebraically to E·thickness/(2(1 +
                                // Mi)), so this shear term depends on E and Mi and not on the G
                                // argument. In the example it is 67200 · 0.5 / 2 = 16800.
                                DS33 = Dis * (1 - 2 * Mi) / 2;
                                // Coupling term. In the example it is 0.25 · 67200 = 16800, which
                                // here happens to equal DS33.
                                DS12 = Mi * Dis;
                                break;

                            // Layer material given by its own stiffness matrix. E and Mi are still
                            // copied from the arguments, while G takes the larger transverse shear
                            // modulus; for example, Gxz 500 and Gyz 300 give 500.
                            case Material_orthotropic_linear_elastic_stiffness_matrix_layer ortho_layer:
                                H = thickness;

                                this.E = E;
                                this.Mi = Mi;
                                this.G = Math.Max(ortho_layer.Gxz, ortho_layer.Gyz);

                                // Matrix entries 0, 3 and 5 become DS11, DS22 and DS33, each
                                // scaled by thickness³/12. With thickness 0.2 that factor is
                                // 0.008/12 ≈ 0.000667. DS12 is instead taken as 5/6 · Gxz ·
                                // thickness.
                                DS11 = ortho_layer.matrix[0] * Math.Pow(thickness, 3) / 12;
                                DS22 = ortho_layer.matrix[3] * Math.Pow(thickness, 3) / 12;
                                DS33 = ortho_layer.matrix[5] * Math.Pow(thickness, 3) / 12;
                                DS12 = (5.0 / 6.0) * ortho_layer.Gxz * thickness;

                                // checking positive definitness
                                if (!Functions.IsPositiveDefinite(CreateFullMatrixFromStiffness(this), iExtendedOutput: true))
                                {
                                    // Reached only when the matrix assembled from the fields
                                    // written above fails the positive-definiteness test. The test
                                    // must stay after those assignments, because it reads the
                                    // object's current fields.
                                    int error = 10400;
                                    // The message names the element by elem_id so the report
                                    // points at the failing 2D member.
                                    string message = $"Stiffness matrix is not positive definite! \n 2D member FE No. " +
                                        $"{elem_id}\".";

                                    // The task error carries the same code, Guid.Empty as its
                                    // identifier and elem_id in two of its list arguments.
                                    SolverTaskError task_error = new(Guid.Empty,
                                                    error,
                                                    [elem_id],
                                                    message,
                                                    null,
                                                   null,
                                                   [elem_id]);

                                    // Throwing here leaves the DS values already written by this
                                    // branch on the object, but AlfaT is not updated.
                                    throw new Errors.BaseExceptionTask(error, task_error, message);
                                }

                                // AlfaT is set only after the check passes and takes the larger of
                                // the x and y thermal coefficients; for example, 1.2e-5 and 0.8e-5
                                // give 1.2e-5.
                                AlfaT = Math.Max(ortho_layer.thermal_coef_x, ortho_layer.thermal_coef_y);
                                break;

                            // Damage material branch: no positive-definiteness check runs here,
                            // and E, Mi and G are not touched, so they keep their earlier values.
                            case Material_orthotropic_damage_sandhaas ortho_damage_sandhaas:
                                H = thickness;
                               // Shared denominator built from all three Poisson ratios. Example:
                               // yz 0.3, xz 0.2, xy 0.1 give 1 − 0.09 − 0.04 − 0.01 − 2·0.006 =
                               // 0.848. A zero result would make the divisions below infinite or
                               // NaN, since nothing guards against it.
                               double help_num = 1 - ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_yz - 
                                    ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_xz - 
                                    ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy - 2 * 
                                    ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_xz * 
                                    ortho_damage_sandhaas.poisson_xy;

                                // With the example ratios and Ex 10000, DS11 = 10000 · 0.91 /
                                // 0.848 ≈ 10731.
                                DS11 = ortho_damage_sandhaas.Ex * (1 - ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_yz) / help_num;
                                // With Ey 500, DS22 = 500 · 0.96 / 0.848 ≈ 566.
                                DS22 = ortho_damage_sandhaas.Ey * (1 - ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_xz) / help_num;
                                // The in-plane shear stiffness is the material's Gxy as given,
                                // with no thickness factor.
                                DS33 = ortho_damage_sandhaas.Gxy;
                                // Coupling example: 500 · (0.1 + 0.2·0.3) / 0.848 = 500 · 0.16 /
                                // 0.848 ≈ 94.3.
                                DS12 = ortho_damage_sandhaas.Ey * (ortho_damage_sandhaas.poisson_xy + ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_yz) / help_num;
                                AlfaT = Math.Max(ortho_damage_sandhaas.thermal_coef_x, ortho_damage_sandhaas.thermal_coef_y);
                                break;

                            // Timber branch. Unlike the damage branch, every ratio in its formulas
                            // is poisson_xy, so only that one value affects the result.
                            case Material_orthotropic_linear_elastic_timber ortho_linear:

                                H = thickness;
                                // With a single ratio ν, this equals 1 − 3ν² − 2ν³, which factors
                                // as (1 + ν)²(1 − 2ν). For ν 0.3 that is 1.69 · 0.4 = 0.676, and
                                // for ν 0.5 it is zero.
                                double help_num1 = 1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy - ortho_linear.poisson_xy * 
                                    ortho_linear.poisson_xy - ortho_linear.poisson_xy * ortho_linear.poisson_xy - 2 * 
                                    ortho_linear.poisson_xy * ortho_linear.poisson_xy * ortho_linear.poisson_xy;

                                // For ν 0.3, DS11 = Ex · 0.91 / 0.676 ≈ 1.346·Ex, and DS22 below
                                // uses the same factor with Ey.
                                DS11 = ortho_linear.Ex * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num1;
                                DS22 = ortho_linear.Ey * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num1;
                                DS33 = ortho_linear.Gxy;
                                // For ν 0.3, DS12 = Ey · (0.3 + 0.09) / 0.676 ≈ 0.577·Ey.
                                DS12 = ortho_linear.Ey * (ortho_linear.poisson_xy + ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num1;
                                AlfaT = Math.Max(ortho_linear.thermal_coef_x, ortho_linear.thermal_coef_y);
                                break;

                            // Same formulas as the timber branch, applied to the Tsai-Wu
                            // material's Ex, Ey, Gxy and poisson_xy.
                            case Material_orthotropic_plastic_tsai_wu_surface ortho_tsai_wu:

                                H = thickness;
                                double help_num2 = 1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy - ortho_tsai_wu.poisson_xy * 
                                    ortho_tsai_wu.poisson_xy - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy - 2 * 
                                    ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy;

                                DS11 = ortho_tsai_wu.Ex * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num2;
                                DS22 = ortho_tsai_wu.Ey * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num2;
                                DS33 = ortho_tsai_wu.Gxy;
                                DS12 = ortho_tsai_wu.Ey * (ortho_tsai_wu.poisson_xy + ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num2;
                                AlfaT = Math.Max(ortho_tsai_wu.thermal_coef_x, ortho_tsai_wu.thermal_coef_y);
                                break;


                            // Same formulas as the timber branch, applied to the Rankine-Hill
                            // material.
                            case Material_orthotropic_plastic_rankine_hill_surface ortho_rankine:

                                H = thickness;
                                double help_num3 = 1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy - 2 * ortho_rankine.poisson_xy * ortho_rankine.poisson_xy * ortho_rankine.poisson_xy;
                                DS11 = ortho_rankine.Ex * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num3;
                                DS22 = ortho_rankine.Ey * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num3;
                                DS33 = ortho_rankine.Gxy;
                                DS12 = ortho_rankine.Ey * (ortho_rankine.poisson_xy + ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num3;
                                AlfaT = Math.Max(ortho_rankine.thermal_coef_x, ortho_rankine.thermal_coef_y);
                                break;


                            // Membrane branch: the bending and transverse-shear terms are zeroed
                            // and only in-plane DS stiffness remains.
                            case Material_orthotropic_membrane_nonlinear_elastic_surface ortho_membrane_nonLinearElastic:
                                H = thickness;
                                              //Mx, My - bending moments in direction X and Y; Tx -membran forces in direction x; Ty - membran forces in direction y

                                //according to documenting " eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", rxy is shear membrane force
                                //according to documenting " eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", 
                                //and "rxy * (ux + vy) = tau_xy" that means it is not shear strain but membrane force

                                // according to documenting,  eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                // eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                //rxy*(ux+uy) = gamma_xy   - > shear strain
                                //DB_33* kk = memran shear forces

                                DB11 = 0;
                                // Together with the DB11 line above, these zero DB11 to DB55 and
                                // DB12. DB13, DB23 and DB45 are not reset here and keep any
                                // earlier value.
                                DB22 = 0;
                                DB33 = 0;
                                DB44 = 0;
                                DB55 = 0;
                                DB12 = 0;

                                // Axial membrane stiffness is modulus times thickness, since the
                                // division by 1 leaves the value as it is. For example, Ex 1000
                                // and thickness 0.002 give 2.
                                DS11 = ortho_membrane_nonLinearElastic.Ex * thickness / 1;
                                DS22 = ortho_membrane_nonLinearElastic.Ey * thickness / 1;
                                // Math.Sqrt(thickness·thickness) is the absolute thickness, so
                                // this is Gxy·|thickness|.
                                DS33 = ortho_membrane_nonLinearElastic.Gxy * Math.Sqrt(thickness * thickness);
                                // A zero DS12 means no Poisson coupling between the two membrane
                                // directions for this material.
                                DS12 = 0;
                                AlfaT = Math.Max(ortho_membrane_nonLinearElastic.thermal_coef_x, ortho_membrane_nonLinearElastic.thermal_coef_y);
                                break;


                            // Woven membrane: E and Mi come from the arguments and G from the
                            // material's Gxy.
                            case Material_woven_membrane_microstructure woven_membrane_microstructure:

                                this.E = E;
                                this.Mi = Mi;
                                this.G = woven_membrane_microstructure.Gxy;
                                H = thickness;

                                //Mx, My - bending moments in direction X and Y; Tx -membran forces in direction x; Ty - membran forces in direction y

                                //according to documenting " eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", rxy is shear membrane force
                                //according to documenting " eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", 
                                //and "rxy * (ux + vy) = tau_xy" that means it is not shear strain but membrane force

                                // according to documenting,  eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                // eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                //rxy*(ux+uy) = gamma_xy   - > shear strain
                                //DB_33* kk = memran shear forces

                                DB11 = 0;
                                DB22 = 0;
                                DB33 = 0;
                                DB44 = 0;
                                DB55 = 0;
                                DB12 = 0;
                                // The DS values are the material's Ex, Ey and Gxy as stored, not
                                // multiplied by thickness as in the nonlinear membrane case, and
                                // DS12 is again zero.
                                DS11 = woven_membrane_microstructure.Ex;
                                DS22 = woven_membrane_microstructure.Ey;
                                DS33 = woven_membrane_microstructure.Gxy;
                                DS12 = 0;
                                AlfaT = Math.Max(woven_membrane_microstructure.thermal_coef_x, woven_membrane_microstructure.thermal_coef_y);
                                break;
                            // Any other material type leaves every stiffness field as it was.
                            default:
                                break;
                        }
                        break;
                    #endregion
                    // Rotationally symmetric wall: the same DS terms as plane strain, plus three
                    // DB terms.
                    case model_type.WALL_XZ_ROTATIONAL_SYMMETRY:
                        switch (matt)
                        {
                            #region ISOTROPIC

                            case null:
                                // Kz is the same factor as Dis in the plane-strain branch, so the
                                // DS values match that branch for the same input.
                                double Kz = E * thickness / ((1 + Mi) * (1 - 2 * Mi));
                                DS11 = Kz * (1 - Mi);
                                DS22 = DS11;
                                DS33 = Kz * (1 - 2 * Mi) / 2;
                                DS12 = Mi * Kz;

                                // The extra terms reuse Kz: DB22 equals DS11, and DB12 and DB23
                                // both equal DS12. With the plane-strain example numbers they are
                                // 50400, 16800 and 16800.
                                DB22 = Kz * (1- Mi);
                                DB12 = Mi * Kz;
                                DB23 = Mi * Kz;


                                break;
                            #endregion ISOTROPIC

                            #region ORTHOTROPIC LAYER
                            // Same setup and DS formulas as the plane-strain layer case.
                            case Material_orthotropic_linear_elastic_stiffness_matrix_layer ortho_layer:
                                H = thickness;

                                this.E = E;
                                this.Mi = Mi;
                                this.G = Math.Max(ortho_layer.Gxz, ortho_layer.Gyz);



                                DS11 = ortho_layer.matrix[0] * Math.Pow(thickness, 3) / 12;
                                DS22 = ortho_layer.matrix[3] * Math.Pow(thickness, 3) / 12;
                                DS33 = ortho_layer.matrix[5] * Math.Pow(thickness, 3) / 12;
                                DS12 = (5.0 / 6.0) * ortho_layer.Gxz * thickness;

                                // DB22 reads matrix entry 5 (the same entry as DS33), DB12 entry 1
                                // and DB23 entry 4, all scaled by thickness³/12. They are written
                                // before the check, so the assembled matrix includes them.
                                DB22 = ortho_layer.matrix[5] * Math.Pow(thickness, 3) / 12;
                                DB12 = ortho_layer.matrix[1] * Math.Pow(thickness, 3) / 12;
                                DB23 = ortho_layer.matrix[4] * Math.Pow(thickness, 3) / 12;



                                // checking positive definitness
                                if (!Functions.IsPositiveDefinite(CreateFullMatrixFromStiffness(this), iExtendedOutput: true))
                                {
                                    // Same error code and report as the plane-strain layer case.
                                    int error = 10400;
                                    string message = $"Stiffness matrix is not positive definite! \n 2D member FE No. " +
                                        $"{elem_id}\".";

                                    SolverTaskError task_error = new(Guid.Empty,
                                                    error,
                                                    [elem_id],
                                                    message,
                                                    null,
                                                   null,
                                                   [elem_id]);

                                    throw new Errors.BaseExceptionTask(error, task_error, message);
                                }

                                AlfaT = Math.Max(ortho_layer.thermal_coef_x, ortho_layer.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC LAYER

                            #region ORTHOTROPIC DAMAGE SANDHAAS
                            // The DS part repeats the plane-strain damage formulas; the DB part
                            // adds out-of-plane terms that use Ez.
                            case Material_orthotropic_damage_sandhaas ortho_damage_sandhaas:
                                H = thickness;

                                // Same denominator as help_num; with the earlier ratios it is
                                // again 0.848.
                                double help_num4 = 1 - ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_yz - ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_xz - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy - 2 * ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_xy;
                                DS11 = ortho_damage_sandhaas.Ex * (1 - ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_yz) / help_num4;
                                DS22 = ortho_damage_sandhaas.Ey * (1 - ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_xz) / help_num4;
                                DS33 = ortho_damage_sandhaas.Gxy;
                                DS12 = ortho_damage_sandhaas.Ey * (ortho_damage_sandhaas.poisson_xy + ortho_damage_sandhaas.poisson_xz * ortho_damage_sandhaas.poisson_yz) / help_num4;

                                // Example with Ez 300 and poisson_xy 0.1: DB22 = 300 · 0.99 /
                                // 0.848 ≈ 350.2.
                                DB22 = ortho_damage_sandhaas.Ez * (1 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy) / help_num4;
                                // With Ex 10000: DB12 = 10000 · (0.1 + 0.3·0.2) / 0.848 ≈ 1886.8.
                                DB12 = ortho_damage_sandhaas.Ex * (ortho_damage_sandhaas.poisson_xy + ortho_damage_sandhaas.poisson_yz * ortho_damage_sandhaas.poisson_xz) / help_num4;
                                // With Ez 300: DB23 = 300 · (0.3 + 0.1·0.2) / 0.848 ≈ 113.2.
                                DB23 = ortho_damage_sandhaas.Ez * (ortho_damage_sandhaas.poisson_yz + ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xz) / help_num4;

                                AlfaT = Math.Max(ortho_damage_sandhaas.thermal_coef_x, ortho_damage_sandhaas.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC DAMAGE SANDHAAS

                            #region ORTHOTROPIC LINEAR ELASTIC TIMBER
                            // Timber in rotational symmetry: the DS terms match the plane-strain
                            // timber branch.
                            case Material_orthotropic_linear_elastic_timber ortho_linear:
                                H = thickness;

                                double help_num5 = 1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy - ortho_linear.poisson_xy * ortho_linear.poisson_xy - ortho_linear.poisson_xy * ortho_linear.poisson_xy - 2 * ortho_linear.poisson_xy * ortho_linear.poisson_xy * ortho_linear.poisson_xy;
                                DS11 = ortho_linear.Ex * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num5;
                                DS22 = ortho_linear.Ey * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num5;
                                DS33 = ortho_linear.Gxy;
                                DS12 = ortho_linear.Ey * (ortho_linear.poisson_xy + ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num5;

                                // DB22 repeats the DS22 formula, so the two are equal.
                                DB22 = ortho_linear.Ey * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num5;
                                // For ν 0.3, DB12 = Ex · 0.39 / 0.676 ≈ 0.577·Ex, and DB23 below
                                // is a copy of it.
                                DB12 = ortho_linear.Ex * (ortho_linear.poisson_xy + ortho_linear.poisson_xy * ortho_linear.poisson_xy) / help_num5;
                                DB23 = DB12;

                                AlfaT = Math.Max(ortho_linear.thermal_coef_x, ortho_linear.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC LINEAR ELASTIC TIMBER

                            #region ORTHOTROPIC TSAI-WU
                            // Same formulas as the rotational timber branch, using the Tsai-Wu
                            // material's values.
                            case Material_orthotropic_plastic_tsai_wu_surface ortho_tsai_wu:
                                H = thickness;

                                double help_num6 = 1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy - 2 * ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy;
                                DS11 = ortho_tsai_wu.Ex * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num6;
                                DS22 = ortho_tsai_wu.Ey * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num6;
                                DS33 = ortho_tsai_wu.Gxy;
                                DS12 = ortho_tsai_wu.Ey * (ortho_tsai_wu.poisson_xy + ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num6;

                                DB22 = ortho_tsai_wu.Ey * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num6;
                                DB12 = ortho_tsai_wu.Ex * (ortho_tsai_wu.poisson_xy + ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy) / help_num6;
                                DB23 = DB12;

                                AlfaT = Math.Max(ortho_tsai_wu.thermal_coef_x, ortho_tsai_wu.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC TSAI-WU

                            #region ORTHOTROPIC RANKINE-HILL
                            // Same formulas as the rotational timber branch, using the
                            // Rankine-Hill material's values.
                            case Material_orthotropic_plastic_rankine_hill_surface ortho_rankine:
                                H = thickness;

                                double help_num7 = 1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy - 2 * ortho_rankine.poisson_xy * ortho_rankine.poisson_xy * ortho_rankine.poisson_xy;
                                DS11 = ortho_rankine.Ex * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num7;
                                DS22 = ortho_rankine.Ey * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num7;
                                DS33 = ortho_rankine.Gxy;
                                DS12 = ortho_rankine.Ey * (ortho_rankine.poisson_xy + ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num7;

                                DB22 = ortho_rankine.Ey * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num7;
                                DB12 = ortho_rankine.Ex * (ortho_rankine.poisson_xy + ortho_rankine.poisson_xy * ortho_rankine.poisson_xy) / help_num7;
                                DB23 = DB12;
                                AlfaT = Math.Max(ortho_rankine.thermal_coef_x, ortho_rankine.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC RANKINE-HILL

                            #region ORTHOTROPIC MEMBRANE
                            // Identical to the plane-strain membrane case; DB22 and DB12 are
                            // zeroed here, overriding the rotational DB terms.
                            case Material_orthotropic_membrane_nonlinear_elastic_surface ortho_membrane_nonLinearElastic:
                                H = thickness;
                                //Mx, My - bending moments in direction X and Y; Tx -membran forces in direction x; Ty - membran forces in direction y

                                //according to documenting " eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", rxy is shear membrane force
                                //according to documenting " eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", 
                                //and "rxy * (ux + vy) = tau_xy" that means it is not shear strain but membrane force

                                // according to documenting,  eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                // eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                //rxy*(ux+uy) = gamma_xy   - > shear strain
                                //DB_33* kk = memran shear forces

                                DB11 = 0;
                                DB22 = 0;
                                DB33 = 0;
                                DB44 = 0;
                                DB55 = 0;
                                DB12 = 0;

                                DS11 = ortho_membrane_nonLinearElastic.Ex * thickness / 1;
                                DS22 = ortho_membrane_nonLinearElastic.Ey * thickness / 1;
                                DS33 = ortho_membrane_nonLinearElastic.Gxy * Math.Sqrt(thickness * thickness);
                                DS12 = 0;
                                AlfaT = Math.Max(ortho_membrane_nonLinearElastic.thermal_coef_x, ortho_membrane_nonLinearElastic.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC MEMBRANE

                            #region WOVEN MEMBRANE MICROS
                            // Identical to the plane-strain woven membrane case.
                            case Material_woven_membrane_microstructure woven_membrane_microstructure:

                                this.E = E;
                                this.Mi = Mi;
                                this.G = woven_membrane_microstructure.Gxy;
                                H = thickness;

                                //Mx, My - bending moments in direction X and Y; Tx -membran forces in direction x; Ty - membran forces in direction y

                                //according to documenting " eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", rxy is shear membrane force
                                //according to documenting " eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", 
                                //and "rxy * (ux + vy) = tau_xy" that means it is not shear strain but membrane force

                                // according to documenting,  eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                // eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                //rxy*(ux+uy) = gamma_xy   - > shear strain
                                //DB_33* kk = memran shear forces

                                DB11 = 0;
                                DB22 = 0;
                                DB33 = 0;
                                DB44 = 0;
                                DB55 = 0;
                                DB12 = 0;
                                DS11 = woven_membrane_microstructure.Ex;
                                DS22 = woven_membrane_microstructure.Ey;
                                DS33 = woven_membrane_microstructure.Gxy;
                                DS12 = 0;
                                AlfaT = Math.Max(woven_membrane_microstructure.thermal_coef_x, woven_membrane_microstructure.thermal_coef_y);
                                break;
                            #endregion WOVEN MEMBRANE MICROS
                            // Unlisted material types leave the fields unchanged.
                            default:
                                break;
                        }
                        break;



                    // Every model other than the two wall cases uses plate-style terms: DB for
                    // bending and transverse shear, and DS for membrane action.
                    default:
                        switch (matt)
                        {
                            #region ISOTROPIC  
                            // Isotropic plate. H, E, Mi and G were already stored before the
                            // switch.
                            case null:
                                // Example: E 210000, thickness 0.2, Mi 0.3 gives 210000 · 0.008 /
                                // (12 · 0.91) = 1680 / 10.92 ≈ 153.85.
                                DB11 = E * Math.Pow(thickness, 3) / (12 * (1 - Mi * Mi));
                                DB22 = DB11;
                                // Twisting term. In the example it is 153.85 · 0.35 ≈ 53.85.
                                DB33 = DB11 * (1 - Mi) / 2;
                                // Transverse shear uses the factor π²/12 ≈ 0.8225 with the G
                                // argument. With G 80769 and thickness 0.2 this gives about 13286.
                                // The orthotropic branches use 5/6 instead.
                                DB44 = Math.Pow(Math.PI, 2) / 12 * thickness * G;//pi*pi/12
                                DB55 = DB44;
                                // In the example, DB12 = 0.3 · 153.85 ≈ 46.15.
                                DB12 = Mi * DB11;

                                // Membrane stiffness. In the example it is 210000 · 0.2 / 0.91 ≈
                                // 46154.
                                DS11 = E * thickness / (1.0 - Mi * Mi);
                                DS22 = DS11;
                                // Shear membrane term built from E and Mi rather than the G
                                // argument. In the example it is 210000 / 2.6 · 0.2 ≈ 16154.
                                DS33 = E / (2.0 * (1.0 + Mi)) * thickness;

                                // In the example, DS12 = 0.3 · 46154 ≈ 13846.
                                DS12 = Mi * DS11;



                                break;

                            #endregion ISOTROPIC  
                            #region ORTHOTROPIC LAYERS
                            // Plate built from a layer stiffness matrix. Bending and membrane
                            // terms read the same matrix entries, with different thickness powers.
                            case Material_orthotropic_linear_elastic_stiffness_matrix_layer ortho_layer:
                                H = thickness;

                                this.E = E;
                                this.Mi = Mi;
                                this.G = Math.Max(ortho_layer.Gxz, ortho_layer.Gyz);

                                // Entries 0, 3, 5 and 1 feed DB11, DB22, DB33 and DB12, each times
                                // thickness³/12. For thickness 0.2 the factor is ≈ 0.000667.
                                DB11 = ortho_layer.matrix[0] * Math.Pow(thickness, 3) / 12;
                                DB22 = ortho_layer.matrix[3] * Math.Pow(thickness, 3) / 12;
                                DB33 = ortho_layer.matrix[5] * Math.Pow(thickness, 3) / 12;
                                // Transverse shear uses 5/6 · Gxz · thickness for DB44 and 5/6 ·
                                // Gyz · thickness for DB55. For example, Gxz 500 and thickness 0.2
                                // give ≈ 83.3.
                                DB44 = (5.0 / 6.0) * ortho_layer.Gxz * thickness;
                                DB55 = (5.0 / 6.0) * ortho_layer.Gyz * thickness;
                                DB12 = ortho_layer.matrix[1] * Math.Pow(thickness, 3) / 12;

                                // Membrane terms are the same four matrix entries times thickness
                                // alone.
                                DS11 = ortho_layer.matrix[0] * thickness;
                                DS22 = ortho_layer.matrix[3] * thickness;
                                DS33 = ortho_layer.matrix[5] * thickness;
                                DS12 = ortho_layer.matrix[1] * thickness;


                                // checking positive definitness
                                if (!Functions.IsPositiveDefinite(CreateFullMatrixFromStiffness(this), iExtendedOutput: true))
                                {
                                    // Same error code and report as the wall layer cases; the
                                    // check now covers both DB and DS terms.
                                    int error = 10400;
                                    string message = $"Stiffness matrix is not positive definite! \n 2D member FE No. " +
                                        $"{elem_id}\".";

                                    SolverTaskError task_error = new(Guid.Empty,
                                                    error,
                                                    [elem_id],
                                                    message,
                                                    null,
                                                   null,
                                                   [elem_id]);

                                    throw new Errors.BaseExceptionTask(error, task_error, message);
                                }

                                AlfaT = Math.Max(ortho_layer.thermal_coef_x, ortho_layer.thermal_coef_y);
                                break;

                            #endregion ORTHOTROPIC  LAYERS
                            #region ORTHOTROPIC DAMAGE SANDHAAS

                            // Plate form for the damage material. Only poisson_xy enters the
                            // denominators; the yz and xz ratios are not used here.
                            case Material_orthotropic_damage_sandhaas ortho_damage_sandhaas:
                                H = thickness;

                                // Example: Ex 10000, thickness 0.1, poisson_xy 0.2 gives 10000 ·
                                // 0.001 / (12 · 0.96) ≈ 0.868.
                                DB11 = ortho_damage_sandhaas.Ex * Math.Pow(thickness, 3) / (12 * (1 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy));
                                DB22 = ortho_damage_sandhaas.Ey * Math.Pow(thickness, 3) / (12 * (1 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy));
                                // Math.Sqrt(thickness³ · thickness³) equals |thickness|³, so DB33
                                // = Gxy · |thickness|³ / 12.
                                DB33 = ortho_damage_sandhaas.Gxy * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / 12.0;
                                DB44 = (5.0 / 6.0) * ortho_damage_sandhaas.Gxz * thickness;
                                DB55 = (5.0 / 6.0) * ortho_damage_sandhaas.Gyz * thickness;
                                // DB12 = poisson_xy · Ey · |thickness|³ / (12(1 − poisson_xy²)).
                                // With Ey 500 and the example values this is 0.2 · 500 · 0.001 /
                                // 11.52 ≈ 0.00868.
                                DB12 = ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.Ey * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / (12.0 * (1 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy));

                                // Membrane terms divide modulus times thickness by 1 −
                                // poisson_xy²; for the example Ex this is 10000 · 0.1 / 0.96 ≈
                                // 1041.7.
                                DS11 = ortho_damage_sandhaas.Ex * thickness / (1.0 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy);
                                DS22 = ortho_damage_sandhaas.Ey * thickness / (1.0 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy);
                                // Gxy times the absolute thickness.
                                DS33 = ortho_damage_sandhaas.Gxy * Math.Sqrt(thickness * thickness);
                                // As written, DS12 = poisson_xy · Ey · |thickness|³ / (1 −
                                // poisson_xy²). With the example values this is 0.2 · 500 · 0.001
                                // / 0.96 ≈ 0.104.
                                DS12 = ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.Ey * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / (1.0 - ortho_damage_sandhaas.poisson_xy * ortho_damage_sandhaas.poisson_xy);
                                AlfaT = Math.Max(ortho_damage_sandhaas.thermal_coef_x, ortho_damage_sandhaas.thermal_coef_y);

                                break;
                            #endregion ORTHOTROPIC DAMAGE SANDHAAS
                            #region ORTHOTROPIC LINEAR ELASTIC TIMBER

                            // Timber plate: the bending denominators use the product poisson_xy ·
                            // poisson_yx instead of a squared single ratio.
                            case Material_orthotropic_linear_elastic_timber ortho_linear:
                                H = thickness;

                                // Example: Ex 10000, thickness 0.1, poisson_xy 0.3, poisson_yx
                                // 0.02 gives 10000 · 0.001 / (12 · 0.994) ≈ 0.838.
                                DB11 = ortho_linear.Ex * Math.Pow(thickness, 3) / (12 * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_yx));
                                DB22 = ortho_linear.Ey * Math.Pow(thickness, 3) / (12 * (1 - ortho_linear.poisson_xy * ortho_linear.poisson_yx));
                                DB33 = ortho_linear.Gxy * Math.Pow(thickness, 3) / (12.0);
                                DB44 = (5.0 / 6.0) * ortho_linear.Gxz * thickness;
                                DB55 = (5.0 / 6.0) * ortho_linear.Gyz * thickness;
                                // The coupling is the signed geometric mean √(νxy·νyx·DB11·DB22).
                                // For example, 0.3, 0.02, 100 and 10 give √6 ≈ 2.449. A negative
                                // product under the root makes Math.Sqrt return NaN.
                                DB12 = Math.Sign(ortho_linear.poisson_xy) * Math.Sqrt(ortho_linear.poisson_xy * ortho_linear.poisson_yx * DB11 * DB22);

                                // Membrane terms use the separate wall moduli E_wall_x and
                                // E_wall_y and the wall Poisson ratio, not the plate values used
                                // for DB.
                                DS11 = ortho_linear.E_wall_x * thickness / (1.0 - ortho_linear.poisson_wall_xy * ortho_linear.poisson_wall_xy);
                                DS22 = ortho_linear.E_wall_y * thickness / (1.0 - ortho_linear.poisson_wall_xy * ortho_linear.poisson_wall_xy);
                                DS33 = ortho_linear.Gxy * thickness;
                                // Same signed geometric-mean rule as DB12, using the wall ratios
                                // and the DS11 and DS22 values just computed, so those two lines
                                // must stay above this one.
                                DS12 = Math.Sign(ortho_linear.poisson_wall_xy) * Math.Sqrt(ortho_linear.poisson_wall_xy * ortho_linear.poisson_wall_yx * DS11 * DS22);
                                AlfaT = Math.Max(ortho_linear.thermal_coef_x, ortho_linear.thermal_coef_y);

                                break;
                            #endregion ORTHOTROPIC LINEAR ELASTIC TIMBER
                            #region ORTHOTROPIC TSAI-WU

                            // Same formulas as the damage plate branch, using the Tsai-Wu
                            // material's values.
                            case Material_orthotropic_plastic_tsai_wu_surface ortho_tsai_wu:
                                H = thickness;

                                DB11 = ortho_tsai_wu.Ex * Math.Pow(thickness, 3) / (12 * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy));
                                DB22 = ortho_tsai_wu.Ey * Math.Pow(thickness, 3) / (12 * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy));
                                DB33 = ortho_tsai_wu.Gxy * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / 12.0;
                                DB44 = (5.0 / 6.0) * ortho_tsai_wu.Gxz * thickness;
                                DB55 = (5.0 / 6.0) * ortho_tsai_wu.Gyz * thickness;
                                DB12 = ortho_tsai_wu.poisson_xy * ortho_tsai_wu.Ey * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / (12.0 * (1 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy));

                                DS11 = ortho_tsai_wu.Ex * thickness / (1.0 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy);
                                DS22 = ortho_tsai_wu.Ey * thickness / (1.0 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy);
                                DS33 = ortho_tsai_wu.Gxy * Math.Sqrt(thickness * thickness);
                                DS12 = ortho_tsai_wu.poisson_xy * ortho_tsai_wu.Ey * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / (1.0 - ortho_tsai_wu.poisson_xy * ortho_tsai_wu.poisson_xy);
                                AlfaT = Math.Max(ortho_tsai_wu.thermal_coef_x, ortho_tsai_wu.thermal_coef_y);
                                break;

                            #endregion ORTHOTROPIC TSAI-WU
                            #region ORTHOTROPIC RANKINE-HILL

                            // Same formulas as the damage plate branch, using the Rankine-Hill
                            // material's values.
                            case Material_orthotropic_plastic_rankine_hill_surface ortho_rankine:
                                H = thickness;

                                DB11 = ortho_rankine.Ex * Math.Pow(thickness, 3) / (12 * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy));
                                DB22 = ortho_rankine.Ey * Math.Pow(thickness, 3) / (12 * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy));
                                DB33 = ortho_rankine.Gxy * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / 12.0;
                                DB44 = (5.0 / 6.0) * ortho_rankine.Gxz * thickness;
                                DB55 = (5.0 / 6.0) * ortho_rankine.Gyz * thickness;
                                DB12 = ortho_rankine.poisson_xy * ortho_rankine.Ey * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / (12.0 * (1 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy));

                                DS11 = ortho_rankine.Ex * thickness / (1.0 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy);
                                DS22 = ortho_rankine.Ey * thickness / (1.0 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy);
                                DS33 = ortho_rankine.Gxy * Math.Sqrt(thickness * thickness);
                                DS12 = ortho_rankine.poisson_xy * ortho_rankine.Ey * Math.Sqrt(Math.Pow(thickness, 3) * Math.Pow(thickness, 3)) / (1.0 - ortho_rankine.poisson_xy * ortho_rankine.poisson_xy);

                                AlfaT = Math.Max(ortho_rankine.thermal_coef_x, ortho_rankine.thermal_coef_y);
                                break;

                            #endregion ORTHOTROPIC RANKINE-HILL
                            #region ORTHOTROPIC MEMBRANE

                            // Same membrane-only values as in the wall models.
                            case Material_orthotropic_membrane_nonlinear_elastic_surface ortho_membrane_nonLinearElastic:
                                H = thickness;
                                              //Mx, My - bending moments in direction X and Y; Tx -membran forces in direction x; Ty - membran forces in direction y

                                //according to documenting " eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", rxy is shear membrane force
                                //according to documenting " eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", 
                                //and "rxy * (ux + vy) = tau_xy" that means it is not shear strain but membrane force

                                // according to documenting,  eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                // eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                //rxy*(ux+uy) = gamma_xy   - > shear strain
                                //DB_33* kk = memran shear forces

                                DB11 = 0;
                                DB22 = 0;
                                DB33 = 0;
                                DB44 = 0;
                                DB55 = 0;
                                DB12 = 0;

                                DS11 = ortho_membrane_nonLinearElastic.Ex * thickness / 1;
                                DS22 = ortho_membrane_nonLinearElastic.Ey * thickness / 1;
                                DS33 = ortho_membrane_nonLinearElastic.Gxy * Math.Sqrt(thickness * thickness);
                                DS12 = 0;
                                AlfaT = Math.Max(ortho_membrane_nonLinearElastic.thermal_coef_x, ortho_membrane_nonLinearElastic.thermal_coef_y);
                                break;
                            #endregion ORTHOTROPIC MEMBRANE
                            #region WOVEN MEMBRANE MICROS

                            // Same woven membrane values as in the wall models.
                            case Material_woven_membrane_microstructure woven_membrane_microstructure:

                                this.E = E;
                                this.Mi = Mi;
                                this.G = woven_membrane_microstructure.Gxy;
                                H = thickness;

                                //Mx, My - bending moments in direction X and Y; Tx -membran forces in direction x; Ty - membran forces in direction y

                                //according to documenting " eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", rxy is shear membrane force
                                //according to documenting " eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx))", 
                                //and "rxy * (ux + vy) = tau_xy" that means it is not shear strain but membrane force

                                // according to documenting,  eps_x = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                // eps_y = 0,5 * (rx * ux + ry * vy + rxy * (uy + vx)) -> *2 -> shear strain
                                //rxy*(ux+uy) = gamma_xy   - > shear strain
                                //DB_33* kk = memran shear forces

                                DB11 = 0;
                                DB22 = 0;
                                DB33 = 0;
                                DB44 = 0;
                                DB55 = 0;
                                DB12 = 0;
                                DS11 = woven_membrane_microstructure.Ex;
                                DS22 = woven_membrane_microstructure.Ey;
                                DS33 = woven_membrane_microstructure.Gxy;
                                DS12 = 0;
                                AlfaT = Math.Max(woven_membrane_microstructure.thermal_coef_x, woven_membrane_microstructure.thermal_coef_y);
                                break;
                                #endregion
                        }
                        // This inner switch has no default branch, so an unlisted material type
                        // again leaves every field unchanged.
                        break;
                }
            }
        }


        /// <summary>
        ///  class for "2D - subsoil" members in "SOLVER - M" binary files
        /// </summary>
        [Serializable]
        public partial class Subsoil
        {
            /// <summary>
            /// 
            /// </summary>
            public const byte soilin_full_bit_mask = 0x1F;

            /// <summary>
            /// type of filter used for this subsoil
            /// </summary>
            public int subsoil_type
            {
                // Set only from the type argument of the six-value constructor.
                get; private set;
            }


            /// <summary>
            /// insert only when subsoil is Frame_elastic_foundation
            /// </summary>
            public int ixx
            {
                // Set from the index argument of the six-value constructor.
                get; private set;
            }

            /// <summary>
            /// Make compatible with types SUBSOIL_TYPE_* at type declaration interface.pas (FEA-engline projekt)
            ///
            /// </summary>
            public int NONSUBS {   get;   private set;  } 

            /// <summary>
            /// modern algorithm, needed only for output to file
            /// </summary>
            public int NCSS
            {
                // Neither constructor here assigns NCSS, so it stays 0 unless other code of this
                // class sets it through the private setter.
                get; private set;
            }




            /// <summary>
            /// Bit mask of enabled springs/masses mod = bit 0 -> 
            /// 1 enabled: translation in X (u_x)
            /// 2 enabled: translation in Y (u_y)
            /// 3 enabled: translation in Z (u_z)
            /// 4 enabled: rotation in X (phi_x)
            /// 5 enabled: rotation in Y (phi_y)
            /// </summary>
            public Byte Soilin_mod
            {
                 // soilin_full_bit_mask, 0x1F (binary 11111), has all five low bits set, one for
                 // each freedom listed above. The constructor's default mask 0x00 enables none of
                 // them.
                 get; private set;
            }


            /// <summary>
            /// [Not used, placeholder]
            /// </summary>
            public byte reserve_byte
            {
                // Neither constructor assigns the reserve values, so they stay 0.
                get; private set;
            }

            /// <summary>
            /// [Not used, placeholder]
            /// </summary>
            public int reserve_int
            {
                get; private set;
            }


            /// <summary>
            /// c1x, c1y and c1z are written only by the six-value constructor; the parameterless
            /// constructor leaves them at 0.
            /// </summary>
            public double c1x
            {
                get; private set;
            }


            public double c1y
            {
                get; private set;
            }


            public double c1z
            {
                get; private set;
            }

            /// <summary>
            /// Spring const, Mas coef in Y
            /// </summary>

            public double c2x
            {
                // c2x and c2y are likewise assigned only from the constructor arguments of the
                // same names.
                get; private set;
            }


            /// <summary>
            /// Spring const, Mas coef in X
            /// </summary>
            public double c2y
            {
                get; private set;
            }


            /// <summary>
            /// BETA, WEIGHT, SIGPL and KOEFFR are not set by either constructor, so they read 0
            /// until other code in this class assigns them.
            /// </summary>
            public double BETA
            {
                get; private set;
            }
            public double WEIGHT
            {
                get; private set;
            }
            public double SIGPL
            {
                get; private set;
            }
            public double KOEFFR
            {
                get; private set;

            }


            public double reserve_double
            {
                get; private set;
            }



            /// <summary>
            /// Leaves every property at its default value of zero.
            /// </summary>
            public Subsoil() { }



            /// <summary>
            /// constructor for subsoil on surfeces
            /// </summary>
            /// <param name="type"></param>
            /// <param name="c1x"></param>
            /// <param name="c1y"></param>
            /// <param name="c1z"></param>
            /// <param name="c2x"></param>
            /// <param name="c2y"></param>
            /// <param name="index"></param>
            /// <param name="global_axis_z_down"></param>
            /// <param name="mask"></param>
            /// <param name="NONSUBS"></param>
            public Subsoil(int type, double c1x, double c1y, double c1z, double c2x, double c2y, int index, 
                bool global_axis_z_down = true, byte mask = 0x00, int NONSUBS = 0)
            {
                // NONSUBS defaults to 0 when the caller omits it.
                this.NONSUBS = NONSUBS;
                // The index argument is stored as ixx.
                ixx = index;

                subsoil_type = type;

                this.c1x = c1x;
                this.c1y = c1y;
                this.c1z = c1z;

                this.c2x = c2x;
                this.c2y = c2y;

                // The mask is stored unchanged, so a caller passing soilin_full_bit_mask enables
                // all five freedoms.
                Soilin_mod = mask;
            }



        }
    }
}

/*
 * Turns input descriptions of initial strains, materials and discontinuities into the solver's
 * runtime objects. Each of three static factory methods casts its input with `as` against a fixed
 * sequence of input types and builds the matching solver class on the first success. It returns
 * that object at once, so the order of the tests decides the result whenever an input class
 * derives from more than one tested type. Input that matches none of the tests throws an Exception
 * naming its runtime type. Most material constructors get the viscosity parameters held in
 * vd.materials, while the shrinkage and discontinuity classes receive the VelkaData itself.
 */
using System;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {

        #region Fill
        /// <summary>
        /// Chooses the initial-strain class by element family, testing member, then surface, then
        /// solid. Each constructor gets the input, its index and the whole VelkaData, so any
        /// lookups those constructors make into vd rely on vd being filled far enough beforehand.
        /// </summary>
        private static Material_initial_strain FillMaterialShrinkage(material_initial_strain_base RM, int index, VelkaData vd)
        {
            // What type of material do we need to create?
            Material_initial_strain M;
            {
                // `as` yields null rather than throwing when the cast fails, so each null check is
                // what moves control on to the next candidate type.
                var RM2 = RM as material_initial_strain_base_member;
                if (RM2 != null)
                {
                    // Returning straight from each branch means at most one object is built per
                    // call; the declared M is only ever assigned just before such a return.
                    M = new Material_initial_strain_member(RM2, index, vd);
                    return M;
                }
                var RM4 = RM as material_initial_strain_base_surface;
                if (RM4 != null)
                {
                    M = new Material_initial_strain_surface(RM4, index, vd);
                    return M;
                }
                var RM6 = RM as material_initial_strain_base_solid;
                if (RM6 != null)
                {
                    M = new Material_initial_strain_solid(RM6, index, vd);
                    return M;
                }
            }
            // Reached only when no family matched; the message quotes the full runtime type name
            // so an unsupported input can be identified. A null RM also falls through every test,
            // and then RM.GetType() raises a NullReferenceException instead of this message.
            throw new Exception("Unknown material shrinkage type \"" + RM.GetType().ToString() + "\"!");
        }
        /// <summary>
        /// Material factory: index is handed to every constructor unchanged, and vd is read only to
        /// pass either vd.materials.materialViscoParameters or vd itself. For every type that takes
        /// the viscosity parameters, vd and vd.materials must already be non-null, or the member
        /// access throws a NullReferenceException before the constructor runs.
        /// </summary>
        private static Material FillMaterial(material_base RM/* Input */,int index, VelkaData vd)
        {
            // What type of material do we need to create?
            {
                // The developer material is tested first, so it takes precedence over every later
                // test for any input class that also derives from a later tested type.
                var RM2 = RM as material_developer;
                if (RM2 != null)
                {
                    Material md = new Material_developer(RM2, index);
                    return (md);
                }
                var RM3 = RM as material_isotropic_linear_elastic;
                if (RM3 != null)
                {
                    // This is the first of the types that receive the shared viscosity parameters;
                    // every object built this way gets the same value read from vd.materials at
                    // the moment of the call.
                    Material md = new Material_isotropic_linear_elastic(RM3,index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM4 = RM as material_orthotropic_linear_elastic_solid_stiffness_matrix;
                if (RM4 != null)
                {
                    // The solid stiffness-matrix variant gets only the input and index, with no
                    // viscosity parameters.
                    Material md = new Material_orthotropic_linear_elastic_solid_stiffness_matrix(RM4, index);
                    return (md);
                }
                var RM5 = RM as material_gas;
                if(RM5 != null)
                {
                    Material md = new Material_gas(RM5, index);
                    return (md);
                }
                var RM6 = RM as material_isotropic_plastic_member;
                if (RM6 != null)
                {
                    // The member-specific plastic input maps onto the general
                    // Material_isotropic_plastic class.
                    Material md = new Material_isotropic_plastic(RM6, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM7 = RM as material_isotropic_nonlinear_elastic_mises;
                if (RM7 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_mises(RM7, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM8 = RM as material_isotropic_nonlinear_elastic_tresca;
                if (RM8 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_tresca(RM8, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM9 = RM as material_isotropic_nonlinear_elastic_drucker_prager;
                if (RM9 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_drucker_prager(RM9, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM10 = RM as material_isotropic_nonlinear_elastic_mohr_coulomb;
                if (RM10 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_mohr_coulomb(RM10, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                // The four plastic criteria (Mises, Tresca, Drucker-Prager, Mohr-Coulomb) are
                // tested here for the plain input types and again below for the membrane input
                // types.
                var RMn11 = RM as material_isotropic_plastic_mises;
                if (RMn11 != null)
                {
                    Material md = new Material_isotropic_plastic_mises(RMn11, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RMn12 = RM as material_isotropic_plastic_tresca;
                if (RMn12 != null)
                {
                    Material md = new Material_isotropic_plastic_tresca(RMn12, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM13 = RM as material_isotropic_plastic_drucker_prager;
                if (RM13 != null)
                {
                    Material md = new Material_isotropic_plastic_drucker_prager(RM13, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM14 = RM as material_isotropic_plastic_mohr_coulomb;
                if (RM14 != null)
                {
                    Material md = new Material_isotropic_plastic_mohr_coulomb(RM14, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                // The membrane inputs reuse the same four solver classes as the plain plastic
                // inputs above, so each of Material_isotropic_plastic_mises, _tresca,
                // _drucker_prager and _mohr_coulomb is constructed from two different input types.
                var RM1p6 = RM as material_isotropic_plastic_membrane_mises;
                if (RM1p6 != null)
                {
                    Material md = new Material_isotropic_plastic_mises(RM1p6, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM1p7 = RM as material_isotropic_plastic_membrane_tresca;
                if (RM1p7 != null)
                {
                    Material md = new Material_isotropic_plastic_tresca(RM1p7, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM1p8 = RM as material_isotropic_plastic_membrane_drucker_prager;
                if (RM1p8 != null)
                {
                    Material md = new Material_isotropic_plastic_drucker_prager(RM1p8, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM1p9 = RM as material_isotropic_plastic_membrane_mohr_coulomb;
                if (RM1p9 != null)
                {
                    Material md = new Material_isotropic_plastic_mohr_coulomb(RM1p9, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                // Despite its name, RM1 is tested here, after the membrane plastic types, and that
                // position in the sequence is what sets its precedence.
                var RM1 = RM as material_isotropic_nonlinear_elastic_masonry_surface;
                if (RM1 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_masonry_surface(RM1, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM15 = RM as material_isotropic_nonlinear_elastic_without_wall_tension_surface;
                if (RM15 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_without_wall_tension_surface(RM15, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                // The orthotropic models in this stretch are built from input and index alone;
                // only the isotropic damage and reinforcement types after them take the viscosity
                // parameters again.
                var RM16 = RM as material_orthotropic_plastic_tsai_wu_surface;
                if (RM16 != null)
                {
                    Material md = new Material_orthotropic_plastic_tsai_wu_surface(RM16, index);
                    return (md);
                }
                var RM17 = RM as material_orthotropic_damage_sandhaas;
                if (RM17 != null)
                {
                    Material md = new Material_orthotropic_damage_sandhaas(RM17, index);
                    return (md);
                }
                var RM18 = RM as material_orthotropic_linear_elastic_timber;
                if (RM18 != null)
                {
                    Material md = new Material_orthotropic_linear_elastic_timber(RM18, index);
                    return (md);
                }
                var RM19 = RM as material_orthotropic_plastic_tsai_wu_solid;
                if (RM19 != null)
                {
                    Material md = new Material_orthotropic_plastic_tsai_wu_solid(RM19, index);
                    return (md);
                }
                var RM20 = RM as material_orthotropic_plastic_weld_surface;
                if (RM20 != null)
                {
                    Material md = new Material_orthotropic_plastic_weld_surface(RM20, index);
                    return (md);
                }
                var RM21 = RM as material_orthotropic_plastic_rankine_hill_surface;
                if (RM21 != null)
                {
                    Material md = new Material_orthotropic_plastic_rankine_hill_surface(RM21, index);
                    return (md);
                }
                var RM22 = RM as material_isotropic_damage_mazars;
                if (RM22 != null)
                {
                    Material md = new Material_isotropic_damage_mazars(RM22, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM23 = RM as material_isotropic_damage_faria;
                if (RM23 != null)
                {
                    Material md = new Material_isotropic_damage_faria(RM23, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM24 = RM as material_isotropic_anisotropic_damage_concrete;
                if (RM24 != null)
                {
                    Material md = new Material_isotropic_anisotropic_damage_concrete(RM24, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM25 = RM as material_isotropic_reinforcement;
                if (RM25 != null)
                {
                    Material md = new Material_isotropic_reinforcement(RM25, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM26 = RM as material_orthotropic_membrane_nonlinear_elastic_surface;
                if (RM26 != null)
                {
                    Material md = new Material_orthotropic_membrane_nonlinear_elastic_surface(RM26, index);
                    return (md);
                }
                var RM27 = RM as material_woven_membrane_microstructure;
                if (RM27 != null)
                {
                    // The woven membrane constructor receives the whole VelkaData rather than only
                    // the viscosity parameters, so it can reach any data held there.
                    Material md = new Material_woven_membrane_microstructure(RM27, index, vd);
                    return (md);
                }
                var RM28 = RM as material_isotropic_visco_elastic_standard_linear_solid;
                if (RM28 != null)
                {
                    Material md = new Material_isotropic_visco_elastic_standard_linear_solid(RM28, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM29 = RM as material_orthotropic_linear_elastic_surface_stiffness_matrix;
                if (RM29 != null)
                {
                    Material md = new Material_orthotropic_linear_elastic_surface_stiffness_matrix(RM29, index);
                    return (md);
                }
                var RM30 = RM as material_thermal;
                if (RM30 != null)
                {
                    // The thermal material gets no viscosity parameters, only its input and index.
                    Material md = new Material_thermal(RM30, index);
                    return (md);
                }
                var RM31 = RM as material_isotropic_linear_elastic_stiffness_matrix;
                if (RM31 != null)
                {
                    Material md = new Material_isotropic_linear_elastic_stiffness_matrix(RM31, index);
                    return (md);
                }
                var RM32 = RM as material_isotropic_visco_elastic_generalized_maxwell_chain;
                if (RM32 != null)
                {
                    // The generalized Maxwell and Kelvin chain constructors receive the whole
                    // VelkaData, in contrast to the standard linear solid above, which receives
                    // only the viscosity parameters.
                    Material md = new Material_isotropic_visco_elastic_generalized_maxwell_chain(RM32, index, vd);
                    return (md);
                }
                var RM33 = RM as material_isotropic_visco_elastic_generalized_kelvin_chain;
                if (RM33 != null)
                {
                    Material md = new Material_isotropic_visco_elastic_generalized_kelvin_chain(RM33, index, vd);
                    return (md);
                }
                var RM34 = RM as material_isotropic_plastic_geotechnics_mohr_coulomb_classic;
                if (RM34 != null)
                {
                    // The geotechnical plastic and nonlinear elastic models all take the shared
                    // viscosity parameters, in the same way as the other isotropic plastic types.
                    Material md = new Material_isotropic_plastic_geotechnics_mohr_coulomb_classic(RM34, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM35 = RM as material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan;
                if (RM35 != null)
                {
                    Material md = new Material_isotropic_plastic_geotechnics_mohr_coulomb_abbo_sloan(RM35, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM36 = RM as material_isotropic_plastic_geotechnics_hoek_brown;
                if (RM36 != null)
                {
                    Material md = new Material_isotropic_plastic_geotechnics_hoek_brown(RM36, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM37 = RM as material_isotropic_plastic_geotechnics_jointed_rock;
                if (RM37 != null)
                {
                    Material md = new Material_isotropic_plastic_geotechnics_jointed_rock(RM37, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM38 = RM as material_isotropic_plastic_geotechnics_cam_clay;
                if (RM38 != null)
                {
                    Material md = new Material_isotropic_plastic_geotechnics_cam_clay(RM38, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM39 = RM as material_isotropic_nonlinear_elastic_geotechnics_soil;
                if (RM39 != null)
                {
                    Material md = new Material_isotropic_nonlinear_elastic_geotechnics_soil(RM39, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                var RM40 = RM as material_isotropic_plastic_geotechnics_modified_hardening_soil;
                if (RM40 != null)
                {
                    Material md = new Material_isotropic_plastic_geotechnics_modified_hardening_soil(RM40, index, vd.materials.materialViscoParameters);
                    return (md);
                }
                // Two distinct input types, the plain layer here and the stiffness-matrix layer
                // just below, both yield
                // Material_orthotropic_linear_elastic_stiffness_matrix_layer; the plain layer is
                // tested first.
                var RM41 = RM as material_orthotropic_linear_elastic_layer;
                if (RM41 != null)
                {
                    Material md = new Material_orthotropic_linear_elastic_stiffness_matrix_layer(RM41, index);
                    return (md);
                }
                var RM42 = RM as material_orthotropic_linear_elastic_stiffness_matrix_layer;
                if (RM42 != null)
                {
                    Material md = new Material_orthotropic_linear_elastic_stiffness_matrix_layer(RM42, index);
                    return (md);
                }
                var RM43 = RM as material_soilin;
                if (RM43 != null)
                {
                    // The last candidate: an input that fails this test has failed all the others
                    // too.
                    Material md = new Material_soilin(RM43, index);
                    return (md);
                }
            }
            // Thrown for any material_base subclass missing from the sequence above, so supporting
            // a new input type means adding a test before this point, placed with its precedence
            // in mind.
            throw new Exception("Unknown material type \"" + RM.GetType().ToString() + "\"!");
        }
        /// <summary>
        /// Unlike the other two factories, this one takes VelkaData by ref and puts it before
        /// index. Each constructor receives it by ref in turn, so a constructor can reassign the
        /// caller's VelkaData variable as well as change the object it refers to.
        /// </summary>
        private static Discontinuity FillDiscontinuity(discontinuity_base disb/* Input */,ref VelkaData VD,int index)
        {
            // What type of discontinuity do we need to create?
            {
                {
                    // Each test sits in its own block so that its local d does not clash with the
                    // others; the tested order is crack, opening, then solid as XFEM.
                    var RM1 = disb as crack;
                    if (RM1 != null)
                    {
                        Discontinuity d = new Discontinuity_crack(RM1, ref VD, index);
                        return (d);
                    }
                }
                {
                    var RM2 = disb as opening;
                    if (RM2 != null)
                    {
                        Discontinuity d = new Discontinuity_opening(RM2, ref VD, index);
                        return (d);
                    }
                }
                {
                    var RM3 = disb as solid_as_xfem;
                    if (RM3 != null)
                    {
                        Discontinuity d = new Discontinuity_solid_as_XFEM(RM3, ref VD, index);
                        return (d);
                    }
                }
            }
            // Reached when disb matches none of the three discontinuity kinds; as in the other
            // factories, a null disb throws a NullReferenceException here through GetType().
            throw new Exception("Unknown discontinuity \"" + disb.GetType().ToString() + "\"!");
        }
        #endregion
    }
}

/*
 * Holds generalized Maxwell chain relaxation data as a visco parameter set without elastic
 * constants. Its fitting function comes from explicit relaxation parameters or from a relaxation
 * curve fitted into a chain of 7 elements by default. When the properties name an external
 * relaxation formula or table, the function is left unset and only typ changes. SetFittingFunction
 * lets a caller replace the function after construction.
 */
using System;
using static SolverMi.XML;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_visco_isotropic_elastic_generalized_maxwell_chain : Material_visco_parameter
        {
            public Function.FittingFunction fittingFunction { get; private set; }
            public double e_modulus_one { get; private set; } = double.NaN;
            public int chain_size { get; private set; } = 7;

            /// <summary>
            /// Unlike the Kelvin variant, a specified linearity type is passed through as
            /// converted, without LinearType. Only when it is absent does LinearType combine
            /// Nonlinear with only_linear_elastic. The id cast is checked.
            /// </summary>
            public Material_visco_isotropic_elastic_generalized_maxwell_chain(material_visco_isotropic_elastic_generalized_maxwell_chain rim, int i, VelkaData vd, long? max_age = null) : base(checked((int)rim.id), i, e_name.MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_MAXWELL_CHAIN, rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.LinearType(Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false), e_typ.curve)
            {
                switch (rim.viscoelastic_properties)
                {
                    case (viscoelastic_parameters_relaxation lp):

                        fittingFunction = new Function.FittingFunction(lp.eta, lp.e_modulus_viscosity);
                        // e_modulus_one stays NaN when the parameters do not give it.
                        if (lp.e_modulus_oneSpecified)
                            e_modulus_one = lp.e_modulus_one;
                        break;

                    case (curve_relaxation c):

                        if (c.number_chain_elementsSpecified)
                            chain_size = checked((int)c.number_chain_elements);

                        string name = "material_isotropic_visco_elastic_generalized_maxwell_chain";

                        // Null fills the first curve slot and the relaxation curve the second. The
                        // final flag is true only when max_age has a value.
                        Function.FittingFunction f_f_tmp = new Function.FittingFunction(c.curve_relaxation1, name, 2, chain_size, null, c, max_age != null);
                        if (vd != null && vd.functions != null)
                        {
                            // The instance returned by the store is the one kept.
                            fittingFunction = vd.functions.AddFittingFunction(f_f_tmp);
                        }
                        else
                        {
                            // Without a store, the fit runs here, with bit 12 of vd.set as the
                            // flag.
                            f_f_tmp = Function.FittingFunction.CalculateParameters(f_f_tmp, Functions.BitIsSet(vd.set, 12), null);
                            fittingFunction = f_f_tmp;
                        }
                        break;

                    case (curve_relaxation_dll_formula c):

                        // The formula and table sources set the same typ and build no fitting
                        // function. Without an element count, the constructor returns early with
                        // chain_size still 7.
                        typ = e_typ.dormerio_function_relax;
                        if (!c.number_chain_elementsSpecified)
                            return;
                        chain_size = checked((int)c.number_chain_elements);
                        break;

                    case (curve_relaxation_dll_table c):

                        typ = e_typ.dormerio_function_relax;                        
                        if (!c.number_chain_elementsSpecified)
                            return;
                        chain_size = checked((int)c.number_chain_elements);
                        break;

                    default:
                        throw new Exception("Unknown viscoelastic properties type \"" + rim.viscoelastic_properties.GetType().ToString() + "\".");
                }
            }

            /// <summary>
            /// chain_size is read from the given function, so fittingFunction must not be null.
            /// </summary>
            public Material_visco_isotropic_elastic_generalized_maxwell_chain(int id, int i, Function.FittingFunction fittingFunction, double e_modulus_one) : base(id, i, e_name.MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_MAXWELL_CHAIN, Material.e_linear_type.Nonlinear, e_typ.curve)
            {
                this.fittingFunction = fittingFunction;
                this.e_modulus_one = e_modulus_one;
                chain_size = fittingFunction.number_chain_elements;
            }

            /// <summary>
            /// Replaces only the function; chain_size keeps its constructed value even if the new
            /// function has a different number of elements.
            /// </summary>
            public void SetFittingFunction(Function.FittingFunction fittingFunction)
            {
                this.fittingFunction = fittingFunction;
            }
        }
    }
}

/*
 * Holds generalized Kelvin chain creep data as a visco parameter set rather than a full material,
 * so it carries no elastic constants. The runtime type of the viscoelastic properties selects one
 * of three sources: explicit creep parameters, a creep curve fitted into a chain, or an external
 * creep function that only changes typ and possibly chain_size. e_modulus_one stays NaN unless the
 * explicit parameters give it, and chain_size defaults to 7.
 */
using System;
using static SolverMi.XML;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    { 
        [Serializable]
        public partial class Material_visco_isotropic_elastic_generalized_kelvin_chain : Material_visco_parameter
        {
            public bool aging { get; private set; }
            public Function.FittingFunction fittingFunction { get; private set; }
            public double e_modulus_one { get; private set; } = double.NaN;
            public int chain_size { get; private set; } = 7;

            /// <summary>
            /// The record id goes through a checked cast, so an id above int.MaxValue throws
            /// OverflowException. A non-null max_age only switches on the last flag passed to the
            /// curve fit.
            /// </summary>
            public Material_visco_isotropic_elastic_generalized_kelvin_chain(material_visco_isotropic_elastic_generalized_kelvin_chain rim, int i, VelkaData vd, long? max_age = null) : base(checked((int)rim.id), i, e_name.MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_KELVIN_CHAIN, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false), e_typ.curve)
            {
                // aging is read before the switch, whatever the concrete properties type.
                aging = rim.viscoelastic_properties.aging;
                switch (rim.viscoelastic_properties)
                {
                    case (viscoelastic_parameters_creep lp):

                        fittingFunction = new Function.FittingFunction(lp.eta, lp.e_modulus_viscosity);
                        if (lp.e_modulus_oneSpecified)
                            e_modulus_one = lp.e_modulus_one;
                        break;

                    case (curve_creep c):

                        if (c.number_chain_elementsSpecified)
                            chain_size = checked((int)c.number_chain_elements);

                        string name = "material_isotropic_visco_elastic_generalized_kelvin_chain";

                        // Passes the creep curve in the first curve slot with kind code 1. The
                        // last flag is true exactly when max_age has a value.
                        Function.FittingFunction f_f_tmp = new Function.FittingFunction(c.curve_creep1, name, 1, chain_size, c, null, max_age != null);
                        if (vd != null && vd.functions != null)
                        {
                            // The instance returned by the store is the one kept.
                            fittingFunction = vd.functions.AddFittingFunction(f_f_tmp);
                        }
                        else
                        {
                            // Without a store, the fit is computed here, with bit 12 of vd.set as
                            // the flag.
                            f_f_tmp = Function.FittingFunction.CalculateParameters(f_f_tmp, Functions.BitIsSet(vd.set, 12), null);
                            fittingFunction = f_f_tmp;
                        }
                        break;

                    case (curve_creep_dll c):

                        // No fitting function is built for an external creep function, so
                        // fittingFunction stays null. Without an element count, the constructor
                        // returns with chain_size at 7.
                        typ = e_typ.dormerio_function_creep;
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
            /// Linearity is fixed at Nonlinear.
            /// </summary>
            public Material_visco_isotropic_elastic_generalized_kelvin_chain(int id, int i, bool aging, Function.FittingFunction fittingFunction, double e_modulus_one) : base(id, i, e_name.MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_KELVIN_CHAIN, Material.e_linear_type.Nonlinear, e_typ.curve)
            {
                this.aging = aging;
                this.fittingFunction = fittingFunction;
                this.e_modulus_one = e_modulus_one;
                this.aging = aging;
                chain_size = fittingFunction.number_chain_elements;
            }
            
        }
    }
}

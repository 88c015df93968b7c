/*
 * Builds an isotropic generalized Maxwell chain material from relaxation data. It copies the
 * elastic constants and then chooses its fitting function by the runtime type of the viscoelastic
 * properties. Explicit relaxation parameters give a function built from eta and the viscosity
 * modulus. A relaxation curve is fitted into a chain, 7 elements by default, and registered in the
 * shared function store when one exists. Equals compares temperature and e_modulus_one beyond the
 * base.
 */
using System;
using static SolverMi.XML;
using SolverMc;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_isotropic_visco_elastic_generalized_maxwell_chain : Material_isotropic_base
        {
            public double e_modulus_one { get; private set; }
            public Function.FittingFunction fittingFunction { get; private set; }
            public int chain_size { get; private set; } = 7;

            /// <summary>
            /// The base call reads vd.materials, so a null vd fails before the body runs. Linearity
            /// defaults to Nonlinear and only_linear_elastic defaults to false.
            /// </summary>
            public Material_isotropic_visco_elastic_generalized_maxwell_chain(material_isotropic_visco_elastic_generalized_maxwell_chain rim, int i, VelkaData vd) : base(rim, i, vd.materials.materialViscoParameters, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                E = rim.elasticity_modulus;
                G = rim.shear_modulus;
                mi = rim.poisson_ratio;
                alfa = rim.thermal_expansion_coefficient;
                specific_weight = rim.specific_weight;

                switch (rim.viscoelastic_properties)
                {
                    case (viscoelastic_parameters_relaxation lp):

                        fittingFunction = new Function.FittingFunction(lp.eta, lp.e_modulus_viscosity);
                        // If the parameters omit e_modulus_one, the record's elasticity modulus is
                        // used.
                        if (lp.e_modulus_oneSpecified)
                            e_modulus_one = lp.e_modulus_one;
                        else
                            e_modulus_one = rim.elasticity_modulus;
                        break;

                    case (curve_relaxation c):

                        if (c.number_chain_elementsSpecified)
                            chain_size = checked((int)c.number_chain_elements);

                        string name = "material_isotropic_visco_elastic_generalized_maxwell_chain";

                        // Passes kind code 2, with null in the first curve slot and the relaxation
                        // curve in the second.
                        Function.FittingFunction f_f_tmp = new Function.FittingFunction(c.curve_relaxation1, name, 2, chain_size, null, c);
                        if(vd != null && vd.functions != null)
                        {
                            // The instance returned by the store is the one kept, not necessarily
                            // f_f_tmp.
                            fittingFunction = vd.functions.AddFittingFunction(f_f_tmp);
                        }
                        else
                        {
                            // With no function store, the parameters are computed immediately,
                            // with bit 12 of vd.set passed as the flag.
                            f_f_tmp = Function.FittingFunction.CalculateParameters(f_f_tmp, Functions.BitIsSet(vd.set, 12), null);
                            fittingFunction = f_f_tmp;
                        }
                        // The curve branch always takes e_modulus_one from the elasticity modulus.
                        e_modulus_one = rim.elasticity_modulus;
                        break;

                    default:
                        throw new Exception("Unknown viscoelastic properties type \"" + rim.viscoelastic_properties.GetType().ToString() + "\".");
                }                
            }

            /// <summary>
            /// Stores the given function and modulus directly; chain_size stays 7 regardless of the
            /// function passed in.
            /// </summary>
            public Material_isotropic_visco_elastic_generalized_maxwell_chain(int material_id, int material_ix, double temperature, double elasticity_modulus, double shear_modulus, double poisson_ratio, double specific_weight, double thermal_expansion_coefficient, 
                bool linear, Function.FittingFunction fittingFunction, double e_modulus_one)
                : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                this.fittingFunction = fittingFunction;
                this.e_modulus_one = e_modulus_one;
                linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
            }

            public override bool Equals(Material mat_b)
            {
                Material_isotropic_visco_elastic_generalized_maxwell_chain mb = mat_b as Material_isotropic_visco_elastic_generalized_maxwell_chain;
                double dif = 0.000001;
                // Neither the fitting function nor chain_size is compared.
                return base.Equals(mb) && 
                        Functions.CompareTwoValues(temperature, mb.temperature, dif) && 
                        Functions.CompareTwoValues(e_modulus_one, mb.e_modulus_one, dif);
            }
        }
    }
}

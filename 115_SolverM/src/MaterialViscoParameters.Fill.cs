using System;

namespace SolverM
{
    public partial class VelkaData
    {
        public partial class MaterialViscoParameters
        {
            /// <summary>
            /// Builds the visco-elastic parameter of one input entry (its position in the input is
            /// the index). The chain models take the model and the maximum age for their curve
            /// fitting; any other input kind throws.
            /// </summary>
            static Material_visco_parameter FillMaterialVisco(SolverMi.XML.material_base rim, int index, VelkaData vd, long? max_age)
            {
                switch (rim)
                {
                    case SolverMi.XML.material_visco_isotropic_elastic_generalized_kelvin_chain kelvin:
                        return new Material_visco_isotropic_elastic_generalized_kelvin_chain(kelvin, index, vd, max_age);
                    case SolverMi.XML.material_visco_isotropic_elastic_generalized_maxwell_chain maxwell:
                        return new Material_visco_isotropic_elastic_generalized_maxwell_chain(maxwell, index, vd, max_age);
                    case SolverMi.XML.material_visco_isotropic_elastic_standard_linear_solid sls:
                        return new Material_visco_isotropic_elastic_standard_linear_solid(sls, index);
                    default:
                        throw new Exception($"Unknown material visco parameter type \"{rim?.GetType().Name}\".");
                }
            }
        }
    }
}

/*
 * Holds a linear elastic isotropic material given directly by its stiffness matrix, storing only
 * the specific weight and thermal expansion coefficient beyond what the base reads from the XML
 * record. The XML constructor always marks it Linear.
 */
using System;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_isotropic_linear_elastic_stiffness_matrix : Material
        {
            public double specific_weight { get; private set; }
            public double thermal_coef { get; private set; }

            public Material_isotropic_linear_elastic_stiffness_matrix(material_isotropic_linear_elastic_stiffness_matrix rim, int i) : base(rim, i, e_linear_type.Linear)
            {
                specific_weight = rim.specific_weight;
                thermal_coef = rim.thermal_expansion_coefficient;
            }

            /// <summary>
            /// Modification factors leave this material unchanged.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {
            }
        }
    }
}

/*
 * Holds a soil material with an elasticity modulus, a Poisson ratio, dry and saturated specific
 * weights and a structural strength coefficient. Values come from the XML record or through public
 * setters, and the XML constructor always marks the material Linear.
 */
using System;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_soilin : Material
        {
            public double E { get; set; }
            public double mi { get; set; }
            public double specific_weight { get; set; }
            public double saturated_specific_weight { get; set; }
            /// <summary>
            /// This default applies when the record omits the coefficient.
            /// </summary>
            public double structural_strength_coefficient { get; set; } = 0.2;

            public Material_soilin() : base() { }
            public Material_soilin(material_soilin rim, int i) : base(rim, i, e_linear_type.Linear)
            {
                E = rim.elasticity_modulus;
                mi = rim.poisson_ratio;
                if (rim.structural_strength_coefficientSpecified)
                    structural_strength_coefficient = rim.structural_strength_coefficient;
                specific_weight = rim.specific_weight;
                // An absent saturated weight copies the dry one. For example, specific weight 18
                // with no saturated value gives 18 for both.
                saturated_specific_weight = rim.saturated_specific_weightSpecified ? rim.saturated_specific_weight : specific_weight;
            }

            /// <summary>
            /// Modification factors are ignored.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {                
            }
        }
    }
}

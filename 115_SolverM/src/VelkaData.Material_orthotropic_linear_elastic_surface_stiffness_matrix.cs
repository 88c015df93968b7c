/*
 * Holds an orthotropic linear elastic material defined by its surface stiffness matrix. Beyond
 * what the base reads, it stores the specific weight and separate thermal expansion coefficients
 * for the x and y directions. The XML constructor always marks it Linear.
 */
using System;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_orthotropic_linear_elastic_surface_stiffness_matrix : Material
        {
            public double specific_weight { get; private set; }
            public double thermal_coef_x { get; private set; }
            public double thermal_coef_y { get; private set; }

            /// <summary>
            /// The parameterless constructor leaves all three values at 0.
            /// </summary>
            public Material_orthotropic_linear_elastic_surface_stiffness_matrix() : base() { }
            public Material_orthotropic_linear_elastic_surface_stiffness_matrix(material_orthotropic_linear_elastic_surface_stiffness_matrix rim, int i) : base(rim, i, e_linear_type.Linear)
            {
                specific_weight = rim.specific_weight;
                thermal_coef_x = rim.thermal_expansion_coefficient_x;
                thermal_coef_y = rim.thermal_expansion_coefficient_y;
            }

            /// <summary>
            /// A modification factor has no effect on this material.
            /// </summary>
            public override void Modify(StructureModification.MaterialModification.MaterialModificationFactor m)
            {              
            }
        }
    }
}

/*
 * Holds a reinforcement material on top of Material_isotropic_base, read from an XML record as a
 * stress–strain diagram and an optional nonlinear behavior.
 */
using SolverMc;
using System;
using static SolverM.VelkaData.StructureModification.MaterialModification;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public partial class Material_isotropic_reinforcement : Material_isotropic_base
        {
            public Function diagram { get; private set; }
            public e_nonlinear_behavior behavior { get; private set; }
            public Material_isotropic_reinforcement()
            {
            }
            /// <summary>
            /// Linearity falls back to Nonlinear and only_linear_elastic to false when the XML
            /// leaves them out.
            /// </summary>
            public Material_isotropic_reinforcement(SolverMi.XML.material_isotropic_reinforcement rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear,
                                               rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                diagram = new Function(rim.diagram_stress_strain);
                // Without nonlinear_behavior in the XML, behavior keeps the default value of
                // e_nonlinear_behavior.
                if (rim.nonlinear_behaviorSpecified)
                    behavior = ConvertNonlinearBehavior(rim.nonlinear_behavior);
            }
        }
    }
}

/*
 * Holds the input data of a damage-type concrete material on top of Material_isotropic_base: a
 * stress–strain diagram, tension stiffening data and a reference element size. An instance is
 * built either from an XML material record or from explicit values. On the XML path the base
 * constructor also receives a linearity type built from optional XML flags. Equals extends the
 * base comparison with temperature and ref_elem_size at a 1e-6 tolerance. Modify applies the
 * modification factor to the base data first and then to the diagram.
 */
using SolverMc;
using System;
using static SolverM.VelkaData.StructureModification.MaterialModification;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_isotropic_anisotropic_damage_concrete : Material_isotropic_base
        {
            /// <summary>
            /// Stress–strain curve built from diagram_stress_strain in the XML record; Modify hands
            /// it to ModifyDiagram.
            /// </summary>
            public Function diagram { get; private set; }
            public TensionStiffening tension_stiffening { get; private set; }
            /// <summary>
            /// Reference element size copied as given from the XML record; Equals compares it
            /// within 1e-6.
            /// </summary>
            public double ref_elem_size { get; private set; }
            /// <summary>
            /// Leaves diagram and tension_stiffening null and ref_elem_size zero.
            /// </summary>
            public Material_isotropic_anisotropic_damage_concrete()
            {
            }
            /// <summary>
            /// When the XML record omits linearity_type, Nonlinear is used, and an omitted
            /// only_linear_elastic counts as false; LinearType combines both before the base
            /// constructor runs.
            /// </summary>
            public Material_isotropic_anisotropic_damage_concrete(SolverMi.XML.material_isotropic_anisotropic_damage_concrete rim, int i, MaterialViscoParameters mvp)
                : base(rim, i, mvp, LinearType(rim.linearity_typeSpecified ? ConvertMaterialLinearType(rim.linearity_type) : e_linear_type.Nonlinear,
                                               rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false))
            {
                diagram = new Function(rim.diagram_stress_strain);
                ref_elem_size = rim.reference_element_size;
                tension_stiffening = new TensionStiffening(rim.tension_stiffening);
            }
            /// <summary>
            /// The base call lists thermal_expansion_coefficient before specific_weight and
            /// temperature last, an order that differs from this parameter list, so keep the
            /// positions matched when editing.
            /// </summary>
            public Material_isotropic_anisotropic_damage_concrete(int material_id,
                                                    int material_ix,
                                                    double temperature,
                                                    double elasticity_modulus,
                                                    double shear_modulus,
                                                    double poisson_ratio,
                                                    double specific_weight,
                                                    double thermal_expansion_coefficient,
                                                    bool linear,
                                                    Function diagram,
                                                    TensionStiffening tension_stiffening,
                                                    double ref_elem_size)
                : base(material_id, material_ix, elasticity_modulus, shear_modulus, poisson_ratio, thermal_expansion_coefficient, specific_weight, temperature)
            {
                // Only Linear or Nonlinear can result here, because the flag is mapped directly
                // instead of through LinearType.
                linear_type = linear ? e_linear_type.Linear : e_linear_type.Nonlinear;
                this.diagram = diagram;
                this.tension_stiffening = tension_stiffening;
                this.ref_elem_size = ref_elem_size;
            }
            public override bool Equals(Material mat_b)
            {
                Material_isotropic_anisotropic_damage_concrete mat_b_r = mat_b as Material_isotropic_anisotropic_damage_concrete;
                double epsilon = 1e-6;

                // The as-cast gives null for a material of another class; temperature and
                // ref_elem_size of mat_b_r are read only after base.Equals has returned true.
                return base.Equals(mat_b_r)
                    && Functions.CompareTwoValues(temperature, mat_b_r.temperature, epsilon)
                    && Functions.CompareTwoValues(ref_elem_size, mat_b_r.ref_elem_size, epsilon);
            }
            public override void Modify(MaterialModificationFactor m)
            {
                // Base properties are scaled first, then the diagram; tension_stiffening and
                // ref_elem_size are left as they are.
                base.Modify(m);
                ModifyDiagram(m, diagram);
            }
        }
    }
}

/*
 * Holds the three parameters of an isotropic standard linear solid as a visco parameter set: eta,
 * the viscosity modulus and e_modulus_one. They are read from the XML record or passed directly,
 * and e_modulus_one stays NaN when the record omits it.
 */
using System;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_visco_isotropic_elastic_standard_linear_solid : Material_visco_parameter
        {
            public double eta { get; private set; }
            public double e_modulus_viscosity { get; private set; }
            public double e_modulus_one { get; private set; } = double.NaN;


            /// <summary>
            /// The record id is cast with overflow checking. When absent, linearity defaults to
            /// Nonlinear and only_linear_elastic to false before LinearType combines them.
            /// </summary>
            public Material_visco_isotropic_elastic_standard_linear_solid(material_visco_isotropic_elastic_standard_linear_solid rim, int i) : base(checked((int)rim.id), i, e_name.MATERIAL_VISCO_ISOTROPIC_ELASTIC_STANDARD_LINEAR_SOLID, Material.LinearType(rim.linearity_typeSpecified ? Material.ConvertMaterialLinearType(rim.linearity_type) : Material.e_linear_type.Nonlinear, rim.only_linear_elasticSpecified ? rim.only_linear_elastic : false), e_typ.curve)
            {
                if (rim.viscoelastic_properties.e_modulus_oneSpecified)
                    e_modulus_one = rim.viscoelastic_properties.e_modulus_one;
                eta = rim.viscoelastic_properties.eta;
                e_modulus_viscosity = rim.viscoelastic_properties.e_modulus_viscosity;
            }

            /// <summary>
            /// Values are stored as given, and linearity is fixed at Nonlinear.
            /// </summary>
            public Material_visco_isotropic_elastic_standard_linear_solid(int id, int i, double eta, double e_modulus_one, double e_modulus_viscosity) : base(id, i, e_name.MATERIAL_VISCO_ISOTROPIC_ELASTIC_STANDARD_LINEAR_SOLID, Material.e_linear_type.Nonlinear, e_typ.curve)
            {
                this.eta = eta;
                this.e_modulus_one = e_modulus_one;
                this.e_modulus_viscosity = e_modulus_viscosity;
            }
        }
    }
}

/*
 * Base class for viscoelastic parameter sets, recording which model a set describes (name), how
 * its data are given (typ), and its id and list index.
 */
using System;
using static SolverMi.XML;

namespace SolverM
{
    public partial class VelkaData
    {
        [Serializable]
        public class Material_visco_parameter
        {
            public enum e_name
            {
                NONE = 0,
                MATERIAL_VISCO_ISOTROPIC_ELASTIC_STANDARD_LINEAR_SOLID = 1,
                MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_MAXWELL_CHAIN = 2,
                MATERIAL_VISCO_ISOTROPIC_ELASTIC_GENERALIZED_KELVIN_CHAIN = 3
            }
            /// <summary>
            /// curve marks a set whose data can be used as they are; MaterialViscoParameters.Modify
            /// replaces the dormerio types with derived curve sets.
            /// </summary>
            public enum e_typ : int
            {
                curve = 0,
                dormerio_function_creep = 1,
                dormerio_function_relax = 2
            }
            public e_name name;
            public e_typ typ;
            public Material.e_linear_type? linear_type;
            /// <summary>
            /// Both id and ix stay at -1 until they are assigned by the constructor or by SetIdIx.
            /// </summary>
            public int id { get; private set; } = -1;
            public int ix { get; private set; } = -1;
            /// <summary>
            /// This value is static and shared by every instance; it fixes the number of diagram
            /// nodes in Modify, where 100 gives 101 points on the linear grid.
            /// </summary>
            public static int numberOfCurveNodes = 100;
            public Material_visco_parameter(int id, int index, e_name name, Material.e_linear_type linear_type, e_typ typ = e_typ.curve)
            {
                this.name = name;
                this.typ = typ;
                this.id = id;
                this.ix = index;
                this.linear_type = linear_type;
            }
            public int GetId()
            {
                return this.id;
            }
            /// <summary>
            /// Used when a derived clone needs a new id and its position at the end of the list.
            /// </summary>
            public void SetIdIx(int id, int ix)
            {
                this.id = id;
                this.ix = ix;
            }
            public void SetTyp(e_typ typ)
            {
                this.typ = typ;
            }
        }

    }
}

using System;
using SolverMi;

namespace SolverM
{
    public partial class VelkaData
    {
        /// <summary>
        /// A material computed by a developer (user) library: the library identifier, the
        /// approach and action type, its integer parameters and real values, and three tables
        /// (the compliance matrix S, the error bounds and the increase factor). The elastic
        /// values used for the linear stiffness are NaN unless given.
        /// </summary>
        [Serializable]
        public class Material_developer : Material
        {
            public int identifier { get; private set; }
            public int approach { get; private set; }
            public int action_type { get; private set; }
            public int[] parameters { get; private set; } = [];
            public double[] real_values { get; private set; } = [];
            public Function matrix_S { get; private set; }
            public Function error_bounds { get; private set; }
            public Function increase_factor { get; private set; }
            public double E { get; private set; } = double.NaN;
            public double G { get; private set; } = double.NaN;
            public double mi { get; private set; } = double.NaN;
            public double alfa { get; private set; } = double.NaN;

            public Material_developer() { }

            /// <summary>
            /// From the input; the input type carries no values of its own (only the id of
            /// material_base), so everything else keeps its default.
            /// </summary>
            public Material_developer(XML.material_developer rim, int i) : base(rim, i, e_linear_type.Nonlinear) { }

            /// <summary>From the MATERIAL_DEVELOPER record of the PNL_INB file.</summary>
            public Material_developer(int material_id, int material_ix, int identifier, int approach, int action_type, int[] parameters, double[] real_values,
                Function matrix_S, Function error_bounds, Function increase_factor)
                : base(material_id, material_ix)
            {
                linear_type = e_linear_type.Nonlinear;
                this.identifier = identifier;
                this.approach = approach;
                this.action_type = action_type;
                this.parameters = parameters ?? [];
                this.real_values = real_values ?? [];
                this.matrix_S = matrix_S;
                this.error_bounds = error_bounds;
                this.increase_factor = increase_factor;
            }

            /// <summary>A developer material is never equal to another material (as in the PNL_INB reader's class).</summary>
            public override bool Equals(Material mat) => false;
        }
    }
}

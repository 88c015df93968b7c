/*
 * Holds imperfections that are applied as a deformation. The static variant records an analysis, a
 * direction, a reference (the largest displacement or a given node), a value with its own
 * direction, and a rotation. The eigen variant adds a mode number and passes every shared argument
 * through to the static constructor. The method defaults to imposed deformation, and SetImpMethod
 * can switch it afterwards from the XML input enum.
 */
using System;

namespace SolverM
{
    public partial class VelkaData
    {
        #region ImperfectionDeformationStatic

        public partial class ImperfectionDeformationStatic : Imperfection_base
        {
            public Imperfection_base.imperfection_method method { get; private set;} = imperfection_method.imposed_def;
            public enum e_reference { LargestDisplacement, Node };

            public ImperfectionDeformationStatic(int id, int index, int analysis, direction direction, e_reference reference, int? node, double value, direction value_direction, Rotation rotation) : base(id, index)
            {
                this.analysis = analysis;
                this.direction = direction;
                this.reference = reference;
                // The node is stored only when the reference is Node and a node was actually
                // supplied. In every other case it is left unassigned here.
                if (this.reference == e_reference.Node && node.HasValue) this.node = node.Value;
                this.value = value;
                this.value_direction = value_direction;
                this.rotation = rotation;
            }

            #region Methods

            public void SetImpMethod(SolverMi.XML.imperfection_method xmlMethod)
            {
                // An XML value other than the two listed leaves method at its current value, which
                // is imposed deformation unless it was changed earlier.
                switch (xmlMethod)
                {
                    case SolverMi.XML.imperfection_method.IMPOSED_DEFORMATION:
                        method = imperfection_method.imposed_def;
                        break;
                    case SolverMi.XML.imperfection_method.GEOMETRIC:
                        method = imperfection_method.geometric;
                        break;
                }
            }

            #endregion
        }

        #endregion

        #region ImperfectionDeformationEigen

        [Serializable]
        public class ImperfectionDeformationEigen : ImperfectionDeformationStatic
        {
            public int mode { get; private set;}

            #region Constructors

            /// <summary>
            /// Every argument except mode is handled by the static constructor, so the node rule
            /// for the Node reference applies here too.
            /// </summary>
            public ImperfectionDeformationEigen(int id, int index, int analysis, int mode, direction direction, e_reference reference, int? node, double value, direction value_direction, Rotation rotation) : base(id, index, analysis, direction, reference, node,value, value_direction, rotation)
            {
                this.mode = mode;
            }

            #endregion
        }

        #endregion
    }
}

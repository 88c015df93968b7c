using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the IO of the shear reinforcement
    /// </summary>
    public interface IXEP_ShearReinfIO
    {
        /// <summary>
        /// Layout id of the shear reinforcement
        /// </summary>
        int Layout { get; }

        /// <summary>
        /// Number of spacings in the sructural segment
        /// </summary>
        int NZone { get; }

        /// <summary>
        /// Number of cuts
        /// </summary>
        int NumOfCuts { get; }

        /// <summary>
        /// Diameter of the bars [m]
        /// </summary>
        double Diam { get; }

        /// <summary>
        /// Distribution type (0 - uniform, 1 - nonuniform)
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Flag of considering the symmetry (true - symmetrical, false - non-symmetrical)
        /// </summary>
        bool Symmetrical { get; }

        /// <summary>
        /// Flag of Stirrup loop direction (true - along Y axis, false - along Z axis)
        /// </summary>
        bool IsMainDirectionY { get; }

        /// <summary>
        /// The list of distances where bars are going to be placed [m]
        /// </summary>
        List<double> Spacings { get; }
    }
}

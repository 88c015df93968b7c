using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the IO of the edge reinforcement
    /// </summary>
    public interface IXEP_EdgeReinfIO
    {
        /// <summary>
        /// Type of the edge reinforcement
        /// </summary>
        int Type { get; }

        /// <summary>
        /// Type of the additional bars
        /// </summary>
        int AdditionalType { get; }

        /// <summary>
        /// Type of the basic bars
        /// </summary>
        int BasicType { get; }

        /// <summary>
        /// State of the reinforecment on the edge type
        /// </summary>
        int CornerState { get; }
        
        /// <summary>
        /// Number of layers
        /// </summary>
        int Layers { get; }
        
        /// <summary>
        /// Sequence of the bars in final evaluation
        /// </summary>
        int SortBy { get; }

        /// <summary>
        /// Basic bars of the edge
        /// </summary>
        List<IXEP_BasicBarIO> BasicBars { get; }

        /// <summary>
        /// Additioanl bars of the edge
        /// </summary>
        List<IXEP_AdditionalBarIO> AdditionalBars { get; }
    }
}

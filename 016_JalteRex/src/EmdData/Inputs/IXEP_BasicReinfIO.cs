using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the IO of the basic reinforcement of the XEP reinforcement
    /// </summary>
    public interface IXEP_BasicReinfIO
    {
        /// <summary>
        /// ID if the XEP reinforcement
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Name of the XEP reinforcement
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Member type, see XEP_MemberTypes
        /// </summary>
        int MemberType { get; }

        /// <summary>
        /// Conrete(0) vs ALBE(1) vs. Correction angle(2)
        /// </summary>
        int CssType { get; }
        
        /// <summary>
        ///  Calculate (0) vs. Design(1)
        /// </summary>
        int Mode { get; }
        
        /// <summary>
        /// Layout of reinforcement
        /// </summary>
        int Layout { get; }
        
        /// <summary>
        /// Diameter of the detailing bars [m]
        /// </summary>
        double DiamDetailing { get; }

        /// <summary>
        /// Edges
        /// </summary>
        List<IXEP_EdgeReinfIO> Edges { get; }

        /// <summary>
        /// Input for the shear reinforcement
        /// </summary>
        IXEP_ShearReinfIO ShearReinf { get; }
    }
}

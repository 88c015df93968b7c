using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents the input of the longitudinal reinforcemnet
    /// </summary>
    public interface IXEP_LongitudinalIO
    {
        /// <summary>
        /// Name of the reference material
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// List of the longitudinal items
        /// </summary>
        List<IXEP_LongitudinalItemIO> LongItems { get; set; }
    }
}

using System.Collections.Generic;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents an EMD Element InternalForcesData
    /// </summary>
    public interface IXEP_EmdInternalForcesData : IXEP_EmdBaseInternalForcesData, IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Returns the name of the interanl force
        /// </summary>
        /// <returns>Name of the internal fource</returns>
        string Name();

        /// <summary>
        /// ID
        /// </summary>
        int ID { get; }

        /// <summary>
        /// Returns if the internal force is importnat
        /// </summary>
        int IsCritical { get; }

        /// <summary>
        /// SubCombi. The list of Internal forces in subcombi.
        /// </summary>
        List<IXEP_EmdInternalForcesSubCombiData> InternalForceSubCombiData { get; }
    }
}

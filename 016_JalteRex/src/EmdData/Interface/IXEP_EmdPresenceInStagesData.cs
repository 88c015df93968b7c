using System.Collections.Generic;
using JalteRex.EmdData.Inputs.Abstract;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a general EMD data with a list of construction stage records
    /// </summary>
    public interface IXEP_EmdPresenceInStagesData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Creates the construction stage presence input from current data
        /// </summary>
        /// <returns>The construction stage presence input</returns>
        IXEP_PresenceInStageIO Create();

        /// <summary>
        /// Creates instance from input values
        /// </summary>
        /// <param name="conStageIds">Ids of the construction stage ids</param>
        void CreateFrom(List<string> conStageIds);

        /// <summary>
        /// Construction stage data
        /// </summary>
        List<IXEP_EmdPresenceInStageData> ConStageData { get; }
    }
}

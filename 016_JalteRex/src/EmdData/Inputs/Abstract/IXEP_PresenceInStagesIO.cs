using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs.Abstract
{
    /// <summary>
    /// Represents construction stage data
    /// </summary>
    public interface IXEP_PresenceInStagesIO
    {
        /// <summary>
        /// List of the ConStage records
        /// </summary>
        IList<IXEP_PresenceInStageIO> ConStages { get; set; }
    }
}

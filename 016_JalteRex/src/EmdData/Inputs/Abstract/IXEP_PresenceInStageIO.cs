using System.Collections.Generic;

namespace JalteRex.EmdData.Inputs.Abstract
{
    /// <summary>
    /// Represents one ConStage record data
    /// </summary>
    public interface IXEP_PresenceInStageIO
    {
        /// <summary>
        /// Ids of the construction stages where the object is preset
        /// </summary>
        IList<string> ConStageIds { get; set; }
    }
}

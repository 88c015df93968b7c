/*
 * Collects per-stage presence entries in ConStages, which the constructor creates empty so callers
 * can add to it without a null check.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs.Abstract;

namespace JalteRex.EmdData.Inputs.Concrete
{
    class XEP_PresenceInStagesIO : IXEP_PresenceInStagesIO
    {
        public XEP_PresenceInStagesIO()
        {
            ConStages = new List<IXEP_PresenceInStageIO>();
        }
        #region IXEP_PresenceInStagesIO Members

        public IList<IXEP_PresenceInStageIO> ConStages { get; set; }

        #endregion
    }
}

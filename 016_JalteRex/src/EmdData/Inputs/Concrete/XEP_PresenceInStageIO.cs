/*
 * Holds the list of construction-stage ids for one presence entry; the constructor starts it as an
 * empty list, not null.
 */
using System.Collections.Generic;
using JalteRex.EmdData.Inputs.Abstract;

namespace JalteRex.EmdData.Inputs.Concrete
{
    class XEP_PresenceInStageIO : IXEP_PresenceInStageIO
    {
        public XEP_PresenceInStageIO()
        {
            ConStageIds = new List<string>();
        }
        #region IXEP_PresenceInStageIO Members

        public IList<string> ConStageIds { get; set; }

        #endregion
    }
}

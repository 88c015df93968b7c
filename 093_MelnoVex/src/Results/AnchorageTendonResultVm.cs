/*
 * Holds the anchorage results of one tendon, identified by its id and owner id, as a list of
 * AnchorageTendonExtremeResultVm entries that starts empty. Its instances are the elements of
 * AnchoragePositionResultVm.TendonsResult.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class AnchorageTendonResultVm 
    {
        #region Constructor
        public AnchorageTendonResultVm(int id, int ownerId)
        {
            Id = id;
            OwnerId = ownerId;
            ExtremesTendonResult = new List<AnchorageTendonExtremeResultVm>();
        }
        
        #endregion

        #region Properties
        public int Id { get; private set; } 
        public int OwnerId { get; private set; } 

        public List<AnchorageTendonExtremeResultVm> ExtremesTendonResult { get; set; } 
        #endregion
    }
}

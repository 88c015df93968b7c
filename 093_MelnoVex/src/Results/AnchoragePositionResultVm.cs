/*
 * Holds one station on a member, with the global id of its main part and a list of per-tendon
 * anchorage results. The list starts empty for callers to fill, and its public setter also allows
 * replacing it outright.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class AnchoragePositionResultVm
    {
        #region Constructor
        public AnchoragePositionResultVm(double stationing, int mainPartGlobalId)
        {
            Stationing = stationing;
            MainPartGlobalId = mainPartGlobalId;
            TendonsResult = new List<AnchorageTendonResultVm>();
        }
        
        #endregion

        #region Properties
        public double Stationing { get; private set; }
        public int MainPartGlobalId { get; private set; }   
        public List<AnchorageTendonResultVm> TendonsResult { get; set; }
        #endregion
    }
}

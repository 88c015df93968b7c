/*
 * Groups anchorage results for one position on a member: a list of stations, the tendon stress
 * diagrams and an AnchoragePositionResultVm per station. All three lists start empty. Stationing
 * can be filled but not replaced, while the other two lists have public setters. Each subclass
 * adds one more result object.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class AnchorageSectionResultVm
    {
        #region Constructor
        public AnchorageSectionResultVm(double positionOnMember)
        {
            Stationing = new List<double>();
            TendonsStressDiagram = new List<TendonStressDiagramsVm>();
            TendonsStresses = new List<AnchoragePositionResultVm>();
            PositionOnMember = positionOnMember;
        }
        
        #endregion

        #region Properties
        public List<double> Stationing { get; private set; }
        public List<TendonStressDiagramsVm> TendonsStressDiagram { get; set; }
        public List<AnchoragePositionResultVm> TendonsStresses { get; set; } 

        public double PositionOnMember { get; private set; }
        #endregion
    }
}

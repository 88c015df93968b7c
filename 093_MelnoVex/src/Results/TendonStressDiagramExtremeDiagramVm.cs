/*
 * Holds one extreme's tendon stress diagram: the extreme index, a ULS flag, a point list that
 * starts empty and an optional second point list.
 */
using System.Collections.Generic;

namespace MelnoVex.Results
{
    public class TendonStressDiagramExtremeDiagramVm 
    {
        public TendonStressDiagramExtremeDiagramVm(int extremeIndex, bool forULS)
        {
            ExtremIndex = extremeIndex;
            ForULS = forULS;
            Points = new List<TendonStressDiagramPointVm>();
            // Left null rather than empty, so readers must test it before iterating.
            PointsSecondDiagram = null;
        }

        #region Properties
        public int ExtremIndex { get; private set; } 
        public bool ForULS { get; private set; }
        public List<TendonStressDiagramPointVm> Points { get; set; }
        public List<TendonStressDiagramPointVm> PointsSecondDiagram { get; set; } 
        #endregion
    }
}

/*
 * Holds one extreme case of a tendon's anchorage result: the extreme's index and its stress. Both
 * delta forces start at zero and are the only values that can change after construction.
 */
namespace MelnoVex.Results
{
    public class AnchorageTendonExtremeResultVm 
    {
        public AnchorageTendonExtremeResultVm(double stressPA, int extremIndex)
        {
            ExtremIndex = extremIndex;
            StressPA = stressPA;
            IncrDeltaForcePA = 0;
            DecrDeltaForcePA = 0;
        }

        #region Properties
        public int ExtremIndex { get; private set; } 
        public double StressPA { get; private set; }
        public double IncrDeltaForcePA { get; set; } 
        public double DecrDeltaForcePA { get; set; }
        #endregion
    }
}

/*
 * Holds one point of a tendon stress diagram, a position and its SigmaPd value, fixed at
 * construction. These points fill the TendonStressDiagramExtremeDiagramVm point lists.
 */
namespace MelnoVex.Results
{
    public class TendonStressDiagramPointVm 
    {
        public TendonStressDiagramPointVm(double position, double sigmaPd)
        {
            Position = position;
            SigmaPd = sigmaPd;
        }

        #region Properties
        public double Position { get; private set; }
        public double SigmaPd { get; private set; } 

        #endregion
    }
}

/*
 * Immutable set of four stresses for one tendon. The Lbpd tables show Sigmapd, Sigmapm and
 * SigmaPLim, and the overhang tables show SigmaPatFace.
 */
namespace MelnoVex.Document
{
    public class AnchorageLengthLbpdSigmas
    {
        public AnchorageLengthLbpdSigmas(double sigmapd, double sigmapm, double sigmaplim, double sigmaPatFace)
        {
            Sigmapd = sigmapd;
            Sigmapm = sigmapm;
            SigmaPLim = sigmaplim;
            SigmaPatFace = sigmaPatFace;        
        }

        public double Sigmapd { get; private set; }

        public double Sigmapm { get; private set; }

        public double SigmaPLim { get; private set; }

        public double SigmaPatFace { get; private set; }
    }
}

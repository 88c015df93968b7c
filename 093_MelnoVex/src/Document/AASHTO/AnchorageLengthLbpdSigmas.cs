/*
 * Holds the five prestressing stresses reported for one tendon's anchorage check. Fps, Fpe and Fpa
 * can be reassigned after construction, while SigmaPLim and SigmaPatFace stay fixed once set.
 */
namespace MelnoVex.Document.AASHTO
{
    public class AnchorageLengthLbpdSigmas
    {
        public AnchorageLengthLbpdSigmas(double fps,
            double fpe,
            double fpa,
            double sigmaplim,
            double sigmaPatFace)
        {
            Fps = fps;
            Fpe = fpe;
            Fpa = fpa;
            SigmaPLim = sigmaplim;
            SigmaPatFace = sigmaPatFace;
        }

        public double Fps { get; set; }

        public double Fpe { get; set; }

        public double Fpa { get; set; }

        public double SigmaPLim { get; private set; }

        public double SigmaPatFace { get; private set; }
    }
}

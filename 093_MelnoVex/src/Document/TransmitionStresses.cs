/*
 * Immutable set of the transmission stresses Sigmapa, Sigmapa1, Sigmapa2 and SigmapaLim, reached
 * through ExtremeTransmitionLengthLptStressesVm.TransmitionStresses.
 */
namespace MelnoVex.Document
{
    public class TransmitionStresses
    {
        public TransmitionStresses(double sigmapa, double sigmapa1, double sigmapa2, double sigmapaLim)
        {
            Sigmapa = sigmapa;
            Sigmapa1 = sigmapa1;
            Sigmapa2 = sigmapa2;
            SigmapaLim = sigmapaLim;
        }

        public double Sigmapa { get; private set; }

        public double Sigmapa1 { get; private set; }

        public double Sigmapa2 { get; private set; }

        public double SigmapaLim { get; private set; }
    }
}

/*
 * Holds four double values, each set once by the constructor and read-only to outside code
 * afterwards. The class combines none of them, so any total is formed by its users.
 */
namespace MelnoVex
{
    public class ConcreteCoverDeltas
    {
        public ConcreteCoverDeltas(double deltaCDurGamma, double deltaCDurSt, double deltaCDurAdd, double deltaCDev)
        {
            DeltaCDurGamma = deltaCDurGamma;
            DeltaCDurSt = deltaCDurSt;
            DeltaCDurAdd = deltaCDurAdd;
            DeltaCDev = deltaCDev;
        }

        public double DeltaCDurGamma { get; private set; }
        public double DeltaCDurSt { get; private set; }
        public double DeltaCDurAdd { get; private set; }
        public double DeltaCDev { get; private set; }
    }
}

/*
 * Holds an Fbpd value. The second constructor also stores Etap1, Eta1 and Fctd; the single-value
 * constructor leaves those three at 0.0.
 */
namespace MelnoVex.Document
{
    public class Fbpd
    {
        public Fbpd(double fbpd)
        {
            Value = fbpd;
        }

        public Fbpd(double fbpd, double etap1, double eta1, double fctd)
        {
            Value = fbpd;
            Etap1 = etap1;
            Eta1 = eta1;
            Fctd = fctd;
        }

        public double Value { get; private set; }

        public double Etap1 { get; private set; }

        public double Eta1 { get; private set; }

        public double Fctd { get; private set; }
    }
}

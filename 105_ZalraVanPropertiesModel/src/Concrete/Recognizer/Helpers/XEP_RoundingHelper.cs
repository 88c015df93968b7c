/*
 * Computes the rounding as coefficient times half the stirrup diameter, and the rounding to the
 * stirrup centre by adding another half diameter; coefficient 4 and diameter 0.01 give 0.02 and
 * 0.025.
 */
namespace ZalraVanProperties.Model.Concrete.Recognizer.Helpers
{
    public class XEP_RoundingHelper
    {
        public double CalcRounding(double mandrelCoeff, double stirrupD)
        {
            double rounding = mandrelCoeff * (stirrupD / 2);

            return rounding;
        }

        public double CalcRounding2StirrupCentre(double mandrelCoeff, double stirrupD)
        {
            //rounding + stirrupD/2
            double rounding2StirrupCentre = CalcRounding(mandrelCoeff, stirrupD) + stirrupD / 2;

            return rounding2StirrupCentre;
        }
    }
}

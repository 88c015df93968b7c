/*
 * Extension that replaces NaN or either infinity with the fixed value 3 and passes every other
 * double through unchanged.
 */
namespace PrideLor.Checkers
{
    public static class OBVOLOR_CheckValueChecker
    {
        private const double c_errorValue = 3;

        public static double CheckCheckValue(this double checkValue)
        {
            if (double.IsNaN(checkValue))
                return c_errorValue;

            if (double.IsInfinity(checkValue))
                return c_errorValue;

            return  checkValue;
        }
    }
}

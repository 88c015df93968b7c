using System;
namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Equality for modulus table rows, where Modulus and Ratio are compared within a tolerance of
    /// 1e-6.
    /// </summary>
    internal class ModulusComparer : System.Collections.Generic.IEqualityComparer<TableModulusVM>
    {
        public bool Equals(TableModulusVM x, TableModulusVM y)
        {
            if (!x.Name.Equals(y.Name))
            {
                return false;
            }
            if (!x.Modulus.IsEquals(y.Modulus))
            {
                return false;
            }
            if (!x.Ratio.IsEquals(y.Ratio))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only the name enters the hash: Modulus and Ratio are compared within a tolerance, so
        /// they cannot be hashed consistently.
        /// </summary>
        public int GetHashCode(TableModulusVM obj)
        {
            return obj.Name.GetHashCode();
        }
    }

    public class TableModulusVM
    {
        public TableModulusVM(double decisiveEModulus, VALTETIAString name, double modulus)
        {
            DecisiveEModulus = decisiveEModulus;
            Name = name.Value;
            Modulus = modulus;
            // Ratio is fixed when the row is built, so changing DecisiveEModulus later does not
            // update it; a zero decisive modulus gives infinity or NaN.
            Ratio = Modulus / decisiveEModulus;
        }

        public double DecisiveEModulus { get; set; }
        public string Name { get; private set; }
        public double Modulus { get; private set; }
        public double Ratio { get; private set; }
    }
}namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Static very usefully classes of extensions.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Check if one double value is equl to otehr one using a precision.
        /// </summary>
        public static bool IsEquals(this double a, double b, double precision = 0.000001)
        {
            // The tolerance is absolute, not relative to the size of the values.
            return Math.Abs(a - b) <= precision;
        }

        /// <summary>
        /// Assign the sign from to the to, i.e. -, +, 0
        /// </summary>
        public static double TakeSignFrom(this double to, double from)
        {
            // A source within the tolerance of zero counts as zero and yields a positive result,
            // so values such as -1e-7 do not flip the sign.
            if (from.IsEquals(0))
                return Math.Abs(to);
            return from > 0 ? Math.Abs(to) : -Math.Abs(to);
        }

        public static bool IsZero(this double a, double precision = 0.000001) => Numeric.IsZero(a, precision);

        public static bool IsLess(this double a, double b, double precision = 0.000001) => Numeric.IsLess(a, b, precision);

        public static bool IsLessOrEqual(this double a, double b, double precision = 0.000001) => Numeric.IsLessOrEqual(a, b, precision);
    }
}

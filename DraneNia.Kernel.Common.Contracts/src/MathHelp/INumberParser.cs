/*
 * Parses text into a double or an int.
 */
namespace DraneNia.Kernel.Common.Contracts.MathHelp
{
    public interface INumberParser
    {
        double ParseDouble(string value);

        int ParseInt(string value);
    }
}

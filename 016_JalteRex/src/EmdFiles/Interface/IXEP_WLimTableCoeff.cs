/*
 * One table coefficient: a value at an X, Y coordinate pair.
 */
namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_WLimTableCoeff
    {
        double X { get; }
        double Y { get; }
        double value { get; }
    }
}

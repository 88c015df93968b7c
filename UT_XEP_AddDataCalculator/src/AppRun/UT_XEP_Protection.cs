using XEP_AddDataCalculator.Concrete.Protection;

namespace UT_XEP_AddDataCalculator.AppRun
{
    /// <summary>
    /// The protection of the tests: the calculator's own check, unchanged.
    /// </summary>
    public class UT_XEP_Protection : XEP_Protection
    {
    }
}

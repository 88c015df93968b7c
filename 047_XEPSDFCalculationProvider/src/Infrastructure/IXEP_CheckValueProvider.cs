/*
 * Contract for resolving a check ID to its check-value variable name.
 */
namespace XEP_SDFCalculationProvider.Infrastructure
{
    public interface IXEP_CheckValueProvider
    {
        string GetCheckValueVariableName(int checkId);
    }
}

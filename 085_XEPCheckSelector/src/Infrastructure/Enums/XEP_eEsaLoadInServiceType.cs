/*
 * Load-in-service options taken as the first argument of SelectChecks.
 */
namespace XEP_CheckSelector.Infrastructure.Enums
{
    public enum XEP_eEsaLoadInServiceType
    {
        eLoadCase,
        eCombiClassUls,
        eCombiClassSls,
        eClassUlsSls
    }
}

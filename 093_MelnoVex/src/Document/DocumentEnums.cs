/*
 * Enumerations of tendon anchorage length kinds, the applied Eurocode part and lateral stability
 * stages.
 */
namespace MelnoVex.Document
{
    public enum ETendonAnchorageType
    {
        eTransLength,
        eCrackLength,
        eAnchorageLength,
        eBondedAnchorageLength
    }

    public enum EEurocode
    {
        NEN_EN_1992_2_EUROCODE_2
    }

    public enum LateralStabilityStageType
    {
        SEATED
    }
}

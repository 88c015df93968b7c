/*
 * Integer codes for the EMD member data: the member shape, the phi type, the exposure classes
 * (carbonation, chlorides, sea water, freeze-thaw and chemical attack) and the switches of the
 * checks.
 */
namespace MellaRia
{
    // Codes of the EMD member data and check settings that the mappings compare with; the first member of each is 0.

    public enum XEP_EConcreteType
    {
        /// <summary>
        /// RectBeam is 0, T is 1 and MemberShape is 2, so the ints read from the data must use the
        /// same numbering.
        /// </summary>
        RectBeam,
        T,
        MemberShape,
    }

    public enum XEP_ETypePhi
    {
        TypePhiSimplifiedProcedure,
        TypePhiLongtermValue,
        TypePhiNotRelevant,
    }

    public enum XEP_ECarbonationAttack
    {
        /// <summary>
        /// The NONE member of each exposure enum means no attack of that kind, and the classes
        /// follow it as 1 to 4 (XC, XA) or 1 to 3.
        /// </summary>
        CarbonationNONE,
        CarbonationXC1,
        CarbonationXC2,
        CarbonationXC3,
        CarbonationXC4,
    }

    public enum XEP_EChloridesAttack
    {
        ChloridesNONE,
        ChloridesXD1,
        ChloridesXD2,
        ChloridesXD3,
    }

    public enum XEP_EChloridesSea
    {
        ChloridesSeaNONE,
        ChloridesSeaXS1,
        ChloridesSeaXS2,
        ChloridesSeaXS3,
    }

    public enum XEP_EFreezeThawAttack
    {
        FreezeThawNONE,
        FreezeThawXF1,
        FreezeThawXF2,
        FreezeThawXF3,
    }

    public enum XEP_EChemicalAttack
    {
        ChemicalNONE,
        ChemicalXA1,
        ChemicalXA2,
        ChemicalXA3,
        ChemicalXA4,
    }

    public enum XEP_ECheckSettingCapacityNM
    {
        /// <summary>
        /// Each check setting enum holds only its off value 0; RequestedChecks asks for a check
        /// whenever its setting is any other number.
        /// </summary>
        CapacityNMNOTHING,
    }

    public enum XEP_ECheckSettingShearTorsionVT
    {
        ShearTorsionNONE,
    }

    public enum XEP_ECheckSettingInteractionNMVT
    {
        InteractionNMVTNOTHING,
    }

    public enum XEP_ECheckSettingCrackWidth
    {
        CrackWidthNOTHING,
    }

    public enum XEP_ECheckSettingStressLimitationConReinf
    {
        StressLimitationConReinfNOTHING,
    }

    public enum XEP_ECheckSettingStressLimitationPrestress
    {
        StressLimitationPrestressNOTHING,
    }

    public enum XEP_ECheckSettingDetailingProvision
    {
        DetailingProvisionNOTHING,
    }
}

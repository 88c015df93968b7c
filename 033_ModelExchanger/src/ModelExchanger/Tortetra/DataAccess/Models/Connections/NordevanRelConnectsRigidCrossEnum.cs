/*
 * Three enums for cross-links: the link type, the hinge library type and the stiffness type of
 * each axis. Alias members share a value with an earlier member; for example, Stiff and Locked
 * both equal eCrossLinkRigid (1), so a comparison cannot tell aliases apart.
 */
namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    public enum CrossLinkType
    {
        eCrossLinkFixed,
        eCrossLinkHinged,
        eCrossLinkNonLinear_Coupler,
        Hinged_v21,
        Hinged_v22,
        Both_no_size_change_v22,
        StiffCross = eCrossLinkFixed,
        HingedCross = eCrossLinkHinged
    }

    public enum CrossLinkLibType
    {
        eCrossLinkFiStandard,
        eCrossLinkFiLibrary,
        Hinge = eCrossLinkFiLibrary
    }

    public enum CrossLinkStiffType
    {
        eCrossLinkFree,
        eCrossLinkRigid,
        eCrossLinkFlexible,
        eCrossLinkNonLinear,
        Free = eCrossLinkFree,
        Stiff = eCrossLinkRigid,
        Locked = eCrossLinkRigid,
        Flexible = eCrossLinkFlexible
    }
}

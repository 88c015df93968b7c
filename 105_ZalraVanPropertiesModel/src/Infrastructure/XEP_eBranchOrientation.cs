/*
 * Branch orientations. eNone is -1, so the others take 0, 1 and 2.
 */
namespace ZalraVanProperties.Model.Infrastructure
{
    public enum XEP_eBranchOrientation
    {
        eNone = -1,
        eHorizontal,
        eVertical,
        eTilted
    }
}

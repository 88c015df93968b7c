/*
 * Layout kinds. eFreeLayout is -1, so eLongitudinal is 0 and eShear is 1.
 */
namespace ZalraVanProperties.Model.Infrastructure
{
    public enum XEP_eLayoutType
    {
        eFreeLayout = -1,
        eLongitudinal,
        eShear
    }
}

/*
 * Two cut-count choices: eTwo has the value 0 and eFour has the value 1.
 */
namespace ZalraVanProperties.Model.Infrastructure
{
    public enum XEP_eNumberOfCutsType
    {
        eTwo,
        eFour
    }
}

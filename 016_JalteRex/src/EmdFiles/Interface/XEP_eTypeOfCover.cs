/*
 * Two kinds of cover, eAuto and eUser, with the enum values 0 and 1.
 */
namespace JalteRex.EmdFiles.Interface
{
    public enum XEP_eTypeOfCover
    {
        eAuto,
        eUser
    }
}

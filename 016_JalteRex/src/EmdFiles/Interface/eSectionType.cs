/*
 * Four section kinds, eBegin through eEnd, numbered 0 to 3 in that order.
 */
namespace JalteRex.EmdFiles.Interface
{
    public enum eSectionType
    {
        eBegin,
        eLeft,
        eRight,
        eEnd
    }
}

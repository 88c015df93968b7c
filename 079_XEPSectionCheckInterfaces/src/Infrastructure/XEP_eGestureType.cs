/*
 * Kinds of input gesture; eCalculateAllGesture is zero, eGetCheckValueGesture one.
 */
namespace XEP_SectionCheckInterfaces.Infrastructure
{
    public enum XEP_eGestureType
    {
        eCalculateAllGesture = 0,

        eGetCheckValueGesture
    }
}

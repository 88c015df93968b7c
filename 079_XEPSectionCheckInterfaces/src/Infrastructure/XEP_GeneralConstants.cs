/*
 * Holds c_combinationStartIndex, the zero index from which combinations start.
 */
namespace XEP_SectionCheckInterfaces.Infrastructure
{
    public static class XEP_GeneralConstants
    {
        public const int c_combinationStartIndex = 0;
    }
}

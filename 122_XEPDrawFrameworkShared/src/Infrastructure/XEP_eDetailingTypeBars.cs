/*
 * A yes/no choice, and eNo is the zero value, so it is the default.
 */
namespace XEP_DrawFramework.Shared.Infrastructure
{
    public enum XEP_eDetailingTypeBars
    {
        eNo,
        eYes,
    }
}

/*
 * eNotUsed is the zero value and so the default, and the others name the four extreme sides.
 */
namespace XEP_DrawFramework.Shared.Infrastructure
{
    public enum XEP_eVisualElementSpecialPosition
    {
        eNotUsed,
        eMaxTop,
        eMaxBottom,
        eMaxLeft,
        eMaxRight,
    }
}

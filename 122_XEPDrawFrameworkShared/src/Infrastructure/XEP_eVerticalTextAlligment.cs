/*
 * Vertical text alignment, where eCenter is the zero value and so the default.
 */
namespace XEP_DrawFramework.Shared.Infrastructure
{
    public enum XEP_eVerticalTextAlligment
    {
        eCenter,
        eTop,
        eBottom,
    }
}

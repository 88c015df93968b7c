/*
 * Three modes: nothing recognized, a rectangle recognized, or a circle recognized.
 */
namespace XEP_DrawFramework.Shared.Infrastructure
{
    public enum XEP_eControllerMode
    {
        eUnrecognized,
        eRectangleRecognized,
        eCircularRecognized,
    }
}

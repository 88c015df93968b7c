/*
 * Two levels of detail for exception reports: brief or full.
 */
namespace PrideLor.Exceptions
{
    public enum OBVOLOR_eExceptionDegree
    {
        eBrief,
        eFull
    }
}

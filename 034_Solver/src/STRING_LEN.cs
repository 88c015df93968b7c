/*
 * Maximum length used when converting event message buffers to and from strings.
 */
namespace Solver
{
    public enum STRING_LEN : int
    {
        MAX = 1024
    }
}

/*
 * Positions of four arguments; max follows them and equals 4.
 */
namespace Solver
{
    public enum eArgsBOTH
    {
        ee = 0,
        lang = 1,
        hwnd = 2,
        spec = 3,
        max,
    }
}

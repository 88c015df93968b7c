/*
 * Index 0 selects the background colour, 1 the foreground.
 */
namespace Solver
{
    public enum eColorBackFore
    {
        back = 0,
        fore = 1
    }
}

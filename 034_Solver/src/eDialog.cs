/*
 * Eight dialog identifiers with explicit values 0 to 7.
 */
namespace Solver
{
    public enum eDialog
    {
        DLG_SOLVER = 0,
        DLG_SOLVER_L = 1,
        DLG_SOLVER_N = 2,
        DLG_SOLVER_D = 3,
        DLG_SPRUT = 4,
        DLG_SPRUT_D = 5,
        DLG_SOILIN = 6,
        DLG_SOLVER_ND = 7,
    }
}

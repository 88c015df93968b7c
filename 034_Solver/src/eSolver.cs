/*
 * Solver kind: SOLVER is 0, SOILIN is 1.
 */
namespace Solver
{
    public enum eSolver
    {
        SOLVER = 0,
        SOILIN = 1
    }
}

namespace Solver
{
    /// <summary>
    /// Window of a run started by ESA; it works as the RFEM one.
    /// </summary>
    public class LibFormSolverESA : LibFormSolverRFEM
    {
    }
}

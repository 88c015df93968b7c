namespace Solver
{
    /// <summary>
    /// Window of a running calculation of the SPRUT kind (eSolverWnd.WIN_SPRUT: dynamics, soil,
    /// design modules); it works as the nonlinear calculation window.
    /// </summary>
    public class LibFormDlgSprut : LibFormPageCalcNonlinearX
    {
        public LibFormDlgSprut(ILibFormMain p_form_main) : base(p_form_main)
        {
        }
    }
}

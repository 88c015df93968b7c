namespace Solver
{
    /// <summary>
    /// Window of a run started by RFEM or by the calculation manager: the calculation window for the
    /// calculation that the command line names; it closes when the calculation ends.
    /// </summary>
    public class LibFormSolverRFEM : LibFormPageCalcNonlinearX
    {
        public LibFormSolverRFEM() : base(null)
        {
            LibGlob.calculation_data = new LibCalculactionData(
                new LibCommandLineArguments(LibGlob.Arguments.file_ee, LibGlob.Arguments.GetLanguage(), LibGlob.Arguments.parent_hwnd, LibGlob.Arguments.spec.ToString()),
                LibGlob.Arguments.caller);
            // The graph takes its units from the project's PRO file, read with the calculation data.
            LibGlob.graf_new = new LibGraf();
            if (LibGlob.data_ee.no_dlg == 1)
                WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }
    }
}

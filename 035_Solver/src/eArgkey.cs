namespace Solver
{
    /// <summary>
    /// Keys of the named command line: each is given as "-" plus its name followed by its value,
    /// e.g. "-caller MANAGER -port 5000".
    /// </summary>
    public enum eArgkey
    {
        caller,
        file_ee,
        lang,
        spec,
        system,
        name,
        work_dir,
        prg_dir,
        no_dlg,
        solved,
        parent_hwnd,
        actual_state,
        guid,
        ip_adress,
        port,
        scale_progress,
        xml_dir,
        src_dir,
        // Given to SolverM's worker (115) only.
        expect_calculation_state,
        coding
    }
}

namespace SolverM.Worker
{
    /// <summary>
    /// The .EE$ file of a run, six lines: the system (ESA or RFEM), the project name, the working folder, the program
    /// folder, the no-dialog flag and the solved state.
    /// </summary>
    public class LibFileDataEE
    {
        public string system { get; set; } = "";
        public string name { get; set; } = "";
        public string work_dir { get; set; } = "";
        public string prg_dir { get; set; } = "";
        public int no_dlg { get; set; }
        public float Solved { get; set; }
    }
}

using SolverM;

namespace SolverMc
{
    /// <summary>
    /// The minimum-curvature surface calculation for a native caller: the model with its min-curvature task, given as
    /// XML text, is written to rootFolder as name.xml and calculated there by the manager; the folder of the result
    /// (the geotechnical-surfaces folder of the task's surface group) is written back into calcDir, empty when none.
    /// </summary>
    public static class MinCurvature
    {
        public static unsafe void RunMinCurvature(string rootFolder, string name, string xmlString, IntPtr calcDir)
        {
            string input = Path.Combine(rootFolder, name + ".xml");
            File.WriteAllText(input, xmlString);
            var args = new List<string> { "-input_file", input, "-working_folder", rootFolder, "-caller", "FEM" };
            var quit = new SolverM.Manager(null, SolverM.Manager.ManagerInput.CreateManagerInput(args), args).Run().GetAwaiter().GetResult();
            string dir = quit.result == NewCommunication.Quit.e_result.OK
                ? Directory.GetDirectories(rootFolder, Manager.WorkingFolders.GeotechnicalSurfaces + "*", SearchOption.AllDirectories).FirstOrDefault() ?? ""
                : "";
            char* p = (char*)calcDir;
            // The caller's buffer holds a path of at most 259 characters and its terminating zero.
            int length = Math.Min(dir.Length, 259);
            for (int i = 0; i < length; i++)
                p[i] = dir[i];
            p[length] = '\0';
        }
    }
}

using System;
using System.Globalization;
using System.IO;

namespace Solver
{
    /// <summary>
    /// The .EE$ file of a run, six lines: the system (ESA or RFEM), the project name, the working
    /// folder, the program folder, the no-dialog flag (1 hides the solver's windows) and the solved
    /// state.
    /// </summary>
    public class LibFileDataEE
    {
        public string system { get; set; } = "";
        public string name { get; set; } = "";
        public string work_dir { get; set; } = "";
        public string prg_dir { get; set; } = "";
        public int no_dlg { get; set; }
        public float Solved { get; set; }

        public LibFileDataEE()
        {
        }

        public LibFileDataEE(string p_system, string p_name, string p_work_dir, string p_prg_dir, int p_no_dlg, float p_solved)
        {
            system = p_system;
            name = p_name;
            work_dir = p_work_dir;
            prg_dir = p_prg_dir;
            no_dlg = p_no_dlg;
            Solved = p_solved;
        }

        public LibFileDataEE(string file_ee, eLang lang)
        {
            Read(file_ee, lang);
        }

        public LibFileDataEE(LibCommandLineArguments command_line_arguments) : this(command_line_arguments.GetEE_FileName(), command_line_arguments.GetELang())
        {
        }

        /// <summary>
        /// False when the file does not exist.
        /// </summary>
        public bool Read(string file_ee, eLang lang)
        {
            if (!File.Exists(file_ee))
                return false;
            string[] lines = File.ReadAllLines(file_ee, LibMyConvert.GetEncoding(lang));
            system = lines[0].Trim();
            name = lines[1].Trim();
            work_dir = lines[2].Trim();
            prg_dir = lines[3].Trim();
            no_dlg = int.Parse(lines[4].Trim());
            Solved = float.Parse(lines[5].Trim(), CultureInfo.InvariantCulture);
            return true;
        }

        public void Write(string file_ee, eLang lang)
        {
            File.WriteAllLines(file_ee, new[] { system, name, work_dir, prg_dir, no_dlg.ToString(), Solved.ToString(CultureInfo.InvariantCulture) }, LibMyConvert.GetEncoding(lang));
        }

        /// <summary>
        /// Ends both folders with a separator, because the names of the run's files are appended to
        /// them directly.
        /// </summary>
        public void TestDir()
        {
            work_dir = WithSeparator(work_dir);
            prg_dir = WithSeparator(prg_dir);
        }

        private static string WithSeparator(string dir)
        {
            return dir.EndsWith("\\") || dir.EndsWith("/") ? dir : dir + Path.DirectorySeparatorChar;
        }

        public string GetWorkDir()
        {
            return work_dir;
        }

        public string GetWorPathNameNoEx()
        {
            return Path.Combine(work_dir, name);
        }

        public string GetFullNamePRO()
        {
            return GetWorPathNameNoEx() + ".PRO";
        }
    }
}

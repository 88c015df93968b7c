using System.Collections.Generic;
using System.IO;

namespace Solver
{
    /// <summary>
    /// The diagnostic log "for_diagnostic_file.log" that the native module writes into the working
    /// folder; its lines go into the crash report.
    /// </summary>
    public class ForDiagnosticLogFile
    {
        public string FilePathName { get; private set; }
        private eLang Lang { get; set; }

        public ForDiagnosticLogFile(string p_WorkPath, eLang p_Lang)
        {
            FilePathName = Path.Combine(p_WorkPath, "for_diagnostic_file.log");
            Lang = p_Lang;
        }

        /// <summary>
        /// True only when the file existed and was deleted.
        /// </summary>
        public bool Delete()
        {
            try
            {
                if (!File.Exists(FilePathName))
                    return false;
                File.Delete(FilePathName);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The trimmed lines without those that mention "Unknown"; none when there is no file.
        /// </summary>
        public List<string> GetListBody()
        {
            List<string> body = new List<string>();
            if (File.Exists(FilePathName))
                foreach (string line in File.ReadAllLines(FilePathName, LibMyConvert.GetEncoding(Lang)))
                    if (!line.Contains("Unknown"))
                        body.Add(line.Trim());
            return body;
        }

        /// <summary>
        /// The lines each quoted and preceded by a space: " 'a' 'b'".
        /// </summary>
        public string GetStringBody()
        {
            string s = "";
            foreach (string line in GetListBody())
                s += " '" + line + "'";
            return s;
        }
    }
}

using System;
using System.IO;

namespace Solver
{
    /// <summary>
    /// The calculation log &lt;name&gt;.LOG in the working folder; each run starts it with the
    /// solver version and the folders it runs from.
    /// </summary>
    public class LibFileLOG
    {
        private string WorkPath { get; set; }
        private string Name { get; set; }
        private string ProgPath { get; set; }
        private eLang Lang { get; set; }

        public LibFileLOG(string p_WorkPath, string p_Name, string p_ProgPath, eLang p_Lang)
        {
            WorkPath = p_WorkPath;
            Name = p_Name;
            ProgPath = p_ProgPath;
            Lang = p_Lang;
        }

        public void WriteSolverVersion(string spec)
        {
            using (StreamWriter writer = new StreamWriter(Path.Combine(WorkPath, Name + ".LOG"), true, LibMyConvert.GetEncoding(Lang)))
            {
                writer.WriteLine("SOLVER_VERSION = {0} - {1} {2}", typeof(LibFileLOG).Assembly.GetName().Version, LibGlob.GetPlatform(), spec);
                writer.WriteLine("Solver directory = {0}", ProgPath);
                writer.WriteLine("Work directory = {0}", WorkPath);
                writer.WriteLine("Start = {0}", DateTime.Now);
            }
        }
    }

    /// <summary>
    /// The error log &lt;name&gt;.LOG_ERR in the working folder.
    /// </summary>
    public class LibFileLOG_ERR
    {
        private string WorkPath { get; set; }
        private string Name { get; set; }
        private eLang Lang { get; set; }

        public LibFileLOG_ERR(string p_WorkPath, string p_Name, eLang p_Lang)
        {
            WorkPath = p_WorkPath;
            Name = p_Name;
            Lang = p_Lang;
        }

        public void WriteTextToLOG(string txt)
        {
            using (StreamWriter writer = new StreamWriter(Path.Combine(WorkPath, Name + ".LOG_ERR"), true, LibMyConvert.GetEncoding(Lang)))
            {
                writer.WriteLine(DateTime.Now + " ... " + txt);
            }
        }

        /// <summary>
        /// The text of message MessageId (key MessageId + 10000) with its '#' marks filled by the
        /// space-separated words of Message1, e.g. "Node # in element #" with "12 5" gives "Node 12
        /// in element 5". Extra words are dropped; an empty template or Message1 gives "".
        /// </summary>
        public string GetTextToLog(int MessageId, string Message1)
        {
            string text = LibGlob.LoadString(MessageId + 10000);
            if (text.Length == 0 || Message1.Length == 0)
                return "";
            string[] pieces = text.Split('#');
            string[] words = Message1.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string result = pieces[0];
            for (int i = 1; i < pieces.Length; i++)
                result += (i - 1 < words.Length ? words[i - 1] : "") + pieces[i];
            return result;
        }
    }
}

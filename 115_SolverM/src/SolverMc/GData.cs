/*
 * Keeps process-wide debug switches and an optional debug log path as static state, and appends
 * timestamped lines to that file. WriteToDebugFile writes nothing until SetDebugFile has been
 * given a non-empty path, and passing an empty string turns writing off again.
 */
using System;
using System.Linq;

namespace SolverMc
{
    public static class GData
    {
        private static object debugFile_lock = new object();
        public static string debugFile = string.Empty;
        public static bool isDebugFile = false;

        public static bool debug = false;

        public static bool IsDebug()
        {
            return debug;
        }
        public static void SetDebug(bool debug)
        {
            GData.debug = debug;
        }

        public static void SetDebugFile(string debugFile)
        {
            GData.debugFile = debugFile;
            isDebugFile = debugFile != string.Empty;
        }
        /// <summary>
        /// Opens the file in Append mode on every call, creating it if it is missing. The lock
        /// stops concurrent callers in this process from interleaving their lines.
        /// </summary>
        public static void WriteToDebugFile(string str)
        {
            if (isDebugFile && debugFile != string.Empty)
                lock (debugFile_lock)
                {
                    using (var writer = new System.IO.StreamWriter(new System.IO.FileStream(debugFile, System.IO.FileMode.Append)))
                    {
                        // Trailing CR and LF characters are trimmed so WriteLine adds exactly one
                        // line break; "done\r\n" becomes "12:03:04.56\tdone".
                        var str_ = DateTime.Now.ToString("HH:mm:ss.ff") + "\t" + str.TrimEnd(Environment.NewLine.ToCharArray());
                        writer.WriteLine(str_);
                    }
                }
        }
        public static bool debugFiles = false;
        public static bool IsDebugFiles()
        {
            return debugFiles;
        }
        public static void SetDebugFiles(bool debugFiles)
        {
            GData.debugFiles = debugFiles;
        }
    }
}

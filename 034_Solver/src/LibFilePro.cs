using System;
using System.Collections.Generic;
using System.IO;

namespace Solver
{
    /// <summary>
    /// The .PRO file of a project: "KEY = VALUE" lines, '!' starts a comment line and a line ending
    /// in ',' goes on in the next one. Keys and values are read in upper case, except the graph
    /// unit names.
    /// </summary>
    public class LibFilePro
    {
        private readonly Dictionary<string, string> dictionary = new Dictionary<string, string>();
        private string PathFileName { get; set; }

        public void Read(string p_PathFileName, eLang lang)
        {
            PathFileName = p_PathFileName;
            dictionary.Clear();
            string line = "";
            foreach (string text in File.ReadAllLines(PathFileName, LibMyConvert.GetEncoding(lang)))
            {
                if (text.Trim().StartsWith("!"))
                    continue;
                line += text.Trim();
                if (line.EndsWith(","))
                    continue;
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    string key = line.Substring(0, i).Trim().ToUpper();
                    string value = line.Substring(i + 1).Trim();
                    dictionary[key] = key.StartsWith("GRAPH_UNIT_") ? value : value.ToUpper();
                }
                line = "";
            }
        }

        public bool ReadPRO(string key, out string value, bool display_message)
        {
            if (dictionary.TryGetValue(key, out value))
                return true;
            if (display_message)
                LibGlob.MessageBoxShowError("Bad format in PRO file '" + PathFileName + "' !\nKeyWord '" + key + "' does not exist !");
            return false;
        }

        public string ReadPRO(string key, string default_value)
        {
            string value;
            return ReadPRO(key, out value, false) ? value : default_value;
        }
    }
}

/*
 * Parses a PRO settings file of KEY=VALUE entries into an in-memory dictionary and answers lookups
 * on it. Read clears the dictionary and calls ReadLineFromPRO until the end of the file. Each call
 * collects one record through IsContinuingLine, where a line ending in a comma continues onto the
 * next line, then splits the record into entries for DictionaryAdd. Keys are stored upper-cased,
 * and the dictionary uses the default case-sensitive comparer, so callers of GetValue and the
 * ReadPRO overloads must pass upper-case keys. Malformed or duplicate entries are reported in
 * message boxes and skipped rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solver;

namespace SolverM.Worker
{
    public class LibFilePro
    {
        private Dictionary<string, string> dictionary { get; set; }
        /// <summary>
        /// Collects every non-empty cleaned line read, so that GetLines can quote them in the
        /// warning for an entry without '='.
        /// </summary>
        private List<string> list { get; set; }
        private string PathFileName { get; set; }
        public LibFilePro()
        {
            dictionary = new Dictionary<string, string>();
            list = new List<string>();
        }
        public void Clear()
        {
            dictionary.Clear();
        }

        /// <summary>
        /// Returns the next trimmed line, skipping lines whose first character is '!'. A blank line
        /// comes back as an empty string, which ends the current record, and null signals the end
        /// of the stream.
        /// </summary>
        private string GetLine(StreamReader stream_reader)
        {
            string line;
            do
            {
                line = stream_reader.ReadLine();
                if (line == null)
                    return line;
                line = line.Trim();
                if (line.Length == 0)
                    return line;
            }
            while (line[0] == '!');
            return line;
        }

        private bool IsContinuingLine(StreamReader stream_reader, out string line, out bool is_end)
        {
            is_end = false;
            line = GetLine(stream_reader);
            if (line == null)
            {
                is_end = true;
                return false;
            }
            // All spaces, tabs and '!' are removed, so values cannot keep spaces. Doubled commas
            // become ",0,": for example "A=1,,3" turns into "A=1,0,3".
            line = line.Replace(" ", "");
            line = line.Replace("\t", "");
            line = line.Replace("\n", "");
            line = line.Replace("!", "");
            line = line.Replace(",,", ",0,");
            if (line.Length == 0)
            {
                line = null;
                return false;
            }
            list.Add(line);
            if (line[line.Length - 1] == ',')
                return true;
            return false;
        }
        private string GetLines()
        {
            string text = "";
            foreach (string item in list)
            {
                text = text + item + "\n";
            }
            text = text ?? "";
            return text;
        }
        private void DictionaryAdd(string line)
        {
            if (line.Trim() == "")
                return;
            if (line[line.Length - 1] == ',')
                line = line.Substring(0, line.Length - 1);
            string key = "";
            string value = "";
            // Only the text between the first and second '=' becomes the value.
            string[] array = line.Split('=');
            if (array.Length < 2)
            {

                LibGlob.MessageBoxShowWarning("Chybné označení pokračovacího řádku\nnebo zápis hodnoty bez klíče:\n\n" + GetLines() + "\n\nZápis je ignorován.", "Chyba parsování souboru PRO");
                return;
            }
            key = array[0].ToUpper();
            // These two keys keep the case of their value; every other value is upper-cased.
            if (key == "GRAPH_UNIT_U_NAME" || key == "GRAPH_UNIT_FI_NAME")
            {
                value = array[1];
            }
            else
            {
                value = array[1].ToUpper();
            }


            string value_old = "";
            // Renames the key based on its value: a value containing BEA is stored under
            // LIMIT_VAL_1D, SHE under _2D and SOL under _3D, so such entries get separate keys.
            if (key.Contains("LIMIT_VAL")) 
            {
                if (value.Contains("BEA"))
                {
                    key = key.Replace("LIMIT_VAL", "LIMIT_VAL_1D");
                }
                if (value.Contains("SHE"))
                {
                    key = key.Replace("LIMIT_VAL", "LIMIT_VAL_2D");
                }
                if (value.Contains("SOL"))
                {
                    key = key.Replace("LIMIT_VAL", "LIMIT_VAL_3D");
                }                
            }

            // The first definition of a key wins; a repeat is reported and ignored.
            if (GetValue(key, out value_old))
            {
                LibGlob.MessageBoxShowError("Key = '" + key + "' byl již definován.\nValue = '" + value_old + "'.\n\nDuplicitní zápis '" + line + "' je ignorován.", "Chyba parsování souboru PRO");
                return;
            }
            dictionary.Add(key, value);
        }
        /// <summary>
        /// Returns false once the stream is exhausted, which ends the loop in Read. Continuation
        /// lines are joined, and any line containing '=' starts a new entry. So "A=1,2," then "3"
        /// gives A = "1,2,3", while "A=1," then "B=2" gives two entries.
        /// </summary>
        private bool ReadLineFromPRO(StreamReader stream_reader)
        {
            bool is_end;
            List<string> list = new List<string>();
            int i;
            string arg = "";
            string item2;
            string item3;
            while (IsContinuingLine(stream_reader, out item2, out is_end))
            {
                list.Add(item2);
            }
            if (item2 != null)
                list.Add(item2);
            if (list.Count > 0)
            {
                arg = list[0];
                for (i = 1; i < list.Count; i++)
                {
                    item3 = list[i];
                    if (item3.IndexOf('=') != -1)
                    {
                        DictionaryAdd(arg);
                        arg = item3;
                        item3 = "";
                    }
                    else
                    {
                        arg += item3;
                    }
                }
                DictionaryAdd(arg);
            }
            if (is_end)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Always reads as UTF-8. An exception while parsing is shown to the user and leaves the
        /// entries read so far in the dictionary; failing to open the file throws to the caller.
        /// </summary>
        public void Read(string p_PathFileName, eLang lang)
        {
            PathFileName = p_PathFileName;
            using (StreamReader stream_reader = new StreamReader(PathFileName, System.Text.Encoding.UTF8))
            {
                Clear();
                try
                {
                    while (ReadLineFromPRO(stream_reader)) ;
                    return;
                }
                catch (Exception e)
                {
                    LibGlob.MessageBoxShowException("Chyba parsování souboru PRO", e);
                    return;
                }
            }
        }
        public bool GetValue(string key, out string value)
        {
            return dictionary.TryGetValue(key, out value);
        }
        /// <summary>
        /// When the key is absent, returns false with value null, and shows an error naming the
        /// file if display_message is set.
        /// </summary>
        public bool ReadPRO(string key, out string value, bool display_message)
        {
            if (!GetValue(key, out value))
            {
                if (display_message)
                {
                    LibGlob.MessageBoxShowError("Bad format in PRO file '" + PathFileName + "' !\nKeyWord '" + key + "' does not exist !");
                }
                return false;
            }
            return true;
        }

        public string ReadPRO(string key, string default_value)
        {
            string value;
            if (ReadPRO(key, out value, false))
            {
                return value;
            }
            return default_value;
        }

        public bool IsReadPRO(string key)
        {
            string value;
            return ReadPRO(key, out value, false);
        }
    }

}

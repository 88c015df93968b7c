/*
 * Collects node ids in a set and emits them as sorted text lines into a file set. The set prevents
 * duplicate ids. TryRead only checks that the file exists, and throws when it does not.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SolverM
{
    public class FileSSTIF
    {
        public HashSet<int> support_node_add_suboil { get; private set; } = new HashSet<int>();
        /// <summary>
        /// Returns false only when the id set is null.
        /// </summary>
        public static bool TryWrite(FileSSTIF fileSStif, string file, SolverMc.FilesMy input, int set)
        {
            bool result = false;
            //Prepers data
            if (fileSStif.support_node_add_suboil != null)
            {
                List<string> lines = new List<string>();
                List<int> support_ids_list = fileSStif.support_node_add_suboil.OrderBy(x => x).ToList();

                foreach (int id in support_ids_list)
                {
                    // PadLeft(12) counts the newline toward the width, so with "\r\n" each id is
                    // right-aligned in 10 characters.
                    lines.Add($"{id}{Environment.NewLine}".PadLeft(12));
                }

                // Write data
                input.AddFile(new SolverMc.FilesMy.File(file, lines));

                result = true;
            }
            return result;
        }

        public static bool TryRead(string folder_file, FileSSTIF fileSStif)
        {
            bool ok = true;

            if (File.Exists(folder_file))
            {
                byte[] all_data = SolverMc.Functions.ReadBinaryFile(folder_file);
            }
            else { ok = false; throw new Exception("Do not exist file SMA!"); }

            return ok;
        }
    }
}

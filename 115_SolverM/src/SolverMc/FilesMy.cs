/*
 * Collects output files holding text, line lists, nested line lists or bytes, and writes them
 * under one output folder. AddFile puts the current subdirectory in front of each file's name,
 * then writes the file at once or, when write_immediately is false, queues it in Files for
 * WriteAllFiles. Nothing in this class sets write_immediately to false, so AddFile writes each
 * file at once. SetSubDir only affects files added after it is called.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolverMc;
using System.IO.Compression;
using System.Numerics;

namespace SolverMc
{
    [Serializable]
    public class FilesMy
    {
        private string OutputFolder;
        public List<File> Files { get; private set; } = new List<File>();

        /// <summary>
        /// Chooses between writing in AddFile and queueing in Files for a later WriteAllFiles.
        /// </summary>
        private bool write_immediately = true;
        /// <summary>
        /// Blank or whitespace means files go straight into OutputFolder.
        /// </summary>
        private string subdir = string.Empty;

        public FilesMy(string OutputFolder) { this.OutputFolder = OutputFolder; }


        public void SetSubDir(string subdir)
        {
            this.subdir = subdir;
        }


        /// <summary>
        /// Changes the caller's File object. If the same instance is added twice with subdir "out",
        /// its name becomes "out/out/a.txt".
        /// </summary>
        public void AddFile(File f) {
            if (!string.IsNullOrWhiteSpace(subdir))
            {
                f.FileName = System.IO.Path.Combine(subdir, f.FileName);
            }
            if (!write_immediately)
            {
                Files.Add(f);
            }
            else
            {
                f.Write(OutputFolder);
            }
        }

        /// <summary>
        /// A null list is ignored. Files go through AddFile in list order, so each one gets the
        /// subdirectory prefix.
        /// </summary>
        public void AddRange(List<File> fs) {
            if (fs != null)
            {
                for (int i = 0; i < fs.Count; i++)
                {
                    AddFile(fs[i]);
                }
            }           
        }

        /// <summary>
        /// Creates OutputFolder first, including any missing parents, but not the subdirectories
        /// inside file names. With clearList false, the queue is kept, so a later call writes the
        /// same files again.
        /// </summary>
        public void WriteAllFiles(bool clearList = true)
        {
            if (!string.IsNullOrEmpty(OutputFolder))
            {
                System.IO.Directory.CreateDirectory(OutputFolder);
            }
            for (int i = 0; i < Files.Count; i++)
            {
                Files[i].Write(OutputFolder);
            }
            if (clearList)
            {
                Files.Clear();
            }
        }



        /// <summary>
        /// One output file with one kind of content. Write uses the first non-null content field.
        /// </summary>
        public class File
        {
            public string FileName;
            public string StringContent;
            public System.Text.Encoding encoding;
            public List<string> ListContent;
            public List<List<string>> ListListContent;
            public byte[] BinaryContent;
            /// <summary>
            /// 64 × 1024 = 65536 bytes, used as the buffer size for every write path.
            /// </summary>
            private int buffSize = (int)(64D * 1024);   // 64kb


            public File(string File_Name, string File_Content, System.Text.Encoding encoding = null)
            {
                FileName = File_Name;
                StringContent = File_Content;
                // A null encoding becomes UTF-8 without a byte-order mark.
                this.encoding = encoding == null ? new System.Text.UTF8Encoding(false) : encoding;

            }

            public File(string File_Name, List<string> List_Content, System.Text.Encoding encoding = null)
            {
                FileName = File_Name;
                ListContent = List_Content;
                this.encoding = encoding == null ? new System.Text.UTF8Encoding(false) : encoding;
            }


            public File(string File_Name, List<List<string>> ListList_Content, System.Text.Encoding encoding = null)
            {
                FileName = File_Name;
                ListListContent = ListList_Content;
                this.encoding = encoding == null ? new System.Text.UTF8Encoding(false) : encoding;
            }


            /// <summary>
            /// Binary content is written as raw bytes, so no encoding is set.
            /// </summary>
            public File(string File_Name, byte[] stream)
            {
                FileName = File_Name;
                BinaryContent = stream;
            }


            public void Write(string OutputFolder)
            {
                // If FileName is an absolute path, Path.Combine returns FileName and ignores
                // OutputFolder.
                string filename = System.IO.Path.Combine(OutputFolder, FileName);


                // Ensure we never write through a symlink. If the target exists and is a symbolic
                // link / reparse point, remove it first so a fresh regular file is created. Without
                // this, FileMode.Create would follow the link and overwrite its target.
                if (System.IO.File.Exists(filename) && Mlink.IsSymbolic(filename))
                {
                    System.IO.File.Delete(filename);
                }


                // The order of checks sets the priority: StringContent, then ListContent, then
                // ListListContent, then BinaryContent. If all four are null, nothing is written.
                if (StringContent != null)
                {
                    Functions.WriteAllText(filename, StringContent, encoding, buffSize, System.IO.FileMode.Create, System.IO.FileShare.None);
                }
                else if(ListContent != null)
                {
                    // The false argument overwrites any existing file. Items are written with no
                    // separators, so ["a","b"] produces "ab".
                    using (var stream = new System.IO.StreamWriter(filename, false, encoding, buffSize))
                    {
                        foreach (var item in ListContent)
                        {
                            stream.Write(item);
                        }
                    }
                }
                else if (ListListContent != null)
                {
                    using (var stream = new System.IO.StreamWriter(filename, false, encoding, buffSize))
                    {
                        foreach (var liststring in ListListContent)
                        {
                            foreach (var str in liststring)
                            {
                                stream.Write(str);
                            }
                        }
                    }
                }
                else if (BinaryContent != null)
                {
                    // FileShare.Read lets other readers open the file while it is being written.
                    // FileMode.Create truncates an existing file.
                    using (var stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write, System.IO.FileShare.Read, buffSize))
                    {
                        stream.Write(BinaryContent, 0, BinaryContent.Length);
                    }
                }

            }

        }




    }


}

/*
 * Writes calculation status for one job, named by work directory and job name. Status numbers go
 * to name.E$$, which is overwritten on every write. Timestamped text lines are appended to
 * name.LOG_ERR. A positive status is written to both files.
 */
using System;
using System.IO;

namespace Solver
{
    public class LibStatus
    {
        private string work_dir { get; set; }
        private string name { get; set; }
        private eLang lang { get; set; }

        public LibStatus(string p_work_dir, string p_name, eLang p_lang)
        {
            this.work_dir = p_work_dir;
            this.name = p_name;
            this.lang = p_lang;
        }

        /// <summary>
        /// Gives the job path without any extension; both status file names are built by adding an
        /// extension to it.
        /// </summary>
        public string GetWorPathNameNoEx()
        {
            return Path.Combine(work_dir, name);
        }
        /// <summary>
        /// Overwrites the file with the encoding from LibGlob.Arguments.coding; the lang parameter
        /// is not used here.
        /// </summary>
        public void WriteStatus(string PathFileName, eLang lang, string text_status)
        {
            using (StreamWriter writetext = new StreamWriter(PathFileName, false, LibGlob.Arguments.coding))
            {
                writetext.WriteLine(text_status);
            }
        }
        public void MakeCalculationAbortedESA()
        {
            // The abort codes -1 for ESA and -2 for RFEM are not positive, so they are written to
            // the status file but not logged.
            this.WriteStatus(-1, 0, 0);
        }
        public void MakeCalculationAbortedRFEM()
        {
            this.WriteStatus(-2, 0, 0);
        }
        /// <summary>
        /// The line format depends on which values are non-zero. m non-zero writes all three
        /// numbers, even when n is 0. m zero with n non-zero writes status and n. Both zero writes
        /// only status. For example, (3, 5, 0) writes "3 5".
        /// </summary>
        public void WriteStatus(int status, int n, int m)
        {
            int iFunction = 0;

            if (m == 0)
            {
                if (n == 0)
                {
                    iFunction = 1;
                }
                else
                {
                    iFunction = 2;
                }
            }
            else
            {
                iFunction = 3;
            }
            string text_status, PathFileName;

            switch (iFunction)
            {
                case 2:
                    text_status = status.ToString() + " " + n.ToString() + "\n";
                    break;
                case 3:
                    text_status = status.ToString() + " " + n.ToString() + " " + m.ToString() + "\n";
                    break;
                default:
                    // The text already ends in "\n" and WriteLine adds its own line break, so the
                    // status file holds an empty second line.
                    text_status = status.ToString() + "\n";
                    break;
            }

            PathFileName = Path.Combine(work_dir, name + ".E$$");

            this.WriteStatus(PathFileName, lang, text_status);

            if (status > 0)
            {
                string s = "\n     ERROR = " + text_status;
                this.WriteTextToLOG(s);
            }
        }
        /// <summary>
        /// Appends when the log exists and creates it otherwise, encoding by the stored language;
        /// any failure is reported in a message box and not rethrown.
        /// </summary>
        public void WriteTextToLOG(string txt)
        {
            string name_err = Path.Combine(work_dir, name + ".LOG_ERR");
            bool fileExists = System.IO.File.Exists(name_err);
            try
            {
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(name_err, fileExists, LibMyConvert.GetEncoding(this.lang)))
                {
                    try
                    {
                        string s = System.DateTime.Now.ToString() + " ... " + txt;
                        file.WriteLine(s);
                    }
                    catch (Exception ex)
                    {
                        LibGlob.MessageBoxShowException(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException(ex);
            }
        }
    }
}

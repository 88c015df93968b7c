using System;
using System.IO;

namespace Solver
{
    /// <summary>
    /// Trida urcena ke zjisteni stavu vypoctu (uspesne dopocitan neni vyufita jako takova)
    /// </summary>
    public class LibStatus
    {
        string work_dir { get; set; }
        string name { get; set; }
        eLangGardezo lang { get; set; }
        
        public LibStatus(string p_work_dir, string p_name, eLangGardezo p_lang)
        {
            work_dir = p_work_dir;
            name = p_name;
            lang = p_lang;
        }
        
        public string GetWorPathNameNoEx()
        {
            // No extension is added; callers append their own suffix.
            string ret = work_dir + name;
            return ret;
        }
        
        public void WriteStatus(string PathFileName, eLangGardezo lang, string text_status)
        {
            // Create an instance of StreamWriter to write text to a file.
            using (StreamWriter sw = new StreamWriter(PathFileName, false, LibMyConvert.GetEncoding(lang))) // ma tam byt overwrite, tj.false
                {
                    // Add some text to the file.
                    sw.WriteLine(text_status);
                }
        }

        /// <summary>
        /// Metoda se vola z Fortranu.
        /// Pozor, takto se musi prepisovat ESA.E$$, jinak nefunguje !!!!!!!!
        /// </summary>
        public void MakeCalculationAbortedESA()
        {
            WriteStatus(-1, 0, 0);
        }

        /// <summary>
        /// Metoda se vola z Fortranu.
        /// </summary>
        public void MakeCalculationAbortedGARDEZO()
        {
            WriteStatus(-2, 0, 0);
        }
        
        /// <summary>
        /// Metoda se vola z Fortranu.
        /// </summary>
        public void WriteStatus(int status, int n, int m)
        {
            string text_status;
            int case_m_n;

            if (m == 0)
                if (n == 0)
                    case_m_n = 1;
                else
                    case_m_n = 2;
            else
                case_m_n = 3;

            switch (case_m_n)
            {
                case 2:
                    text_status = status.ToString() + " " + n.ToString() + "\n";
                    break;
                case 3:
                    text_status = status.ToString() + " " + n.ToString() + " " + m.ToString() + "\n";
                    break;
                default:
                    text_status = status.ToString() + "\n";
                    break;
            }

            string PathFileName = work_dir + name + ".E$$";
            WriteStatus(PathFileName, lang, text_status);
            
            // Only positive statuses are logged as errors, so the aborted codes -1 and -2 are
            // written to the status file only.
            if (status > 0)
            {
                string error_message = "\n     ERROR = " + text_status;
                this.WriteTextToLOG(error_message);
            }
        }

        /// <summary>
        /// Metoda se vola z Fortranu.
        /// </summary>
        public void WriteTextToLOG(string txt)
        {
            string full_path = work_dir + name + ".LOG_ERR";
            // The first write creates the log and later writes append.
            bool append_ = File.Exists(full_path);
            try
            {
                using (StreamWriter sw = new StreamWriter(full_path, append_, LibMyConvert.GetEncoding(lang)))
                {
                    try
                    {
                        string message = System.DateTime.Now.ToString() + " ... " + txt;
                        sw.WriteLine(message);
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

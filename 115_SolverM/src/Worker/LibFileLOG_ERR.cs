/*
 * Records error text for a job and builds that text from a message template. WriteTextToLOG
 * appends a timestamped line to NAME.LOG_ERR in the work directory, creating the file on first
 * use, with the encoding chosen for the language. GetTextToLog loads the template numbered
 * MessageId + 10000 and fills its '#' gaps with the space-separated words of Message1.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solver;

namespace SolverM.Worker
{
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
            string messge;
            string p_LOG_ERR = Path.Combine(WorkPath, Name + ".LOG_ERR");

            // The StreamWriter is created before the try, so a failure to open the file reaches
            // the caller rather than the message box. Once the file is open, finally always closes
            // it.
            bool is_Append = File.Exists(p_LOG_ERR);
            StreamWriter f = new StreamWriter(p_LOG_ERR, is_Append, LibMyConvert.GetEncoding(Lang));

            try
            {
                messge = DateTime.Now.ToString() + " ... " + txt;
                f.WriteLine(messge);
            }
            catch (Exception e)
            {
                LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + p_LOG_ERR + "':\n", e);
                return;
            }
            finally
            {
                f.Close();
            }
        }

        /// <summary>
        /// Returns an empty string when either the template or Message1 is empty. Otherwise each
        /// template piece i is followed by word i of Message1, and surplus words are dropped.
        /// Example: template "Node # not found" with Message1 "12" gives the pieces "Node " and "
        /// not found", hence "Node 12 not found".
        /// </summary>
        public string GetTextToLog(int MessageId, string Message1)
        {
            string txt = LibGlob.LoadString(MessageId + 10000);
            string txt_mes1 = Message1;

            string txt_mes2 = "";

            if (txt_mes1.Length > 0 && txt.Length > 0)
            {
                string[] sl = txt.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
                string[] rl = txt_mes1.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                // For these three ids, a template with no '#' gets the whole Message1 appended,
                // spaces included; for other ids only its first word is appended.
                if (MessageId == 739 || MessageId == 740 || MessageId == 741)
                {
                    for (int i = 0; i < sl.Length; i++)
                    {
                        if (sl.Length == 1)
                        {
                            txt_mes2 += sl[i] + txt_mes1;
                        }
                        else
                        {
                            // A piece after the first that begins with '0' loses its first two
                            // characters, or its only one.
                            if (i > 0 && sl[i].IndexOf("0") == 0)
                                sl[i] = sl[i].Remove(0, Math.Min(2, sl[i].Length));

                            if (i < rl.Length)
                            {
                                txt_mes2 += sl[i] + rl[i];
                            }
                            else
                            {
                                txt_mes2 += sl[i];
                            }
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < sl.Length; i++)
                    {
                        if (i > 0 && sl[i].IndexOf("0") == 0)
                            sl[i] = sl[i].Remove(0, Math.Min(2, sl[i].Length));

                        if (i < rl.Length)
                        {
                            txt_mes2 += sl[i] + rl[i];
                        }
                        else
                        {
                            txt_mes2 += sl[i];
                        }
                    }
                }
            }
            return txt_mes2;
        }

    }
}

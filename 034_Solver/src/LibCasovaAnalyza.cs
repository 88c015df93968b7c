/*
 * Records timestamped text events and reports them as a table of elapsed milliseconds.
 * CasovaAnalyza stamps a "START" Akce in its constructor, and Add appends more Akce, each stamped
 * with the current time. GetString turns the list into text, which Show displays in a message box
 * and Write appends to a log file. Entries keep the order in which Add was called.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Solver
{
    public class Akce
    {
        public String Popis;
        public DateTime Cas;
        /// <summary>
        ///  konstruktor
        /// </summary>
        /// <param name="par_popis"></param>
        public Akce(String par_popis)
        {
            // Stamped when the Akce is created, which is the moment Add records the event.
            Cas = System.DateTime.Now;
            Popis = par_popis;
        }
    }

    public class CasovaAnalyza
    {
        public CasovaAnalyza()
        {
            list_akce = new List<Akce>();
            // START is the first entry; GetString uses it as the reference time and never prints
            // it as a row.
            Add("START");
        }

        public List<Akce> list_akce { get; set; }

        public void Add(string par_popis)
        {
            Akce ca_custom;
            ca_custom = new Akce(par_popis);
            list_akce.Add(ca_custom);

        }

        public string GetString()
        {
            string text = "";
            int index = 0;
            System.DateTime cas_od = DateTime.Now; 
            System.DateTime cas_do = DateTime.Now;
            System.TimeSpan rozdil;
            // Example: with START at t and events at t+120 ms and t+200 ms, the rows read "1 …
            // 120.0 / 120.0" and "2 … 200.0 / 80.0". The first figure is measured from START, the
            // second from the previous entry.
            foreach (var l in list_akce)
            {
                if (index == 0)
                {
                    // cas_do stays fixed at START for the whole loop; cas_od moves forward to each
                    // printed entry at the end of the else branch.
                    cas_do = l.Cas;
                    cas_od = l.Cas;
                    text += Environment.NewLine;
                    text += "Časové úseky v milliseconds";
                    text += Environment.NewLine;
                    text += "---------------------------";
                    text += Environment.NewLine;
                }
                else
                {
                    text += string.Format("{0,3}", index);
                    text += " " + string.Format("{0:d/M/yyyy HH:mm:ss.fff}", l.Cas);
                    rozdil = l.Cas - cas_do;
                    text += "  od startu: " + string.Format("{0,8:0.0}", rozdil.TotalMilliseconds);
                    rozdil = l.Cas - cas_od;
                    text += " / délka useku : " + string.Format("{0,8:0.0}", rozdil.TotalMilliseconds);
                    text += " / událost: " + l.Popis;
                    text += Environment.NewLine;
                    cas_od = l.Cas;
                }
                index++;
            }
            return text;
        }

        public void Show()
        {
            {
                LibGlob.MessageBoxShowInformation(GetString());
            }
        }

        public void Write()
        {
            string text = GetString();
            // This is a relative path, so the log lands in the process's current working
            // directory; append keeps earlier reports in the file.
            string path = "SolverExe.LOG";
            bool append = true;
            using (StreamWriter writer = new StreamWriter(path, append))
            {
                try
                {
                    writer.Write(text);
                }
                catch (Exception ex)
                {
                    LibGlob.MessageBoxShowException("Chyba při zápisu do souboru '" + path + "':\n", ex);
                }
            }
        }
    }
}

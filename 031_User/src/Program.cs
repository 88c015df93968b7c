/*
 * Starts the application. It parses "-KEY:value" arguments into Params and initialises licence
 * protection. It then takes one of three paths: regeneration when ER_REGEN is given, direct export
 * when CLC and TARGET are given, or the GUI. On the GUI path it checks the user or reduced-GUI
 * licence, runs MainForm, and releases the licence when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace User
{
    static class Program
    {
        /// <summary>
        /// Аргументы командной строки
        /// </summary>
        internal static Dictionary<string, string> Params = new Dictionary<string, string>();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Relative paths then resolve against the executable's folder, whichever folder
            // launched it.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(Application.ExecutablePath));


            ReadParams(Args);

            try
            {
                Tortetra.ALRILIX.Framework.Protection.DefenderBind.SimpleInit(Args);
            }
            catch
            {
                // Regeneration runs exit silently when protection fails to start; other runs show
                // the licence error first.
                if (!Params.ContainsKey("ER_REGEN"))
                    MessageBox.Show(Strings.Messages.LicenceError);
                return;
            }

            //Regeneration
            if (Params.ContainsKey("ER_REGEN"))
            {
                EngReport.Regen(Params["ER_REGEN"]);
                return;
            }

            // Direct export needs both keys; either one alone falls through to the GUI path.
            if (Params.ContainsKey("CLC") && Params.ContainsKey("TARGET"))
            {
                EngReport.DirectExportMFs(Params);
                return;
            }


            Tortetra.ALRILIX.Framework.Protection.eLicence Licence = Tortetra.ALRILIX.Framework.Protection.eLicence.None;
            // REDUCEDGUI sets IsSCS and takes the SCS licence instead of the user licence, before
            // any form is built.
            if (Params.ContainsKey("REDUCEDGUI"))
            {
                Tortetra.ALRILIX.Framework.Protection.DefenderBind.IsSCS = true;
                Licence = Tortetra.ALRILIX.Framework.Protection.DefenderBind.SCSLicence;
            }
            else
                Licence = Tortetra.ALRILIX.Framework.Protection.DefenderBind.UserLicence;

            //Licence is not OK
            if (Licence == Tortetra.ALRILIX.Framework.Protection.eLicence.None)
            {
                MessageBox.Show(Strings.Messages.LicenceError);
                try
                {
                    // Released even after a failed check; any error there is ignored so the
                    // process still exits.
                    Tortetra.ALRILIX.Framework.Protection.DefenderBind.ReleaseLicence();
                }
                catch { }
                return;
            }


            // Blocks until MainForm closes; the licence is released afterwards.
            Application.Run(new MainForm());


            try
            {
                Tortetra.ALRILIX.Framework.Protection.DefenderBind.ReleaseLicence();
            }
            catch { }
        }
        static void ReadParams(string[] Args)
        {
            for (int i = 0; i < Args.Length; i++)
            {
                // "-target:out.pdf" becomes Params["TARGET"] = "out.pdf": the key is upper-cased,
                // the value kept as typed, and a repeated key keeps its last value. Arguments
                // without a leading dash all go to "InvParam", the last one winning.
                if (Args[i][0] == '-')
                    Params[Args[i].Substring(1, Args[i].IndexOf(":") - 1).ToUpper()] = Args[i].Substring(Args[i].IndexOf(":") + 1);
                else
                    Params["InvParam"] = Args[i];
            }
        }
    }
}

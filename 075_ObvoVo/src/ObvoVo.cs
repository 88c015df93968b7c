/*
 * Entry point that runs one conversion and logs each step. It parses the command line, then builds
 * and initializes a Configuration from it, and passes that to a Translator whose translate call
 * does the work.
 */
namespace ObvoVo
{
    using System;
    using System.Windows.Forms;
    using WELBENEX.Tools.Logger;

    class ObvoVo
    {

        /// <summary>
        /// Windows Forms needs a single-threaded apartment, and the error path uses it for its
        /// message box.
        /// </summary>
        [STAThread]
        static void Main(string[] _args)
        {
            LogDefs.logger.Info("Program execute.");
            LogDefs.logger.Info(_args);

            try
            {
               LogDefs.logger.Info("Create cmd parser.");
               CmdParser parser = new CmdParser(_args);

               // Unusable arguments only log a warning, and control still falls through to the
               // success message below.
               if (!parser.parse())
               {
                  LogDefs.logger.Warn("Incorrect startup params");
               }
               else
               {
                  LogDefs.logger.Info("Cmd parser created.");
                  LogDefs.logger.Info("Create configuration.");
                  Configuration cfg = new Configuration(parser.IsImport, parser.IsPoirot, parser.srcFileName,
                                                           parser.cfgFileName, parser.tempFolder);
                  LogDefs.logger.Info("Configuration created.");

                  LogDefs.logger.Info("Initilizated ");
                  cfg.init();
                  LogDefs.logger.Info("Initialization done.");

                  LogDefs.logger.Info("Create translator.");
                  Translator trans = new Translator(cfg);
                  LogDefs.logger.Info("Translator created.");

                  LogDefs.logger.Info("Starting translate.");
                  trans.translate();
                  LogDefs.logger.Info("Translate complete.");
               }
               LogDefs.logger.Info("Successfully complete.");
            }
            catch (System.Exception ex)
            {
               MessageBox.Show(ex.Message, "ObvoVo", MessageBoxButtons.OK, MessageBoxIcon.Error);
               LogDefs.logger.Fatal(ex.Message);
            }
            finally
            {
               LogDefs.logger.Info("Program ended.");
            }
        }
    }
}

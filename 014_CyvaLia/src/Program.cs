using System;
using System.Windows.Forms;
using System.Reflection;

using WELBENEX.Tools.Logger;

namespace CyvaLia
{
    static class Program
    {
        /// <summary>
        /// One shared manager; PluginManager reaches it again through Program.m_mgr.
        /// </summary>
        public static PluginManager m_mgr = new PluginManager();

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Set up logger for log4net
            LogDefs.init(null);

            Assembly assembly = typeof(Program).Assembly;
            AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
            AssemblyFileVersionAttribute version = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyFileVersionAttribute));
            AssemblyCompanyAttribute company = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCompanyAttribute));
            AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute));

            LogDefs.logger.Info( "***** " + title.Title + "  v." + version.Version);
            LogDefs.logger.Info( "***** " + company.Company + " " + copyright.Copyright);
            LogDefs.logger.Info( "*************************************************************");
            try
            {
                m_mgr.init(args);


                if (m_mgr.isCorrectAction)
                {
                    m_mgr.execute();
                }
                else
                {
                    Application.Run(new ErrorMessageDlg());
                }
            }
            catch (Exception ex)
            {
                LogDefs.logger.Error(ex);
                // config is null when init threw or parsing failed, and then no message box is
                // shown.
                if (m_mgr.config != null && (!m_mgr.config.isPoirot))
                {
                    MessageBox.Show("There was found an unsupported entity. The export is terminated.", "CyvaLia - Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            LogDefs.shutdown();
        }

    }
}

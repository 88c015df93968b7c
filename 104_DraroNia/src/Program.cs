using System;
using System.Windows.Forms;

using System.Reflection;

using log4net;

using WELBENEX.Tools;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace DraroNia
{
    static class Program
    {
        /// <summary>
        /// Created when the class is initialized, before Main's body runs, so its constructor
        /// already sees Application.StartupPath.
        /// </summary>
        private static PluginManager m_manager = new PluginManager();

        public static PluginManager manager
        {
            get { return m_manager; }
        }

        [STAThread]
        static void Main()
        {
            try {
                // An empty culture name gives the invariant culture; the log goes to a fixed file
                // path at the drive root.
                WELBENEX.Configurator.Configurate(new System.Globalization.CultureInfo(""));
                LogDefs.init("C:\\s2e.log");

                Assembly assemblyinf;
                assemblyinf = Assembly.GetExecutingAssembly();
                // Each of the four attributes is cast and dereferenced without a check, so an
                // assembly lacking one throws here and ends in the message box.
                AssemblyTitleAttribute titleInfo = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyTitleAttribute));
                AssemblyFileVersionAttribute assemblyInfoVersion = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assemblyinf,
                                                                                                            typeof(AssemblyFileVersionAttribute));
                AssemblyCompanyAttribute companyInfo = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyCompanyAttribute));
                AssemblyCopyrightAttribute copyrightInfo = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyCopyrightAttribute));
                LogDefs.logger.Info("***** " + titleInfo.Title + "  v." + assemblyInfoVersion.Version);
                LogDefs.logger.Info("***** " + companyInfo.Company + " " + copyrightInfo.Copyright);
                LogDefs.logger.Info("*************************************************************");

                // Same report for the assembly that defines Tekla's Model type, showing which
                // Tekla library was loaded.
                assemblyinf = typeof(Tekla.Structures.Model.Model).Assembly;
                titleInfo = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyTitleAttribute));
                assemblyInfoVersion = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyFileVersionAttribute));
                companyInfo = (AssemblyCompanyAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyCompanyAttribute));
                copyrightInfo = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assemblyinf, typeof(AssemblyCopyrightAttribute));
                LogDefs.logger.Info("*************************************************************");
                LogDefs.logger.Info("***** " + titleInfo.Title + "  v." + assemblyInfoVersion.Version);
                LogDefs.logger.Info("***** " + companyInfo.Company + " " + copyrightInfo.Copyright);
                LogDefs.logger.Info("*************************************************************");

                Application.EnableVisualStyles();
                // Must run before any window is created, hence before Application.Run.
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new DraroNiaDlg());
            } catch (Exception e) {
                MessageBox.Show(e.Message);
            }
        }
    }
}

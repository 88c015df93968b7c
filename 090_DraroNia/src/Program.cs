using System;
using System.Windows.Forms;
using WELBENEX.Tools.Logger;
using System.Globalization;

namespace DraroNia
{
	static class Program
	{
        /// <summary>
        /// Created once per process, and the property below hands out this same instance, so
        /// settings made through it are seen by every caller.
        /// </summary>
        static PluginManager m_manager = new PluginManager();
		
        public static PluginManager manager {
			get { return m_manager; }
		}
        
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
		{       
			try {
				
				// Configuration and logger setup come first because every banner line below writes
				// through LogDefs.logger.
				WELBENEX.Configurator.Configurate(new System.Globalization.CultureInfo(""));
				WELBENEX.Tools.Logger.LogDefs.init(@"C:\s2e.log");
				System.Reflection.Assembly dll = typeof(Program).Assembly;
               	// GetCustomAttribute returns null when the assembly lacks that attribute. The
               	// banner lines would then throw, the catch below would show the message, and the
               	// dialog would not open.
               	System.Reflection.AssemblyTitleAttribute title = (System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(dll,
                	typeof(System.Reflection.AssemblyTitleAttribute));
                System.Reflection.AssemblyFileVersionAttribute version = (System.Reflection.AssemblyFileVersionAttribute)System.Attribute.GetCustomAttribute(dll,
                    typeof(System.Reflection.AssemblyFileVersionAttribute));
            	System.Reflection.AssemblyCompanyAttribute company = (System.Reflection.AssemblyCompanyAttribute)System.Attribute.GetCustomAttribute(dll,
                	typeof(System.Reflection.AssemblyCompanyAttribute));
            	System.Reflection.AssemblyCopyrightAttribute copyright = (System.Reflection.AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(dll,
                	typeof(System.Reflection.AssemblyCopyrightAttribute));
				LogDefs.logger.Info("***** " + title.Title + "  v."  + version.Version);
                LogDefs.logger.Info("***** " + company.Company + " " + copyright.Copyright);
				LogDefs.logger.Info("*************************************************************");
				
				// Writes the same banner for the assembly that holds Tekla.Structures.Model.Model,
				// recording which Tekla Structures library was loaded.
				System.Reflection.Assembly dll2 = typeof(Tekla.Structures.Model.Model).Assembly;
			
                title = (System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(dll2,
                    typeof(System.Reflection.AssemblyTitleAttribute));
                version = (System.Reflection.AssemblyFileVersionAttribute)System.Attribute.GetCustomAttribute(dll2,
                    typeof(System.Reflection.AssemblyFileVersionAttribute));
                company = (System.Reflection.AssemblyCompanyAttribute)System.Attribute.GetCustomAttribute(dll2,
                    typeof(System.Reflection.AssemblyCompanyAttribute));
                copyright = (System.Reflection.AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(dll2,
                    typeof(System.Reflection.AssemblyCopyrightAttribute));
                LogDefs.logger.Info("*************************************************************");
                LogDefs.logger.Info("***** " + title.Title + "  v." + version.Version);
                LogDefs.logger.Info("***** " + company.Company + " " + copyright.Copyright);
                LogDefs.logger.Info("*************************************************************");

			// These two calls must run before any window is created. Application.Run then blocks
			// until the dialog closes.
			Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DraroNiaDlg());
			} catch (Exception e) {
				MessageBox.Show(e.Message);
			}
		}
	}
}

using System;
using System.Windows.Forms;

using NordeVanMapDbEditor.data;

using WELBENEX.Mapping;
using WELBENEX.Tools;
using WELBENEX.Tools.DBC;
using WELBENEX.Tools.Logger;

namespace NordeVanMapDbEditor {
    public class IdHolder {
        int m_id;

        public IdHolder(int _id) {
            m_id = _id;
        }

        public int Id { get { return m_id; } set { m_id = value; } }

        /// <summary>
        /// Only a boxed int can be equal here, so another IdHolder with the same Id compares
        /// unequal.
        /// </summary>
        public override bool Equals(object _obj) {
            if(_obj is int)
                return this.m_id == (int)_obj;
            return false;
        }

        /// <summary>
        /// Returns 0 for a boxed int with the same value and -1 for anything else, so the result
        /// gives a match but no ordering.
        /// </summary>
        public virtual int CompareTo(object _obj) {
            int res = -1;
            if(_obj is int) {
                res = (this.m_id == (int)_obj) ? 0 : -1;
            } else {
                res = -1;
            }
            return res;
        }

        public void Contains() {

        }
    }
}

namespace NordeVanMapDbEditor {
  static class Program {

    /// <summary>
    /// Windows Forms needs a single-threaded apartment on the UI thread.
    /// </summary>
    [STAThread]
    static void Main(string[] _args) {
      // The logger is set up first because the header lines below write to it.
      LogDefs.init(null);

      var asm = typeof(Program).Assembly;
      var attTitle = (System.Reflection.AssemblyTitleAttribute)
                           Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyTitleAttribute));
      var attVer = (System.Reflection.AssemblyFileVersionAttribute)
                           Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyFileVersionAttribute));
      var attCompany = (System.Reflection.AssemblyCompanyAttribute)
                           Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyCompanyAttribute));
      var attCopyright = (System.Reflection.AssemblyCopyrightAttribute)
                           Attribute.GetCustomAttribute(asm, typeof(System.Reflection.AssemblyCopyrightAttribute));
      // The header expects the assembly to carry all four attributes, and these lines run outside
      // the try.
      LogDefs.logger.Info("***** " + attTitle.Title + "  v." + attVer.Version);
      LogDefs.logger.Info("***** " + (attCompany).Company + " " + attCopyright.Copyright);
      LogDefs.logger.Info("*************************************************************");

      try
      {
        // Both calls must come before any window is created.
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        CommandLineParser parser = new CommandLineParser(_args);
        // Run blocks until the dialog closes.
        Application.Run(new NordeVanMapDbEditorDlg(parser.fileList));
      } catch (Exception _e) {
        LogDefs.logger.Fatal(_e);
      }

    }
  }
}

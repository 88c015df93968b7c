using System;
using System.Windows.Forms;
using Tortetra.ALRILIX.Framework.Protection;

namespace Builder
{
  static class Program
  {
    /// <summary>
    /// Starts the Builder behind its licence (DefenderBind, as the User program starts); a .cls
    /// file given on the command line is opened.
    /// </summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      try
      {
        DefenderBind.SimpleInit(args);
      }
      catch
      {
        MessageBox.Show(Strings.Messages.LicenceError);
        return;
      }
      // The product name (Design Forms Builder) makes DefenderBind ask for the Builder's module.
      if (DefenderBind.Licence == eLicence.None)
      {
        MessageBox.Show(Strings.Messages.LicenceError);
        try { DefenderBind.ReleaseLicence(); }
        catch { }
        return;
      }
      TMainForm Form = new TMainForm();
      if (args.Length > 0) Form.OpenFile(args[0]);
      Application.Run(Form);
      try { DefenderBind.ReleaseLicence(); }
      catch { }
    }
  }
}

using System;
using System.Windows.Forms;

namespace Builder
{
  static class Program
  {
    /// <summary>Starts the Builder; a .cls file given on the command line is opened.</summary>
    [STAThread]
    static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      TMainForm Form = new TMainForm();
      if (args.Length > 0) Form.OpenFile(args[0]);
      Application.Run(Form);
    }
  }
}

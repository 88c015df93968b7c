using System;
using System.Drawing;
using System.Windows.Forms;

namespace CalcEditor
{
  /// <summary>A small window under the statement the debugger stopped at, with the error it raised.</summary>
  public class TExceptionInfo : Form
  {
    private readonly Label L_Message = new Label { Dock = DockStyle.Fill, BackColor = Color.LightYellow, ForeColor = Color.DarkRed, Padding = new Padding(4) };

    public TExceptionInfo()
    {
      FormBorderStyle = FormBorderStyle.None;
      ShowInTaskbar = false;
      TopMost = true;
      StartPosition = FormStartPosition.Manual;
      Size = new Size(360, 60);
      Controls.Add(L_Message);
      L_Message.Click += delegate { Hide(); };
    }

    /// <summary>Shows the error's message (its inner one for a call through reflection) at the place on the screen.</summary>
    public void MyShow(Exception E, Point Location)
    {
      Exception Shown = E is System.Reflection.TargetInvocationException && E.InnerException != null ? E.InnerException : E;
      L_Message.Text = Shown.GetType().Name + ": " + Shown.Message;
      this.Location = new Point(Location.X, Location.Y + 20);
      Show();
    }
  }
}

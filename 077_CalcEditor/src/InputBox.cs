using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CalcEditor
{
  /// <summary>Asks for one line of text; with a pattern, OK is offered only while the text matches it.</summary>
  public class InputBox : Form
  {
    private readonly Regex Pattern;
    private readonly Label L_Prompt = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20 };
    internal readonly TextBox TB_Value = new TextBox { Dock = DockStyle.Top };
    private readonly Button B_OK = new Button { Text = "OK", DialogResult = DialogResult.OK };

    public InputBox() : this(null) { }

    public InputBox(Regex Pattern)
    {
      this.Pattern = Pattern;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MinimizeBox = MaximizeBox = false;
      StartPosition = FormStartPosition.CenterParent;
      ClientSize = new Size(320, 80);
      Button B_Cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
      FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
      Buttons.Controls.Add(B_Cancel);
      Buttons.Controls.Add(B_OK);
      Controls.Add(TB_Value);
      Controls.Add(L_Prompt);
      Controls.Add(Buttons);
      AcceptButton = B_OK;
      CancelButton = B_Cancel;
      TB_Value.TextChanged += delegate { B_OK.Enabled = Pattern == null || Pattern.IsMatch(TB_Value.Text); };
    }

    /// <summary>Shows the box with the value; true and the new value when the user confirms.</summary>
    public bool MyShow(string Caption, string Prompt, ref string Value)
    {
      Text = Caption;
      L_Prompt.Text = Prompt;
      TB_Value.Text = Value ?? "";
      B_OK.Enabled = Pattern == null || Pattern.IsMatch(TB_Value.Text) || TB_Value.Text == "";
      if (ShowDialog() != DialogResult.OK) return false;
      Value = TB_Value.Text;
      return true;
    }
  }
}

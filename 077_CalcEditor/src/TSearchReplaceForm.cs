using System;
using System.Windows.Forms;
using ControlsLibrary;

namespace CalcEditor
{
  /// <summary>
  /// Find (and replace) in a code box: the text is searched from the selection on, forwards or
  /// backwards, ignoring case unless asked; the hit becomes the selection.
  /// </summary>
  public class TSearchReplaceForm : Form
  {
    private readonly ExtendedTextBox ETB;
    internal readonly TextBox TB_Find = new TextBox { Dock = DockStyle.Top };
    internal readonly TextBox TB_Replace = new TextBox { Dock = DockStyle.Top };
    private readonly CheckBox CB_Case = new CheckBox { Dock = DockStyle.Top, Text = "Match case" };

    public TSearchReplaceForm(ExtendedTextBox ETB, bool AllowReplace)
    {
      this.ETB = ETB;
      Text = AllowReplace ? "Find and replace" : "Find";
      FormBorderStyle = FormBorderStyle.FixedToolWindow;
      ShowInTaskbar = false;
      TopMost = true;
      ClientSize = new System.Drawing.Size(300, AllowReplace ? 140 : 90);
      // The row of buttons grows to the rows they wrap to, so "Replace all" stays in the window.
      FlowLayoutPanel Buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, AutoSize = true };
      Buttons.Controls.Add(Button("Find next", delegate { FindNext(true); }));
      Buttons.Controls.Add(Button("Find previous", delegate { FindNext(false); }));
      if (AllowReplace)
      {
        Buttons.Controls.Add(Button("Replace", delegate { Replace(); }));
        Buttons.Controls.Add(Button("Replace all", delegate { ReplaceAll(); }));
      }
      Controls.Add(CB_Case);
      if (AllowReplace) Controls.Add(TB_Replace);
      Controls.Add(TB_Find);
      Controls.Add(Buttons);
    }

    private static Button Button(string Text, EventHandler Click)
    {
      Button B = new Button { Text = Text, AutoSize = true };
      B.Click += Click;
      return B;
    }

    private StringComparison Comparison { get { return CB_Case.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase; } }

    /// <summary>Selects the next hit after (or the one before) the selection, wrapping round the text; false when there is none.</summary>
    public bool FindNext(bool Forward)
    {
      string What = TB_Find.Text, Text = ETB.Text;
      if (What == "") return false;
      int Index = Forward
        ? Text.IndexOf(What, Math.Min(Text.Length, ETB.SelectionStart + ETB.SelectionLength), Comparison)
        : (ETB.SelectionStart > 0 ? Text.LastIndexOf(What, ETB.SelectionStart - 1, Comparison) : -1);
      if (Index < 0) Index = Forward ? Text.IndexOf(What, Comparison) : Text.LastIndexOf(What, Comparison);
      if (Index < 0) return false;
      ETB.SelectionStart = Index;
      ETB.SelectionLength = What.Length;
      ETB.DoSelectionVisible();
      return true;
    }

    /// <summary>Replaces the selection when it is a hit, then finds the next one.</summary>
    public void Replace()
    {
      if (string.Equals(ETB.SelectedText, TB_Find.Text, Comparison) && !ETB.ReadOnly)
        ETB.InsertText(TB_Replace.Text);
      FindNext(true);
    }

    public void ReplaceAll()
    {
      if (TB_Find.Text == "" || ETB.ReadOnly) return;
      ETB.Text = System.Text.RegularExpressions.Regex.Replace(ETB.Text, System.Text.RegularExpressions.Regex.Escape(TB_Find.Text), TB_Replace.Text.Replace("$", "$$"),
        CB_Case.Checked ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
    }

    /// <summary>Closing only hides the form, so the code editor shows it again.</summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        e.Cancel = true;
        Hide();
      }
      base.OnFormClosing(e);
    }
  }
}

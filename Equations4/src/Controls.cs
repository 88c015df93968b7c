using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Equations4
{
    /// <summary>The colours the programs' menus and tool bars share.</summary>
    public static class MyColors
    {
        public static Color MenuBG = Color.FromArgb(233, 236, 242);
    }

    /// <summary>Draws menus and tool bars on a gradient from MenuBackColor1 to MenuBackColor2.</summary>
    public class TMenuRenderer : ToolStripProfessionalRenderer
    {
        public Color MenuBackColor1 = Color.White, MenuBackColor2 = MyColors.MenuBG;
        public LinearGradientMode MenuBackGradient = LinearGradientMode.Horizontal;

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            Rectangle R = e.AffectedBounds;
            if (R.Width <= 0 || R.Height <= 0) return;
            using (Brush B = new LinearGradientBrush(R, MenuBackColor1, MenuBackColor2, MenuBackGradient)) e.Graphics.FillRectangle(B, R);
        }
    }

    /// <summary>Asks for one line of text; with a pattern, only a text that matches it is taken.</summary>
    public class InputBox : Form
    {
        readonly Regex Pattern;
        readonly Label Prompt = new Label { Left = 10, Top = 10, Width = 300, AutoSize = false };
        readonly TextBox Input = new TextBox { Left = 10, Top = 34, Width = 300 };

        public InputBox(Regex Pattern = null)
        {
            this.Pattern = Pattern;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 100);
            Button OK = new Button { Text = "OK", Left = 150, Top = 66, DialogResult = DialogResult.OK };
            Button Cancel = new Button { Text = "Cancel", Left = 235, Top = 66, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { Prompt, Input, OK, Cancel });
            AcceptButton = OK;
            CancelButton = Cancel;
            Input.TextChanged += (s, e) => OK.Enabled = IsValid(Input.Text);
        }

        public bool IsValid(string Text) { return Pattern == null || Pattern.IsMatch(Text); }

        /// <summary>Shows the box with the value; true, and the new value, when the user confirms a valid one.</summary>
        public bool MyShow(string Caption, string PromptText, ref string Value)
        {
            Text = Caption;
            Prompt.Text = PromptText;
            Input.Text = Value ?? "";
            if (ShowDialog() != DialogResult.OK || !IsValid(Input.Text)) return false;
            Value = Input.Text;
            return true;
        }
    }
}

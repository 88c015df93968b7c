/*
 * Shows the whole text of a file in a monospace, non-wrapping editor with OK and Cancel buttons.
 * The file is read once in the constructor and is written back only when OK is clicked, using the
 * same language-chosen encoding; Cancel leaves the file untouched.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Solver
{
    /// <summary>
    /// Editor of the text of an .EE$ file; OK writes it back.
    /// </summary>
    public class LibFormEditEE : Form
    {
        private readonly TextBox textBoxContent;
        private readonly string file_name;
        private readonly eLang lang;

        public LibFormEditEE(string p_file_name, eLang p_lang)
        {
            file_name = p_file_name;
            lang = p_lang;
            textBoxContent = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9) };
            // A missing or unreadable file makes the constructor throw.
            textBoxContent.Text = File.ReadAllText(file_name, LibMyConvert.GetEncoding(lang));
            Button buttonOK = new Button { Text = "OK", Dock = DockStyle.Right };
            Button buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            buttonOK.Click += buttonOK_Click;
            Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            panel.Controls.Add(buttonOK);
            panel.Controls.Add(buttonCancel);
            // The panel is added last, so it is docked first: it takes the bottom strip and the
            // text box fills the rest.
            Controls.Add(textBoxContent);
            Controls.Add(panel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(560, 240);
            StartPosition = FormStartPosition.CenterParent;
            Text = file_name;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            File.WriteAllText(file_name, textBoxContent.Text, LibMyConvert.GetEncoding(lang));
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = DialogResult.OK;
        }
    }
}

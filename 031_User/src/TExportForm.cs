/*
 * Asks for a target folder and an image format, then writes every page of each given form as its
 * own image file. MyShow shows the dialog and, on OK, passes the folder text and the chosen
 * format, with a leading dot added, to ExportImages. Any exception from the export is shown in a
 * message box and does not propagate. ExportImages can also be called directly and returns the
 * paths in the order they were written.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Equations4;

namespace User
{
    /// <summary>
    /// Exports the pages of the forms (with header and footer) as image files into a folder:
    /// &lt;caption&gt;_&lt;page&gt;.&lt;format&gt;, one file a page.
    /// </summary>
    public class TExportForm : Form
    {
        readonly TextBox E_Folder = new TextBox { Left = 10, Top = 12, Width = 300 };
        readonly ComboBox Combo_Format = new ComboBox { Left = 10, Top = 42, Width = 100, DropDownStyle = ComboBoxStyle.DropDownList };

        public TExportForm()
        {
            Text = "Export images";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(400, 110);
            Combo_Format.Items.AddRange(new object[] { "PNG", "BMP", "JPG", "GIF" });
            Combo_Format.SelectedIndex = 0;
            Button Browse = new Button { Text = "...", Left = 320, Top = 10, Width = 30 };
            Browse.Click += (s, e) =>
            {
                using (var D = new FolderBrowserDialog { SelectedPath = E_Folder.Text })
                    if (D.ShowDialog() == DialogResult.OK) E_Folder.Text = D.SelectedPath;
            };
            Button OK = new Button { Text = "OK", Left = 230, Top = 75, DialogResult = DialogResult.OK };
            Button Cancel = new Button { Text = "Cancel", Left = 315, Top = 75, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { E_Folder, Browse, Combo_Format, OK, Cancel });
            AcceptButton = OK;
            CancelButton = Cancel;
        }

        public void MyShow(List<CalcControl> CCs)
        {
            if (ShowDialog() != DialogResult.OK) return;
            try { ExportImages(CCs, E_Folder.Text, "." + Combo_Format.Text); }
            catch (Exception e) { MessageBox.Show(SM.Get("ExportError") + e.Message); }
        }

        /// <summary>Writes the page images of the forms; gives the files written.</summary>
        public static List<string> ExportImages(List<CalcControl> CCs, string Folder, string Extension)
        {
            // CreateDirectory does nothing when the folder already exists; an empty folder text
            // makes it throw, which MyShow reports.
            Directory.CreateDirectory(Folder);
            var Files = new List<string>();
            foreach (CalcControl CC in CCs)
            {
                List<TOutputPage> Pages = CC.ProjectItem.Pages;
                // Characters not allowed in file names are replaced by splitting on them and
                // joining with underscores, e.g. on Windows a caption "A/B" becomes "A_B"; a null
                // caption gives an empty name.
                string Name = string.Join("_", (CC.ProjectItem.Caption ?? "").Split(Path.GetInvalidFileNameChars()));
                for (int i = 0; i < Pages.Count; i++)
                {
                    // The page bitmap is rendered with its 1-based number and the page count
                    // before BMP is read below.
                    Pages[i].CacheBMP(i + 1, Pages.Count, 1);
                    // Pages are numbered from 1 with three digits: page 3 of caption Plan with
                    // format ".PNG" gives Plan_003.png; from page 1000 on, the number simply has
                    // more digits.
                    string File = Path.Combine(Folder, Name + "_" + (i + 1).ToString("000") + Extension.ToLower());
                    // The format passed to the save call is the extension in upper case, e.g.
                    // ".PNG", while the file name uses the lower-case form.
                    CF.SaveImageToFile(Pages[i].BMP, Extension.ToUpper(), File);
                    Files.Add(File);
                }
            }
            return Files;
        }
    }
}

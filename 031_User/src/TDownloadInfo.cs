/*
 * Builds a modal window each time MyShow is called, listing the program version followed by the
 * base names of the *.package files in the packages folder; when that folder does not exist, only
 * the version line appears.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Equations4;

namespace User
{
    /// <summary>The program's version and the form packages installed (the modules); no update server is asked.</summary>
    public class TDownloadInfo : Form
    {
        public void MyShow()
        {
            Text = "Modules";
            ClientSize = new Size(400, 250);
            StartPosition = FormStartPosition.CenterParent;
            var List = new ListBox { Dock = DockStyle.Fill };
            List.Items.Add("Design Forms User " + Constants.ApplicationVersion);
            if (Directory.Exists(Constants.PackagesFolder))
                List.Items.AddRange(Directory.GetFiles(Constants.PackagesFolder, "*.package").Select(Path.GetFileNameWithoutExtension).ToArray<object>());
            Controls.Add(List);
            ShowDialog();
        }
    }
}

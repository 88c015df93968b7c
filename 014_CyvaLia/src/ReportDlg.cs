using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Drawing;

using WELBENEX.Tools.Logger;

namespace CyvaLia
{
    public partial class ReportDlg : Form
    {
        private const int MIN_DIALOG_HEIGHT = 430;

        public ReportDlg(Validator _validator)
        {
            m_validator = _validator;
            InitializeComponent();
            InitData();
        }

        /// <summary>
        /// Each "message" element becomes one line, "TYPE : text", with every {id} replaced by the
        /// value of its param. Example: type "warning", text "Beam {n} skipped", param id "n" value
        /// "12" gives "WARNING : Beam 12 skipped".
        /// </summary>
        private void InitData()
        {
            string guiString = null;
            string strippedStr = null;

            XmlDocument xmlSrc = m_validator.createReportXml();
            XmlNode nodeReport = xmlSrc.SelectSingleNode("report");
            guiString =
                "<html>" +
                    "<head><style type=\"text/css\">" +
                    ".logEvent" +
                    "{" +
                        "font-weight: normal; " +
                        "font-size: 10pt; " +
                        "text-transform: none; " +
                        "font-family: 'Courier New';" +
                    "}" +
                    "</style></head>" +
                    "<body>";
            foreach (XmlNode node in nodeReport)
            {
                if (node.Name == "message")
                {
                    XmlElement xe = node as XmlElement;
                    strippedStr = xe.GetAttribute("type").ToUpper() + " : ";
                    strippedStr += xe.InnerText;
                    foreach (XmlNode childNode in xe)
                    {
                        if (childNode.Name == "param")
                        {
                            XmlElement childElement = childNode as XmlElement;
                            String tag = childElement.GetAttribute("id");
                            String value = childElement.GetAttribute("value");

                            // Only exact "{id}" matches are replaced; a placeholder with no param
                            // stays as written.
                            strippedStr = strippedStr.Replace("{" + tag + "}", value);
                        }
                    }

                    // gui part
                    guiString +=
                        "<div class=\"logEvent\">" +
                         strippedStr +
                        "</div>";
                }
            }

            guiString += "</body></html>";
            ReportLogWebBox.DocumentText = guiString;
        }

        private void ExportBtn_Click(object sender, EventArgs e)
        {

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FilterIndex = 1;
            sfd.Filter = "Text report files (*.txt)|*.txt";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Saves the body's plain text, so the HTML markup is not written.
                File.WriteAllText(sfd.FileName, ReportLogWebBox.Document.Body.InnerText);
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Keeps the browser 80 px shorter than the form and the buttons 10 px below it. Example:
        /// height 600 gives a browser of 520 with buttons at 530. Form heights of 430 or less leave
        /// the layout unchanged.
        /// </summary>
        private void ReportDlg_SizeChanged(object sender, EventArgs e)
        {
            Form form = sender as Form;

            int height = form.Size.Height - 80;
            const int MIN_DIALOG_HEIGHT = 350;

            if (height > MIN_DIALOG_HEIGHT)
            {
                Size size = ReportLogWebBox.Size;
                size.Height = height;
                ReportLogWebBox.Size = size;
                CloseBtn.Top = ExportBtn.Top = ReportLogWebBox.Size.Height + 10;
            }
        }
     
        readonly Validator m_validator;
    }
}

/*
 * Shows the validation report collected by a Validator. InitData turns each "message" element of
 * the report XML into a line "TYPE : text", replacing {id} placeholders with the matching param
 * values. It renders the lines as HTML in the web box and keeps a plain-text copy in m_reportText.
 * That copy fills the fallback text box when no browser document exists and is used for export in
 * that case. Resizing stretches the web box and moves the buttons below it.
 */
using System;
using System.IO;
using System.Net;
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
            // Attached after InitData, so DocumentText is already set when the Load handler checks
            // Document.
            Load += ReportDlg_Load;
        }

        private void InitData()
        {
            string guiString = null;
            string strippedStr = null;

            XmlDocument xmlSrc = m_validator.createReportXml();
            // Expects a root element named "report"; if it is missing, nodeReport is null and the
            // loop below throws.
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
                    // Example: type "warning", text "Beam {1} skipped" and a param with id "1" and
                    // value "B12" give "WARNING : Beam B12 skipped".
                    strippedStr = xe.GetAttribute("type").ToUpper() + " : ";
                    strippedStr += xe.InnerText;
                    foreach (XmlNode childNode in xe)
                    {
                        if (childNode.Name == "param")
                        {
                            XmlElement childElement = childNode as XmlElement;
                            String tag = childElement.GetAttribute("id");
                            String value = childElement.GetAttribute("value");

                            strippedStr = strippedStr.Replace("{" + tag + "}", value);
                        }
                    }

                    // gui part
                    m_reportText += strippedStr + Environment.NewLine;
                    guiString +=
                        "<div class=\"logEvent\">" +
                         WebUtility.HtmlEncode(strippedStr) +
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
                // Exports the fallback box text when that box exists, and the browser body text
                // otherwise.
                File.WriteAllText(sfd.FileName, m_reportBox != null ? m_reportBox.Text : ReportLogWebBox.Document.Body.InnerText);
            }
        }

        private void CloseBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ReportDlg_SizeChanged(object sender, EventArgs e)
        {
            Form form = sender as Form;

            // Example: a form height of 500 gives 420, which is above the local limit of 350, so
            // the web box becomes 420 high and the buttons move to 430. At or below the limit
            // nothing moves.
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
     
        /// <summary>
        /// Without a browser engine (Mono) the web box stays empty: the report then shows as
        /// plain text in a read-only box in its place.
        /// </summary>
        private void ReportDlg_Load(object sender, EventArgs e)
        {
            if (ReportLogWebBox.Document == null)
            {
                m_reportBox = new TextBox();
                m_reportBox.Multiline = true;
                m_reportBox.ReadOnly = true;
                m_reportBox.ScrollBars = ScrollBars.Both;
                m_reportBox.Bounds = ReportLogWebBox.Bounds;
                m_reportBox.Anchor = ReportLogWebBox.Anchor;
                // m_reportText was already filled by InitData in the constructor.
                m_reportBox.Text = m_reportText;
                Controls.Add(m_reportBox);
                m_reportBox.BringToFront();
            }
        }

        readonly Validator m_validator;
        /// <summary>
        /// Starts empty so InitData can append one line per message.
        /// </summary>
        private string m_reportText = "";
        private TextBox m_reportBox;
    }
}

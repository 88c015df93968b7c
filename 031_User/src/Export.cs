/*
 * Writes every item of a project into a new Word document and opens it with the program associated
 * with the file. The header and footer come from the project settings, and page margins are
 * converted to twips. Each item contributes an optional bold caption followed by one image per
 * paragraph, with a page break between items. Any failure, including one when opening the file, is
 * reported in a message box.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Equations4;
using Ionic.Zip;
using Ionic.Zlib;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ControlsLibrary;
using User.Properties;



namespace User
{
    public static class Export
    {
        #region DOCX
        public static void ExportToDOCX(string FileName, TUserProject Project)
        {
            try
            {
                using (WordprocessingDocument WPD = WordprocessingDocument.Create(FileName, WordprocessingDocumentType.Document))
                {
                    MainDocumentPart DOC_MDP = WPD.AddMainDocumentPart();

                    // The relationship id Header must match the HeaderReference id in the section
                    // properties below; the footer pair works the same way.
                    HeaderPart HeaderPart = DOC_MDP.AddNewPart<HeaderPart>("Header");
                    Project.ProjectSettings.HF.GetHeader(HeaderPart).Save(HeaderPart);
                    // Margins are scaled by 14.4 twips per unit (1440 per inch over 100) and the
                    // header height by 1440/96 (pixels at 96 per inch). A top margin of 100 and a
                    // header height of 48 give 1440 + 720 = 2160 twips, so the body starts below
                    // the header.
                    double TopMargin = Project.ProjectSettings.PageSettings.Margins.Top * 14.4 + Project.ProjectSettings.HF.HeaderHeight * 1440 / 96;  //1440 = number of twips in inch

                    FooterPart FooterPart = DOC_MDP.AddNewPart<FooterPart>("Footer");
                    Project.ProjectSettings.HF.GetFooter(FooterPart).Save(FooterPart);
                    double BottomMargin = Project.ProjectSettings.PageSettings.Margins.Bottom * 14.4 + Project.ProjectSettings.HF.FooterHeight * 1440 / 96;

                    DocumentFormat.OpenXml.Wordprocessing.Document DOC_Document = new DocumentFormat.OpenXml.Wordprocessing.Document(new DocumentFormat.OpenXml.Wordprocessing.Body());
                    Body DOC_Body = DOC_Document.Body;
                    // The Header and Footer distances use the plain margins, so the header sits at
                    // the top margin while TopMargin and BottomMargin push the body clear of the
                    // header and footer.
                    DOC_Body.Append
                    (
                        new SectionProperties
                        (
                            new HeaderReference { Type = HeaderFooterValues.Default, Id = "Header" },
                            new FooterReference { Type = HeaderFooterValues.Default, Id = "Footer" },
                            new PageMargin 
                            { 
                                Left = (uint)(Project.ProjectSettings.PageSettings.Margins.Left * 14.4), 
                                Right = (uint)(Project.ProjectSettings.PageSettings.Margins.Right * 14.4), 
                                Top = (int)TopMargin, 
                                Header = (uint)(Project.ProjectSettings.PageSettings.Margins.Top * 14.4), 
                                Footer = (uint)(Project.ProjectSettings.PageSettings.Margins.Bottom * 14.4), 
                                Bottom = (int)BottomMargin 
                            }
                        )
                    );

                    foreach (TProjectItem Item in Project)
                    {
                        //Title
                        if (Properties.Settings.Default.ExportCaptions)
                        DOC_Body.Append(OpenXMLTools.Text(Item.Caption, new System.Drawing.Font("Calibri", 12, System.Drawing.FontStyle.Bold)));

                        //Output
                        foreach (TParagraph Par in Item.Pars)
                            DOC_Body.Append(OpenXMLTools.Image(DOC_MDP, Par.GetMF()));
                        // No page break follows the last item, so the document does not end with
                        // an empty page.
                        if (Item != Project.Last())
                            DOC_Body.Append(new Break { Type = BreakValues.Page });
                    }

                    //save
                    DOC_Document.Save(DOC_MDP);
                    // Closing the package here writes it to disk before the file is opened below.
                    WPD.Dispose();

                    //open word
                    System.Diagnostics.Process.Start(FileName);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(SM.Get("ExportError") + e.Message);
            }
        }
        #endregion
    }
}

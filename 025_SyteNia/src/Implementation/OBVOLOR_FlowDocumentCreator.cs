/*
 * Builds the WPF FlowDocuments that the viewer shows. CreateInitial makes a blank document whose
 * background is parsed from the preview or print colour name, with hyphenation and optimal
 * paragraph layout turned on. Create starts from that document and adds a fixed page size, padding
 * and one column that fills the page width inside the padding.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using SyteNia.Interfaces;

namespace SyteNia.Implementation
{
    internal class OBVOLOR_FlowDocumentCreator : IXEP_FlowDocumentCreator
    {
        public OBVOLOR_FlowDocumentCreator()
        {
            this.PreviewColorName = @"White";
            this.PrintColorName = @"White";
        }

        public string PreviewColorName{get; set;}
        public string PrintColorName{get; set;}

        public FlowDocument CreateInitial(bool isPreview=true)
        {
            var docu = new FlowDocument();
            this.PrepareBase(docu, isPreview);
            return docu;
        }

        public FlowDocument Create(double elemUIWidth, double elemUIHeight, Thickness padding, bool isPreview=true)
        {
            var docu = this.CreateInitial(isPreview);
            docu.PageHeight = elemUIHeight;
            docu.PageWidth = elemUIWidth;
            docu.PagePadding = padding;
            docu.ColumnGap = 0.0;
            // With a zero gap and a divisor of one, the column spans the page minus the left and
            // right padding. For example, a page 1500 wide with 20 of padding on each side gives a
            // column of 1460.
            docu.ColumnWidth = (docu.PageWidth - docu.ColumnGap - docu.PagePadding.Left - docu.PagePadding.Right) / 1;
            return docu;
        }

        
        
        #region private
        private void PrepareBase(FlowDocument docu, bool isPreview)
        {
            // The colour name is read at each call, so a change to PreviewColorName or
            // PrintColorName affects only documents created afterwards.
            docu.Background = new BrushConverter().ConvertFromString(isPreview ? this.PreviewColorName : this.PrintColorName) as SolidColorBrush;
            docu.IsHyphenationEnabled = true;
            docu.IsOptimalParagraphEnabled = true;
        }
        #endregion
    }
}

/*
 * Contract for creating viewer flow documents, with preview and print background colour names and
 * blank or page-sized creation methods.
 */
using System.Windows;
using System.Windows.Documents;

namespace SyteNia.Interfaces
{
    internal interface IXEP_FlowDocumentCreator
    {
        string PreviewColorName{get; set;}
        string PrintColorName{get; set;}

        FlowDocument CreateInitial(bool isPreview = true);
        FlowDocument Create(double elemUIWidth, double elemUIHeight, Thickness padding, bool isPreview = true);
    }
}

/*
 * Builds a results table with one row for each tendon result of an extreme, showing the tendon
 * name, its diameter and the transfer stress fpa, and ends with a translated note.
 */
namespace MelnoVex.Document.AASHTO
{
    public class TransferLengthStressesTable : HtmlTable
    {
        public TransferLengthStressesTable(DocumentSettings documentSettings, Variables variables,
            TendonDevelopmentExtremeVm tendonDevelopmentExtremeVm, VALTETIAString title) : 
            base(                
            documentSettings,
            variables,
            title,
            TableType.TableResults)
        {
            // The header is created once and shared by every row's name cell.
            VALTETIAString valteTiaStringTitle = new VALTETIAStringTranslate("GUI_Type");
            DependentValue dependentValueTitle = new DependentValue(valteTiaStringTitle);

            foreach(TendonDevelopmentResultsVm tendonDevelopmentResultsVm in tendonDevelopmentExtremeVm.GetExtremes())
            {
                // Null or empty names are written as an empty string.
                string tendonName = string.Empty;

                if (string.IsNullOrEmpty(tendonDevelopmentResultsVm.TendonData.TendonName) == false)
                {
                    tendonName = tendonDevelopmentResultsVm.TendonData.TendonName;
                }
                // The order name, diameter, fpa fixes the column layout; AnchorageLengthLbpdSigmas
                // must be present on each result.
                Cells cells = new Cells(new System.Collections.Generic.List<IDocumentValue> 
                {
                    new DocumentStringValue(dependentValueTitle, new VALTETIAStringDoesNotTranslate(tendonName)),
                    new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.TendonDia_db),
                        tendonDevelopmentResultsVm.TendonData.Db),
                    new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.TransferStress_fpa),
                        tendonDevelopmentResultsVm.AnchorageLengthLbpdSigmas.Fpa)
                });

                AddRow(new Row(cells));
            }

            // The note is added once, after the rows, even if the extreme has no results.
            VALTETIAString valteTiaStringNoCode = new VALTETIAStringTranslate("GUI_DOC_EXP_NoCode") + " " + new VALTETIAStringTranslate("GUI_DOC_EXP_AA_Code");
            AddNote(valteTiaStringNoCode);
        }
    }
}

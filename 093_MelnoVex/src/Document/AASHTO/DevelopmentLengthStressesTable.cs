/*
 * Builds a results table with one row for each tendon result of one extreme, showing its name and
 * development-length quantities in a fixed column order, then closes with a translated note. Rows
 * follow the order in which results were added to the extreme, and every value cell takes its
 * label and units from the shared Variables set.
 */
namespace MelnoVex.Document.AASHTO
{
    public class DevelopmentLengthStressesTable : HtmlTable
    {
        public DevelopmentLengthStressesTable(DocumentSettings documentSettings, Variables variables,
            TendonDevelopmentExtremeVm tendonDevelopmentExtremeVm, VALTETIAString title) : 
                base(
            documentSettings,
            variables,
            title,
            TableType.TableResults)
        {
            // One header object is built before the loop and reused by every row's name cell, so
            // all names sit under the same column heading.
            VALTETIAString valteTiaStringTitle = new VALTETIAStringTranslate("GUI_Type");
            DependentValue dependentValueTitle = new DependentValue(valteTiaStringTitle);
            
            foreach (TendonDevelopmentResultsVm tendonDevelopmentResultsVm in tendonDevelopmentExtremeVm.GetExtremes())
            {
                // A null or empty tendon name becomes an empty string, so the name cell never
                // receives null.
                string tendonName = string.Empty;

                if (string.IsNullOrEmpty(tendonDevelopmentResultsVm.TendonData.TendonName) == false)
                {
                    tendonName = tendonDevelopmentResultsVm.TendonData.TendonName;
                }

                // The seven cells must stay in this order, because each position pairs a variable
                // label with a value from the result or from its AnchorageLengthLbpdSigmas, which
                // must be non-null here.
                Cells cells = new Cells(
                    new System.Collections.Generic.List<IDocumentValue> 
                    {
                        new DocumentStringValue(dependentValueTitle, new VALTETIAStringDoesNotTranslate(tendonName)),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.TendonDevelopmentLength_ld),
                        tendonDevelopmentResultsVm.Ld),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.TendonDia_db),
                        tendonDevelopmentResultsVm.TendonData.Db),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.TendonUltimateStressOfPrestressing_fpu),
                        tendonDevelopmentResultsVm.Lr),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.RelationshipBondStrength_kstr),
                        tendonDevelopmentResultsVm.Kappa),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.TransferLength_fps),
                        tendonDevelopmentResultsVm.AnchorageLengthLbpdSigmas.Fps),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.EffectivePrestress_fpe),
                        tendonDevelopmentResultsVm.AnchorageLengthLbpdSigmas.Fpe),
                        new DocumentDoubleValueHtml(
                        variables.Variable(EnumVariable.StressLimit_s_lim),
                        tendonDevelopmentResultsVm.AnchorageLengthLbpdSigmas.SigmaPLim)
                    });

                AddRow(new Row(cells));
            }

            // The note joins two translated texts with a space and is added once, after all rows,
            // even when the extreme holds no results.
            VALTETIAString valteTiaStringNoCode = new VALTETIAStringTranslate("GUI_DOC_EXP_NoCode") + " " + new VALTETIAStringTranslate("GUI_DOC_EXP_AA_Code");
            AddNote(valteTiaStringNoCode);
        }
    }
}

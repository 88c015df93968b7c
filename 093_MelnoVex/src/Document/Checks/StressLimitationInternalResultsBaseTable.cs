/*
 * Turns a list of stress limitation result lines into table rows, one row per line that a subclass
 * accepts. The constructor stores the lines and a flag, and the PrepareTableData override walks
 * the list. For each line it asks the two abstract hooks for a material label and an article text.
 * A null material label drops the line, so subclasses filter rows through
 * GetComponentMaterialName.
 */
using MelnoVex.Results;
using System.Collections.Generic;
using IxveTix;

namespace MelnoVex.Document.Checks;

public abstract class StressLimitationInternalResultsBaseTable : HtmlTable
{
    private readonly List<StressLimitationResultsLineVM> _resultTable;
    /// <summary>
    /// Handed unchanged to GetComponentMaterialName for every line, so a subclass can suppress
    /// certain check types with it.
    /// </summary>
    private readonly bool _noncSLSCheckStressLimitationNoTendons;

    protected StressLimitationInternalResultsBaseTable(DocumentSettings documentSettings, Variables variables, string tableId,
      List<StressLimitationResultsLineVM> resultTable, bool noncSLSCheckStressLimitationNoTendons, VALTETIAString title) : base(
      documentSettings, variables, title, TableType.TableResults)
    {
      _resultTable = resultTable;
      _noncSLSCheckStressLimitationNoTendons = noncSLSCheckStressLimitationNoTendons;
    }

    protected override void PrepareTableData()
    {
      var noncSLS = _noncSLSCheckStressLimitationNoTendons;

      foreach (var resultTableLine in _resultTable)
      {
        var componentMaterial = GetComponentMaterialName(resultTableLine, noncSLS);
        // Null means the subclass rejects the line: no row is added, and GetArticle is never
        // called for it.
        if (componentMaterial == null)
          continue;

        var article = GetArticle(resultTableLine);

        // Each row has eight cells in this fixed order: article, material, N, My, Mz, sigma, sigma
        // limit and UC.
        AddRow(new Row(new Cells(new List<IDocumentValue> {
          new DocumentStringValue(article),
          new DocumentStringValue(variables.Variable(EnumVariable.FormAnchoring), componentMaterial),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.NForce), resultTableLine.Forces.N),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.MyForce), resultTableLine.Forces.My),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.MzForce), resultTableLine.Forces.Mz),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sigma), resultTableLine.Sigma), 
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaLimit), resultTableLine.Sigma_lim),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.UC), resultTableLine.UC)
        })));
      }
    }

    /// <summary>
    /// Returns the material label for the line's check, or null to leave the line out of the table.
    /// </summary>
    protected abstract VALTETIAString GetComponentMaterialName(StressLimitationResultsLineVM resultTableLine, bool noncSLSCheckStressLimitationNoTendons);
    protected abstract VALTETIAString GetArticle(StressLimitationResultsLineVM resultTableLine);
}

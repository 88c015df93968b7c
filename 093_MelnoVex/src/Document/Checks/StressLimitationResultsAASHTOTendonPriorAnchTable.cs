/*
 * Builds a three-column results table (sigma, sigma limit, UC) from the AASHTO
 * TendonPAResultTable, one row per line, with no label column.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using System.Linq;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class StressLimitationResultsAASHTOTendonPriorAnchTable : HtmlTable
{
  public StressLimitationResultsAASHTOTendonPriorAnchTable(DocumentSettings documentSettings, Variables variables,
    ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultVM stressLimitationResultVM,
    VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
  {
    // A non-AASHTO result makes the as-cast null, so this access throws. An empty table yields a
    // table without rows.
    var resultTable = (stressLimitationResultVM as StressLimitationResultAASHTOVM).TendonPAResultTable;
    if (resultTable.Any())
    {
      foreach (var resultTableLine in resultTable)
      {
        AddRow(new Row(new Cells(new List<IDocumentValue> {
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sigma), resultTableLine.Sigma),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaLimit), resultTableLine.Sigma_lim),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.UC), resultTableLine.UC)
        })));
      }
    }
  }
}

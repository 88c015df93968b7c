/*
 * Builds a three-column results table (sigma, sigma limit, UC) from the AASHTO
 * TendonPTResultTable, one row per line.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using System.Linq;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class StressLimitationResultsAASHTOTendonPriorToTransferTable : HtmlTable
{
  public StressLimitationResultsAASHTOTendonPriorToTransferTable(DocumentSettings documentSettings, Variables variables,
    StressLimitationResultVM stressLimitationResultVM, VALTETIAString title) : base(documentSettings, variables,
    title, TableType.TableResults)
  {
    // The result must be the AASHTO type; otherwise the as-cast gives null and this property
    // access throws.
    var resultTable = (stressLimitationResultVM as StressLimitationResultAASHTOVM).TendonPTResultTable;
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

/*
 * Fills a results table with one row per line of the AASHTO concrete principal stress table. Each
 * row holds the combination name, sigma, sigma limit and UC. All the work happens in the
 * constructor, so the rows exist as soon as the object is built.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using System.Linq;
using IxveTix;

namespace MelnoVex.Document.Checks;

public class StressLimitationResultsAASHTOConcretePrincipalStressTable : HtmlTable
{
  public StressLimitationResultsAASHTOConcretePrincipalStressTable(DocumentSettings documentSettings,
    Variables variables, ReinforcedCrossSectionVM reinforcedCrossSectionVM, StressLimitationResultVM stressLimitationResultVM,
    VALTETIAString title = null) : base(documentSettings, variables, title, TableType.TableResults)
  {
    // The result must be a StressLimitationResultAASHTOVM: for any other type the as-cast yields
    // null and reading the property throws.
    var resultTable = (stressLimitationResultVM as StressLimitationResultAASHTOVM).ConcretePrincipalStressTable;
    if (resultTable.Any())
    {
      foreach (var resultTableLine in resultTable)
      {
        string combinationName = resultTableLine.GetCombinationName(true);
        AddRow(new Row(new Cells(new List<IDocumentValue> {
          new DocumentStringValue(new VALTETIAStringDoesNotTranslate(combinationName)),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sigma), resultTableLine.Sigma),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaLimit), resultTableLine.Sigma_lim),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.UC), resultTableLine.UC)
        })));
      }
    }
  }
}

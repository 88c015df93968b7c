/*
 * Fills an HTML table with one row per entry of PrincipalStressPointsResults, in list order. Each
 * row names the cross-section component the point belongs to, a combination label, the point name
 * and coordinates, whether it is a minimum or a maximum, and the stress. The constructor resolves
 * each component by id and adds a seven-cell row with AddRow.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class PrincipalStressPointsTable : HtmlTable
    {
        public PrincipalStressPointsTable(DocumentSettings documentSettings,
            Variables variables,
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            LinearStressResultVM linearStressResultVM,
            VALTETIAString title)
            : base(documentSettings, variables, title)
        {
            foreach (var stressPointsResult in linearStressResultVM.PrincipalStressPointsResults)
            {
                var component = reinforcedCrossSectionVM.Components.Find(c => c.Id == stressPointsResult.ComponentId);
                // A component id with no match skips the entry instead of failing, so the table
                // can have fewer rows than results.
                if (component == null)
                {
                    continue;
                }
                // With CombiName "A" and ExtremName "B" the label is "A B", or just "B" when
                // OnlyOneCombination is set.
                var envToPrint = linearStressResultVM.OnlyOneCombination
                    ? stressPointsResult.ExtremName
                    : $"{stressPointsResult.CombiName} {stressPointsResult.ExtremName}";
                // Cell order must match the table's columns. The Z column is fed from Point.X and
                // the Y column from Point.Y, and "min"/"max" are passed through without
                // translation.
                var row = new Cells(new List<IDocumentValue>
                {
                    new DocumentStringValue(variables.Variable(EnumVariable.Component), component.PresentationNameWithName),
                    new DocumentStringValue(variables.Variable(EnumVariable.Name), envToPrint.DoesNotTranslate()),
                    new DocumentStringValue(variables.Variable(EnumVariable.Point), stressPointsResult.Name.DoesNotTranslate()),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y_Coordination), stressPointsResult.Point.Y),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z_Coordination), stressPointsResult.Point.X),
                    new DocumentStringValue(variables.Variable(EnumVariable.Extreme), (stressPointsResult.IsMinimum ? "min" : "max").DoesNotTranslate()),
                    new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Stress), stressPointsResult.Stress)
                });
                AddRow(new Row(row));
            }
        }
    }
}

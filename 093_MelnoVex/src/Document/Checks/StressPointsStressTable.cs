/*
 * Fills an HTML table with one row per entry of StressPointsResults, in list order. Each row gives
 * the component name, a combination label, the point name, its coordinates, a min/max tag and the
 * stress. The layout matches PrincipalStressPointsTable, which differs only in the result list it
 * reads.
 */
using System.Collections.Generic;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class StressPointsStressTable : HtmlTable
    {
        public StressPointsStressTable(DocumentSettings documentSettings, 
            Variables variables, 
            ReinforcedCrossSectionVM reinforcedCrossSectionVM,
            LinearStressResultVM linearStressResultVM, 
            VALTETIAString title) 
            : base(documentSettings, variables, title)
        {
            foreach (var stressPointsResult in linearStressResultVM.StressPointsResults)
            {
                var component = reinforcedCrossSectionVM.Components.Find(c => c.Id == stressPointsResult.ComponentId);
                // A stress point whose component id matches no component is skipped, so the table
                // can have fewer rows than results.
                if (component == null)
                {
                    continue;
                }

                // With CombiName "A" and ExtremName "B" the label is "A B"; when only one
                // combination exists it is just "B", since the combination adds nothing.
                var envToPrint = linearStressResultVM.OnlyOneCombination
                    ? stressPointsResult.ExtremName
                    : $"{stressPointsResult.CombiName} {stressPointsResult.ExtremName}";

                // Cell order must follow the table's columns. The Z column takes Point.X and the Y
                // column Point.Y, and the label, point name and min/max text are passed through
                // without translation.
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

/*
 * Builds a single-row results table from a MaxTensileConcreteStressVM. It shows the position along
 * the member, the two coordinates of the point and the maximum tensile concrete stress. The row is
 * added in the constructor, after the base HtmlTable has been set up as a results table.
 */
using System.Collections.Generic;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class HarpingPointTable : HtmlTable
    {
        protected readonly MaxTensileConcreteStressVM _resultVm;

        public HarpingPointTable(DocumentSettings documentSettings, Variables variables, VALTETIAString title,
            MaxTensileConcreteStressVM resultVm) : base(documentSettings, variables, title, TableType.TableResults)
        {
            _resultVm = resultVm;
            // Coordinates follow the cracking table's mapping, with y from Point.Y and z from
            // Point.X, but this table has no limit column.
            var cells = new Cells(new List<IDocumentValue>
            {
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.PositionOnMember), _resultVm.PositionOnMember),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.mathyCracking), _resultVm.Point.Y),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.mathzCracking), _resultVm.Point.X),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.GUI_maxTensileConcreteStress),
                    _resultVm.Stress),
            });
            AddRow(new Row(cells));
        }
    }
}

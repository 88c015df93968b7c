/*
 * Builds a single-row results table for the cracking check. Its four numeric cells come from a
 * CrackingMomentResultVM: the two coordinates of the cracking point, the tensile concrete stress
 * and its limit. The base HtmlTable is set up as a results table, and the constructor then adds
 * the row, so the table is complete once it is constructed.
 */
using System.Collections.Generic;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class CrackingStressTable : HtmlTable
    {
        protected readonly CrackingMomentResultVM _resultVm;

        public CrackingStressTable(DocumentSettings documentSettings, Variables variables, VALTETIAString title,
            CrackingMomentResultVM resultVm) : base(documentSettings, variables, title, TableType.TableResults)
        {
            _resultVm = resultVm;
            // Column order is y from Point.Y, then z from Point.X, then stress, then limit stress.
            var cells = new Cells(new List<IDocumentValue>
            {
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.mathyCracking), _resultVm.Point.Y),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.mathzCracking), _resultVm.Point.X),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.GUI_maxTensileConcreteStress),
                    _resultVm.Stress),

                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.GUI_maxTensileConcreteStressLimit),
                    _resultVm.LimitStress),
            });
            AddRow(new Row(cells));
        }
    }
}

/*
 * Builds a one-row compressive stress check table in the constructor. The row gives the checked
 * point's Y and X, the limit stress coefficient, the stress, the limit stress and the utilization,
 * in that order.
 */
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class PressureConcreteStressCheckTable : HtmlTable
    {
        protected readonly PressureConcreteStressCheckVM _resultVm;

        public PressureConcreteStressCheckTable(DocumentSettings documentSettings, Variables variables,
            VALTETIAString title, PressureConcreteStressCheckVM resultVm) :
            base(documentSettings, variables, title, TableType.TableResults)
        {
            this._resultVm = resultVm;

            // Y is listed before X, and the utilization cell comes last, after the stress and its
            // limit.
            var cells = new Cells(new System.Collections.Generic.List<IDocumentValue>
            {
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), _resultVm.Point.Y),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.X), _resultVm.Point.X),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.LIMIT_CONCRETE_STRESS_COEFF), _resultVm.LimitStressCoeff),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CONCRETE_PRESSURE), _resultVm.Stress),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CONCRETE_PRESSURE_LIMIT), _resultVm.LimitStress),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.C_UT), _resultVm.UC),
            });
            // The row is added here at construction, so later changes to the result view model do
            // not change the table.
            AddRow(new Row(cells));
        }
    }
}

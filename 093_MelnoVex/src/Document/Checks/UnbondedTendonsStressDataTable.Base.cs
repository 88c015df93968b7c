/*
 * Holds the shared row layout for tables of unbonded-tendon stress data, one row per tendon.
 * Derived classes choose only which report variable labels each stress column, through the
 * abstract getters. The cell values always come from the same UnbondedTendonStressDataVM
 * properties, and the check-value column always uses the shared CheckValue variable. A flag fixed
 * at construction decides whether the delta variable stress column appears, so every row of one
 * table has the same number of cells.
 */
using System.Collections.Generic;
using MelnoVex.Document;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    public abstract class UnbondedTendonsStressDataTable : HtmlTable
    {
        /// <summary>
        /// Stored as passed in; PrepareTableData iterates it, so it must be non-null by then, and
        /// an empty list produces a table with no rows.
        /// </summary>
        private readonly IList<UnbondedTendonStressDataVM> m_unbondedTendonsStressDataVM;
        /// <summary>
        /// True gives eight cells per row; false gives seven, without the delta variable stress
        /// column.
        /// </summary>
        private readonly bool m_presentDeltaVariableStress;

        protected abstract EnumVariable GetLimitStressVariable();

        protected abstract EnumVariable GetPermanentStressVariable();

        protected abstract EnumVariable GetDeltaStressPVariable();

        protected abstract EnumVariable GetDeltaStressVarVariable();

        protected abstract EnumVariable GetFpEdVariable();

        protected abstract EnumVariable GetFpRdVariable();

        protected UnbondedTendonsStressDataTable(DocumentSettings documentSettings, Variables variables, IList<UnbondedTendonStressDataVM> unbondedTendonsStressDataVM, bool presentDeltaVariableStress, VALTETIAString title) : base(documentSettings, variables, title)
        {
            m_unbondedTendonsStressDataVM = unbondedTendonsStressDataVM;
            m_presentDeltaVariableStress = presentDeltaVariableStress;
        }

        /// <summary>
        /// Rows follow the list order, and the abstract getters are called again for every row.
        /// </summary>
        protected override void PrepareTableData()
        {
            foreach (var unbondedTendonVM in m_unbondedTendonsStressDataVM)
            {
                if (m_presentDeltaVariableStress)
                {
                    // Column order: name (shown untranslated), permanent stress, DeltaSigmaPULS,
                    // delta variable stress, limit stress, FpEd, FpRd, check value.
                    AddRow(new Row(new Cells(
                                     new List<IDocumentValue>
                                     {
                                         new DocumentStringValue(new VALTETIAStringDoesNotTranslate(unbondedTendonVM.Name)),
                                         new DocumentDoubleValueHtml(variables.Variable(GetPermanentStressVariable()), unbondedTendonVM.PermanentStress),
                                         new DocumentDoubleValueHtml(variables.Variable(GetDeltaStressPVariable()), unbondedTendonVM.DeltaSigmaPULS),
                                         new DocumentDoubleValueHtml(variables.Variable(GetDeltaStressVarVariable()), unbondedTendonVM.DeltaVariableStress),
                                         new DocumentDoubleValueHtml(variables.Variable(GetLimitStressVariable()), unbondedTendonVM.LimitStress),
                                         new DocumentDoubleValueHtml(variables.Variable(GetFpEdVariable()), unbondedTendonVM.FpEd),
                                         new DocumentDoubleValueHtml(variables.Variable(GetFpRdVariable()), unbondedTendonVM.FpRd),
                                         new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CheckValue), unbondedTendonVM.CheckValue)
                                     })));
                }
                else
                {
                    // Same order as above minus the delta variable stress column: name, permanent
                    // stress, DeltaSigmaPULS, limit stress, FpEd, FpRd, check value.
                    AddRow(new Row(new Cells(
                                       new List<IDocumentValue>
                                       {
                                           new DocumentStringValue(new VALTETIAStringDoesNotTranslate(unbondedTendonVM.Name)),
                                           new DocumentDoubleValueHtml(variables.Variable(GetPermanentStressVariable()), unbondedTendonVM.PermanentStress),
                                           new DocumentDoubleValueHtml(variables.Variable(GetDeltaStressPVariable()), unbondedTendonVM.DeltaSigmaPULS),
                                           new DocumentDoubleValueHtml(variables.Variable(GetLimitStressVariable()), unbondedTendonVM.LimitStress),
                                           new DocumentDoubleValueHtml(variables.Variable(GetFpEdVariable()), unbondedTendonVM.FpEd),
                                           new DocumentDoubleValueHtml(variables.Variable(GetFpRdVariable()), unbondedTendonVM.FpRd),
                                           new DocumentDoubleValueHtml(variables.Variable(EnumVariable.CheckValue), unbondedTendonVM.CheckValue)
                                       })));
                }
            }
        }
    }
}

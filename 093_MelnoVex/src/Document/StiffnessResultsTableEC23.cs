/*
 * Builds a results table whose rows hold EA, EIy and EIz for the uncracked, optionally cracked,
 * and effective states of one stiffness set. Each row starts with a translated state label.
 */
using System.Collections.Generic;
using MelnoVex;
using MelnoVex.Results;

namespace MelnoVex.Document
{
    public class StiffnessResultsTableEC23 : HtmlTable
    {
        /// <summary>
        /// linearStiffness is accepted but not read here. Rows are added in state order, so with
        /// isCracked false the table has two rows: uncracked, then effective.
        /// </summary>
        public StiffnessResultsTableEC23(DocumentSettings documentSettings, Variables variables, StiffnessSetVM stiffnessSet, StiffnessValuesVM linearStiffness, VALTETIAString title, bool isCracked)
            : base(documentSettings, variables, title, TableType.TableResults)
        {
            AddRow(new Row(new Cells(new List<IDocumentValue> { 
                new DocumentStringValue(new VALTETIAStringTranslate("GUI_UncrackedStateI")),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEA), stiffnessSet.Uncracked.EA),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEIy), stiffnessSet.Uncracked.EIy),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEIz), stiffnessSet.Uncracked.EIz)
            })));
            // The Cracked values are read only when isCracked is true, so the cracked row is
            // skipped otherwise.
            if (isCracked)
            {
            AddRow(new Row(new Cells(new List<IDocumentValue> { 
                new DocumentStringValue(new VALTETIAStringTranslate("GUI_CrackedStateII")),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEA), stiffnessSet.Cracked.EA),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEIy), stiffnessSet.Cracked.EIy),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEIz), stiffnessSet.Cracked.EIz)
                })));
            }
            AddRow(new Row(new Cells(new List<IDocumentValue> { 
                new DocumentStringValue(new VALTETIAStringTranslate("GUI_EffectiveStateR")),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEA), stiffnessSet.Effective.EA),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEIy), stiffnessSet.Effective.EIy),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.StiffnessEIz), stiffnessSet.Effective.EIz)
            })));
        }

        /// <summary>
        /// Keeps the base styles and appends a class shared with the cross-section characteristics
        /// tables.
        /// </summary>
        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            TableCssClass += " table-cross-section-characteristics";
        }
    }
}

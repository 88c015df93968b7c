/*
 * Builds a one-row results table for a concrete stress check. The row holds the load case label,
 * the internal forces N, My and Mz, the stress sigma_c, its limit and the utilisation Ut. The base
 * HtmlTable constructor receives the title and the TableResults type. All values are read straight
 * from the ConcreteStressCheck and its InternalForces.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
    public class PermissibleConcreteCheckResultsTable : HtmlTable
    {
        public PermissibleConcreteCheckResultsTable(DocumentSettings documentSettings, Variables variables, ConcreteStressCheck concreteStressCheck, VALTETIAString title) : base (documentSettings, variables, title, TableType.TableResults)
        {
            // The cells are added in this fixed order, which is the row's column order. The first
            // cell joins the combination name and the extreme name with a single space.
            AddRow(new Row(new Cells(new List<IDocumentValue> {
            new DocumentStringValue(concreteStressCheck.InternalForces.CombiName  + " " + concreteStressCheck.InternalForces.ExtremeName),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.N), concreteStressCheck.InternalForces.N),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_y), concreteStressCheck.InternalForces.My),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.M_z), concreteStressCheck.InternalForces.Mz),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SIGC_LOWER_CAP), concreteStressCheck.Sigma_c),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SIGC_LIM), concreteStressCheck.Sigma_c_lim),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ut), concreteStressCheck.Ut)
            })));

        }
    }
}

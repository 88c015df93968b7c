/*
 * Builds a single-row results table for the principal stress check from the values of one
 * interaction result.
 */
using MelnoVex.Results;
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
	public class InteractionResultsPrincipalStressTable : HtmlTable
	{
		public InteractionResultsPrincipalStressTable(DocumentSettings documentSettings, Variables variables,
			ReinforcedCrossSectionVM reinforcedCrossSectionVM, InteractionResultVM interactionResultVM, VALTETIAString title)
			: base(documentSettings, variables, title, TableType.TableResults)
		{
			// Each stress is placed next to its limit: Sigma_1 next to F_ctk_05 and Sigma_2 next
			// to F_cd, then U_ps is shown under the U variable.
			var cells = new Cells(new List<IDocumentValue>
			{
				new DocumentDoubleValueHtml(variables.Variable(EnumVariable.U_ps), interactionResultVM.Sigma_1 ), //1
				new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fctk_05), interactionResultVM.F_ctk_05 ), //2
				new DocumentDoubleValueHtml(variables.Variable(EnumVariable.U_pd), interactionResultVM.Sigma_2), //3
				new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Fcd), interactionResultVM.F_cd), //4
				new DocumentDoubleValueHtml(variables.Variable(EnumVariable.U), interactionResultVM.U_ps), //5
			});

			AddRow(new Row(cells));
		}
	}
}

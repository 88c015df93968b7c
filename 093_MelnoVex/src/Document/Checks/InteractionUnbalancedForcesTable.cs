/*
 * Builds a table with one row for each unbalanced force line, giving a label and the force under a
 * configurable variable.
 */
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using System.Collections.Generic;
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class InteractionUnbalancedForcesTable : HtmlTable
	{
		public InteractionUnbalancedForcesTable(DocumentSettings documentSettings, Variables variables,
			ReinforcedCrossSectionVM reinforcedCrossSectionVM, IList<UnbalancedForceLine> forcesTable, VALTETIAString title = null, EnumVariable forceVariable = EnumVariable.Fv)
			: base(documentSettings, variables, title, TableType.TableResults)
		{
			// A null or empty list adds no rows, leaving the table with its header only.
			if (forcesTable != null && forcesTable.Count > 0)
			{
				var dv = new DependentValue("GUI_Items".Translate());

				foreach (var resultLine in forcesTable)
				{
					// Any model item type other than TorsionModel is labelled as shear. For
					// example, a torsion line with Id 3 gives the translated torsion and
					// resisting-part texts followed by "-3".
					var name = (resultLine.ModelItemType == ENonconformityModelItemType.TorsionModel ? "GUI_Torsion".Translate() + " " + "GUI_ResistingPart".Translate() : "GUI_Shear".Translate() + " " + "GUI_ResistingPart".Translate()) +
						"-" + resultLine.Id.ToString();

					AddRow(new Row(new Cells(new List<IDocumentValue>
					{
						new DocumentStringValue(dv, name, EPresentedStrings.None), //1
						new DocumentDoubleValueHtml(variables.Variable(forceVariable), resultLine.Force ), //2
					})));
				}
			}
		}
	}
}

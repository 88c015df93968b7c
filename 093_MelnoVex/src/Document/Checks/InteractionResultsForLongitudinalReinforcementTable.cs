/*
 * Builds a results table with one row for each longitudinal component (post-tendons, pre-tendons,
 * reinforcement layers, bars) that has a matching interaction result line. The constructor first
 * pairs the components with their result lines through pp, then turns each pair into a nine-cell
 * row of strains, stresses, limits and utilization. GetTableHeader replaces the last header cell
 * so that it shows whichever utilization variable the constructor was given.
 */
using MelnoVex.Nonconformities;
using MelnoVex.Results;
using System;
using System.Collections.Generic;
using System.Linq;
using IxveTix;

namespace MelnoVex.Document.Checks
{
	public class InteractionResultsForLongitudinalReinforcementTable : HtmlTable
	{
		/// <summary>
		/// Set once in the constructor. It is read both by GetTableHeader for the last column title
		/// and by the ninth cell of every row, so the title and the values stay in step.
		/// </summary>
		readonly EnumVariable _uVariable;

		protected override TableHeader GetTableHeader()
		{
			var header = base.GetTableHeader();
			// If the base header is null or has no items, the null-conditional check fails and the
			// header is returned unchanged.
			if (header?.Items?.Count > 0)
			{
				var uVariable = variables.Variable(_uVariable);
				var uUnit = uVariable.HtmlUnitAbbrevitation;
				if (string.IsNullOrEmpty(uUnit)) uUnit = "-";
				// Overwrites the last header item; a variable with no unit is shown with "-" in
				// the brackets, for example abbreviation "X" becomes "X [-]".
				header.Items[header.Items.Count - 1] = new TableCellStringItem(new VALTETIAStringDoesNotTranslate(uVariable.HtmlAbbrevitation + " [" + uUnit + "]"));
			}
			return header;
		}

		public InteractionResultsForLongitudinalReinforcementTable(DocumentSettings documentSettings, Variables variables,
			ReinforcedCrossSectionVM reinforcedCrossSectionVM, IList<ResultInteractionLine> ResultTable, VALTETIAString title = null, EnumVariable uVariable = EnumVariable.U)
			: base(documentSettings, variables, title, TableType.TableResults)
		{
			_uVariable = uVariable;
			var joined = new List<Tuple<BaseItemVM, ResultInteractionLine>>();


			// The order of these calls sets the row order. Layers and bars are scanned twice, once
			// for each of the tension and compression types, so one component yields two rows when
			// result lines exist for both.
			pp(reinforcedCrossSectionVM.PostTendons, ItemType.Tendons, (c) => c.OwnerId, ResultTable, joined);
			pp(reinforcedCrossSectionVM.PreTendons, ItemType.Tendons, (c) => c.OwnerId, ResultTable, joined);

			pp(reinforcedCrossSectionVM.ReinforcementLayers, ItemType.ReinforcementLayersTension, (c) => c.OwnerId, ResultTable, joined);
			pp(reinforcedCrossSectionVM.ReinforcementLayers, ItemType.ReinforcementLayersCompression, (c) => c.OwnerId, ResultTable, joined);

			pp(reinforcedCrossSectionVM.ReinforcementBars, ItemType.ReinforcementBarsTension, (c) => c.OwnerId, ResultTable, joined);
			pp(reinforcedCrossSectionVM.ReinforcementBars, ItemType.ReinforcementBarsCompression, (c) => c.OwnerId, ResultTable, joined);

			var dv = new DependentValue("GUI_ExtremeComponent".Translate());
			foreach (var component in joined)
			{
				VALTETIAString name;
				switch (component.Item2.Type)
				{
					case ItemType.ReinforcementLayersTension:
						name = "GUI_RLayer".Translate() + " " + "GUI_InTension".Translate() + " " + component.Item1.Name;
						break;
					case ItemType.ReinforcementLayersCompression:
						name = "GUI_RLayer".Translate() + " " + "GUI_InCompression".Translate() + " " + component.Item1.Name;
						break;
					case ItemType.ReinforcementBarsTension:
						name = "GUI_Bar".Translate() + " " + "GUI_InTension".Translate() + " " + component.Item1.Name;
						break;
					case ItemType.ReinforcementBarsCompression:
						name = "GUI_Bar".Translate() + " " + "GUI_InCompression".Translate() + " " + component.Item1.Name;
						break;
					// Reached for ItemType.Tendons and any other type, which use the component's
					// own presentation name instead of a translated prefix.
					default:
						name = component.Item1.PresentationNameWithName;
						break;
				}

				AddRow(new Row(new Cells(new List<IDocumentValue>
				{
					new DocumentStringValue(dv, name, EPresentedStrings.None), //1
					new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaNMEpss),component.Item2.StrainNM ), //2
					new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaVEpss),component.Item2.StrainV ), //3
					new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmaTEpss),component.Item2.StrainT ), //4

					new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EpsU), component.Item2.Strain), //5
					new DocumentDoubleValueHtml(variables.Variable(EnumVariable.EpsLim), component.Item2.LimitStrain), //6
					component.Item2.ShearIterationFailed||component.Item2.TorsionIterationFailed ? new DocumentDoubleValueHtmlDash(variables.Variable(EnumVariable.SigmalUs), component.Item2.Stress) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmalUs), component.Item2.Stress), //7
					new DocumentDoubleValueHtml(variables.Variable(EnumVariable.SigmalLim), component.Item2.LimitStress), //8
					new DocumentDoubleValueHtml(variables.Variable(_uVariable), component.Item2.U), //9
				})));
			}
		}

		/// <summary>
		/// Appends to joined each component in components whose first result line matches on type,
		/// component id and owner id; a component with no match is skipped, and later duplicate
		/// lines are ignored.
		/// </summary>
		private static void pp<T>(IEnumerable<T> components, ItemType type, Func<T, int> getOwnerId, IList<ResultInteractionLine> resultTable, List<Tuple<BaseItemVM, ResultInteractionLine>> joined) where T : BaseItemVM
		{
			foreach (var comp in components)
			{
				var item2 = resultTable.FirstOrDefault(x => x.Type == type && x.IdComponent == comp.Id && x.IdOwner == getOwnerId(comp));
				if (item2 != null) joined.Add(new Tuple<BaseItemVM, ResultInteractionLine>(comp, item2));
			}
		}
	}
}

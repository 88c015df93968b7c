/*
 * Renders a two-row summary table for one check result. The first row holds the girder name and
 * the global time, split into label, value and unit cells. The second row holds the construction
 * stage label and name. The rows go into a table without a header, which is returned as an HTML
 * string.
 */
namespace MelnoVex.Document.Checks
{
	public class LateralStabilitySummaryInfoTable : HtmlTable
	{
		private readonly Results.BaseCheckResultVM _baseCheckResultVM;
		public LateralStabilitySummaryInfoTable(DocumentSettings documentSettings, Variables variables,
											   Results.BaseCheckResultVM baseCheckResultVM, VALTETIAString title)
			: base(documentSettings, variables, title,TableType.TableResults)
		{
			this._baseCheckResultVM = baseCheckResultVM;
		}

		public override string GetTable(TableType tableType = TableType.TableResults)
		{
			// One value object feeds both the value cell and the unit cell, so both use the
			// GlobalTime variable's formatting.
			var tempTime = new DocumentDoubleValueHtml(this.variables.Variable(EnumVariable.GlobalTime),
				this._baseCheckResultVM.GlobalTime);
			var tableBody = new TableBody();

			var row1 = new TableRow();
			row1.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(this._baseCheckResultVM.GirderName)));
			// Two empty cells push the time label into the fourth column.
			row1.Add(new TableCellStringItem());
			row1.Add(new TableCellStringItem());
			row1.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_GlobalTime") + ":"));
			row1.Add(new TableCellStringItem(new VALTETIAStringNumber(tempTime, EPresentedStrings.Value)));
			row1.Add(new TableCellStringItem(new VALTETIAStringNumber(tempTime, EPresentedStrings.Unit)));
			tableBody.AddRow(row1);

			var row2 = new TableRow();
			// This row has only three cells, against six in the first row.
			row2.Add(new TableCellStringItem(new VALTETIAStringTranslate("GUI_CS")));
			row2.Add(new TableCellStringItem(new VALTETIAStringDoesNotTranslate(this._baseCheckResultVM.ConstructionStageName)));
			row2.Add(new TableCellStringItem());
			tableBody.AddRow(row2);

			return new Table(null, tableBody, this.TableCssClass).TableString;
		}


		protected override void ConfigureDefaultStyles()
		{
			base.ConfigureDefaultStyles();
			// Set after the base call so this class replaces the default CSS class.
			TableCssClass = "table-summary";
		}
	}
}

/*
 * Builds a two-row table comparing gross and transformed cross-section properties: area, Iy, Iz,
 * Cgy and Cgz, plus three extra columns. Those extra columns show a dash in the gross row and the
 * x, Asc and Ast values in the transformed row. Both rows hold nine cells in the same order, so
 * the columns line up. GetTableHeader calls the base header while the transformed row temporarily
 * sits at Rows[0], then may overwrite the first header cell with a label supplied by the caller.
 */
using MelnoVex.Results;

namespace MelnoVex.Document.Checks
{
    /// <summary>
    /// Displays gross vs transformed cross-section properties for EC23.
    /// Like the EC20 table, but adds transformation coefficient x and coefficients.
    /// </summary>
    public class StiffnessCharacteristicsTableEC23 : HtmlTable
    {
        /// <summary>
        /// Stays null unless a label is passed in. When it is null, the header built by the base
        /// class is returned unchanged.
        /// </summary>
        private readonly VALTETIAString _firstColumnHeader;

        public StiffnessCharacteristicsTableEC23(DocumentSettings documentSettings, Variables variables,
            StiffnessCharacteristicsVM characteristics, VALTETIAString title, VALTETIAString firstColumnHeader = null)
            : base(documentSettings, variables, title)
        {
            _firstColumnHeader = firstColumnHeader;

            // The first cell is the row label. Cell positions must match the transformed row one
            // for one, which is why the gross row pads the last three columns with dashes instead
            // of leaving them out.
            var rowGross = new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>()
            {
                new DocumentStringValue(new VALTETIAStringTranslate("GUI_GrossSection")),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.A), characteristics.Ac_Gross),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iy), characteristics.Iy_Gross),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iz), characteristics.Iz_Gross),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgy), characteristics.Cgy_Gross),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgz), characteristics.Cgz_Gross),
                // EC23 specific columns with dashes for gross section
                new DocumentStringValue(new VALTETIAStringDoesNotTranslate("-")),  // x
                new DocumentStringValue(new VALTETIAStringDoesNotTranslate("-")),  // A_sc
                new DocumentStringValue(new VALTETIAStringDoesNotTranslate("-"))   // A_st
            }));

            var rowTransformed = new Row(new Cells(new System.Collections.Generic.List<IDocumentValue>()
            {
                new DocumentStringValue(new VALTETIAStringTranslate("GUI_TransformedSection")),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.A), characteristics.Ac_Transformed),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iy), characteristics.Iy_Transformed),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iz), characteristics.Iz_Transformed),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgy), characteristics.Cgy_Transformed),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgz), characteristics.Cgz_Transformed),
                // EC23 specific columns
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.X), characteristics.x_Transformed),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Asc), characteristics.Asc_Transformed),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ast), characteristics.Ast_Transformed)
            }));

            // Rows are added gross first, then transformed. GetTableHeader relies on this,
            // treating Rows[1] as the transformed row and restoring Rows[0] afterwards.
            base.AddRow(rowGross);
            base.AddRow(rowTransformed);
        }

        protected override TableHeader GetTableHeader()
        {
            // Swaps the transformed row into Rows[0] for the base call, so the header is built
            // from the row whose nine cells all carry variables rather than dashes. The original
            // row is put back right after, so the body still renders gross first. The swap needs
            // both rows, which the constructor always adds.
            var lTmpRow = Rows[0];
            Rows[0] = Rows[1];
            var lTableHeader = base.GetTableHeader();
            Rows[0] = lTmpRow;

            // The first header cell is replaced only when a header exists, it has at least one
            // item, and a label was given.
            if (lTableHeader != null && lTableHeader.Items.Count > 0 && _firstColumnHeader != null)
            {
                lTableHeader.Items[0] = new TableCellStringItem(new DocumentStringValue(_firstColumnHeader));
            }

            return lTableHeader;
        }

        protected override void ConfigureDefaultStyles()
        {
            base.ConfigureDefaultStyles();
            // Appends to the class string set by the base, so the base call must run first.
            TableCssClass += " table-cross-section-characteristics";
        }
    }
}

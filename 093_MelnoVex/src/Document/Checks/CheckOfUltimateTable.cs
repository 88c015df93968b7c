/*
 * Builds the HTML results table for the ultimate check. There is one row per force set: the two
 * prestressing rows when prestressed, then the design forces and the two limit points. Each row
 * has a label cell, N, My and Mz, plus an optional resultant column. The constructor decides from
 * the two limit points whether that column appears and whether it holds the moment resultant or
 * the force resultant. GetTableHeader derives the header from the first row's cell types and finds
 * the force-resultant column by matching against _normValue. GetTable appends a translated note
 * under the table when that column is present.
 */
using System.Collections.Generic;
using System.Linq;
using MelnoVex.Results;

namespace MelnoVex.Document.Checks;

public class CheckOfUltimateTable : HtmlTable
{
    /// <summary>
    /// Header label ‖Value‖ with moment units. Its HtmlAbbrevitation is the key GetTableHeader
    /// matches to find the force-resultant column.
    /// </summary>
    private readonly DependentValue _normValue;
    /// <summary>
    /// Set to isCombined at the end of the constructor and read by GetTable.
    /// </summary>
    private readonly bool _showNormNote;

    public CheckOfUltimateTable(DocumentSettings documentSettings, Variables variables, CapacityResultVm capacity, bool isPrestressed, VALTETIAString title) : base(documentSettings, variables, title, TableType.TableResults)
    {
        var headerHeader = new DependentValue(new VALTETIAStringTranslate("GUI_Value"));
        var designValuesEd = new DocumentStringValue(variables.Variable(EnumVariable.CheckOfUlt_DesignValue_Ed), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets);
        var designValuesSuitableForCheckEd = new DocumentStringValue(variables.Variable(EnumVariable.CheckOfUlt_DesignValueForCheck_Ed), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets);
        // Labels the design-force row. The same variable labels the design value in the resultant
        // branch of CheckOfUltimateEquationAashto when N differs between the limit points.
        var designValuesForCheckEd = new DocumentStringValue(variables.Variable(EnumVariable.CheckOfUlt_DesignValueSuitableForCheck_Ed), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets);
        var designValuesPoint1Ed = new DocumentStringValue(variables.Variable(EnumVariable.CheckOfUlt_DesignValueLimitPoint1_Ed), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets);
        var designValuesPoint2Ed = new DocumentStringValue(variables.Variable(EnumVariable.CheckOfUlt_DesignValueLimitPoint2_Ed), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets);

        var pointOne = new InternalForcesVM(capacity.LimitPoint1);
        var pointTwo = new InternalForcesVM(capacity.LimitPoint2);

        // isNConstant is true when N differs between the limit points, and isMConstant when either
        // moment differs. Equal N with differing My makes singileIsVarying true and isCombined
        // false, so a ResM column is added. Differing N and My give isCombined, a ResF column
        // under ‖Value‖ and the note. Differing N with equal moments adds no extra column.
        var isNConstant = !pointOne.N.IsEquals(pointTwo.N);
        var isMConstant = !pointOne.My.IsEquals(pointTwo.My) || !pointOne.Mz.IsEquals(pointTwo.Mz);

        var isCombined = isNConstant && isMConstant;
        var singileIsVarying = !isNConstant || isMConstant;

        var normNote = new VALTETIAStringDoesNotTranslate("‖") + new VALTETIAStringTranslate("GUI_Value") + new VALTETIAStringDoesNotTranslate("‖");
        _normValue = new DependentValue(variables.Units.MOMENT, normNote, normNote);
        var normDependentValue = _normValue;

        // Prestressed sections get two extra rows first, for Pp_Ed and Pp, built in the same way
        // as the rows below.
        if (isPrestressed)
        {
            var cells1 = new List<IDocumentValue>
            {
                new DocumentStringValue(headerHeader, new VALTETIAStringDoesNotTranslate(designValuesEd.TeXAbbrevitation), EPresentedStrings.Unit),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_N_Design), capacity.Pp_Ed.N),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_My_Design), capacity.Pp_Ed.My),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_Mz_Design), capacity.Pp_Ed.Mz)
            };
            // The same singileIsVarying test guards every row, so all rows have the same number of
            // cells and line up with the header built from the first row.
            if (singileIsVarying)
            {
                cells1.Add(isCombined ? new DocumentDoubleValueHtml(normDependentValue, capacity.Pp_Ed.ResF(capacity.IsRestraintSetting)) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FieldSetting_UnitMomentNorm), capacity.Pp_Ed.ResM(capacity.IsRestraintSetting)));
            }
            AddRow(new Row(new Cells(cells1)));

            var cells2 = new List<IDocumentValue>
            {
                new DocumentStringValue(headerHeader, new VALTETIAStringDoesNotTranslate(designValuesSuitableForCheckEd.TeXAbbrevitation), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_N_Design), capacity.Pp.N),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_My_Design), capacity.Pp.My),
                new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_Mz_Design), capacity.Pp.Mz)
            };
            if (singileIsVarying)
            {
                cells2.Add(isCombined ? new DocumentDoubleValueHtml(normDependentValue, capacity.Pp.ResF(capacity.IsRestraintSetting)) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FieldSetting_UnitMomentNorm), capacity.Pp.ResM(capacity.IsRestraintSetting)));
            }
            AddRow(new Row(new Cells(cells2)));
        }

        var cells = new List<IDocumentValue>
        {
            new DocumentStringValue(headerHeader, new VALTETIAStringDoesNotTranslate(designValuesForCheckEd.TeXAbbrevitation), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_N_Design), capacity.Ed.N),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_My_Design), capacity.Ed.My),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_Mz_Design), capacity.Ed.Mz)
        };
        if (singileIsVarying)
        {
            cells.Add(isCombined ? new DocumentDoubleValueHtml(normDependentValue, capacity.Ed.ResF(capacity.IsRestraintSetting)) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FieldSetting_UnitMomentNorm), capacity.Ed.ResM(capacity.IsRestraintSetting)));
        }
        AddRow(new Row(new Cells(cells)));

        var cellsPoint1 = new List<IDocumentValue>
        {
            new DocumentStringValue(headerHeader, new VALTETIAStringDoesNotTranslate(designValuesPoint1Ed.TeXAbbrevitation), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_N_Design), pointOne.N),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_My_Design), pointOne.My),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_Mz_Design), pointOne.Mz)
        };
        if (singileIsVarying)
        {
            cellsPoint1.Add(isCombined ? new DocumentDoubleValueHtml(normDependentValue, pointOne.ResF(capacity.IsRestraintSetting)) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FieldSetting_UnitMomentNorm), pointOne.ResM(capacity.IsRestraintSetting)));
        }
        AddRow(new Row(new Cells(cellsPoint1)));

        var cellsPoint2 = new List<IDocumentValue>
        {
            new DocumentStringValue(headerHeader, new VALTETIAStringDoesNotTranslate(designValuesPoint2Ed.TeXAbbrevitation), EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_N_Design), pointTwo.N),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_My_Design), pointTwo.My),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FF_Mz_Design), pointTwo.Mz)
        };
        if (singileIsVarying)
        {
            cellsPoint2.Add(isCombined ? new DocumentDoubleValueHtml(normDependentValue, pointTwo.ResF(capacity.IsRestraintSetting)) : new DocumentDoubleValueHtml(variables.Variable(EnumVariable.FieldSetting_UnitMomentNorm), pointTwo.ResM(capacity.IsRestraintSetting)));
        }
        AddRow(new Row(new Cells(cellsPoint2)));

        _showNormNote = isCombined;
    }

    public override string GetTable(TableType tableType = TableType.TableResults)
    {
        // The note is placed after the table markup returned by the base class, as a separate
        // paragraph with the paragraph-commentary class.
        var html = base.GetTable(tableType);

        if (_showNormNote)
        {
            // display a note/commentary after the Table:
            html += new HtmlParagraph(new VALTETIAStringTranslate("GUI_Note") + " " + new VALTETIAStringTranslate("GUI_Value_NormNote"), "paragraph-commentary", false).HtmlString;
        }

        return html;
    }

    protected override TableHeader? GetTableHeader()
    {
        var header = new TableHeader();

        // Header cells mirror the cells of the first row; with no rows the method returns null.
        var lastRow = Rows.FirstOrDefault();
        if (lastRow is null) return null;

        foreach (var val in lastRow.Cells.Items)
        {
            switch (val)
            {
                // Picture cells get an empty header cell; cell types not matched here add no
                // header cell.
                case DocumentPictureValue:
                    header.Add(new TableCellStringItem());
                    break;

                case DocumentDoubleValueHtml valDouble:
                {
                    // The force-resultant column is found by its abbreviation matching _normValue
                    // and gets the ‖Value‖ label in Unit form. Every other number column shows its
                    // own abbreviation with the unit in square brackets.
                    if (_normValue != null && valDouble.DependentValueHtml?.HtmlAbbrevitation == _normValue?.HtmlAbbrevitation)
                    {
                        header.Add(new TableCellStringItem(new DocumentStringValue(_normValue, EPresentedStrings.Unit)));
                    }
                    else
                    {
                        header.Add(new TableCellStringItem(new DocumentStringValue(valDouble.DependentValueHtml, EPresentedStrings.HtmlAbbreviationWithUnitInSquareBrackets)));
                    }

                    break;
                }
                case DocumentStringValue valueStr:
                    // The label column's header comes from that cell's dependent value, which is
                    // the translated GUI_Value label.
                    header.Add(new TableCellStringItem(new DocumentStringValue(valueStr.DependentValueHtml, EPresentedStrings.Unit)));
                    break;

            }
        }

        return header;
    }

    protected override void ConfigureDefaultStyles()
    {
        base.ConfigureDefaultStyles();
        // Assigned after the base call, so this combined class replaces any table class the base
        // set.
        TableCssClass = HtmlElementStyles.Combine("table-with-header", "table-check-of-ultimate");
    }
}

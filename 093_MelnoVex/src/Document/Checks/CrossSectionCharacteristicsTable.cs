/*
 * Builds an HTML table of section properties for three variants of one cross-section: gross, net
 * and transformed. The constructor adds exactly three rows in that fixed order. Each row has a
 * translated label cell followed by nine numeric cells: Area, Cgx, Cgy, Sx, Sy, Ixy, Ix and Iy.
 * Each numeric cell is paired with the matching entry from the shared Variables set, so all rows
 * line up column by column. ConfigureDefaultStyles adds a table-specific CSS class on top of the
 * base styling.
 */
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
  public class CrossSectionCharacteristicsTable : MelnoVex.HtmlTable
  {
    /// <summary>
    /// title defaults to null and goes straight to the base constructor. The three
    /// CharacteristicsVM arguments are only read here, not kept, so each must be non-null when the
    /// constructor runs.
    /// </summary>
    public CrossSectionCharacteristicsTable(MelnoVex.Document.DocumentSettings documentSettings, Variables variables,
      Results.CharacteristicsVM crossSectionChars,
      Results.CharacteristicsVM netChars,
      Results.CharacteristicsVM transformedChars,
      VALTETIAString title = null)
      : base(documentSettings, variables, title)
    {
      // Gross row. The value cells here and in the next two rows use the same variable order, so
      // each column always holds the same quantity. Reordering one row alone would misalign it
      // against the other two.
      AddRow(new Row(new Cells(new List<IDocumentValue>() { new DocumentStringValue(new VALTETIAStringTranslate("GUI_GrossSection")),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Area), crossSectionChars.Area),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgx), crossSectionChars.Cgx),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgy), crossSectionChars.Cgy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sx), crossSectionChars.Sx),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sy), crossSectionChars.Sy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ixy), crossSectionChars.Ixy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ix), crossSectionChars.Ix),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iy), crossSectionChars.Iy)})));
      // Net row, with the same column layout as the gross row, fed from netChars.
      AddRow(new Row(new Cells(new List<IDocumentValue>() { new DocumentStringValue(new VALTETIAStringTranslate("GUI_NetSection")),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Area), netChars.Area),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgx), netChars.Cgx),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgy), netChars.Cgy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sx), netChars.Sx),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sy), netChars.Sy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ixy), netChars.Ixy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ix), netChars.Ix),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iy), netChars.Iy)})));
      // Transformed row, with the same column layout, fed from transformedChars.
      AddRow(new Row(new Cells(new List<IDocumentValue>() { new DocumentStringValue(new VALTETIAStringTranslate("GUI_TransformedSection")),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Area), transformedChars.Area),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgx), transformedChars.Cgx),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Cgy), transformedChars.Cgy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sx), transformedChars.Sx),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Sy), transformedChars.Sy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ixy), transformedChars.Ixy),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Ix), transformedChars.Ix),
          new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Iy), transformedChars.Iy)})));
    }
    protected override void ConfigureDefaultStyles()
    {
      // Base styling runs first, so the class appended below is added to whatever TableCssClass
      // the base sets up.
      base.ConfigureDefaultStyles();
      // The leading space keeps this class separate from any class names already in the string.
      this.TableCssClass += $" table-cross-section-characteristics";
    }
  }
}

/*
 * Lists the geometry of a reinforced cross-section as HTML table rows, in four blocks in this
 * order: outline vertices of every component, post-tensioning tendons, single reinforcement bars
 * and reinforcement layers. Null entries in each collection are skipped and add no row. Every
 * coordinate cell puts the point's Y under the Y variable and the point's X under the Z variable.
 * Rows of different blocks have different cell counts and value kinds, so a block can only be
 * recognised by its position and its first cell.
 */
using System.Collections.Generic;

namespace MelnoVex.Document.Checks
{
  public class CrossSectionTable : MelnoVex.HtmlTable
  {
    public CrossSectionTable(MelnoVex.Document.DocumentSettings documentSettings, Variables variables,
      ReinforcedCrossSectionVM reinforcedCrossSectionVM)
      : base(documentSettings, variables)
    {
      foreach(var comp in reinforcedCrossSectionVM.Components)
      {
        // A null component adds no rows, and its outline is not read.
        if(comp != null)
        {
          foreach(var outline in comp.Outline)
          {
            // Vertex rows start with an empty string cell, so their Y and Z fall in the second and
            // third cells, as they do for tendon and bar rows.
            Cells cells = new Cells(new List<IDocumentValue>() {
              new DocumentStringValue(),
              new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), outline.Y),
              new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z),outline.X)});
            AddRow(new Row(cells));
          }
        }
      }
      foreach (var t in reinforcedCrossSectionVM.PostTendons)
      {
        if(t != null)
        {
          // Tendon rows hold the diameter, then the centre's Y and Z.
          Cells cells = new Cells(new List<IDocumentValue>() {
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Diameter), t.Diameter),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), t.Centre.Y),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z),t.Centre.X)});
          AddRow(new Row(cells));
        }
      }
      foreach (var bar in reinforcedCrossSectionVM.ReinforcementBars)
      {
        if(bar != null)
        {
          // Bar rows hold the diameter under variable D, then the bar position's Y and Z.
          Cells cells = new Cells(new List<IDocumentValue>() {
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.D), bar.Diameter),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), bar.Point.Y),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z),bar.Point.X)});
          AddRow(new Row(cells));
        }
      }
      foreach (var layer in reinforcedCrossSectionVM.ReinforcementLayers)
      {
        if(layer != null)
        {
          // Layer rows hold the area and the two end points, each value passed with the extra
          // argument 5. Only Points[0] and Points[1] are read, so a layer needs at least two
          // points. Area is read through .Value.
          Cells cells = new Cells(new List<IDocumentValue>() {
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.A), layer.Area.Value,5),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), layer.Points[0].Y, 5),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z), layer.Points[0].X, 5),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Y), layer.Points[1].Y, 5),
            new DocumentDoubleValueHtml(variables.Variable(EnumVariable.Z), layer.Points[1].X, 5)});
          AddRow(new Row(cells));
        }
      }
    }
  }
}

namespace BeldaNia.Entity4Draw.Concrete.Grid
{
  #region using_directives
  using System.Windows.Media;

  using XEP_DrawFramework.Shared.Abstract;
  using XEP_DrawFramework.Shared.Infrastructure;

  using BeldaNia.Entity4Draw.Abstract.Shared;
  using BeldaNia.Entity4Draw.Abstract.Grid;
  using BeldaNia.Entity4Draw.Concrete.General;
  using BeldaNia.Entity4Draw.Infrastructure;

  using ZalraVan.Model.Abstract.GridLines;
  using System.Collections.Generic;
  using System.Windows;
  using PrideLor.Exceptions;
  using PrideLor.SharedInterface;
  using XEP_GeometryUtils.Infrastructure;
  using System.Linq;
  using ResTransLanguage = BeldaNia.Entity4Draw.ResTrans.Language;

  #endregion//using_directives

  /// <summary>Entity for drawing the grid lines of the cross-section.</summary>
  internal class OBVOLOR_GridLines4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_GridLines4Draw
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_GridLines4Draw"/> class.</summary>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_GridLines4Draw(IXEP_Entity4DrawContext context)
      : base("OBVOLOR_DrawFramework_entity4DrawGridLines", context)
    {
      // Registered as the helper's NotSelected pen so later resizing copies the grid pen and not
      // the lazy default.
      DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.GridLinesPen();
      SetPen(DrawHelp.PenHelp.NotSelected);
    }
    /// <summary>Creating geometry for drawing.</summary>
    /// <param name="context">Drawing panel.</param>
    /// <returns>Geometry.</returns>
    public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
    {
      XEP_Exceptions.CheckNull<System.InvalidOperationException>(ResTransLanguage.MANAGER_IS_NOT_SET, ModelManager);
      var geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

      // Each grid line becomes one open polyline item named and numbered after the line.
      foreach (IXEP_GridLine line in ModelManager.GridLines.Lines.Values)
      {
        geoData.GeometryInfo.Add(CreateGeoItemFromPoints(line.GridLinePoints, line.Name, line.Index));
      }

      // Pen and brush lists are resized to the number of lines so each geometry item has a
      // matching pen and brush.
      ResizePens(DrawHelp.PenHelp.NotSelected, ModelManager.GridLines.Lines.Count);
      ResizeBrushes(DrawHelp.BrushHelp.NotSelected, ModelManager.GridLines.Lines.Count);

      // The first four pens are set by index, so this assumes at least four grid lines; with
      // fewer, these assignments depend on how far ResizePens grew the list.
      VisualPens[0] = OBVOLOR_ColorsDefinition.GridLinesPen();
      VisualPens[1] = OBVOLOR_ColorsDefinition.GridLinesPen();
      VisualPens[2] = OBVOLOR_ColorsDefinition.GridLinesPen();
      VisualPens[3] = OBVOLOR_ColorsDefinition.GridLinesPen();

      return geoData;
    }
    /// <summary>Creates geometry item for grid lines</summary>
    /// <param name="points">Points of the grid line.</param>
    /// <param name="type">Name of the grid line.</param>
    /// <param name="index">Index of the grid line.</param>
    /// <returns>Geometry item of the grid line.</returns>
    private static IXEP_GeometryDrawingDataItem CreateGeoItemFromPoints(IList<IXEP_GridPoint> points, string type, int index)
    {
      var geometry = XEP_GeometryFactory.CreatePathGeometry();
      // The figure runs through the grid points in list order, so that order decides how the line
      // is drawn.
      PathFigure figure = XEP_GeometryOperations.Create(new PointCollection(points.Select(x=>x.Position).ToList()));
      // Open and unfilled: a grid line is only stroked and never closes into an area.
      figure.IsClosed = false;
      figure.IsFilled = false;
      geometry.Figures.Add(figure);
      geometry.FillRule = FillRule.EvenOdd;
      var gridData = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
      gridData.Geometry = geometry;
      gridData.Name = type;
      gridData.ID = index;
      // Grid lines are left out of the bounds calculation so they do not enlarge the section
      // extents.
      gridData.Is4BoundRecalculation = false;
      return gridData;
    }
  }
}

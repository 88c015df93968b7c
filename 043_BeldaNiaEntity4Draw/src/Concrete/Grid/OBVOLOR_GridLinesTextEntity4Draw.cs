/*
 * Produces number labels at the end points of the main vertical and horizontal grid lines. The
 * constructor puts a semi-transparent brush and 0.5-thick pens into the context's DrawHelp.
 * CreateGeoData calls CreateTexts once per line type. CreateTexts skips inner points, moves each
 * end point away from the line by scaling one coordinate, and aligns the text to its side. It then
 * builds the text through CreateVisualText and turns it into geometry at the pixel scale of the
 * model bounds, tagged with a special position for its side.
 */
namespace BeldaNia.Entity4Draw.Concrete.Grid
{
  #region using_directives
  using System.Windows;

  using XEP_DrawFramework.Shared.Abstract;
  using XEP_DrawFramework.Shared.Infrastructure;

  using BeldaNia.Entity4Draw.Abstract.Grid;
  using BeldaNia.Entity4Draw.Abstract.Shared;
  using BeldaNia.Entity4Draw.Concrete.General;
  using BeldaNia.Entity4Draw.Infrastructure;
  using BeldaNia.Entity4Draw.Extensions;

  using ZalraVan.Model.Abstract.GridLines;
  using ZalraVan.Model.Infrastructure;
  using PrideLor.Exceptions;
  using PrideLor.SharedInterface;

  using ResTransLanguage = BeldaNia.Entity4Draw.ResTrans.Language;
  using System.Windows.Media;
  using XEP_GeometryUtils.Infrastructure;
  #endregion//using_directives

  /// <summary>Entity for drawing the value texts of the grid lines.</summary>
  internal class OBVOLOR_GridLinesTextEntity4Draw : OBVOLOR_BaseTextEntity4Draw, IXEP_GridLinesText4Draw
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_GridLinesTextEntity4Draw"/> class.</summary>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_GridLinesTextEntity4Draw(IXEP_Entity4DrawContext context)
      : base("OBVOLOR_DrawFramework_entity4DrawGridLinesText", context)
    {
      // Color.FromArgb with alpha 128 of 255 gives half-transparent black.
      DrawHelp.BrushHelp.NotSelected = new SolidColorBrush(Color.FromArgb(128, 0, 0, 0));
      SetBrush(DrawHelp.BrushHelp.NotSelected);

      Pen pen = new Pen();
      pen.Brush = new SolidColorBrush(OBVOLOR_ColorsDefinition.DetailingPenColor());
      pen.Thickness = 0.5;
      // The new thin pen replaces the not-selected pen before SetPen applies it.
      DrawHelp.PenHelp.NotSelected = pen;

      SetPen(DrawHelp.PenHelp.NotSelected);
      // The Selected and Detailing getters create 3-thick default pens when none is set, so these
      // lines thin whichever instance the helper holds to 0.5.
      DrawHelp.PenHelp.Selected.Thickness = 0.5;
      DrawHelp.PenHelp.Detailing.Thickness = 0.5;
    }
    /// <summary>Creating geometry for drawing.</summary>
    /// <param name="context">Drawing panel.</param>
    /// <returns>Geometry.</returns>
    public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
    {
      IXEP_GeometryDrawingData geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
      // The vertical labels come before the horizontal ones. The index restarts in each call, so
      // ids 0, 1, … repeat between the two sets.
      CreateTexts(geoData, context, XEP_eGridLinesType.eVerLineMain);
      CreateTexts(geoData, context, XEP_eGridLinesType.eHorLineMain);
      CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
      return geoData;
    }
    /// <summary>Creat text items from grid point.</summary>
    /// <param name="geoData">Geometry data to which the texts are added.</param>
    /// <param name="context">Drawing panel.</param>
    /// <param name="lineType">Type of the grid line.</param>
    private void CreateTexts(IXEP_GeometryDrawingData geoData, IXEP_CanvasDrawContext context, XEP_eGridLinesType lineType)
    {
      // The text height is looked up by this entity's VisualObjectName, and this happens before
      // the ModelManager null check.
      double textHeight = DrawingSetting.HelpersSetting[VisualObjectName].TextHeight;
      XEP_Exceptions.CheckNull<System.InvalidOperationException>(ResTransLanguage.MANAGER_IS_NOT_SET, ModelManager);
      Rect boundRect = ModelManager.Bounds;
      // The pixel scale is computed from the whole model bounds, so every label in this pass uses
      // the same scale.
      double pixels4Meter = context.Pixels4Meter(boundRect);
      var line = ModelManager.GridLines.Lines[lineType];
      int index = 0;

      foreach (IXEP_GridPoint gridPoint in line.GridLinePoints)
      {
        // Inner points get no label and do not use up an index value.
        if (gridPoint.PointType == XEP_eGridPointType.ePointInner)
        {
          continue;
        }
        Point position = gridPoint.Position;
        TextAlignment horizAlign = TextAlignment.Center;

        if (gridPoint.PointType == XEP_eGridPointType.ePointBottom || gridPoint.PointType == XEP_eGridPointType.ePointTop)
        {
          // Scaling moves the text relative to the origin: Y of 100 becomes 104, -100 becomes
          // -104, and a point at Y 0 does not move.
          position.Y *= 1.04d;// move text from line
        }
        else
        {
          // Left and right end points are aligned toward their side; any other point in this
          // branch keeps Center alignment.
          if (gridPoint.PointType == XEP_eGridPointType.ePointLeft)
          {
            horizAlign = TextAlignment.Left;
          }
          if (gridPoint.PointType == XEP_eGridPointType.ePointRight)
          {
            horizAlign = TextAlignment.Right;
          }
          position.X *= 1.04d;// move text from line
        }
        // Math.Round uses round-half-to-even by default, so 12.5 shows as 12 and 13.5 as 14.
        IXEP_VisualText txt = CreateVisualText(position, textHeight, System.Math.Round(gridPoint.Value), horizAlign);
        // The running index serves as both the item name and its ID.
        IXEP_GeometryDrawingDataItem geoItem = txt.CreateGeometry(pixels4Meter, index.ToString(), index);
        geoItem.Is4BoundRecalculation = false;
        switch (gridPoint.PointType)
        {
          case XEP_eGridPointType.ePointLeft:
            geoItem.SpecialPosition = XEP_eVisualElementSpecialPosition.eMaxLeft;
            break;
          case XEP_eGridPointType.ePointRight:
            geoItem.SpecialPosition = XEP_eVisualElementSpecialPosition.eMaxRight;
            break;
          case XEP_eGridPointType.ePointBottom:
            geoItem.SpecialPosition = XEP_eVisualElementSpecialPosition.eMaxBottom;
            break;
          case XEP_eGridPointType.ePointTop:
            geoItem.SpecialPosition = XEP_eVisualElementSpecialPosition.eMaxTop;
            break;
          case XEP_eGridPointType.ePointInner:
            break;
        }
        geoData.GeometryInfo.Add(geoItem);
        ++index;
      }
    }
    /// <summary>Create visual text for work space.</summary>
    /// <param name="start">Position.</param>
    /// <param name="textHeight">Height of the text.</param>
    /// <param name="value">Value shown by the text.</param>
    /// <param name="horizontalAlligment">Horizontal alignment of the text.</param>
    /// <returns>Visual text.</returns>
    private IXEP_VisualText CreateVisualText(Point start, double textHeight, double value, TextAlignment horizontalAlligment)
    {
      // The resolved text is filled in completely here, and its brush is always opaque black,
      // whatever brush the entity holds.
      IXEP_VisualText resTxt = m_resText.Resolve();
      resTxt.Brush = new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
      // ToString formats with the current culture.
      resTxt.Value = value.ToString();
      resTxt.HorizontalTextAlignment = horizontalAlligment;
      resTxt.Height = textHeight;
      resTxt.Origin = start;
      return resTxt;
    }
  }
}

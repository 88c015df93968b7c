/*
 * Draws markers at the points in the model's point selection. The constructor writes the
 * point-selection brush and pen into the context's DrawHelp and applies them. CreateGeoData builds
 * one geometry item per selection point through PrepareFrom, which receives the point's position,
 * diameter, ID and name.
 */
namespace BeldaNia.Entity4Draw.Concrete.Selection
{
  #region Using_Directives
  using System.Windows.Media;

  using XEP_DrawFramework.Shared.Abstract;
  using XEP_DrawFramework.Shared.Infrastructure;

  using BeldaNia.Entity4Draw.Abstract.Selection;
  using BeldaNia.Entity4Draw.Abstract.Shared;
  using BeldaNia.Entity4Draw.Concrete.General;
  using BeldaNia.Entity4Draw.Extensions;
  using BeldaNia.Entity4Draw.Infrastructure;

  using ZalraVan.Model.Abstract.Selection;
  using PrideLor.Exceptions;
  using PrideLor.SharedInterface;

  using ResTransLanguage = BeldaNia.Entity4Draw.ResTrans.Language;
  #endregion//Using_Directives

  /// <summary>Entity for drawing the selected points of the cross-section.</summary>
  internal class OBVOLOR_PointSelectionEntity4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_PointSelectionEntity4Draw
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_PointSelectionEntity4Draw"/> class.</summary>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_PointSelectionEntity4Draw(IXEP_Entity4DrawContext context)
      : base("OBVOLOR_DrawFramework_entity4DrawPointSelection", context)
    {
      // The helper is set before SetBrush and SetPen read it, so the entity picks up the selection
      // colors and not the earlier values.
      DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.PointSelectionBrush();
      SetBrush(DrawHelp.BrushHelp.NotSelected);

      DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.PointSelectionPen();
      SetPen(DrawHelp.PenHelp.NotSelected);
    }
    /// <summary>Creating geometry for drawing.</summary>
    /// <param name="context">Drawing panel.</param>
    /// <returns>Geometry.</returns>
    public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
    {
      XEP_Exceptions.CheckNull<System.InvalidOperationException>(ResTransLanguage.MANAGER_IS_NOT_SET, ModelManager);
      var geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();

      foreach (IXEP_SelectionPoint selPoint in ModelManager.SelectionManager.PointSelection.Items.Values)
      {
        IXEP_GeometryDrawingDataItem geoItem = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
        // The model's Y and Z coordinates become the X and Y of the drawing point, so the Y-Z
        // plane maps onto the canvas plane.
        geoItem.PrepareFrom(new System.Windows.Point(selPoint.PositionY, selPoint.PositionZ), selPoint.Diameter, selPoint.ID, selPoint.Name);
        geoData.GeometryInfo.Add(geoItem);
      }

      // When nothing is selected, the loop adds nothing and the returned data has no items.
      return geoData;
    }
  }
}

/*
 * Draws one invisible rectangle around the cross-section bounds, enlarged by a horizontal and a
 * vertical offset. The constructor writes transparent values into the not-selected brush and pen
 * of the context's DrawHelp and then applies them. CreateGeoData builds one geometry item on each
 * call.
 */
namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region Using_Directives
  using System.Windows.Media;

  using XEP_DrawFramework.Shared.Abstract;
  using XEP_DrawFramework.Shared.Infrastructure;

  using BeldaNia.Entity4Draw.Abstract.General;
  using BeldaNia.Entity4Draw.Abstract.Shared;
  using BeldaNia.Entity4Draw.Infrastructure;

  using ZalraVan.Model.Abstract.Setting;
  using PrideLor.Exceptions;
  using PrideLor.SharedInterface;
  using XEP_GeometryUtils.Infrastructure;
  using ResTransLanguage = BeldaNia.Entity4Draw.ResTrans.Language;
  #endregion//Using_Directives

  /// <summary>Invisible relctangle wich ofset cross-section contour.</summary>
  internal class OBVOLOR_OffsetShapeEntity4Draw : OBVOLOR_BaseShapeEntity4Draw, IXEP_OffsetShapeEntity4Draw
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_OffsetShapeEntity4Draw"/> class.</summary>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_OffsetShapeEntity4Draw(IXEP_Entity4DrawContext context)
      : base("OBVOLOR_DrawFramework_entity4DrawShapeOffset", context)
    {
      // The helper value is replaced before SetBrush reads it back; in the reverse order the
      // entity would get the brush the helper held before.
      DrawHelp.BrushHelp.NotSelected = OBVOLOR_ColorsDefinition.TransparentBrush();
      SetBrush(DrawHelp.BrushHelp.NotSelected);

      DrawHelp.PenHelp.NotSelected = OBVOLOR_ColorsDefinition.TransparentPen();
      SetPen(DrawHelp.PenHelp.NotSelected);
    }

    /// <summary>Creating geometry for drawing.</summary>
    /// <param name="context">Drawing panel.</param>
    /// <returns>Geometry.</returns>
    public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
    {
      XEP_Exceptions.CheckNull<System.InvalidOperationException>(ResTransLanguage.MANAGER_IS_NOT_SET, ModelManager);
      var geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
      PathGeometry pathGeo = XEP_GeometryFactory.CreatePathGeometry();
      // Rect.Inflate grows each side by the offset, so bounds at 0,0 of size 100x50 with offsets
      // 10 and 5 become -10,-5 of size 120x60.
      System.Windows.Rect offsetRect = System.Windows.Rect.Inflate(ModelManager.Bounds, OBVOLOR_TextDefinition.CalculateHorizontalOffSet(), OBVOLOR_TextDefinition.CalculateVerticalOffSet());
      RectangleGeometry rectangeGeo = new RectangleGeometry(offsetRect);
      pathGeo.AddGeometry(rectangeGeo);
      pathGeo.FillRule = FillRule.Nonzero;
      IXEP_GeometryDrawingDataItem geoItem = XEP_DrawingSharedFactory.CreateGeometryDrawingDataItem();
      geoItem.Geometry = pathGeo;
      geoItem.Name = string.Empty;
      // The item gets an empty name and ID -1 rather than a value taken from the model.
      geoItem.ID = -1;
      geoData.GeometryInfo.Add(geoItem);
      return geoData;
    }
  }
}

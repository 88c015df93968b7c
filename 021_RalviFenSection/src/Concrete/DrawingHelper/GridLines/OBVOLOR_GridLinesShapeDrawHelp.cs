using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.Grid;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.GridLines
{
  /// <summary>
  /// Grid lines drawing helper
  /// </summary>
  internal class OBVOLOR_GridLinesShapeDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_GridLinesShapeDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawingObject">IXEP_GridLines4Draw object to be drawn</param>
    public OBVOLOR_GridLinesShapeDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_GridLines4Draw drawingObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the registration's default position reads when the
      // visual is drawn.
      this.m_drawingObjects.Add(drawingObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // No delegate is given, so DrawInternal draws every shape in the visual with the entity's
      // per-index brush and pen. ID 11 is passed as given.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawGridLines", 11);
    }
    #endregion IXEP_DrawingHelper members
  }
}

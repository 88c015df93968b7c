using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.Axis;
using RalviFen.Section.Abstract.DrawingHelper.Axis;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.Axis
{
  /// <summary>
  /// Horizontal axis drawing helper
  /// </summary>
  internal class OBVOLOR_HorizontalAxisTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_HorizontalAxisTextDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_HorizontalAxisTextEntity4Draw object to be drawn</param>
    public OBVOLOR_HorizontalAxisTextDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_HorizontalAxisTextEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity must stay at index 0 because the registered draw delegate reads that slot each
      // time the visual is rendered. Geometry recalculation also passes it to the change callback.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // The explicit lambda has the same effect as the default DrawInternal. A derived override of
      // DrawInternal would still be picked up because the call is virtual. ID 83 is passed on as
      // given.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawHorizontalAxisText", 83, 0, (visual, obj) => DrawInternal(visual, obj));
    }
    #endregion IXEP_DrawingHelper members
  }
}

using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.General;
using RalviFen.Section.Abstract.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.General
{
  /// <summary>
  /// Drawing helper for offset
  /// </summary>
  internal class OBVOLOR_OffsetShapeDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_OffsetShapeDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_OffsetShapeEntity4Draw object to be drawn</param>
    public OBVOLOR_OffsetShapeDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_OffsetShapeEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the default registration position reads.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // ID 1 is passed as given to the create-visual callback. It is drawn with the base's
      // DrawInternal.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawShapeOffset", 1);
    }
    #endregion IXEP_DrawingHelper members
  }
}

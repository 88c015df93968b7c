using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.Selection;
using RalviFen.Section.Abstract.DrawingHelper.Selection;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.Selection
{
  /// <summary>
  /// Bars in layer selection drawing helper
  /// </summary>
  internal class OBVOLOR_BarsInLayerSelectionDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_BarsInLayerSelectionDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_BarsInLayerSelectionEntity4Draw object to be drawn</param>
    public OBVOLOR_BarsInLayerSelectionDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_BarsInLayerSelectionEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the default registration position reads when the visual
      // is drawn.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // ID 502 is passed unchanged. The 500s values are shared by the selection helpers in this
      // set.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawBarLayersSelection", 502);
    }
    #endregion IXEP_DrawingHelper members
  }
}

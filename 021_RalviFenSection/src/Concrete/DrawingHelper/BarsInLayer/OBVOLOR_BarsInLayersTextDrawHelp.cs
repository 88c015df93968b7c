using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.BarsInLayer;
using RalviFen.Section.Abstract.DrawingHelper.BarsInLayer;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.BarsInLayer
{
  /// <summary>
  /// Bars in Layer drawing helper
  /// </summary>
  internal class OBVOLOR_BarsInLayersTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_BarsInLayersTextDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawingObject">IXEP_BarsInLayersText4Draw object to be drawn</param>
    public OBVOLOR_BarsInLayersTextDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_BarsInLayersTextEntity4Draw drawingObject) : base(dialogService, resData, modelManager)
    {
      // The delegate built at registration reads m_drawingObjects[0], so this entity must be the
      // first and only item added. Adding another entity ahead of it would draw the wrong one.
      this.m_drawingObjects.Add(drawingObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // The drawing lambda only forwards to DrawInternal, which is what the base uses when no
      // delegate is given. It is where a text-specific draw routine would be plugged in. ID 102 is
      // passed as given to the create-visual callback.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawBarLayersText", 102, 0, (visual, obj) => DrawInternal(visual, obj));
    }
    #endregion IXEP_DrawingHelper members
  }
}

using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.Stirrups;
using RalviFen.Section.Abstract.DrawingHelper.Stirrups;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.Stirrups
{
  /// <summary>
  /// Stirrup tetx drawing helper (rectangle)
  /// </summary>
  internal class OBVOLOR_StirrupsTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_StirrupsTextDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_StirrupTextEntity4Draw object to be drawn</param>
    public OBVOLOR_StirrupsTextDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_StirrupTextEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // The registered draw delegate reads this entity from index 0 each time the visual is drawn.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // ID 101 is shared with the circle stirrup text helper. Registration is skipped when a
      // visual with this name is already registered.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawStirrupsText", 101, 0, (visual, obj) => DrawInternal(visual, obj));
    }
    #endregion IXEP_DrawingHelper members
  }
}

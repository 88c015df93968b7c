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
  /// Stirrup tetx drawing helper (circle)
  /// </summary>
  internal class OBVOLOR_StirrupsCircleTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_StirrupsCircleTextDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_StirrupTextCircleEntity4Draw object to be drawn</param>
    public OBVOLOR_StirrupsCircleTextDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_StirrupTextCircleEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // The single entity at index 0 is what the registered delegate draws. Its VisualObjectName
      // is what unregistering deletes.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // ID 101 is also passed by the rectangle stirrup text helper. Any distinction between the
      // two visuals rests on the name, not the ID.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawStirrupsCircleText", 101, 0, (visual, obj) => DrawInternal(visual, obj));
    }
    #endregion IXEP_DrawingHelper members
  }
}

using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.FreeStirrups;
using RalviFen.Section.Abstract.DrawingHelper.FreeStirrups;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.FreeStirrups
{
  /// <summary>
  /// Free stirrups drawing helper
  /// </summary>
  internal class OBVOLOR_FreeStirrupsDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_FreeStirrupsDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_FreeStirrupsEntity4Draw object to be drawn</param>
    public OBVOLOR_FreeStirrupsDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_FreeStirrupsEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the default registration position reads when the visual
      // is drawn.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // With no delegate given, this is drawn by DrawInternal. ID 42 follows 41 for stirrups.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawFreeStirrups", 42);
    }
    #endregion IXEP_DrawingHelper members
  }
}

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
  /// Stirrups drawing helper
  /// </summary>
  internal class OBVOLOR_StirrupsDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_StirrupsDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_StirrupEntity4Draw object to be drawn</param>
    public OBVOLOR_StirrupsDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_StirrupEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the default registration position reads at render time.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // The base's DrawInternal renders this entity with a brush and pen per shape index. ID 41 is
      // passed as given.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawStirrups", 41);
    }
    #endregion IXEP_DrawingHelper members
  }
}

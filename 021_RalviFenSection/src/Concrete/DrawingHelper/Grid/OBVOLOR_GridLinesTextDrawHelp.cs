using PrideLor.Exceptions;
using PrideLor.Services;
using ZalraVan.Model.Abstract.Shared;
using XEP_DrawFramework.Shared.Abstract;
using BeldaNia.Entity4Draw.Abstract.Grid;
using RalviFen.Section.Abstract.DrawingHelper.GridLines;
using RalviFen.Section.Concrete.DrawingHelper.General;
using XEP_Prism.Interfaces;

namespace RalviFen.Section.Concrete.DrawingHelper.Grid
{
  /// <summary>
  /// Grid lines text drawing helper
  /// </summary>
  internal class OBVOLOR_GridLinesTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_GridLinesTextDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_GridLinesText4Draw object to be drawn</param>
    public OBVOLOR_GridLinesTextDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_GridLinesText4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // The draw delegate reads this entity through index 0 on each render.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // This lambda only forwards to DrawInternal, the same as the default. ID 12 follows the
      // shape helper's 11.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawGridLinesText", 12, 0, (visual, obj) => DrawInternal(visual, obj));
    }
    #endregion IXEP_DrawingHelper members
  }
}

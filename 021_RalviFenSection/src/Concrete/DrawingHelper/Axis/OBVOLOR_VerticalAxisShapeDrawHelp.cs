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
  /// Vertical axis drawing helper
  /// </summary>
  internal class OBVOLOR_VerticalAxisShapeDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_VerticalAxisShapeDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_VerticalAxisEntity4Draw object to be drawn</param>
    public OBVOLOR_VerticalAxisShapeDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_VerticalAxisEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This is the only entity in the list, and the default registration position 0 points at it.
      // Adding items before it would shift what the visual draws.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // No delegate is given, so the base falls back to DrawInternal with position 0. ID 82 is
      // passed to the create-visual callback as given, next to 81 for the horizontal axis.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawVerticalAxis", 82);
    }
    #endregion IXEP_DrawingHelper members
  }
}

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
  internal class OBVOLOR_HorizontalAxisShapeDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_HorizontalAxisShapeDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_HorizontalAxisEntity4Draw object to be drawn</param>
    public OBVOLOR_HorizontalAxisShapeDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_HorizontalAxisEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the registration's default position reads when the
      // visual is drawn. Unregistering also looks up this entity's visual name.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // Without a draw delegate, the base's DrawInternal paints each shape with the entity's brush
      // and pen for that shape's index. ID 81 goes unchanged to the create-visual callback.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawHorizontalAxis", 81);
    }
    #endregion IXEP_DrawingHelper members
  }
}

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
  internal class OBVOLOR_VerticalAxisTextDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_VerticalAxisTextDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_VerticalAxisTextEntity4Draw object to be drawn</param>
    public OBVOLOR_VerticalAxisTextDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_VerticalAxisTextEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity is read through index 0 on every render of the visual. It is also the object
      // handed to the change-shape callback on recalculation.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // This is the same forwarding pattern as the other text helpers. ID 84 is passed unchanged,
      // and nothing here checks that IDs are unique.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawVerticalAxisText", 84, 0, (visual, obj) => DrawInternal(visual, obj));
    }
    #endregion IXEP_DrawingHelper members
  }
}

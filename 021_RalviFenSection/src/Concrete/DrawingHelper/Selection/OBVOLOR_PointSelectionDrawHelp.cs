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
  /// Point selection drawing help
  /// </summary>
  internal class OBVOLOR_PointSelectionDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_PointSelectionDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_PointSelectionEntity4Draw object to be drawn</param>
    public OBVOLOR_PointSelectionDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_PointSelectionEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the default registration position reads at draw time.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // This is drawn by the base's DrawInternal. ID 501 is passed as given.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawPointSelection", 501);
    }
    #endregion IXEP_DrawingHelper members
  }
}

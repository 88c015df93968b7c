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
  /// Layout stirrup selection drawing help
  /// </summary>
  internal class OBVOLOR_LayoutStirrupSelectionDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_LayoutStirrupSelectionDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_LayoutStirrupSelectionEntity4Draw object to be drawn</param>
    public OBVOLOR_LayoutStirrupSelectionDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_LayoutStirrupSelectionEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity sits at index 0, which the registered delegate reads on every render.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // ID 500 is also passed by the free stirrup selection helper. Whether the pair is registered
      // at all depends only on the visual name.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawLayoutStirrupSelection", 500);
    }
    #endregion IXEP_DrawingHelper members
  }
}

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
  /// Free stirrup selection drawing help
  /// </summary>
  internal class OBVOLOR_FreeStirrupSelectionDrawHelp : OBVOLOR_DrawingHelperBase, IXEP_FreeStirrupSelectionDrawHelp
  {
    /// <summary>
    /// Class constructor
    /// </summary>
    /// <param name="dialogService">dialog service</param>
    /// <param name="resData">resolver for canvas objects</param>
    /// <param name="modelManager">cross-section model manager</param>
    /// <param name="drawringObject">IXEP_FreeStirrupSelectionEntity4Draw object to be drawn</param>
    public OBVOLOR_FreeStirrupSelectionDrawHelp(IXEP_DialogService dialogService, IXEP_Resolver<IXEP_VisualObjectData> resData,
      IZalraVanManager modelManager, IXEP_FreeStirrupSelectionEntity4Draw drawringObject) : base(dialogService, resData, modelManager)
    {
      // This entity is read through index 0 by the registered draw delegate.
      this.m_drawingObjects.Add(drawringObject);
    }

    #region IXEP_DrawingHelper members
    ///<inheritdoc cref="IXEP_DrawingHelper.RegistrDrawingObjects"/>
    public override void RegistrDrawingObjects()
    {
      // ID 500 is the same value the layout stirrup selection helper passes. Registration is
      // skipped if this name is already registered.
      RegisterDrawingObject("OBVOLOR_DrawFramework_entity4DrawFreeStirrupSelection", 500);
    }
    #endregion IXEP_DrawingHelper members
  }
}

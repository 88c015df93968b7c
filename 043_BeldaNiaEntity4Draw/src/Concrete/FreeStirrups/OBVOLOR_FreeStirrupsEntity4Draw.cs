/*
 * Builds drawing geometry for every branch of every free stirrup in the model and pairs each
 * geometry item with a brush and a pen in the same position. CreateGeoData walks three levels in
 * order: the free-stirrup groups, the stirrups in each group, and the branches of each stirrup. It
 * clears the shared VisualBrushes and VisualPens lists first and then appends to them once per
 * branch.
 */
namespace BeldaNia.Entity4Draw.Concrete.FreeStirrups
{
  #region using_directives
  using System.Collections.Generic;
  using System.Windows.Media;
  using ZalraVan.Model.Abstract.Reinforcement4General;
  using ZalraVan.Model.Abstract.Reiforcement4Layout;

  using XEP_DrawFramework.Shared.Abstract;
  using XEP_DrawFramework.Shared.Infrastructure;

  using BeldaNia.Entity4Draw.Abstract.FreeStirrups;
  using BeldaNia.Entity4Draw.Abstract.Shared;
  using BeldaNia.Entity4Draw.Concrete.Stirrups;

  using PrideLor.Exceptions;
  using PrideLor.SharedInterface;

  using ResTransLanguage = BeldaNia.Entity4Draw.ResTrans.Language;
  #endregion//using_directives
  /// <summary>Entity for drawing free stirrups.</summary>
  internal class OBVOLOR_FreeStirrupsEntity4Draw : OBVOLOR_StirrupEntity4DrawBase, IXEP_FreeStirrupsEntity4Draw
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_FreeStirrupsEntity4Draw"/> class.</summary>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_FreeStirrupsEntity4Draw(IXEP_Entity4DrawContext context)
      : base("OBVOLOR_DrawFramework_entity4DrawFreeStirrups", context)
    { }
    /// <summary>Creating geometry for drawing.</summary>
    /// <param name="context">Drawing panel.</param>
    /// <returns>Geometry.</returns>
    public override IXEP_GeometryDrawingData CreateGeoData(IXEP_CanvasDrawContext context)
    {
      // Stops with an InvalidOperationException carrying the localized message when ModelManager
      // is null, before any model data is read.
      XEP_Exceptions.CheckNull<System.InvalidOperationException>(ResTransLanguage.MANAGER_IS_NOT_SET, ModelManager);
      var geoData = XEP_DrawingSharedFactory.CreateGeometryDrawingData();
      // Clearing both lists keeps geometry items, brushes and pens aligned by position; without it
      // a second call would leave the earlier entries ahead of the new ones.
      VisualBrushes.Clear();
      VisualPens.Clear();
      foreach (IXEP_FreeStirrups freeStirrups in ModelManager.Manager4StirrupFree.Items.Values)
      {
        foreach (IXEP_FreeStirrup freeStirrup in freeStirrups.Items.Values)
        {
          // The index restarts for each stirrup, so the first branch of every stirrup reaches
          // SelectBrushPen with index 0.
          int index = 0;
          foreach (IXEP_StirrupBranch stirrupBranch in freeStirrup.Stirrup.Items.Values)
          {
            // The radius is passed, not the diameter: a diameter of 10 gives 5.
            geoData.GeometryInfo.Add(CreateExactShape(stirrupBranch, freeStirrup.Stirrup.Diameter / 2d));
            KeyValuePair<Brush, Pen> brushesPens = SelectBrushPen(index, freeStirrup.Stirrup, DrawHelp);
            VisualBrushes.Add(brushesPens.Key);
            // A cloned pen gives each branch its own instance, so a change to one entry does not
            // reach the pen that SelectBrushPen returned.
            Pen pen = brushesPens.Value.Clone();
            VisualPens.Add(pen);
            ++index;
          }

        }
      }
      CheckBrushAndPenEmpty(DrawHelp.PenHelp.NotSelected, DrawHelp.BrushHelp.NotSelected);
      return geoData;
    }
  }
}

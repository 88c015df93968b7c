namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region Using_directives

  using ZalraVan.Model.Abstract.Setting;
  using ZalraVan.Model.Abstract.Shared;

  using XEP_DrawFramework.Shared.Abstract;

  using BeldaNia.Entity4Draw.Abstract.General;
  using BeldaNia.Entity4Draw.Abstract.Shared;
  #endregion//Using_directives

  /// <summary>Base class for shape drawing entity.</summary>
  internal abstract class OBVOLOR_BaseShapeEntity4Draw : XEP_Entity4DrawBase
  {
    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_BaseShapeEntity4Draw"/> class.</summary>
    /// <param name="visualObjectName">Name of visual object which is draw.</param>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_BaseShapeEntity4Draw(string visualObjectName, IXEP_Entity4DrawContext context)
      : base(context.ResVisualBase, context.DialogService)
    {
      // Sets the base VisualObjectName directly; it is the key later used to read HelpersSetting.
      base.VisualObjectName = visualObjectName;
      // All services are copied from the context once; the setters are private, so they cannot be
      // replaced later.
      DrawHelp = context.DrawHelp;
      DrawConventors = context.DrawConventors;
      // ModelManager may be null here; derived CreateGeoData methods check it before use.
      ModelManager = context.ModelManager;
      DrawingSetting = context.DrawingSetting;
    }

    /// <summary>Gets the draw colors helper</summary>
    protected IXEP_DrawColorHelp DrawHelp { get; private set; }

    /// <summary>Gets the drawing conventors</summary>
    protected IXEP_DrawConventors DrawConventors { get; private set; }

    /// <summary>Gets the cross-section model manager.</summary>
    protected IZalraVanManager ModelManager { get; private set; }
    /// <summary>Gets th drawing setting properties.</summary>
    protected IXEP_DrawingSettings DrawingSetting { get; private set; }
  }
}

namespace BeldaNia.Entity4Draw.Concrete.General
{
  #region using_directives
  using XEP_DrawFramework.Shared.Abstract;

  using BeldaNia.Entity4Draw.Abstract.Shared;
  using XEP_Prism.Interfaces;
  #endregion
  /// <summary>Base class for text drawing entity.</summary>
  internal abstract class OBVOLOR_BaseTextEntity4Draw : OBVOLOR_BaseShapeEntity4Draw
  {
    #region Fields

    /// <summary>Visual text resolver.</summary>
    protected readonly IXEP_Resolver<IXEP_VisualText> m_resText;

    #endregion//Fields

    /// <summary>Initializes a new instance of the <see cref="OBVOLOR_BaseTextEntity4Draw"/> class.</summary>
    /// <param name="visualObjectName">Name of visual object which is draw.</param>
    /// <param name="context">Context from which we take service and help classes.</param>
    public OBVOLOR_BaseTextEntity4Draw(string visualObjectName, IXEP_Entity4DrawContext context)
      : base(visualObjectName, context)
    {
      // The resolver is kept so that each text can be created fresh on demand.
      m_resText = context.ResText;
    }
  }
}

namespace ZalraVan.UI.Service
{
    /// <summary>
    /// Keeps the section model, its drawing and the EMD in step with the panels: it loads the
    /// section once and answers the panels' change events.
    /// </summary>
    public interface IXEP_MainConcreteSectionViewModelInternalService
    {
    }
}

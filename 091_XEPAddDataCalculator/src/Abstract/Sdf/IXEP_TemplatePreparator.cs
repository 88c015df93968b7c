namespace XEP_AddDataCalculator.Abstract.Sdf
{
    /// <summary>
    /// Připravovač šablon
    /// </summary>
    public interface IXEP_TemplatePreparator
    {
        /// <summary>
        /// Tvorí šablony
        /// </summary>
        void CreateTemplates();
    }
}

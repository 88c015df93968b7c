namespace DataModelConversion.ConversionUtils.AdmChange
{
    /// <summary>
    /// Individual implementation class for crossSections with the individual rules inside
    /// </summary>
    public class UpdateStrategyDataCrossSection : UpdateStrategyData
    {
        public UpdateStrategyDataCrossSection()
        {
            // As with materials, cross-sections stay in place on update rather than being deleted,
            // and follow the CrossSection Guid strategy.
            IsElementForDeleteDuringUpdate = false;
            UpdateStrategyType = UpdateStrategyType.CrossSection;
        }
    }
}

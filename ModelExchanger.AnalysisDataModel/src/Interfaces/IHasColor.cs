namespace ModelExchanger.AnalysisDataModel.Interfaces
{
    /// <summary>
    /// An object drawn in its own colour (ARGB); null for the default colour.
    /// </summary>
    public interface IHasColor
    {
        uint? Color { get; set; }
    }
}

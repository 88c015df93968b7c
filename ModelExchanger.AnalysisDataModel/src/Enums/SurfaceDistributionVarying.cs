namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>
    /// Whether a value over a surface is constant or varies linearly between two points.
    /// </summary>
    public enum SurfaceDistributionVarying
    {
        Constant,
        Linear
    }
}

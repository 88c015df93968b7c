namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum CoordinateDefinition
    {
        Absolute,
        Relative,
        Ratio,
        Coordinate,
        Global,
        Local,
        absolute = Absolute
    }
}

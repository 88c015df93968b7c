namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>
    /// How positions along a member are given. Relative is 0: the conversion to the Nordevan model tests for it so.
    /// </summary>
    public enum CoordinateDefinition
    {
        Relative,
        Absolute,
        Ratio,
        Coordinate,
        Global,
        Local,
        absolute = Absolute
    }
}

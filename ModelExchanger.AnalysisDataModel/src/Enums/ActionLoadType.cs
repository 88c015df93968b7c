namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum ActionLoadType
    {
        Dead,
        WindAuto,
        LOAD_TYPE_CONCENTRATED,
        Uniform,
        Variable,
        Permanent,
        Continuous,
        TrapezoidalRib,
        LinearUpwards,
        LinearDownwards,
        /// <summary>
        /// Any other value, as text (GarveNor.FlexibleEnum).
        /// </summary>
        Other = int.MaxValue
    }
}

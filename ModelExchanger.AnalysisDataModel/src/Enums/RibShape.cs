namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum RibShape
    {
        Center,
        CenterBellied,
        CenterString,
        Left,
        Right,
        InSurface,
        OutlineTop,
        OutlineLeft,
        OutlineRight,
        Mixed,
        All,
        LeftRight
    }
}

namespace ModelExchanger.AnalysisDataModel.Enums
{
    /// <summary>
    /// Where the plate of a rib lies. The outline names are second spellings: a rib in the surface carries it on
    /// both sides (Center), one on the top outline its full width on both sides (All), one on the left outline on
    /// its right side (Right), one on the right outline on its left side (Left), and a mixed one on two sides of
    /// their own widths (LeftRight).
    /// </summary>
    public enum RibShape
    {
        Center,
        CenterBellied,
        CenterString,
        Left,
        Right,
        All,
        LeftRight,
        InSurface = Center,
        OutlineTop = All,
        OutlineLeft = Right,
        OutlineRight = Left,
        Mixed = LeftRight
    }
}

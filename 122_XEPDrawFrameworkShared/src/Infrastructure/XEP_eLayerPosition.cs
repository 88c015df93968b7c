namespace XEP_DrawFramework.Shared.Infrastructure
{
    /// <summary>
    /// The values are explicit and eBottom is 5, after eNone, so the order of names does not follow
    /// the numbers; keep existing numbers when adding members.
    /// </summary>
    public enum XEP_eLayerPosition
    {
        eTop=0,
        eRight = 1,
        eLeft = 2,
        eSide = 3,
        eNone = 4,
        eBottom = 5,
        /// <summary>
        /// Layers of a two-row layout: the inner and the outer row.
        /// </summary>
        eInner = 6,
        eOuter = 7,
    }
}

namespace EvleNor;

/// <summary>
/// A page window over a list of <see cref="TotalCount"/> items.
/// </summary>
public sealed record PageRange(long StartIndex, int Count, long TotalCount)
{
    public long EndExclusive => StartIndex + Count;

    public int ReturnedCount => Count;

    public bool HasMore => EndExclusive < TotalCount;

    /// <summary>Start index of the next page; null when <see cref="HasMore"/> is false.</summary>
    public long? NextStartIndex => HasMore ? EndExclusive : null;

    /// <summary>
    /// Clamps the requested window: a negative start becomes 0, the count is kept between 1 and
    /// <paramref name="maxPageSize"/>, and the window ends at the last item, so a start past the end
    /// gives an empty page.
    /// </summary>
    public static PageRange Normalize(long startIndex, int count, long totalCount, int maxPageSize)
    {
        long start = Math.Max(0, startIndex);
        long available = Math.Max(0, totalCount - start);
        return new PageRange(start, (int)Math.Min(Math.Clamp(count, 1, maxPageSize), available), totalCount);
    }
}

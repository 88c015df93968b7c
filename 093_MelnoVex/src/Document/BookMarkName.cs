namespace MelnoVex.Document
{
    /// <summary>
    /// Anchors of the standard sections of a chapter.
    /// </summary>
    public class BookMarkName
    {
        public string MainResult { get; } = "main-result";
        public string BasicData { get; } = "basic-data";
        public string InternalForces { get; } = "internal-forces";
        public string IntermediateResults { get; } = "intermediate-results";
        public string Equations { get; } = "equations";
        public string Nonconformities { get; } = "nonconformities";
    }
}

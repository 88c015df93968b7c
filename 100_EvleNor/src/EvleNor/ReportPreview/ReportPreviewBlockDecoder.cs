using System.Text.Json;
using System.Text.Json.Serialization;

namespace EvleNor.ReportPreview;

/// <summary>
/// Outcome of validating a <c>[block_indexes]</c> batch JSON against the cached report.
/// </summary>
public sealed record BlockIndexBatchValidation(string? Error, string? ErrorCode, string? PossibleSolution)
{
    /// <summary>Whether the batch passed structural validation.</summary>
    public bool IsValid => Error is null;
}

/// <summary>
/// Result of resolving a single item index against the cached report.
/// </summary>
public sealed record BlockIndexResolution(
    int RequestedIndex,
    ReportPreviewBlock? Block,
    string? Error,
    string? ErrorCode)
{
    /// <summary>
    /// Whether the resolution succeeded. A failed resolution populates <see cref="Error"/> and
    /// <see cref="ErrorCode"/> instead of <see cref="Block"/>.
    /// </summary>
    public bool IsResolved => Block is not null;
}

using System.Text.Json;

namespace EvleNor.ReportPreview;

/// <summary>
/// Per-element-kind aggregate of one report preview result item.
/// </summary>
public class ReportPreviewBlock
{
    /// <summary>Model identifier of the current result item.</summary>
    public string Identifier { get; init; } = null!;

    /// <summary>Title of the current result item.</summary>
    public string Title { get; init; } = null!;

    /// <summary>
    /// Element kind of the result item; empty when unknown.
    /// </summary>
    public string Type { get; init; } = string.Empty;

    /// <summary>
    /// Element summaries of the result item.
    /// </summary>
    public IReadOnlyList<ReportPreviewElementSummary> ElementSummaries { get; init; }
        = Array.Empty<ReportPreviewElementSummary>();

    /// <summary>
    /// Raw elements of the result item.
    /// </summary>
    public JsonElement Elements { get; init; }

    /// <summary>
    /// Estimated byte size of the data relevant to this block.
    /// </summary>
    public int SizeBytes { get; init; }
}

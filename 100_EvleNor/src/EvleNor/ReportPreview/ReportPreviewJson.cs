using System.Text.Json;

namespace EvleNor.ReportPreview;

/// <summary>
/// Summary JSON of the Report Preview document, without block content.
/// </summary>
public static class ReportPreviewJson
{
    /// <summary>Counts only: selectionCount, metadata and per selection its index and blockCount.</summary>
    public static string BuildMetadataSummaryJson(IReadOnlyList<ReportPreviewSelection> selections) =>
        Build(selections, s => new { index = s.Index, blockCount = s.Blocks.Count });

    /// <summary>The map of every selection and block: index, type, hint and sizeBytes per block.</summary>
    public static string BuildSelectionsSummaryJson(IReadOnlyList<ReportPreviewSelection> selections) =>
        Build(selections, s => new
        {
            index = s.Index,
            name = s.Name,
            blockCount = s.Blocks.Count,
            blocks = s.Blocks.Select((b, i) => new { index = i, type = b.Type, hint = Hint(b), sizeBytes = b.SizeBytes }),
        });

    private static string Build<T>(IReadOnlyList<ReportPreviewSelection> selections, Func<ReportPreviewSelection, T> summary)
    {
        if (selections.Count == 0)
            throw new ArgumentException("The Report Preview content contains no selections.", nameof(selections));
        return RapiToolHelpers.SerializeSuccess(new
        {
            status = "Success",
            selectionCount = selections.Count,
            metadata = selections[0].Metadata,
            selections = selections.Select(summary),
        });
    }

    /// <summary>The block title and its element kinds, e.g. "Check (2 table, 1 text)"; null when both are empty.</summary>
    private static string? Hint(ReportPreviewBlock block)
    {
        var kinds = string.Join(", ", block.ElementSummaries.Select(s => $"{s.Count} {s.Type}".Trim()));
        var hint = (block.Title + (kinds.Length > 0 ? $" ({kinds})" : "")).Trim();
        return hint.Length > 0 ? hint : null;
    }
}

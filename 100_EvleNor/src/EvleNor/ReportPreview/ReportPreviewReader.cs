using System.Text.Json;

namespace EvleNor.ReportPreview;

/// <summary>
/// Number of elements of one kind (their "type" value) in a report preview result item.
/// </summary>
public sealed record ReportPreviewElementSummary(string Type, int Count);

/// <summary>
/// One selection (one ReportPreview request) with the document's metadata and its blocks.
/// </summary>
public sealed record ReportPreviewSelection(int Index, string Name, JsonElement Metadata, IReadOnlyList<ReportPreviewBlock> Blocks);

public sealed record ReportPreviewDocument(IReadOnlyList<ReportPreviewSelection> Selections);

/// <summary>
/// Reads the Report Preview file of the results folder:
/// <c>{"metadata": {...}, "selections": [{"name": "...", "items": [{identifier, title, type, elements}, ...]}]}</c>.
/// </summary>
public static class ReportPreviewReader
{
    public const string FileName = "ReportPreview.json";

    /// <exception cref="FileNotFoundException">The folder holds no Report Preview file.</exception>
    /// <exception cref="InvalidDataException">The file does not have the structure above.</exception>
    public static ReportPreviewDocument Read(string? resultsFolder)
    {
        var path = Path.Combine(resultsFolder ?? string.Empty, FileName);
        if (!File.Exists(path))
            throw new FileNotFoundException("Report Preview content not found (" + FileName + ").", FileName);

        try
        {
            using var doc = JsonDocument.Parse(File.ReadAllBytes(path));
            var metadata = doc.RootElement.GetProperty("metadata").Clone();
            var selections = new List<ReportPreviewSelection>();
            foreach (var selection in doc.RootElement.GetProperty("selections").EnumerateArray())
            {
                var blocks = selection.GetProperty("items").EnumerateArray()
                    .Select(item => ToBlock(item.Deserialize<ReportPreviewBlockPayload>()!))
                    .ToList();
                var name = selection.TryGetProperty("name", out var n) ? n.GetString() ?? "" : "";
                selections.Add(new ReportPreviewSelection(selections.Count, name, metadata, blocks));
            }
            return new ReportPreviewDocument(selections);
        }
        catch (Exception ex) when (ex is JsonException or KeyNotFoundException or InvalidOperationException)
        {
            throw new InvalidDataException("Report Preview content has an unexpected structure: " + ex.Message, ex);
        }
    }

    private static ReportPreviewBlock ToBlock(ReportPreviewBlockPayload payload)
    {
        var elements = payload.Elements ?? default;
        var summaries = elements.ValueKind == JsonValueKind.Array
            ? elements.EnumerateArray()
                .GroupBy(e => e.ValueKind == JsonValueKind.Object && e.TryGetProperty("type", out var t) ? t.ToString() : "")
                .Select(g => new ReportPreviewElementSummary(g.Key, g.Count()))
                .ToList()
            : new List<ReportPreviewElementSummary>();

        var block = new ReportPreviewBlock
        {
            Identifier = payload.Identifier ?? string.Empty,
            Title = payload.Title ?? string.Empty,
            Type = payload.Type,
            ElementSummaries = summaries,
            Elements = elements,
        };

        // The size is that of the block as rapi_get_report_preview_blocks writes it.
        var counter = new ByteCountingBufferWriter();
        using (var writer = new Utf8JsonWriter(counter))
            JsonSerializer.Serialize(writer, ToPayload(block), RapiToolHelpers.JsonOptions);
        return new ReportPreviewBlock
        {
            Identifier = block.Identifier,
            Title = block.Title,
            Type = block.Type,
            ElementSummaries = block.ElementSummaries,
            Elements = block.Elements,
            SizeBytes = (int)counter.Count,
        };
    }

    /// <summary>The {identifier, title, type, elements} body of a block.</summary>
    public static ReportPreviewBlockPayload ToPayload(ReportPreviewBlock block) => new()
    {
        Identifier = block.Identifier,
        Title = block.Title,
        Type = block.Type,
        Elements = block.Elements.ValueKind == JsonValueKind.Undefined ? null : block.Elements,
    };
}

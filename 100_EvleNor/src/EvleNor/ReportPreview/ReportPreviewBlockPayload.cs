using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace EvleNor.ReportPreview;

/// <summary>
/// One resolved item that NORDEVAN's <c>ReportPreview</c> action emits per request, carrying the
/// <c>{identifier, title, type, elements}</c> body.
/// </summary>
public sealed record ReportPreviewBlockPayload
{
    [JsonPropertyName("identifier")]
    public string? Identifier { get; init; }

    [JsonPropertyName("title")]
    public string? Title { get; init; }

    /// <summary>
    /// Defaults to empty rather than null when "type" is missing from the JSON, matching
    /// ReportPreviewBlock.Type.
    /// </summary>
    [JsonPropertyName("type")]
    public string Type { get; init; } = string.Empty;

    /// <summary>
    /// Nullable, so an absent "elements" property can be told apart from one that is present.
    /// </summary>
    [JsonPropertyName("elements")]
    public JsonElement? Elements { get; init; }
}

using System.Text.Json.Serialization;

namespace EvleNor.Results;

/// <summary>
/// One load case's worth of beam extremes: the case name, a beam count, and a
/// projection-specific list of per-beam extremes. On a load error,
/// <see cref="LoadCaseName"/> still echoes the request,
/// <see cref="BeamCount"/> is 0 and <see cref="Beams"/>
/// is empty, with the failure described in <see cref="Error"/> and classified by
/// <see cref="ErrorCode"/>.
/// </summary>
public sealed record BeamExtremesLoadCaseResult<TExtremes>
{
    [JsonPropertyName("loadCaseName")]
    public string LoadCaseName { get; init; } = "";

    [JsonPropertyName("beamCount")]
    public int BeamCount { get; init; }

    /// <summary>
    /// Defaults to an empty list, so serialized output never has a null "beams" value.
    /// </summary>
    [JsonPropertyName("beams")]
    public IReadOnlyList<TExtremes> Beams { get; init; } = Array.Empty<TExtremes>();

    /// <summary>
    /// Error and ErrorCode are omitted from the JSON when null, so successful cases carry neither
    /// key.
    /// </summary>
    [JsonPropertyName("error")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? Error { get; init; }

    [JsonPropertyName("errorCode")]
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? ErrorCode { get; init; }
}

/*
 * Holds one beam's minimum and maximum for each internal-force component, serialized under JSON
 * names such as N, V_y and M_xp. The extremes search sets Mxp, Mxs and Mw only for shell-torsion
 * projects and leaves them unset otherwise.
 */
using System.Text.Json.Serialization;
using Results64Enums;
using EvleNor;

namespace EvleNor.Results;

public record BeamExtremes
{
    [JsonPropertyName("beam")]
    public string Beam { get; init; } = "";

    [JsonPropertyName("N")]
    public BeamComponentExtremes N { get; init; }

    [JsonPropertyName("V_y")]
    public BeamComponentExtremes Vy { get; init; }

    [JsonPropertyName("V_z")]
    public BeamComponentExtremes Vz { get; init; }

    [JsonPropertyName("M_x")]
    public BeamComponentExtremes Mx { get; init; }

    [JsonPropertyName("M_y")]
    public BeamComponentExtremes My { get; init; }

    [JsonPropertyName("M_z")]
    public BeamComponentExtremes Mz { get; init; }

    /// <summary>
    /// These three torsion parts are filled in through a with-copy after the six basic components.
    /// </summary>
    [JsonPropertyName("M_xp")]
    public BeamComponentExtremes Mxp { get; init; }

    [JsonPropertyName("M_xs")]
    public BeamComponentExtremes Mxs { get; init; }

    [JsonPropertyName("M_w")]
    public BeamComponentExtremes Mw { get; init; }
}

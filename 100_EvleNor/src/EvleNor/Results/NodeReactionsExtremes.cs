using System;
using System.Collections.Generic;

namespace EvleNor.Results;

/// <summary>
/// Per-component nodal reaction extreme: the extreme value of one reaction component
/// (<c>R_x</c>–<c>R_z</c>, <c>M_x</c>–<c>M_z</c>) across the supported nodes of a
/// load case, and the name of the node that attains it. Two occurrences of the same extreme
/// value resolve to the node first in node number order (the search iterates node numbers
/// ascending and only a strictly smaller/greater value advances the extremes, so ties keep
/// the earlier node). For a load case with zero supported nodes the search returns no
/// per-component record at all, so a per-component record never exists without at
/// least one supported node behind it and both fields are always present.
/// </summary>
public record NodeComponentExtremes(double Min, string MinNode, double Max, string MaxNode);

/// <summary>
/// Supported-node reaction extremes of one load case — the data payload of the
/// load-case-keyed batched result. Members are declared in the stable JSON order.
/// <see cref="SkippedNodeCount"/> is omitted in JSON when zero (clean model).
/// </summary>
public sealed record NodeReactionsExtremes
{
    /// <summary>Number of nodes whose reactions could be read; the extremes cover exactly these.</summary>
    [System.Text.Json.Serialization.JsonPropertyName("supportedNodeCount")]
    public int SupportedNodeCount { get; init; }

    /// <summary>
    /// Number of nodes whose reaction read failed; the extremes cover SupportedNodeCount
    /// nodes only. Omitted in JSON when zero, so a clean model's extremes keep a fixed
    /// member layout.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("skippedNodeCount")]
    [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingDefault)]
    public int SkippedNodeCount { get; init; }

    /// <summary>
    /// The six component properties stay null when no node was supported, so they serialize as JSON
    /// null rather than being omitted.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("R_x")]
    public NodeComponentExtremes? Rx { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("R_y")]
    public NodeComponentExtremes? Ry { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("R_z")]
    public NodeComponentExtremes? Rz { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("M_x")]
    public NodeComponentExtremes? Mx { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("M_y")]
    public NodeComponentExtremes? My { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("M_z")]
    public NodeComponentExtremes? Mz { get; init; }
}

/// <summary>
/// One <c>&lt;loadCase&gt;</c> member of the <c>rapi_get_nodes_reactions_extremes</c>
/// response: the requested name plus either the supported-node extremes or a per-member
/// error/errorCode pair.
/// </summary>
public sealed record NodeReactionsExtremesLoadCaseResult
{
    /// <summary>
    /// Echoes the requested name; for blank names this is the empty string set during resolution.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("loadCaseName")]
    public string LoadCaseName { get; init; } = "";

    /// <summary>
    /// Null both for unresolved and failed members; it is never omitted from JSON, unlike error and
    /// errorCode.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("extremes")]
    public NodeReactionsExtremes? Extremes { get; init; }

    /// <summary>
    /// Error and errorCode are omitted on success, so their presence alone marks a failed member.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("error")]
    [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
    public string? Error { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("errorCode")]
    [System.Text.Json.Serialization.JsonIgnore(Condition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull)]
    public string? ErrorCode { get; init; }
}

/// <summary>
/// Typed counterpart of MultiLoadCaseResults.Build for the extremes response, with the same
/// per-member failure rules.
/// </summary>
public static class NodeReactionsExtremesBatch
{
    /// <summary>
    /// Per-member error code for a load case that resolved but whose reaction search failed.
    /// </summary>
    public const string ResultLoadFailedErrorCode = "RESULT_LOAD_FAILED";

    /// <summary>
    /// Assemble the load-case-keyed member array of the extremes response, in request order:
    /// per unresolved name a member without extremes carrying the resolution's error, and per
    /// member whose search throws or returns nothing a <c>RESULT_LOAD_FAILED</c> member
    /// without extremes, instead of throwing away every other member's completed extremes.
    /// An exact zero supported nodes, by contrast, is a valid extremes value that stays a
    /// success.
    /// </summary>
    public static (List<NodeReactionsExtremesLoadCaseResult> Members, int MemberErrorCount) Build(
        IReadOnlyList<LoadCaseResolution> resolutions,
        Func<uint, NodeReactionsExtremes> buildResults)
    {
        var members = new List<NodeReactionsExtremesLoadCaseResult>(resolutions.Count);
        int memberErrorCount = 0;
        foreach (var resolution in resolutions)
        {
            if (!resolution.IsResolved)
            {
                members.Add(new NodeReactionsExtremesLoadCaseResult
                {
                    LoadCaseName = resolution.RequestedName,
                    Extremes = null,
                    Error = resolution.Error,
                    ErrorCode = resolution.ErrorCode,
                });
                ++memberErrorCount;
                continue;
            }

            // Starts null so a caught exception falls through to the failure branch below.
            NodeReactionsExtremes? extremes = null;
            string? memberError = null;
            try
            {
                extremes = buildResults(resolution.LoadCaseNumber!.Value);
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException aborts the whole batch, matching the per-node rethrow
                // inside the search.
                throw;
            }
            catch (System.Exception ex)
            {
                memberError = $"Failed to load node reactions extremes for load case '{resolution.RequestedName}'. Details: {ex.Message}";
            }

            if (extremes is null)
            {
                // memberError is null when search returned null without throwing, so that member
                // carries the error code with no error message.
                members.Add(new NodeReactionsExtremesLoadCaseResult
                {
                    LoadCaseName = resolution.RequestedName,
                    Extremes = null,
                    Error = memberError,
                    ErrorCode = ResultLoadFailedErrorCode,
                });
                ++memberErrorCount;
                continue;
            }

            members.Add(new NodeReactionsExtremesLoadCaseResult
            {
                LoadCaseName = resolution.RequestedName,
                Extremes = extremes,
            });
        }
        return (members, memberErrorCount);
    }
}

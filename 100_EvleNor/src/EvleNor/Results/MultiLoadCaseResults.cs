using System;
using System.Collections.Generic;

namespace EvleNor.Results;

/// <summary>
/// Pure assembly for the uniform multi-name response shape: one <c>&lt;loadCase&gt;</c> per
/// requested load case in request order, each echoing the requested name and carrying either
/// its data slice under the tool's data key or an <c>error</c> + <c>errorCode</c> pair.
///
/// Resolution gaps and per-member load failures are encoded as data gaps, so one failing
/// member never aborts the others.
/// </summary>
public static class MultiLoadCaseResults
{
    /// <summary>
    /// Build the multi-name array. Unresolved members (no load is attempted for them) and
    /// members whose load returns nothing are emitted in request position as data gap plus
    /// per-member error. Members whose load throws are caught per member the same way and
    /// marked with a <c>RESULT_LOAD_FAILED</c> error.
    /// </summary>
    /// <param name="resolutions">Per-name resolution of the request, in request order.</param>
    /// <param name="resultsPropertyName">Key under which a loaded member's data slice is emitted.</param>
    /// <param name="emptyResults">The data gap emitted alongside a member's error.</param>
    /// <param name="buildResults">Loads one member by its resolved load case number. May throw — caught per member.</param>
    /// <param name="failureMessage">
    /// Per-member error message when <paramref name="buildResults"/> returned nothing, given the
    /// requested name. When the load throws, the exception detail is appended to this message;
    /// an <see cref="InvalidOperationException"/> is rethrown instead of being reported per member.
    /// </param>
    /// <returns>The members and the count of members carrying an error.</returns>
    public static (List<Dictionary<string, object?>> Items, int MemberErrorCount) Build(
        IReadOnlyList<LoadCaseResolution> resolutions,
        string resultsPropertyName,
        object? emptyResults,
        Func<uint, object?> buildResults,
        Func<string, string> failureMessage)
    {
        // The count of errored members is returned alongside the items so the caller can report
        // partial failure without scanning them.
        var items = new List<Dictionary<string, object?>>();
        int memberErrorCount = 0;
        foreach (var resolution in resolutions)
        {
            var item = new Dictionary<string, object?>
            {
                ["loadCaseName"] = resolution.RequestedName,
            };
            // Unresolved members reuse the resolution's own error and code, so a blank or unknown
            // name still reports LOAD_CASE_NOT_FOUND rather than a load failure.
            if (!resolution.IsResolved)
            {
                item[resultsPropertyName] = emptyResults;
                item["error"] = resolution.Error;
                item["errorCode"] = resolution.ErrorCode;
                ++memberErrorCount;
                items.Add(item);
                continue;
            }

            object? data;
            string? memberError = null;
            try
            {
                // IsResolved guarantees the number is present here, so the null-forgiving Value
                // cannot throw.
                data = buildResults(resolution.LoadCaseNumber!.Value);
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException propagates and aborts the whole batch instead of
                // becoming one member's error.
                throw;
            }
            catch (Exception ex)
            {
                data = null;
                // Exception detail is appended to the caller's message, e.g. "Failed for 'LC1'.
                // Details: timeout".
                memberError = $"{failureMessage(resolution.RequestedName)} Details: {ex.Message}";
            }

            if (data is null)
            {
                item[resultsPropertyName] = emptyResults;
                // A load that returned null without throwing has no exception detail, so only the
                // plain message is used.
                item["error"] = memberError ?? failureMessage(resolution.RequestedName);
                item["errorCode"] = "RESULT_LOAD_FAILED";
                ++memberErrorCount;
            }
            else
            {
                item[resultsPropertyName] = data;
            }
            items.Add(item);
        }
        return (items, memberErrorCount);
    }
}

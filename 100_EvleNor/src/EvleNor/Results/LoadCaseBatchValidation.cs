using System;
using System.Collections.Generic;

namespace EvleNor.Results;

/// <summary>
/// Validation verdict for a multi-load-case batch request: the error, an
/// <see cref="ErrorCode"/> and a <see cref="PossibleSolution"/> for the caller.
/// Immutable value compared by value.
/// </summary>
public sealed record LoadCaseBatchValidation(string? Error, string? ErrorCode, string? PossibleSolution)
{
    /// <summary><c>true</c> when the request names a usable batch (no error).</summary>
    public bool IsValid => Error is null;
}

/// <summary>
/// Pure helpers for the <c>loadCaseNames[]</c> batching convention: batch-size and row-size
/// validation, and per-member name resolution, with no RAPI dependency.
/// </summary>
public static class LoadCaseBatch
{
    /// <summary>Hard ceiling on <c>loadCaseNames.length</c> per call.</summary>
    public const int MaxLoadCasesPerCall = 50;

    /// <summary>
    /// Hard ceiling on the total rows one multi-name call may build:
    /// <c>loadCaseNames.length × count</c>.
    /// </summary>
    public const int MaxRowsPerCall = 5000;

    /// <summary>
    /// These three codes are the ones callers see in the errorCode field; changing a string changes
    /// the public response.
    /// </summary>
    public const string ParamInvalidErrorCode = "LOAD_CASES_PARAM_INVALID";
    public const string BatchTooLargeErrorCode = "BATCH_TOO_LARGE";
    public const string NotFoundErrorCode = "LOAD_CASE_NOT_FOUND";

    /// <summary>
    /// Validate the requested batch size: at least one name and at most
    /// <see cref="MaxLoadCasesPerCall"/> names.
    /// </summary>
    public static LoadCaseBatchValidation Validate(string[]? loadCaseNames)
    {
        // A null array and an empty array get the same verdict, so callers never need to tell them
        // apart.
        if (loadCaseNames is null || loadCaseNames.Length == 0)
        {
            return new LoadCaseBatchValidation(
                "loadCaseNames must contain at least one load case name.",
                ParamInvalidErrorCode,
                "Pass an array with one or more load case names from rapi_get_load_cases.");
        }

        // Exactly 50 names passes; 51 is rejected before any name is resolved.
        if (loadCaseNames.Length > MaxLoadCasesPerCall)
        {
            return new LoadCaseBatchValidation(
                $"loadCaseNames contains {loadCaseNames.Length} names; the maximum is {MaxLoadCasesPerCall}.",
                BatchTooLargeErrorCode,
                $"Split the request into multiple calls, each with at most {MaxLoadCasesPerCall} load case names.");
        }

        // An all-null verdict is the valid one: IsValid checks only Error.
        return new LoadCaseBatchValidation(null, null, null);
    }

    /// <summary>
    /// Validate that the total rows one call would build
    /// (<c>loadCaseNames.length × count</c>) stays at or below <see cref="MaxRowsPerCall"/>.
    /// A request with a single load case is never rejected here.
    /// </summary>
    /// <param name="loadCaseCount">Number of names in the request.</param>
    /// <param name="rowsPerLoadCase">Rows one load case contributes to the response.</param>
    public static LoadCaseBatchValidation ValidateRowBudget(int loadCaseCount, int rowsPerLoadCase)
    {
        // Widened to long so a huge count cannot overflow int and wrap under the limit; for
        // example 50 × 100000 gives 5000000, not a negative int.
        long totalRows = (long)loadCaseCount * rowsPerLoadCase;
        // A single load case is exempt even if its rows exceed the budget, since splitting it
        // across calls cannot make it smaller; 2 × 2500 = 5000 passes, while 2 × 2501 is rejected.
        if (loadCaseCount > 1 && totalRows > MaxRowsPerCall)
        {
            return new LoadCaseBatchValidation(
                $"The request would return {totalRows} rows ({loadCaseCount} load cases × {rowsPerLoadCase} elements); the maximum is {MaxRowsPerCall}.",
                BatchTooLargeErrorCode,
                $"Reduce count, or split the load cases across several calls, so that (number of load cases × count) stays at or below {MaxRowsPerCall}.");
        }

        return new LoadCaseBatchValidation(null, null, null);
    }

    /// <summary>
    /// Resolve each requested name through the given lookup. Blank names and names the lookup
    /// does not find become unresolved members carrying a <see cref="NotFoundErrorCode"/> error.
    /// </summary>
    /// <param name="loadCaseNames">The requested names, in request order; each is echoed back as given.</param>
    /// <param name="findLoadCaseNumber">
    /// The name lookup: the load case number for a known name, otherwise <c>null</c> (not found).
    /// </param>
    public static List<LoadCaseResolution> Resolve(
        IReadOnlyList<string> loadCaseNames,
        Func<string, uint?> findLoadCaseNumber)
    {
        // One resolution per requested name, in request order, so the positions line up with the
        // request array.
        var resolutions = new List<LoadCaseResolution>(loadCaseNames.Count);
        foreach (string name in loadCaseNames)
        {
            // Null, empty and whitespace-only names never reach the lookup; they are echoed back
            // as an empty string rather than as given.
            if (string.IsNullOrWhiteSpace(name))
            {
                resolutions.Add(new LoadCaseResolution(string.Empty, null, "Load case name is empty.", NotFoundErrorCode));
                continue;
            }

            // Duplicate names are looked up again and produce one member each.
            uint? loadCaseNumber = findLoadCaseNumber(name);
            resolutions.Add(loadCaseNumber.HasValue
                ? new LoadCaseResolution(name, loadCaseNumber, null, null)
                : new LoadCaseResolution(name, null, $"Load case '{name}' not found.", NotFoundErrorCode));
        }

        return resolutions;
    }
}

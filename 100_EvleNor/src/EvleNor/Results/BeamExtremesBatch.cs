namespace EvleNor.Results;

/// <summary>
/// Shared orchestration for the beam-extremes batch tools.
/// Resolves each requested load case, runs the projection-specific search over the
/// model's beams, and accumulates the per-case error block for resolution and
/// result-load failures — only the extremes projection differs between tools.
/// </summary>
public static class BeamExtremesBatch
{
    /// <summary>
    /// Failure code used when reading results for a resolved load case fails.
    /// </summary>
    public const string ResultLoadFailedErrorCode = "RESULT_LOAD_FAILED";

    /// <summary>
    /// Resolves each requested load case (error block on miss) and runs the
    /// per-beam projection search for every resolved case.
    /// </summary>
    public static (List<BeamExtremesLoadCaseResult<TExtremes>> Results, int ErrorCount) Build<TExtremes>(
        IReadOnlyList<LoadCaseResolution> resolutions,
        Func<uint, List<TExtremes>?> buildResults,
        Func<string, string> failureMessage)
    {
        // Exactly one entry per resolution, in request order, so callers can match results to
        // requested names by position.
        var results = new List<BeamExtremesLoadCaseResult<TExtremes>>(resolutions.Count);
        var errorCount = 0;

        foreach (var resolution in resolutions)
        {
            // Unresolved names carry the resolver's own error text and code through unchanged.
            if (!resolution.IsResolved)
            {
                results.Add(new BeamExtremesLoadCaseResult<TExtremes>
                {
                    LoadCaseName = resolution.RequestedName,
                    BeamCount = 0,
                    Beams = [],
                    Error = resolution.Error,
                    ErrorCode = resolution.ErrorCode
                });
                // ErrorCount counts every failed case, whether it failed on resolution or on
                // result loading.
                errorCount++;
                continue;
            }

            // A search that returns null without throwing also yields RESULT_LOAD_FAILED, but with
            // a null Error.
            List<TExtremes>? beams;
            string? loadError = null;
            try
            {
                // InvalidOperationException signals model-level state the session
                // cannot recover from — let it propagate instead of turning it
                // into a per-load-case RESULT_LOAD_FAILED entry.
                beams = buildResults(resolution.LoadCaseNumber!.Value);
            }
            catch (InvalidOperationException)
            {
                // Rethrowing before the general catch keeps this exception type from being
                // recorded as a per-case failure.
                throw;
            }
            catch (Exception ex)
            {
                beams = null;
                // RequestedName is assumed non-null here; the exception message is appended for
                // diagnosis.
                loadError = failureMessage(resolution.RequestedName!) + ". Details: " + ex.Message;
            }

            if (beams is null)
            {
                results.Add(new BeamExtremesLoadCaseResult<TExtremes>
                {
                    LoadCaseName = resolution.RequestedName,
                    BeamCount = 0,
                    Beams = [],
                    Error = loadError,
                    ErrorCode = ResultLoadFailedErrorCode
                });
                errorCount++;
                continue;
            }

            // BeamCount mirrors Beams.Count, so an empty list reports 0 with no error fields.
            results.Add(new BeamExtremesLoadCaseResult<TExtremes>
            {
                LoadCaseName = resolution.RequestedName,
                BeamCount = beams.Count,
                Beams = beams
            });
        }

        return (results, errorCount);
    }
}

namespace EvleNor.Results;

/// <summary>
/// Outcome of resolving one requested load-case name against a loaded
/// project. Resolved when <see cref="LoadCaseNumber"/> is populated;
/// otherwise the error fields describe the failure.
/// </summary>
public sealed record LoadCaseResolution(
    string RequestedName,
    uint? LoadCaseNumber,
    string? Error,
    string? ErrorCode)
{
    /// <summary>
    /// Resolution depends only on LoadCaseNumber. The error fields are not checked.
    /// </summary>
    public bool IsResolved => LoadCaseNumber.HasValue;
}

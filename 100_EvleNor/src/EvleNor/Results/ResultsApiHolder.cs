using System.Runtime.CompilerServices;
using ExternalResultsAPI;

namespace EvleNor.Results;

/// <summary>
/// Owns a <see cref="CXEP_SimpleResultsAPI"/> instance for the lifetime of one NORDEVAN connection.
/// </summary>
internal sealed class ResultsApiHolder
{
    private CXEP_SimpleResultsAPI? _rapi;

    /// <summary>
    /// Whether the holder currently has a live <see cref="CXEP_SimpleResultsAPI"/> instance.
    /// </summary>
    public bool IsActive { get; private set; }

    /// <summary>
    /// The live <see cref="CXEP_SimpleResultsAPI"/>, or <c>null</c> when inactive.
    /// </summary>
    public CXEP_SimpleResultsAPI? Rapi => _rapi;

    /// <summary>
    /// Creates a fresh <see cref="CXEP_SimpleResultsAPI"/> and initialises it against the supplied
    /// results folder. Disposes the previous instance if one is still held.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Initialize(string folderPath, byte projectId, int solverType, int modelType)
    {
        // Releases any earlier instance first, so calling this twice never leaves two engine
        // connections open and IsActive turns false until the new Init succeeds.
        Dispose();
        _rapi = new CXEP_SimpleResultsAPI();
        // On a failed Init the fresh instance is disposed straight away, so Rapi stays null and
        // IsActive stays false.
        if (!_rapi.Init(folderPath, projectId, solverType, modelType))
        {
            _rapi.Dispose();
            _rapi = null;
            return false;
        }
        // IsActive is set only after Init returns true, so it is true exactly when Rapi holds an
        // initialised instance.
        IsActive = true;
        return true;
    }

    /// <summary>
    /// Disposes the held <see cref="CXEP_SimpleResultsAPI"/>, if any, and marks the holder inactive.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Dispose()
    {
        // Safe to call repeatedly; a second call finds _rapi null and only clears IsActive again.
        if (_rapi is not null)
        {
            _rapi.Dispose();
            _rapi = null;
        }
        IsActive = false;
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace EvleNor.Results;

/// <summary>
/// Manages RAPI initialization and results access
/// </summary>
public class RapiManager : IDisposable
{
    // Bounded waits so a stuck worker or native RAPI call cannot hang the calling thread, Dispose,
    // or server shutdown indefinitely.
    private static int NativeDisposeTimeoutMilliseconds = 15_000;
    private static int WorkerJoinTimeoutMilliseconds = 5_000;
    private static int GateAcquireTimeoutMilliseconds = 120_000;

    /// <summary>
    /// Serializes RAPI operations. It uses SemaphoreSlim, not a lock,
    /// because the gate is awaited before queueing work.
    /// </summary>
    private readonly SemaphoreSlim _gate = new SemaphoreSlim(1, 1);
    /// <summary>
    /// Backs reported busy time as of the active operation. Busy time plus operation name lets callers
    /// detect a worker that has been stuck inside tool execution and requires process restart.
    /// Written by the worker thread only.
    /// </summary>
    private long _busySinceTicksUtc;
    /// <summary>
    /// Backs the currently executing operation name for diagnostics and busy-time messages.
    /// Written by the worker thread only.
    /// </summary>
    private string? _currentOperation;
    private readonly ILogger<RapiManager> _logger;

    /// <summary>
    /// Seconds after which a worker busy with one operation is treated as stuck;
    /// new requests are then refused.
    /// </summary>
    public const int StuckWorkerThresholdSeconds = 900;

    // Results API instance
    private readonly ResultsApiHolder _rapiHolder = new ResultsApiHolder();

    // Cached element names per project
    private Dictionary<uint, string>? _beamNames;
    private Dictionary<uint, string>? _slabNames;
    private Dictionary<uint, string>? _nodeNames;

    // Reverse lookups for finding element IDs by name
    private Dictionary<string, uint>? _beamNameToId;
    private Dictionary<string, uint>? _slabNameToId;
    private Dictionary<string, uint>? _nodeNameToId;

    // Load cases (name -> load case number mapping)
    private Dictionary<string, uint>? _loadCases;

    // Reverse lookup: search by load-case name
    private Dictionary<string, uint>? _loadCaseNameToNumber;

    // Track the first load case number for defaults
    private uint? _firstLoadCaseNumber;

    // Results folder for re-discovery
    private string? _resultsFolder;

    // Available projects for selection
    private List<ProjectInfo>? _availableProjects;

    // Currently selected project
    private ProjectInfo? _selectedProject;

    // Project ID to auto-select when it appears in results
    private int? _pendingProjectId;

    /// <summary>
    /// ManagedThreadId of the dedicated RAPI worker thread. Exposed for tests that assert which
    /// thread executes a RapiManager operation.
    /// </summary>
    internal int WorkerThreadId => _workerThread.ManagedThreadId;

    /// <summary>
    /// Immutable thread-visible manager state. <see cref="SelectedProject"/> is retained for
    /// diagnostics and callers that need the selected project object; it is distinct from
    /// <see cref="IsInitialized"/>, which means native RAPI handles are usable.
    /// Thread-safe — read without holding the gate.
    /// </summary>
    public RapiStateSnapshot State => Volatile.Read(ref _state);

    /// <summary>
    /// True from when an operation begins executing on the worker thread until it finishes.
    /// Operations queued behind the active one are not counted. Thread-safe — read without holding the gate.
    /// </summary>
    public bool Busy => Volatile.Read(ref _busySinceTicksUtc) > 0;

    private readonly Channel<WorkItem> _work = Channel.CreateUnbounded<WorkItem>(
        new UnboundedChannelOptions { SingleReader = true });
    private readonly Thread _workerThread;
    private volatile bool _disposed;
    private int _disposedFlag;
    private volatile Exception? _workerFault;

    private RapiStateSnapshot _state = new(
        IsInitialized: false,
        SelectedProject: null,
        PendingProjectId: null);

    /// <summary>
    /// When the active operation began on the worker thread (UTC), or <c>null</c> when idle.
    /// Thread-safe — read without holding the gate.
    /// </summary>
    public DateTime? BusySinceUtc
    {
        get
        {
            long started = Volatile.Read(ref _busySinceTicksUtc);
            return started > 0 ? new DateTime(started, DateTimeKind.Utc) : null;
        }
    }
    /// <summary>
    /// Name of the operation executing on the worker thread, or <c>null</c> when idle.
    /// Thread-safe — read without holding the gate.
    /// </summary>
    public string? CurrentOperation => Volatile.Read(ref _currentOperation);

    /// <summary>
    /// Seconds the worker has been executing the active operation, or 0 when idle.
    /// Compare against <see cref="StuckWorkerThresholdSeconds"/> to detect a wedged RAPI call.
    /// Thread-safe — read without holding the gate.
    /// </summary>
    public double BusyForSeconds
    {
        get
        {
            long started = Volatile.Read(ref _busySinceTicksUtc);
            return started > 0
                ? (DateTime.UtcNow - new DateTime(started, DateTimeKind.Utc)).TotalSeconds
                : 0;
        }
    }

    public RapiManager(ILogger<RapiManager> logger)
    {
        _logger = logger;

        // One long-lived background thread owns every RAPI object for the server process.
        // All RAPI work executes in order on this thread, regardless of which ExecuteSynchronizedAsync
        // caller queued it — this is the per-operation thread switch.
        _workerThread = new Thread(WorkerLoop)
        {
            IsBackground = true,
            Name = "RAPI-Worker",
        };

        // On Windows the worker runs in the multithreaded COM apartment.
        if (OperatingSystem.IsWindows())
            _workerThread.SetApartmentState(ApartmentState.MTA);

        _workerThread.Start();
    }

    /// <summary>
    /// Backward compatible parameterless constructor
    /// </summary>
    public RapiManager() : this(NullLogger<RapiManager>.Instance) { }

    /// <summary>
    /// Body of the dedicated RAPI thread: pop one <see cref="WorkItem"/> at a time, run it, and
    /// complete/fault its <c>TaskCompletionSource</c>.
    /// </summary>
    private void WorkerLoop()
    {
        try
        {
            while (true)
            {
                WorkItem? item;
                try
                {
                    // ReadAsync is blocked on synchronously because this is a dedicated thread
                    // with no synchronization context; a closed and drained channel surfaces as
                    // ChannelClosedException, which ends the loop normally.
                    item = _work.Reader.ReadAsync().AsTask().GetAwaiter().GetResult();
                }
                catch (ChannelClosedException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    // A failure here means the queue is unusable: record it so every awaiter
                    // and all future requests fail loudly instead of hanging on an abandoned queue.
                    _workerFault = ex;
                    _logger.LogCritical(ex, "RAPI worker thread failed while reading work queue.");
                    return;
                }

                if (item == null)
                    break;

                try
                {
                    // A caller cancelled while its item sat in the queue is skipped here, so its
                    // action never runs and busy time is never set for it.
                    item.CancellationToken.ThrowIfCancellationRequested();
                    // Busy state is set only after the cancellation check and cleared in the
                    // finally, so Busy and BusyForSeconds cover exactly the time the action runs,
                    // including one that throws.
                    Volatile.Write(ref _busySinceTicksUtc, DateTime.UtcNow.Ticks);
                    Volatile.Write(ref _currentOperation, item.OperationName);
                    try
                    {
                        object? result = item.Action();
                        item.Completion.TrySetResult(result);
                    }
                    finally
                    {
                        Volatile.Write(ref _busySinceTicksUtc, 0);
                        Volatile.Write(ref _currentOperation, null);
                    }
                }
                catch (OperationCanceledException)
                {
                    // Preserve cancellation identity: callers and the gate may use it to classify
                    // timeout/disconnect outcomes separately from genuine RAPI failures.
                    item.Completion.TrySetCanceled(item.CancellationToken);
                }
                catch (Exception ex)
                {
                    item.Completion.TrySetException(ex);
                }
            }
        }
        finally
        {
            // Runs whether the loop ended normally or by a queue fault: closing the writer makes
            // later TryWrite calls fail, and draining fails every item still queued so no awaiter
            // is left hanging.
            _work.Writer.TryComplete();
            while (_work.Reader.TryRead(out WorkItem? leftover))
            {
                leftover.Completion.TrySetException(
                    new ObjectDisposedException(nameof(RapiManager), "RAPI worker thread has stopped."));
            }
        }
    }

    private sealed class WorkItem
    {
        public required Func<object?> Action { get; init; }
        public required CancellationToken CancellationToken { get; init; }
        public string? OperationName { get; init; }

        /// <summary>
        /// RunContinuationsAsynchronously keeps awaiting callers' continuations off the worker
        /// thread; otherwise TrySetResult would run caller code inline on the RAPI thread and delay
        /// the next item.
        /// </summary>
        public TaskCompletionSource<object?> Completion { get; } =
            new TaskCompletionSource<object?>(TaskCreationOptions.RunContinuationsAsynchronously);
    }

    /// <summary>
    /// Whether the native RAPI handles are currently open and usable, as of the published
    /// <see cref="State"/>.
    /// </summary>
    public bool IsInitialized => State.IsInitialized;

    /// <summary>
    /// Fixed values passed to the Results API on every initialize; ProjectId is narrowed to byte
    /// there, so it must stay within 0 to 255.
    /// </summary>
    public int ProjectId => 1;

    public int SolverType => 1;

    public int ModelType => 0;

    /// <summary>
    /// The currently selected project, if any, as of the published <see cref="State"/>.
    /// </summary>
    public ProjectInfo? SelectedProject => State.SelectedProject;

    /// <summary>
    /// Project ID waiting to be auto-selected, if any, as of the published <see cref="State"/>.
    /// </summary>
    public int? PendingProjectId => State.PendingProjectId;

    /// <summary>
    /// Point-in-time view of RAPI manager state, read without the gate so it never waits behind a busy worker.
    /// </summary>
    /// <param name="IsInitialized">Whether the Results API handle is open and usable.</param>
    /// <param name="SelectedProject">The selected project, or <c>null</c> when none is selected.</param>
    /// <param name="PendingProjectId">A project id waiting to be auto-selected, or <c>null</c>.</param>
    public sealed record RapiStateSnapshot(
        bool IsInitialized,
        ProjectInfo? SelectedProject,
        int? PendingProjectId);

    /// <summary>
    /// Publishes a new immutable state snapshot after worker-owned manager
    /// state changes. Callers outside this class should not publish directly.
    /// </summary>
    private void PublishState()
    {
        // A new record is published as a whole, so readers of State never see IsInitialized from
        // one change paired with a selection from another.
        Volatile.Write(ref _state, new RapiStateSnapshot(
            _rapiHolder.IsActive,
            _selectedProject,
            _pendingProjectId));
    }

    /// <summary>
    /// Gets available projects from the results folder.
    /// Caches the list for later access.
    /// </summary>
    private ProjectInfo[] GetAvailableProjects(string resultsFolder)
    {
        ThrowIfNotOnWorkerThread();
        // The cached list is reused only while the folder is unchanged; passing a different folder
        // forces a fresh discovery and replaces the stored folder.
        if (_availableProjects == null || _resultsFolder != resultsFolder)
        {
            _resultsFolder = resultsFolder;
            _availableProjects = ProjectDiscovery.DiscoverProjects(resultsFolder);
        }
        // A copy is returned so callers cannot alter the cached list.
        return _availableProjects.ToArray();
    }

    /// <summary>
    /// Re-discovers the projects under <paramref name="resultsFolder"/> and, if a project with
    /// <paramref name="projectId"/> is found, makes that project current. Otherwise the id is kept
    /// as pending and the current selection is released.
    /// </summary>
    /// <param name="resultsFolder">The shared results folder to re-discover under.</param>
    /// <param name="projectId">The project id expected to now be the active entry.</param>
    /// <param name="cancellationToken">Token used to abandon the wait with <see cref="OperationCanceledException"/>.</param>
    /// <returns>
    /// Whether the expected project is now selected and the currently discovered
    /// projects, always returned so callers can name available projects on a miss.
    /// </returns>
    public async Task<(bool selected, IReadOnlyList<ProjectInfo> available)> TrySelectProjectByIdAfterRefreshAsync(
        string resultsFolder,
        int projectId,
        CancellationToken cancellationToken)
    {
        return await ExecuteSynchronizedAsync(() =>
        {
            _resultsFolder = resultsFolder;
            // Always rediscovers here, unlike GetAvailableProjects, because the caller expects the
            // folder contents to have changed.
            _availableProjects = ProjectDiscovery.DiscoverProjects(resultsFolder);
            var available = _availableProjects.ToArray();
            var project = _availableProjects.FirstOrDefault(p => p.ProjectId == projectId);
            if (project == null)
            {
                // The expected ID is not discovered yet — keep it pending. If an old selection is
                // still open, release it now so the stale project does not stay locked while we wait.
                _pendingProjectId = projectId;
                // A miss closes any open project even if it is a different one, so the manager is
                // never left holding a project other than the one now expected.
                if (_rapiHolder.IsActive)
                    _rapiHolder.Dispose();
                _selectedProject = null;
                ClearCache();
                PublishState();
                return (false, (IReadOnlyList<ProjectInfo>)available);
            }

            InitializeFromProject(project);
            PublishState();
            return (true, (IReadOnlyList<ProjectInfo>)available);
        }, cancellationToken, operationName: "TrySelectProjectById");
    }

    /// <summary>
    /// Releases the active project's RAPI handles and clears the selection and pending id, so the
    /// manager holds no project until a new one is selected. The project folder itself is left on disk.
    /// </summary>
    public Task DeselectProjectAsync(CancellationToken cancellationToken)
    {
        return ExecuteSynchronizedAsync(() =>
        {
            _pendingProjectId = null;

            if (_rapiHolder.IsActive)
                _rapiHolder.Dispose();

            _selectedProject = null;
            ClearCache();
            PublishState();
            return (object?)null;
        }, cancellationToken, operationName: "DeselectProject");
    }

    /// <summary>
    /// Keep the selected project id as the pending id after results disappear.
    /// The next request polls and re-selects when results return.
    /// Called on results deletion.
    /// </summary>
    public Task MarkResultsDeletedAsync(CancellationToken cancellationToken)
    {
        return ExecuteSynchronizedAsync(() =>
        {
            if (_selectedProject == null)
                return (object?)null;

            _pendingProjectId = _selectedProject.ProjectId;

            if (_rapiHolder.IsActive)
                _rapiHolder.Dispose();

            _selectedProject = null;
            ClearCache();
            PublishState();
            return (object?)null;
        }, cancellationToken, operationName: "MarkResultsDeleted");
    }

    /// <summary>
    /// Runs when a fresh calculation starts.
    /// Releases the previous project's RAPI handles and clears the selection;
    /// the pending id is left as it is.
    /// </summary>
    public Task InitializeAsync(string resultsFolder, CancellationToken cancellationToken)
    {
        // Do NOT discover here. A fresh calculation's results are not on disk yet, so discovery
        // could bind to a project from a previous model that still sits in the folder. Clear the
        // selection; a later request discovers the project (see TryAutoInitializeFromPending).
        return ExecuteSynchronizedAsync(() =>
        {
            // The pending id is kept, so TryAutoInitializeFromPending can still bind the expected
            // project once its results appear.
            _selectedProject = null;
            if (_rapiHolder.IsActive)
            {
                _rapiHolder.Dispose();
                ClearCache();
            }
            PublishState();
            return (object?)null;
        }, cancellationToken, operationName: "Initialize");
    }

    /// <summary>
    /// Called under the gate (single-writer). Opens <paramref name="project"/>'s RAPI handles;
    /// on failure leaves the manager uninitialized (no half-open state) and rethrows.
    /// </summary>
    private void InitializeFromProject(ProjectInfo project)
    {
        // The previous project's handles and caches are dropped first, so names and ids from two
        // projects never mix.
        if (_rapiHolder.IsActive)
        {
            _rapiHolder.Dispose();
            ClearCache();
        }

        // Set before Initialize so a failure path can null it; on success it stays and the pending
        // id is cleared below.
        _selectedProject = project;

        try
        {
            bool initialized = _rapiHolder.Initialize(
                project.FolderPath,
                (byte)ProjectId,
                SolverType,
                ModelType);

            if (!initialized)
            {
                _selectedProject = null;
                PublishState();
                throw new InvalidOperationException($"Failed to initialize Results API with folder: {project.FolderPath}");
            }
        }
        catch
        {
            // Roll back so the escaping exception leaves a consistent, fully closed instance.
            // Only the selection is nulled, NOT _pendingProjectId, so a retry can still find the project.
            _selectedProject = null;
            _rapiHolder.Dispose();
            ClearCache();
            PublishState();
            throw;
        }

        // The pending id is cleared only after a successful open, so a failed open leaves it for
        // the next retry.
        _pendingProjectId = null;
        PublishState();
    }

    /// <summary>
    /// Gets all beam names in the project
    /// </summary>
    /// <returns>Dictionary of beam ID to name</returns>
    public Dictionary<uint, string> GetBeamNames()
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        if (_beamNames == null)
        {
            _beamNames = _rapiHolder.Rapi.GetBeamNameDict()
                ?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value) ?? new Dictionary<uint, string>();
            // Build the reverse lookup from the same snapshot so FindElementId() is O(1).
            _beamNameToId = _beamNames.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        return _beamNames;
    }

    /// <summary>
    /// Gets all slab names in the project (cached)
    /// </summary>
    public Dictionary<uint, string> GetSlabNames()
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        if (_slabNames == null)
        {
            _slabNames = _rapiHolder.Rapi.GetSlabNameDict()
                ?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value) ?? new Dictionary<uint, string>();
            _slabNameToId = _slabNames.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        return _slabNames;
    }

    /// <summary>
    /// Gets all node names in the project (cached)
    /// </summary>
    /// <returns>Dictionary of node ID to name</returns>
    public Dictionary<uint, string> GetNodeNames()
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        if (_nodeNames == null)
        {
            _nodeNames = _rapiHolder.Rapi.GetNodeNameDict()
                ?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value) ?? new Dictionary<uint, string>();
            _nodeNameToId = _nodeNames.ToDictionary(kvp => kvp.Value, kvp => kvp.Key);
        }

        return _nodeNames;
    }

    /// <summary>
    /// Gets all load cases with their numbers (cached)
    /// </summary>
    public Dictionary<string, uint> GetLoadCases()
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        if (_loadCases == null)
        {
            _loadCases = _rapiHolder.Rapi.GetLoadCasesDict()
                ?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value) ?? new Dictionary<string, uint>();

            // Lookup: name -> number
            _loadCaseNameToNumber = _loadCases.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);

            // Which entry counts as first follows the dictionary's enumeration order; this number
            // is the load case used by the section-info and mesh-info loaders.
            _firstLoadCaseNumber = _loadCases.Count > 0 ? _loadCases.Values.First() : (uint?)null;
        }

        return _loadCases;
    }

    /// <summary>
    /// Finds a load case number by name
    /// </summary>
    public uint? FindLoadCaseNumber(string loadCaseName)
    {
        ThrowIfNotOnWorkerThread();
        GetLoadCases(); // Ensure cache is loaded
        // Name matching uses the default string comparer, so it is case-sensitive.
        return _loadCaseNameToNumber != null && _loadCaseNameToNumber.TryGetValue(loadCaseName, out var number)
            ? number
            : (uint?)null;
    }

    /// <summary>
    /// Looks up an element's numeric ID by its name, for the given element kind.
    /// Loads that element-name cache on first use, then answers from it.
    /// </summary>
    /// <param name="name">Element name as shown in TORTETRA (beam/slab label or node name).</param>
    /// <param name="elementType">Which element kind the name belongs to; selects the cache.</param>
    /// <returns>The RAPI element ID, or <c>null</c> if no element of that kind has that name.</returns>
    /// <exception cref="ArgumentException">Thrown for an unsupported <paramref name="elementType"/>.</exception>
    public uint? FindElementId(string name, Results64Enums.eDsElementType elementType)
    {
        ThrowIfNotOnWorkerThread();
        switch (elementType)
        {
            case Results64Enums.eDsElementType.eDsElementType_Beam:
                GetBeamNames();
                break;
            case Results64Enums.eDsElementType.eDsElementType_Slab:
                GetSlabNames();
                break;
            case Results64Enums.eDsElementType.eDsElementType_Node:
                GetNodeNames();
                break;
            default:
                throw new ArgumentException($"Unsupported element type: {elementType}");
        }

        // The Get* calls above populated the reverse lookups.
        var lookup = elementType switch
        {
            Results64Enums.eDsElementType.eDsElementType_Beam => _beamNameToId,
            Results64Enums.eDsElementType.eDsElementType_Slab => _slabNameToId,
            Results64Enums.eDsElementType.eDsElementType_Node => _nodeNameToId,
            _ => null,
        };

        return lookup != null && lookup.TryGetValue(name, out var id)
            ? id
            : (uint?)null;
    }

    /// <summary>
    /// Loads beam result for section info synchronization (bending moments, shear forces, normal forces)
    /// </summary>
    /// <param name="beamId">Beam ID</param>
    /// <returns>CXEP_Result object or null</returns>
    public ExternalResultsAPI.CXEP_Result? LoadBeamResultForSectionInfo(uint beamId)
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();
        GetLoadCases();

        // With no load cases there is nothing to key the result on, so null is returned instead of
        // calling the API.
        if (!_firstLoadCaseNumber.HasValue)
        {
            return null;
        }

        var key = new ExternalResultsAPI.CXEP_ResultKey();
        key.SetDimension(1); // 1D result
        key.SetResultType(31);
        key.SetEntityType(1); // Beam
        key.SetEntityID(beamId);
        key.SetCase(3, _firstLoadCaseNumber.Value); // load case
        key.SetCoordSystem(0);

        return _rapiHolder.Rapi.LoadResult(key);
    }

    /// <summary>
    /// Loads beam result for a specific result type and load case
    /// </summary>
    /// <param name="beamId">Beam ID</param>
    /// <param name="resultType">Result type (BendingMoment, ShearForce, etc.)</param>
    /// <param name="loadCaseNumber">Load case number</param>
    /// <param name="coordSystem">Coordinate system (Global or Local)</param>
    /// <returns>CXEP_Result object or null</returns>
    public ExternalResultsAPI.CXEP_Result? LoadBeamResult(
        uint beamId,
        Results64Enums.eResultType resultType,
        uint loadCaseNumber,
        Results64Enums.eCoordSystem coordSystem = Results64Enums.eCoordSystem.eCoordSys_Local)
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        var key = new ExternalResultsAPI.CXEP_ResultKey();
        key.SetDimension(1); // 1D result
        key.SetResultType((int)resultType);
        key.SetEntityType(1); // Beam
        key.SetEntityID(beamId);
        key.SetCase(3, loadCaseNumber); // load case
        key.SetCoordSystem((int)coordSystem);
        // Don't set location for beams

        return _rapiHolder.Rapi.LoadResult(key);
    }

    /// <summary>
    /// Loads slab result with specific location and coordinate system
    /// </summary>
    /// <param name="slabId">Slab ID</param>
    /// <param name="resultType">Result type</param>
    /// <param name="loadCaseNumber">Load case number</param>
    /// <param name="location">Location (centres, nodes, etc.)</param>
    /// <param name="coordSystem">Coordinate system</param>
    /// <returns>CXEP_Result object or null</returns>
    public ExternalResultsAPI.CXEP_Result? LoadSlabResult(
        uint slabId,
        Results64Enums.eResultType resultType,
        uint loadCaseNumber,
        Results64Enums.eResLocation location = Results64Enums.eResLocation.eCentres,
        Results64Enums.eCoordSystem coordSystem = Results64Enums.eCoordSystem.eCoordSys_Local)
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        var key = new ExternalResultsAPI.CXEP_ResultKey();
        key.SetDimension(2); // 2D result
        key.SetResultType((int)resultType);
        key.SetEntityType(2); // Slab
        key.SetEntityID(slabId);
        key.SetCase(3, loadCaseNumber); // load case
        key.SetLocation((int)location);
        key.SetCoordSystem((int)coordSystem);

        return _rapiHolder.Rapi.LoadResult(key);
    }

    /// <summary>
    /// Loads the slab result used for mesh info (step 1)
    /// </summary>
    public ExternalResultsAPI.CXEP_Result? LoadSlabResultForMeshInfo(uint slabId)
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();
        GetLoadCases(); // Ensure cache is loaded

        if (!_firstLoadCaseNumber.HasValue)
        {
            return null;
        }

        var key = new ExternalResultsAPI.CXEP_ResultKey();
        key.SetDimension(2); // 2D result
        key.SetResultType(2);
        key.SetEntityType(2); // Slab
        key.SetEntityID(slabId);
        key.SetCase(3, _firstLoadCaseNumber.Value); // load case
        key.SetLocation(0);
        key.SetCoordSystem(0);

        return _rapiHolder.Rapi.LoadResult(key);
    }

    /// <summary>
    /// Gets the position of one mesh element (step 2).
    /// </summary>
    /// <param name="result">Result object from LoadSlabResultForMeshInfo</param>
    /// <param name="elementIndex">0-based mesh element index</param>
    /// <returns>(X, Y, Z), or null when unresolvable</returns>
    public (double x, double y, double z)? GetMeshElementPosition(
        ExternalResultsAPI.CXEP_Result result,
        uint elementIndex)
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        var point = _rapiHolder.Rapi.GetMeshElementPosition(result, elementIndex);
        // A null point from the API becomes null here instead of an exception.
        return point == null ? null : (point.GetX(), point.GetY(), point.GetZ());
    }

    /// <summary>
    /// Loads the support reaction result of a node for a load case,
    /// in the requested coordinate system (global by default).
    /// </summary>
    public ExternalResultsAPI.CXEP_Result? LoadReactionResult(
        uint nodeId,
        uint loadCaseNumber,
        Results64Enums.eCoordSystem coordSystem = Results64Enums.eCoordSystem.eCoordSys_Global)
    {
        ThrowIfNotOnWorkerThread();
        EnsureInitialized();

        var key = new ExternalResultsAPI.CXEP_ResultKey();
        key.SetDimension(4);
        key.SetResultType(17);
        key.SetEntityType(9);
        key.SetEntityID(nodeId);
        key.SetCase(3, loadCaseNumber); // load case
        key.SetCoordSystem((int)coordSystem);

        return _rapiHolder.Rapi.LoadResult(key);
    }

    /// <summary>
    /// Runs synchronous RAPI work on the dedicated worker thread while holding the gate,
    /// and returns an awaitable Task so the calling thread isn't blocked.
    /// <para>
    /// <paramref name="action"/> is invoked at most once, on the RAPI thread. It must NOT be async
    /// and must NOT re-enter the gate: a call from the worker thread throws instead of deadlocking.
    /// </para>
    /// <para>Timeouts: admission waits ≤ <c>GateAcquireTimeoutMilliseconds</c>; a worker busy longer
    /// than <see cref="StuckWorkerThresholdSeconds"/> makes new calls fail at once.
    /// </para>
    /// </summary>
    /// <typeparam name="TResult">The type produced by executing <paramref name="action"/>.</typeparam>
    /// <param name="action">Non-async RAPI work to run on the owned worker thread.</param>
    /// <param name="cancellationToken">Cancels enqueueing or awaiting the result asynchronously.</param>
    /// <param name="operationName">Optional diagnostic label reported while the worker owns the operation.</param>
    public async Task<TResult> ExecuteSynchronizedAsync<TResult>(
        Func<TResult> action,
        CancellationToken cancellationToken,
        string? operationName = null)
    {
        // Deadlock guard: if tool code ever calls back into ExecuteSynchronizedAsync from within
        // an action, refuse instead of blocking the worker; the offending path should call the
        // non-gated (worker-thread) RAPI methods directly.
        if (Environment.CurrentManagedThreadId == _workerThread.ManagedThreadId)
        {
            throw new InvalidOperationException(
                "Re-entrant call to ExecuteSynchronizedAsync from the RAPI worker thread " +
                "would deadlock. Call the non-gated (worker-thread) methods directly instead.");
        }

        // Bound the COST: if the worker has been stuck inside one operation for longer than the
        // threshold, refuse here instead of queueing another item behind it.
        if (BusyForSeconds > StuckWorkerThresholdSeconds)
        {
            throw new TimeoutException(
                $"RAPI worker is stuck (busy for {BusyForSeconds:F1}s on \"{CurrentOperation}\"). " +
                $"Threshold: {StuckWorkerThresholdSeconds}s. The server must be restarted.");
        }

        // Bound the WAIT: callers would otherwise wait on the gate indefinitely.
        if (!await _gate.WaitAsync(GateAcquireTimeoutMilliseconds, cancellationToken).ConfigureAwait(false))
        {
            cancellationToken.ThrowIfCancellationRequested();
            throw new TimeoutException(
                $"Could not acquire RAPI gate within {GateAcquireTimeoutMilliseconds / 1000}s " +
                "— another tool call is in progress.");
        }

        try
        {
            // Read after taking the gate so a fault recorded while this caller waited is still
            // reported.
            var workerFault = _workerFault;
            if (workerFault != null)
            {
                throw new InvalidOperationException(
                    "RAPI worker thread has stopped; the server must be restarted.",
                    workerFault);
            }

            // Disposed while this caller was blocked waiting on the gate: fail this call cleanly
            // instead of queueing work that will never be serviced.
            // A caller cancelled during that wait gets its cancellation, not the shutdown exception.
            if (_disposed)
            {
                cancellationToken.ThrowIfCancellationRequested();
                throw new ObjectDisposedException(
                    nameof(RapiManager),
                    "RapiManager is disposed. The worker thread has been shut down.");
            }

            // The action is wrapped to return object so one queue type carries every TResult; the
            // cast below restores it.
            var item = new WorkItem
            {
                Action = () => action(),
                CancellationToken = cancellationToken,
                OperationName = operationName,
            };

            // Enqueue, then wait for the dedicated RAPI thread to pick it up and complete it.
            // While this awaits, the calling thread is free — the work runs on _workerThread.
            if (!_work.Writer.TryWrite(item))
            {
                throw new ObjectDisposedException(
                    nameof(RapiManager),
                    "RapiManager is shutting down. The worker queue is closed.");
            }

            // The gate is held until the worker finishes, so at most one item is ever queued or
            // running from this path; cleanup from Dispose can still be queued behind it.
            return (TResult)await item.Completion.Task.ConfigureAwait(false);
        }
        finally
        {
            // Released even when the await faults or is cancelled, so one failed call never blocks
            // later ones.
            _gate.Release();
        }
    }

    /// <summary>
    /// Ensures the API is initialized. Tries to auto-initialize from pending project
    /// if available, otherwise throws an exception.
    /// </summary>
    private void EnsureInitialized()
    {
        ThrowIfNotOnWorkerThread();
        // Every worker-side read goes through here, so a project whose results appeared since it
        // was marked pending is opened on first use.
        if (_rapiHolder.IsActive)
            return;

        TryAutoInitializeFromPending();

        if (!_rapiHolder.IsActive)
        {
            // Exception metadata flows to the client; name the known project ID when
            // discovery is retrying, but avoid exposing the full results-folder path.
            throw new InvalidOperationException(
                _pendingProjectId != null
                    ? $"Results API not initialized. Project {_pendingProjectId} is registered but results are not yet available."
                    : "Results API not initialized. Select or calculate a project in JalvaVex first.");
        }
    }

    /// <summary>
    /// Asserts the current thread is the RAPI worker thread. The worker-thread methods are only
    /// safe to call from inside an <see cref="ExecuteSynchronizedAsync{TResult}"/> action (or another
    /// worker-thread method), where the gate already serializes all access.
    /// </summary>
    private void ThrowIfNotOnWorkerThread()
    {
        if (Environment.CurrentManagedThreadId != _workerThread.ManagedThreadId)
        {
            throw new InvalidOperationException(
                "RapiManager gate-only methods must only be called on the RAPI worker thread " +
                "(from inside ExecuteSynchronizedAsync).");
        }
    }

    /// <summary>
    /// Tries to initialize from pending project if available.
    /// </summary>
    public void TryAutoInitializeFromPending()
    {
        ThrowIfNotOnWorkerThread();
        if (_rapiHolder.IsActive)
            return;

        // If we have a pending project ID, find it in the results folder
        if (_pendingProjectId != null && !string.IsNullOrEmpty(_resultsFolder))
        {
            _availableProjects = ProjectDiscovery.DiscoverProjects(_resultsFolder);
            var project = _availableProjects.FirstOrDefault(p => p.ProjectId == _pendingProjectId.Value);

            if (project != null)
            {
                // A failure here propagates, and InitializeFromProject has already rolled back to
                // a closed state with the pending id intact.
                InitializeFromProject(project);
            }
        }
    }

    /// <summary>
    /// Clears all cached element names and reverse lookups, and the load-case cache.
    /// Called when the selected project changes (initialize/deselect/cleanup) so
    /// stale names and IDs from the previous project can't leak into lookups.
    /// Runs only on the worker thread, so it needs no synchronization of its own.
    /// </summary>
    private void ClearCache()
    {
        _beamNames = null;
        _slabNames = null;
        _nodeNames = null;
        _beamNameToId = null;
        _slabNameToId = null;
        _nodeNameToId = null;
        _loadCases = null;
        _loadCaseNameToNumber = null;
        _firstLoadCaseNumber = null;
    }

    /// <summary>
    /// Disposes RAPI resources and shuts down the RAPI worker thread without blocking
    /// indefinitely on a native call that may never return.
    ///
    /// Ordering: 1) refuse new admissions, 2) queue a cleanup item so it runs after any
    ///           in-flight operation and wait ≤NativeDisposeTimeoutMilliseconds,
    ///           3) close the queue, and join ≤WorkerJoinTimeoutMilliseconds.
    /// </summary>
    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
        if (!disposing)
            return;

        // Make Dispose safe to call more than once (e.g. from both an explicit shutdown and the DI
        // container disposing the singleton): only the first call proceeds.
        if (Interlocked.Exchange(ref _disposedFlag, 1) != 0)
            return;

        // Set before queueing cleanup so callers still waiting on the gate fail with
        // ObjectDisposedException instead of queueing work behind shutdown.
        _disposed = true;

        // Queue cleanup through the same queue so the last handle closure does not race an
        // in-flight RAPI operation. Completion is bounded.
        var cleanup = new WorkItem
        {
            Action = () =>
            {
                // A missing result file while closing is ignored so the caches are still cleared;
                // other exceptions fault the cleanup item.
                try { _rapiHolder.Dispose(); }
                catch (System.IO.FileNotFoundException) { }
                ClearCache();
                return null;
            },
            CancellationToken = CancellationToken.None, // always-run cleanup, never skipped
        };
        // TryWrite fails only if the worker already stopped and closed the queue, in which case no
        // native handle can be released from here.
        if (_work.Writer.TryWrite(cleanup))
        {
            // This is a blocking wait on the disposing thread, bounded so a hung native call
            // cannot stall shutdown.
            if (!cleanup.Completion.Task.Wait(NativeDisposeTimeoutMilliseconds))
            {
                _logger.LogWarning(
                    "RAPI worker did not release the native Results API within {Timeout} ms; native result-file handles are leaked until process exit.",
                    NativeDisposeTimeoutMilliseconds);
            }
        }

        // Completing the writer lets the worker drain what remains and leave its loop on
        // ChannelClosedException.
        _work.Writer.TryComplete();
        // The thread is a background thread, so if the join times out it does not keep the process
        // alive.
        if (!_workerThread.Join(WorkerJoinTimeoutMilliseconds))
        {
            _logger.LogWarning(
                "RAPI worker thread did not exit within {Timeout} ms during shutdown.",
                WorkerJoinTimeoutMilliseconds);
            return;
        }
    }
}

using EvleNor.ModelView;

namespace EvleNor.ModelSnapshot;

/// <summary>
/// Queued moves to Running, then Processing, then Ready or Failed; a job becomes Cancelled only
/// from Queued.
/// </summary>
public enum ModelSnapshotJobState { Queued, Running, Processing, Ready, Failed, Cancelled }

/// <summary>
/// AlreadyExists comes with the job that is still pending. QueueFull is never returned by
/// TryEnqueue.
/// </summary>
public enum EnqueueStatus { Enqueued, AlreadyExists, QueueFull }

/// <summary>
/// NotCancellable is for a job that is Running or Processing; AlreadyFinished is for Ready, Failed
/// or Cancelled.
/// </summary>
public enum CancelStatus { Cancelled, AlreadyFinished, NotFound, NotCancellable }

/// <summary>Point-in-time copy of a job.</summary>
public sealed record ModelSnapshotJobSnapshot(
    string Id,
    ModelSnapshotJobState State,
    DateTime CreatedAt,
    DateTime? StartedAt,
    DateTime? CompletedAt,
    int? QueuePosition,
    string? Error,
    string? ErrorCode,
    string? ModelSnapshotId);

public sealed record EnqueueResult(EnqueueStatus Status, ModelSnapshotJobSnapshot? Job);

public sealed record CancelResult(CancelStatus Status, ModelSnapshotJobSnapshot? Job);

/// <summary>
/// Runs structural model snapshot jobs one at a time. A job waits (running) until the host's
/// export file <see cref="ExportFileName"/> is in the results folder, at most the snapshot timeout,
/// then loads it (processing) into the <see cref="ModelStore"/> (ready). Only one job is pending at
/// a time; finished jobs are pruned an hour after completion.
/// </summary>
public sealed class ModelSnapshotJobManager
{
    public const string ExportFileName = "StructuralModel.json";
    private static readonly TimeSpan FinishedJobLifetime = TimeSpan.FromHours(1);
    private static readonly TimeSpan ExportPollInterval = TimeSpan.FromMilliseconds(200);

    private sealed class Job
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens.
        /// </summary>
        public string Id = Guid.NewGuid().ToString("N");
        public ModelSnapshotJobState State;
        /// <summary>
        /// UTC, like every other timestamp here, so the pruning cutoff compares like with like.
        /// </summary>
        public DateTime CreatedAt = DateTime.UtcNow;
        public DateTime? StartedAt, CompletedAt;
        public string? Error, ErrorCode, ModelSnapshotId;
        /// <summary>
        /// A pending job is never pruned, because its CompletedAt stays null until it finishes.
        /// </summary>
        public bool IsPending => State is ModelSnapshotJobState.Queued or ModelSnapshotJobState.Running or ModelSnapshotJobState.Processing;
    }

    private readonly object _lock = new();
    private readonly List<Job> _jobs = new();
    private readonly ModelStore _store;
    private readonly string _exportFile;
    private readonly TimeSpan _timeout;
    /// <summary>
    /// Each new job is chained onto this task, so jobs run one after another and never overlap.
    /// </summary>
    private Task _worker = Task.CompletedTask;

    public ModelSnapshotJobManager(ModelStore store, string resultsFolder, int timeoutSeconds)
    {
        _store = store;
        // The host's export is always read from this one fixed path in the results folder.
        _exportFile = Path.Combine(resultsFolder, ExportFileName);
        _timeout = TimeSpan.FromSeconds(timeoutSeconds);
    }

    public EnqueueResult TryEnqueue()
    {
        lock (_lock)
        {
            // A null CompletedAt compares as false, so only finished jobs older than an hour are
            // removed.
            _jobs.RemoveAll(j => j.CompletedAt < DateTime.UtcNow - FinishedJobLifetime);
            // At most one job is pending at any time; this check and the Add below run under the
            // same lock.
            var pending = _jobs.FirstOrDefault(j => j.IsPending);
            if (pending is not null)
                return new EnqueueResult(EnqueueStatus.AlreadyExists, Snapshot(pending));

            var job = new Job();
            _jobs.Add(job);
            // ContinueWith runs Run whether the previous task succeeded or faulted.
            // TaskScheduler.Default keeps it off any scheduler the caller has.
            _worker = _worker.ContinueWith(_ => Run(job), TaskScheduler.Default);
            return new EnqueueResult(EnqueueStatus.Enqueued, Snapshot(job));
        }
    }

    public ModelSnapshotJobSnapshot? TryGet(string jobId)
    {
        lock (_lock)
        {
            var job = _jobs.FirstOrDefault(j => j.Id == jobId);
            // Callers get a copy, so they never see the job change under them.
            return job is null ? null : Snapshot(job);
        }
    }

    /// <summary>Only a queued job is cancelled; a finished one is reported as it is.</summary>
    public CancelResult TryCancel(string jobId)
    {
        lock (_lock)
        {
            var job = _jobs.FirstOrDefault(j => j.Id == jobId);
            if (job is null)
                return new CancelResult(CancelStatus.NotFound, null);
            // Only a Queued job is cancelled. Run sees the Cancelled state and returns without
            // starting it.
            if (job.State == ModelSnapshotJobState.Queued)
            {
                job.State = ModelSnapshotJobState.Cancelled;
                job.CompletedAt = DateTime.UtcNow;
                return new CancelResult(CancelStatus.Cancelled, Snapshot(job));
            }
            // Running or Processing jobs cannot be stopped; anything else has already finished.
            return new CancelResult(job.IsPending ? CancelStatus.NotCancellable : CancelStatus.AlreadyFinished, Snapshot(job));
        }
    }

    private void Run(Job job)
    {
        lock (_lock)
        {
            // Skips a job that was cancelled while it waited in the chain.
            if (job.State != ModelSnapshotJobState.Queued)
                return;
            job.State = ModelSnapshotJobState.Running;
            job.StartedAt = DateTime.UtcNow;
        }

        // The wait runs outside the lock, so TryGet and TryCancel stay responsive during it.
        var deadline = DateTime.UtcNow + _timeout;
        // Polls every 200 ms, so a 30 s timeout means about 150 checks.
        while (!File.Exists(_exportFile) && DateTime.UtcNow < deadline)
            Thread.Sleep(ExportPollInterval);

        // The file is checked again because it may appear right after the last poll.
        if (!File.Exists(_exportFile))
        {
            // With timeoutSeconds = 30 the message reads "within 30 s.".
            Finish(job, ModelSnapshotJobState.Failed, $"The model export did not appear within {_timeout.TotalSeconds} s.", "SNAPSHOT_TIMEOUT");
            return;
        }

        lock (_lock)
            job.State = ModelSnapshotJobState.Processing;
        try
        {
            var model = new LoadedModel(_exportFile);
            // The store is replaced before the job turns Ready, so a Ready job's model is already
            // current.
            _store.Current = model;
            lock (_lock)
                job.ModelSnapshotId = model.LoadedAt.Ticks.ToString();
            Finish(job, ModelSnapshotJobState.Ready, null, null);
        }
        catch (Exception ex)
        {
            // Load errors become a Failed job with SNAPSHOT_LOAD_FAILED; they never reach the
            // worker chain.
            Finish(job, ModelSnapshotJobState.Failed, "Loading the model export failed: " + ex.Message, "SNAPSHOT_LOAD_FAILED");
        }
    }

    private void Finish(Job job, ModelSnapshotJobState state, string? error, string? errorCode)
    {
        lock (_lock)
        {
            job.State = state;
            job.Error = error;
            job.ErrorCode = errorCode;
            job.CompletedAt = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// The caller must hold _lock, because this reads _jobs.
    /// </summary>
    private ModelSnapshotJobSnapshot Snapshot(Job job)
    {
        // Position counts only Queued jobs and starts at 1. With a single pending job it is 1.
        int? position = job.State == ModelSnapshotJobState.Queued
            ? _jobs.Where(j => j.State == ModelSnapshotJobState.Queued).ToList().IndexOf(job) + 1
            : null;
        return new ModelSnapshotJobSnapshot(job.Id, job.State, job.CreatedAt, job.StartedAt, job.CompletedAt,
            position, job.Error, job.ErrorCode, job.ModelSnapshotId);
    }
}

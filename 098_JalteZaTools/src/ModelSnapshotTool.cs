/*
 * Exposes four MCP tools that let a client check whether a structural model snapshot is loaded and
 * run an asynchronous snapshot job: start it, poll its status and cancel it. Each tool resolves
 * its service (ModelStore or ModelSnapshotJobManager) from the IServiceProvider passed in on each
 * call. It turns results into a CallToolResult through RapiMcpToolResponse.Ok or Fail, and
 * exceptions thrown inside its try block become TOOL_EXECUTION_FAILED. BuildStart and BuildStatus
 * flatten job snapshots into dictionaries and share StateString, Message and FormatTimestamp, so
 * job responses spell states, messages and times the same way. The class keeps no state; the job
 * queue and the loaded model live in the injected services.
 */
using ModelContextProtocol;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using EvleNor.ModelSnapshot;
using EvleNor.ModelView;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Linq;
using System.Text.Json;
using System.ComponentModel;
using System.Collections.Concurrent;
using Microsoft.Extensions.DependencyInjection;

namespace JalteZa.Tools;

public class ModelSnapshotTool
{
	/// <summary>
	/// One value feeds the retryAfterSeconds field and the wait text built in Message, so the
	/// number a client reads in the field always matches the one in the message.
	/// </summary>
	private const int RetryAfterSeconds = 5;
	[McpServerTool(
		Name = "rapi_structural_model_snapshot_availability",
		Title = "Structural model snapshot availability",
		ReadOnly = true,
		Destructive = false,
		Idempotent = true,
		OpenWorld = false)]
	[Description(
		"MANDATORY FIRST CALL of every user turn that touches the structural model, the project or " +
		"its results — including turns you believe you can already answer from earlier context. " +
		"Checks whether a structural model snapshot is currently available in MCP memory and how " +
		"fresh it is. Returns JSON with: status (Success if no tool fails), modelAvailable (true/false), " +
		"loadedAt (ISO-8601 UTC load time of the loaded snapshot), and nextStep (what to do with the " +
		"result). Parameters: none. Cost: an in-memory lookup, no I/O, no RAPI — never skip it to save " +
		"time. Workflow: call this BEFORE writing any part of an answer that reuses model data from a " +
		"previous turn. Reuse that data only when loadedAt is IDENTICAL to the loadedAt returned with " +
		"it; otherwise re-read the model. If no snapshot is available it means the project changed and " +
		"you need to call rapi_start_structural_model_snapshot. " +
		"IMPORTANT: modelAvailable=false is NOT a final answer and NEVER means the user must run a " +
		"calculation — it only means no snapshot is loaded YET. React by calling " +
		"rapi_start_structural_model_snapshot and polling rapi_get_structural_model_snapshot_status " +
		"until state is 'ready'. A modelAvailable=false result obtained BEFORE starting a snapshot job " +
		"is stale afterwards; never reuse it to claim the model is unavailable.")]
	public static CallToolResult RapiStructuralModelSnapshotAvailability(IServiceProvider services)
	{
		// Unlike the job tools, this one resolves its service inside the try, so a failure to
		// resolve ModelStore is also reported as TOOL_EXECUTION_FAILED.
		try
		{
			var store = services.GetRequiredService<ModelStore>();
			// The result depends only on whether Current is null and, if not, on its LoadedAt; no
			// job state is consulted.
			var loaded = store.Current;
			if (loaded is null)
			{
				// The cast on loadedAt is needed because an anonymous type member cannot take its
				// type from a bare null; it keeps the key present, with a null value, in the JSON.
				return RapiMcpToolResponse.Ok(new
				{
					status = "Success",
					modelAvailable = false,
					loadedAt = (string?)null,
					nextStep = "No snapshot is loaded. Discard every piece of model data from earlier " +
						"turns and do NOT answer from it. Call rapi_start_structural_model_snapshot and " +
						"poll rapi_get_structural_model_snapshot_status until state is 'ready', then " +
						"re-read the model."
				});
			}

			return RapiMcpToolResponse.Ok(new
			{
				status = "Success",
				modelAvailable = true,
				loadedAt = FormatTimestamp(loaded.LoadedAt),
				nextStep = "A snapshot is loaded. You may reuse model data from an earlier turn ONLY " +
					"if it carried exactly this loadedAt value; otherwise re-read the model with " +
					"rapi_list_structural_model_groups / rapi_list_structural_model_items before " +
					"answering."
			});
		}
		catch (Exception ex)
		{
			return RapiMcpToolResponse.Fail(
				"rapi_structural_model_snapshot_availability failed",
				ex,
				errorCode: "TOOL_EXECUTION_FAILED",
				possibleSolution: "Inspect server logs and retry.");
		}
	}

	[McpServerTool(
		Name = "rapi_start_structural_model_snapshot",
		Title = "Start structural model snapshot",
		ReadOnly = true,
		Destructive = false,
		Idempotent = false,
		OpenWorld = false)]
	[Description(
		"Start asynchronous creation of a JSON snapshot of the structural model currently open " +
		"in JalvaVex. PRIMARY ENTRY POINT for every question about what the model " +
		"CONTAINS (how many beams/columns/slabs/nodes/loads, geometry, materials, " +
		"cross-sections, load definitions, project and model information). Works on an " +
		"UNCALCULATED project — it does NOT need FEM results, so never ask the user to run the " +
		"calculation before using this tool. Returns IMMEDIATELY with a jobId; it does NOT " +
		"wait for the snapshot to be produced. Returns JSON with: jobId, state, message, " +
		"createdAt, queuePosition, alreadyExists, and retryAfterSeconds. Parameters: none. " +
		"Workflow: poll rapi_get_structural_model_snapshot_status with the returned jobId while " +
		"state is 'queued', 'running', or 'processing'. Once state is 'ready' the exported model is " +
		"loaded into MCP memory and can be explored with rapi_list_structural_model_groups, " +
		"rapi_list_structural_model_items, rapi_get_structural_model_item, and " +
		"rapi_get_structural_model_items. Do NOT call this tool again while a job for the same " +
		"model is queued, running, or processing — a duplicate call returns the existing jobId " +
		"with alreadyExists=true instead of starting a new job. " +
		"MANDATORY WAIT: before EVERY poll of rapi_get_structural_model_snapshot_status, you MUST " +
		"actually pause/sleep for at least retryAfterSeconds seconds (from the most recent response) " +
		"— do not call it back-to-back or immediately in a loop.")]
	public static CallToolResult RapiStartStructuralModelSnapshot(IServiceProvider services)
	{
		// The manager is resolved before the try, so a failure here escapes the tool instead of
		// becoming a Fail response.
		var jobs = services.GetRequiredService<ModelSnapshotJobManager>();
		try
		{
			var enqueueResult = jobs.TryEnqueue();
			switch (enqueueResult.Status)
			{
				// A duplicate request returns the job that already exists, still as a success,
				// with alreadyExists set to true.
				case EnqueueStatus.AlreadyExists:
					return RapiMcpToolResponse.Ok(BuildStart(enqueueResult.Job!, alreadyExists: true));
				case EnqueueStatus.QueueFull:
					// QueueFull is the only enqueue outcome returned as a failure; it carries no
					// job.
					return RapiMcpToolResponse.Fail(
						"The snapshot job queue is full.",
						errorCode: "QUEUE_FULL",
						possibleSolution: "Wait for queued or running jobs to finish before starting another. " +
								  "Poll rapi_get_structural_model_snapshot_status for existing jobs.");
				// Every other status is treated as a newly created job, and Job is assumed to be
				// non-null.
				default:
					return RapiMcpToolResponse.Ok(BuildStart(enqueueResult.Job!, alreadyExists: false));
			}
		}
		catch (Exception ex)
		{
			return RapiMcpToolResponse.Fail(
				"rapi_start_structural_model_snapshot failed",
				ex,
				errorCode: "TOOL_EXECUTION_FAILED",
				possibleSolution: "Inspect server logs and retry.");
		}
	}

	[McpServerTool(
		Name = "rapi_get_structural_model_snapshot_status",
		Title = "Get structural model snapshot status",
		ReadOnly = true,
		Destructive = false,
		Idempotent = true,
		OpenWorld = false)]
	[Description(
		"Get the current state of a structural model snapshot job started with " +
		"rapi_start_structural_model_snapshot. Returns JSON with: jobId, state, message, and (when " +
		"known) createdAt, startedAt, completedAt, queuePosition, retryAfterSeconds; error and " +
		"errorCode only when state is 'failed'; snapshotId only when state is 'ready'. Never " +
		"returns the model JSON itself. State meanings: 'processing' = JalvaVex finished " +
		"the export and the MCP server is loading the model into memory; 'ready' = the model is " +
		"loaded in MCP memory and can be explored with rapi_list_structural_model_groups, " +
		"rapi_list_structural_model_items, rapi_get_structural_model_item, and " +
		"rapi_get_structural_model_items. Parameters: jobId (returned by " +
		"rapi_start_structural_model_snapshot). Workflow: poll ONLY while state is 'queued', 'running', " +
		"or 'processing'; stop once state is 'ready', 'failed', or 'cancelled'. Finished jobs are " +
		"pruned about 1 hour after completion; querying a pruned job returns JOB_NOT_FOUND. " +
		"MANDATORY WAIT: whenever the response contains retryAfterSeconds, you MUST actually " +
		"pause/sleep for at least that many seconds BEFORE calling this tool again — do not poll " +
		"immediately or in a tight loop; treat retryAfterSeconds as a required minimum delay, not an " +
		"optional hint.")]
	public static CallToolResult RapiGetStructuralModelSnapshotStatus(
		IServiceProvider services,
		[Description("Job id returned by rapi_start_structural_model_snapshot.")] string jobId)
	{
		var jobs = services.GetRequiredService<ModelSnapshotJobManager>();
		try
		{
			// A blank id is rejected before the lookup, so JOB_NOT_FOUND only covers ids that were
			// given but are unknown.
			if (string.IsNullOrWhiteSpace(jobId))
			{
				return RapiMcpToolResponse.Fail(
					"jobId parameter is required.",
					errorCode: "JOB_ID_REQUIRED",
					possibleSolution: "Pass the jobId returned by rapi_start_structural_model_snapshot.");
			}

			var job = jobs.TryGet(jobId);
			// TryGet signals an unknown or pruned id with null, not with an exception.
			if (job is null)
			{
				return RapiMcpToolResponse.Fail(
					$"No snapshot job found with id '{jobId}'.",
					errorCode: "JOB_NOT_FOUND",
					possibleSolution: "The job may have been pruned (finished jobs are kept for 1 hour) or the server may have restarted (the job queue is in-memory). Start a new snapshot job with rapi_start_structural_model_snapshot.");
			}

			return RapiMcpToolResponse.Ok(BuildStatus(job));
		}
		catch (Exception ex)
		{
			return RapiMcpToolResponse.Fail(
				"rapi_get_structural_model_snapshot_status failed",
				ex,
				errorCode: "TOOL_EXECUTION_FAILED",
				possibleSolution: "Inspect server logs and retry.");
		}
	}

	[McpServerTool(
		Name = "rapi_cancel_structural_model_snapshot",
		Title = "Cancel structural model snapshot",
		ReadOnly = false,
		Destructive = true,
		Idempotent = false,
		OpenWorld = false)]
	[Description(
		"Request cancellation of a structural model snapshot job. Only QUEUED jobs can be " +
		"cancelled; a job that is already 'running' or 'processing' cannot be interrupted and " +
		"will run to completion. Cancelling an already-finished job is a no-op that reports its " +
		"current terminal state. Returns JSON with: jobId, state, and message. Parameters: " +
		"jobId (returned by rapi_start_structural_model_snapshot). Workflow: use only when the " +
		"snapshot result is no longer needed.")]
	public static CallToolResult RapiCancelStructuralModelSnapshot(
		IServiceProvider services,
		[Description("Job id returned by rapi_start_structural_model_snapshot.")] string jobId)
	{
		var jobs = services.GetRequiredService<ModelSnapshotJobManager>();
		try
		{
			if (string.IsNullOrWhiteSpace(jobId))
			{
				return RapiMcpToolResponse.Fail(
					"jobId parameter is required.",
					errorCode: "JOB_ID_REQUIRED",
					possibleSolution: "Pass the jobId returned by rapi_start_structural_model_snapshot.");
			}

			var result = jobs.TryCancel(jobId);
			switch (result.Status)
			{
				case CancelStatus.NotFound:
					return RapiMcpToolResponse.Fail(
						$"No snapshot job found with id '{jobId}'.",
						errorCode: "JOB_NOT_FOUND",
						possibleSolution: "The job may have been pruned (finished jobs are kept for 1 hour) or the server may have restarted (the job queue is in-memory). Nothing to cancel.");
				case CancelStatus.NotCancellable:
					// The job's full status goes into context, so the client still learns its
					// state and timestamps even though the call failed.
					return RapiMcpToolResponse.Fail(
						"The job is already running or processing and cannot be interrupted; it will run to completion.",
						errorCode: "JOB_ALREADY_RUNNING",
						context: BuildStatus(result.Job!),
						possibleSolution: "Keep polling rapi_get_structural_model_snapshot_status until it reaches 'ready' or 'failed', or simply ignore the result.");
				// Any other cancel status is a success that reports the job's current state
				// through BuildStatus.
				default:
					return RapiMcpToolResponse.Ok(BuildStatus(result.Job!));
			}
		}
		catch (Exception ex)
		{
			return RapiMcpToolResponse.Fail(
				"rapi_cancel_structural_model_snapshot failed",
				ex,
				errorCode: "TOOL_EXECUTION_FAILED",
				possibleSolution: "Inspect server logs and retry.");
		}
	}

	/// <summary>
	/// Always includes retryAfterSeconds, whatever the job's state, because the client's next step
	/// after starting is always a poll.
	/// </summary>
	private static object BuildStart(ModelSnapshotJobSnapshot job, bool alreadyExists)
	{
		var data = new Dictionary<string, object?>
		{
			["status"] = "Success",
			["jobId"] = job.Id,
			["state"] = StateString(job.State),
			["message"] = Message(job),
			["createdAt"] = FormatTimestamp(job.CreatedAt),
			["alreadyExists"] = alreadyExists,
			["retryAfterSeconds"] = RetryAfterSeconds
		};

		// Unlike BuildStatus, a known queue position is included here without checking that the
		// job is still queued.
		if (job.QueuePosition.HasValue)
			data["queuePosition"] = job.QueuePosition.Value;

		return data;
	}

	/// <summary>
	/// Builds a state-dependent payload: a queued job at position 2 gets queuePosition 2 and
	/// retryAfterSeconds 5, while a failed job gets error, errorCode and completedAt (if set) but
	/// no retryAfterSeconds.
	/// </summary>
	private static object BuildStatus(ModelSnapshotJobSnapshot job)
	{
		var data = new Dictionary<string, object?>
		{
			["status"] = "Success",
			["jobId"] = job.Id,
			["state"] = StateString(job.State),
			["message"] = Message(job),
			["createdAt"] = FormatTimestamp(job.CreatedAt)
		};

		if (job.StartedAt is not null)
			data["startedAt"] = FormatTimestamp(job.StartedAt.Value);

		if (job.CompletedAt is not null)
			data["completedAt"] = FormatTimestamp(job.CompletedAt.Value);

		// Both keys are written for a failed job even when the values are null, so the JSON then
		// shows them as null.
		if (job.State == ModelSnapshotJobState.Failed)
		{
			data["error"] = job.Error;
			data["errorCode"] = job.ErrorCode;
		}

		if (job.State == ModelSnapshotJobState.Ready)
		{
			data["snapshotId"] = job.ModelSnapshotId;
		}

		// The position is shown only while queued, since it means nothing once the job has
		// started.
		if (job.State == ModelSnapshotJobState.Queued && job.QueuePosition.HasValue)
		{
			data["queuePosition"] = job.QueuePosition.Value;
		}

		// The field is present only in non-terminal states, so clients can stop polling when it is
		// missing.
		if (job.State is ModelSnapshotJobState.Queued or ModelSnapshotJobState.Running or ModelSnapshotJobState.Processing)
		{
			data["retryAfterSeconds"] = RetryAfterSeconds;
		}

		return data;
	}

	/// <summary>
	/// The explicit mapping pins the wire strings to the enum members; any unlisted member falls
	/// back to its lowercase name.
	/// </summary>
	private static string StateString(ModelSnapshotJobState state) => state switch
	{
		ModelSnapshotJobState.Queued => "queued",
		ModelSnapshotJobState.Running => "running",
		ModelSnapshotJobState.Processing => "processing",
		ModelSnapshotJobState.Ready => "ready",
		ModelSnapshotJobState.Failed => "failed",
		ModelSnapshotJobState.Cancelled => "cancelled",
		_ => state.ToString().ToLowerInvariant()
	};

	/// <summary>
	/// A failed job shows its own error text when it has one, and an unlisted state gets an empty
	/// message.
	/// </summary>
	private static string Message(ModelSnapshotJobSnapshot job) => job.State switch
	{
		ModelSnapshotJobState.Queued => $"Job is in the queue. Wait at least {RetryAfterSeconds} seconds before polling again.",
		ModelSnapshotJobState.Running => $"Structural model snapshot is in progress. Wait at least {RetryAfterSeconds} seconds before polling again.",
		ModelSnapshotJobState.Processing => $"NORDEVAN finished, the MCP server is loading the model into memory. Wait at least {RetryAfterSeconds} seconds before polling again.",
		ModelSnapshotJobState.Ready => "Structural model snapshot is ready and loaded in memory. Explore it with rapi_list_structural_model_groups, rapi_list_structural_model_items, rapi_get_structural_model_item, and rapi_get_structural_model_items.",
		ModelSnapshotJobState.Failed => job.Error ?? "Structural model snapshot failed",
		ModelSnapshotJobState.Cancelled => "Structural model snapshot was cancelled",
		_ => string.Empty
	};

	// ISO-8601 UTC with millis — gives clients a per-model identity for the loaded
	// snapshot without a dedicated version field.
	private static string FormatTimestamp(DateTime utc) =>
		utc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture);
}

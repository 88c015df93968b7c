/*
 * Exposes read-only FEM result queries as MCP tools. Each static tool method resolves the shared
 * RapiManager from the injected service provider and hands a result-building lambda to
 * RunGatedAsync. RunGatedAsync runs that lambda inside manager.ExecuteSynchronizedAsync, after
 * trying to auto-initialize a pending project and after rejecting the call when no project is
 * selected. Inside the lambda a tool validates its arguments, maps entity names to ids and
 * load-case names to numbers, reads results through reader, search and batch helpers, and wraps
 * the outcome with RapiMcpToolResponse.Ok or Fail. The listing tools produce the names that the
 * detail, paging and extremes tools take as input. Expected failures come back as failed
 * CallToolResults with an error code instead of being thrown.
 */
using System.ComponentModel;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using EvleNor;
using EvleNor.Results;
using Results64Enums;
using Microsoft.Extensions.DependencyInjection;


namespace JalteZa.Tools;

/// <summary>
/// All members are static, so no instance is ever needed. Methods marked with McpServerTool become
/// tools under the given Name, and the Description attributes become the text a client model reads
/// when choosing and calling them. Attribute arguments must be compile-time constants, which is why
/// the shared texts below are const strings joined with + and each one ends in a space before the
/// next segment starts.
/// </summary>
public class RapiTool
{
    // Shared by every results tool for tools/list SelectedByPrompt filtering (see PromptRoutedToolsFilter).
    private const string ResultsOnlyTag = "RESULTS-ONLY — needs a finished FEM calculation of the open project. ";

    // Shared routing hint for RESULTS-ONLY tools: points composition questions at the snapshot chain,
    // which works WITHOUT a completed FEM calculation. Spliced into the entity-listing tool descriptions.
    // Kept as a concatenation of plain (non-interpolated) segments: an interpolated string
    // spanning doc lines containing JSON braces fails the source generator ("Newlines inside a
    // non-verbatim string").
    private const string ModelRoutingHint =
        "NOT a primary source of model composition data: to answer what EXISTS in the model " +
        "(how many beams, columns, slabs, nodes or loads there are; geometry, materials, " +
        "cross-sections, load definitions), primary use the structural model snapshot instead — " +
        "rapi_start_structural_model_snapshot → poll rapi_get_structural_model_snapshot_status " +
        "until state is 'ready' → rapi_list_structural_model_groups → " +
        "rapi_list_structural_model_items. The snapshot works even when the project has NOT been " +
        "calculated. ";

    // Shared possiblePossibleSolution for NO_PROJECT_SELECTED/PROJECT_NOT_CALCULATED results-tool
    // failures: every results tool points at the snapshot workflow instead of "run the calculation first".
    // Kept as plain (non-interpolated) concatenation segments for the same reason as ModelRoutingHint.
    private const string NotCalculatedSolution =
        "No FEM results are available, so no RESULTS-ONLY tool can succeed. Do NOT tell the user " +
        "to run the calculation before trying the structural model snapshot: for model " +
        "composition, geometry, materials, cross-sections or load definitions call " +
        "rapi_start_structural_model_snapshot, poll rapi_get_structural_model_snapshot_status " +
        "until state is 'ready', then explore with rapi_list_structural_model_groups and " +
        "rapi_list_structural_model_items. Only ask the user to run the calculation in TORTETRA " +
        "Engineer when the question really requires internal forces, deformations or reactions.";

    // Default and maximum page sizes for paged slab-mesh responses.
    private const int SlabPageDefaultSize = 100;
    /// <summary>
    /// SlabPageMaxSize is the cap handed to PageRange.Normalize and to the slab readers, so page
    /// width is limited there and not by a check in this class. SlabPageDefaultSize serves as an
    /// optional-parameter default, which C# only accepts as a compile-time constant.
    /// </summary>
    private const int SlabPageMaxSize = 500;

    /// <summary>
    /// Wraps the actual results-reading logic in a RAPI access gate. Before the body runs, a pending project is
    /// auto-initialized and a missing project is reported as a failed CallToolResult. A stuck worker, a gate
    /// timeout, a disposed gate or a stopped worker thread are likewise converted into failed CallToolResults.
    /// </summary>
    private static async Task<CallToolResult> RunGatedAsync(
        RapiManager manager,
        string toolName,
        Func<CallToolResult> body,
        CancellationToken cancellationToken)
    {
        // Only the exception shapes matched below are turned into failures. Any other exception
        // type, or an InvalidOperationException whose message lacks the worker phrase, propagates
        // to the awaiting caller. Exceptions raised inside a tool body are normally already
        // converted to TOOL_EXECUTION_FAILED by that body's own catch, so these handlers mostly
        // see what the synchronized call itself throws.
        try
        {
            // The whole delegate, meaning auto-initialization, the project check and the body, is
            // one unit handed to the synchronized call. No step runs between the availability
            // check and the body outside that call. The tool name is passed along as well and also
            // labels every failure built here.
            return await manager.ExecuteSynchronizedAsync(
                () =>
                {
                    // Initialization runs before the check so that a project that was only pending
                    // can become SelectedProject first. Any exception it throws is kept as a
                    // value, so it cannot escape the delegate and skip the check.
                    var initFailure = TryAutoInitializePendingProject(manager);
                    // A non-null failure short-circuits the ?? operator, so body never runs while
                    // SelectedProject is null. Every tool body below relies on this ordering.
                    return TryFailForUnavailableProject(manager, toolName, initFailure) ?? body();
                },
                cancellationToken,
                toolName);
        }
        catch (TimeoutException ex) when (ex.Message.Contains("stuck"))
        {
            // The filtered TimeoutException clause must stay above the unfiltered one. C# rejects
            // a catch that follows an unfiltered catch of the same type, and the first matching
            // clause wins. So a timeout whose message contains the word stuck maps to RAPI_STUCK,
            // and every other timeout falls to GATE_TIMEOUT. The filter is a case-sensitive
            // substring test on the message.
            return RapiMcpToolResponse.Fail(
                $"{toolName} failed — RAPI worker is stuck",
                ex,
                possibleSolution: "The worker has been busy for an abnormally long time. Restart JalvaVex / the MCP server.",
                errorCode: "RAPI_STUCK");
        }
        catch (TimeoutException ex)
        {
            // Every TimeoutException not claimed by the filter above ends here, and the reply
            // suggests waiting and retrying instead of restarting.
            return RapiMcpToolResponse.Fail(
                $"{toolName} failed — server is busy",
                ex,
                possibleSolution: "Another results query is still running. Wait for it to finish and retry.",
                errorCode: "GATE_TIMEOUT");
        }
        catch (ObjectDisposedException ex)
        {
            // A disposed gate or manager cannot serve any further calls, so this reply points at
            // restarting the server rather than retrying the same request.
            return RapiMcpToolResponse.Fail(
                $"{toolName} failed — server is shutting down",
                ex,
                possibleSolution: "The MCP server is stopping. Restart the server and retry.",
                errorCode: "SERVER_SHUTTING_DOWN");
        }
        catch (InvalidOperationException ex) when (ex.Message.Contains("worker thread has stopped"))
        {
            // The message filter limits this clause to the stopped-worker case. Any other
            // InvalidOperationException thrown by the gate is not caught here and reaches the
            // caller.
            return RapiMcpToolResponse.Fail(
                $"{toolName} failed — RAPI worker thread is dead",
                ex,
                possibleSolution: "Restart JalvaVex / the MCP server.",
                errorCode: "RAPI_WORKER_DEAD");
        }
    }

    /// <summary>
    /// Distinguishes the two situations the user can act on when no results are available: TORTETRA has not
    /// selected any project at all, or it has registered one whose calculation has not finished and whose
    /// initialization did not produce results.
    /// </summary>
    private static CallToolResult? TryFailForUnavailableProject(RapiManager manager, string toolName, Exception? initFailure)
    {
        // When any project is selected the call proceeds, and initFailure is ignored even if
        // auto-initialization threw.
        if (manager.SelectedProject is not null) return null;

        // A pending id without a selection means initialization did not yield a selectable
        // project. The captured exception, if any, is attached so the reply carries its message.
        if (manager.PendingProjectId is not null)
        {
            return RapiMcpToolResponse.Fail(
                $"{toolName} failed — project {manager.PendingProjectId} is registered in JalvaVex but has no calculation results yet.",
                initFailure,
                possibleSolution: NotCalculatedSolution,
                errorCode: "PROJECT_NOT_CALCULATED");
        }

        // With neither a selection nor a pending id there is no registered project to report on.
        // The exception argument is null here even when initFailure was captured.
        return RapiMcpToolResponse.Fail(
            $"{toolName} failed — no calculated project is selected. Project selection is controlled by JalvaVex.",
            null,
            possibleSolution: NotCalculatedSolution,
            errorCode: "NO_PROJECT_SELECTED");
    }

    /// <summary>
    /// Converts any exception from TryAutoInitializeFromPending into a return value. A null result
    /// only means the call did not throw, not that a project is now selected. Catching every
    /// exception keeps the gate delegate from throwing, so TryFailForUnavailableProject always gets
    /// to decide how the situation is reported.
    /// </summary>
    private static Exception? TryAutoInitializePendingProject(RapiManager manager)
    {
        try
        {
            manager.TryAutoInitializeFromPending();
            return null;
        }
        catch (Exception ex)
        {
            return ex;
        }
    }

    /// <summary>
    /// ReadOnly, Destructive, Idempotent and OpenWorld are published to clients as tool annotation
    /// hints. Every tool in this class sets the same four values, and none of the bodies below
    /// writes to the model.
    /// </summary>
    [McpServerTool(
        Name = "rapi_get_info_about_calculated_project",
        Title = "Get calculated project info",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get summary information about the currently calculated project. " +
        "Returns JSON with: projectName, lastModified (last-calculated time, format 'yyyy-MM-dd HH:mm:ss', local time), " +
        "modelType (from the solver XML, e.g. 'SHELL_TORSION' = Torsional moment calculations), " +
        "isTorsionalMoment (bool; when true the 7th DOF is enabled and beam internal forces include additional M_xp, M_xs, M_w values), " +
        "loadCaseCount, nodeCount, beamCount, and slabCount. " +
        "Parameters: none. Workflow: call this first for a quick overview of results model size and calculation time; " +
        "fails with NO_PROJECT_SELECTED when no project is selected, or with PROJECT_NOT_CALCULATED when a project is " +
        "registered but calculation is still pending — in both cases switch to the structural model snapshot instead of asking the user to run the calculation. " +
        "Continue with rapi_get_load_cases, rapi_get_nodes, rapi_get_beams, and rapi_get_slabs to list the entities you can query. " +
        "To get Project information and Model information:\n" +
        "(1) call rapi_get_structural_model_item with parameter id = \"b27db1ad-a6e8-476e-8494-56e98bf2dcf5\" (ProjectInformation)\n" +
        "(2) call rapi_get_structural_model_item with parameter id = \"b7a9b9c1-f38a-46ee-bd2a-5d5fc12fcda4\" (ModelInformation)\n" +
        "(3) call rapi_get_info_about_calculated_project")]
    public static async Task<CallToolResult> RapiGetInfoAboutCalculatedProject(
        IServiceProvider services,
        CancellationToken cancellationToken)
    {
        // IServiceProvider and CancellationToken are bound by the MCP server at call time rather
        // than from the tool's arguments. GetRequiredService throws when RapiManager is not
        // registered, and that happens before RunGatedAsync, outside all of its handlers.
        var manager = services.GetRequiredService<RapiManager>();

        // The tool name string passed here is the same as the attribute Name and is embedded in
        // every gate-level failure message, so a renamed tool should change both.
        return await RunGatedAsync(manager, "rapi_get_info_about_calculated_project", () =>
        {
            try
            {
                // The null-forgiving operator depends on RunGatedAsync. This body only runs after
                // TryFailForUnavailableProject returned null, and that requires SelectedProject to
                // be non-null.
                var project = manager.SelectedProject!;
                // All four listings are fetched in full only to report their Count, so on a large
                // model this call still walks every load case, node, beam and slab name.
                var loadCases = manager.GetLoadCases();
                var nodeNames = manager.GetNodeNames();
                var beamNames = manager.GetBeamNames();
                var slabNames = manager.GetSlabNames();

                // lastModified is formatted exactly as the stored value, with no offset or zone
                // marker in the string. isTorsionalMoment copies IsShellTorsion, the same flag the
                // beam tools use to choose their extra components.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        projectName = project.ProjectName,
                        lastModified = project.LastModified.ToString("yyyy-MM-dd HH:mm:ss"),
                        modelType = project.ModelType,
                        isTorsionalMoment = project.IsShellTorsion,
                        loadCaseCount = loadCases.Count,
                        nodeCount = nodeNames.Count,
                        beamCount = beamNames.Count,
                        slabCount = slabNames.Count
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_info_about_calculated_project failed",
                    ex,
                    possibleSolution: "Check the exception message for details and verify project state, then retry. Inspect server logs if the failure persists.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_load_cases",
        Title = "Get load cases",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get all load cases with calculated results. " +
        "Returns JSON with: loadCases (array of load case name strings) and loadCaseCount. " +
        ModelRoutingHint +
        "Parameters: none. Workflow: use each load case name as an element of the loadCaseNames array " +
        "parameter of the result-reading tools (beam/slab internal forces and deformations, reactions); " +
        "rapi_get_all_beams_internal_forces_extreme_values, rapi_get_all_beams_deformations_extreme_values, and " +
        "rapi_get_all_nodes_reactions_extreme_values take the same loadCaseNames array.")]
    public static async Task<CallToolResult> RapiGetLoadCases(IServiceProvider services, CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_load_cases", () =>
        {
            try
            {
                // The pairs are ordered by their value and only the keys are emitted, so the list
                // follows that value's order and not alphabetical order. For example, values SW →
                // 1 and LC1 → 2 give [SW, LC1]. The keys are the names the multi-load-case tools
                // accept in loadCaseNames.
                var ordered = manager.GetLoadCases()
                    .OrderBy(kvp => kvp.Value)
                    .Select(kvp => kvp.Key)
                    .ToArray();

                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        loadCases = ordered,
                        loadCaseCount = ordered.Length
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_load_cases failed",
                    ex,
                    possibleSolution: "Check the exception message for details and verify project state, then retry. Inspect server logs if the failure persists.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_nodes",
        Title = "Get nodes",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get all structural node names in the results model. Returns JSON with: nodes " +
        "(array of node names) and nodeCount. " +
        ModelRoutingHint +
        "Parameters: none. Workflow: use a node name as the nodeName parameter of rapi_get_reactions.")]
    public static async Task<CallToolResult> RapiGetNodes(IServiceProvider services, CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_nodes", () =>
        {
            try
            {
                // Only the Values of the name lookup are used. They are sorted with the default
                // string comparer, so the order is lexical: N10 sorts before N2. Equal names are
                // all kept.
                var ordered = manager.GetNodeNames().Values.OrderBy(n => n).ToArray();

                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        nodes = ordered,
                        nodeCount = ordered.Length
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_nodes failed",
                    ex,
                    possibleSolution: "Check the exception message for details and verify project state, then retry. Inspect server logs if the failure persists.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_beams",
        Title = "Get beams",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get all beam names in the results model that have calculated results. Returns " +
        "JSON with: beams (array of beam names) and beamCount. " +
        ModelRoutingHint +
        "Parameters: none. Workflow: use a beam name as the beamName parameter of " +
        "rapi_get_beam_section_positions, rapi_get_beam_internal_forces, and " +
        "rapi_get_beam_deformations.")]
    public static async Task<CallToolResult> RapiGetBeams(IServiceProvider services, CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_beams", () =>
        {
            try
            {
                // Same projection and sort as rapi_get_nodes. These are the strings FindElementId
                // must later match exactly for the beam tools.
                var ordered = manager.GetBeamNames().Values.OrderBy(n => n).ToArray();

                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        beams = ordered,
                        beamCount = ordered.Length
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_beams failed",
                    ex,
                    possibleSolution: "Check the exception message for details and verify project state, then retry. Inspect server logs if the failure persists.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_slabs",
        Title = "Get slabs",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get all slab (2D plate) names in the results model that have calculated results. " +
        "Returns JSON with: slabs (array of slab names) and slabCount. " +
        ModelRoutingHint +
        "Parameters: none. Workflow: use a slab name as the slabName parameter of " +
        "rapi_get_slab_mesh_element_count, rapi_get_slab_mesh_element_positions, " +
        "rapi_get_slab_internal_forces, and rapi_get_slab_deformations.")]
    public static async Task<CallToolResult> RapiGetSlabs(IServiceProvider services, CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_slabs", () =>
        {
            try
            {
                // Same projection and sort as the node and beam listings. The slab tools resolve
                // these strings back to ids with FindElementId.
                var ordered = manager.GetSlabNames().Values.OrderBy(n => n).ToArray();

                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        slabs = ordered,
                        slabCount = ordered.Length
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_slabs failed",
                    ex,
                    possibleSolution: "Check the exception message for details and verify project state, then retry. Inspect server logs if the failure persists.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_beam_section_positions",
        Title = "Get beam section positions",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get the positions (in meters) of all result sections along a beam, i.e. the points " +
        "where internal forces and deformations are calculated. Returns JSON with: beamName, " +
        "beamLength, sectionCount, positions (array of distances from the beam start), and the " +
        "unit descriptors beamGeometryUnits and beamPositionUnits (authoritative units for " +
        "beamLength and positions; metres). " +
        "Parameters: beamName (from rapi_get_beams). Workflow: the sections of " +
        "rapi_get_beam_internal_forces and rapi_get_beam_deformations align one-to-one " +
        "with these positions.")]
    public static async Task<CallToolResult> RapiGetBeamSectionPositions(
        IServiceProvider services,
        [Description("Beam name from rapi_get_beams. Case-sensitive; must match exactly.")]
        string beamName,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_beam_section_positions", () =>
        {
            try
            {
                // The element type passed with the name restricts the lookup to beams. A null id
                // means no beam has exactly this name, and the reply names rapi_get_beams as the
                // source of valid names.
                var beamId = manager.FindElementId(beamName, eDsElementType.eDsElementType_Beam);
                if (beamId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Beam not found",
                        null,
                        new { beamName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_beams and retry with one of the returned beam names (case-sensitive).");
                }

                // The section layout is read without any load case, which is why this tool has no
                // loadCaseNames parameter. A null result becomes RESULT_LOAD_FAILED and not an
                // exception.
                var beamResult = manager.LoadBeamResultForSectionInfo(beamId.Value);

                if (beamResult is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Failed to load beam section info",
                        null,
                        new { beamName },
                        errorCode: "RESULT_LOAD_FAILED",
                        possibleSolution:
                            "Verify the project has calculated results for the requested entity and load case combination.");
                }

                // The count is held as a long, but the loop counts with uint because
                // GetSectionPosX takes a uint index. A count of 0 returns an empty positions list.
                // The index i is the 0-based section number that the internal-force and
                // deformation replies use.
                long sectionCount = beamResult.GetSectionCount();
                var positions = new List<double>();

                for (uint i = 0; i < sectionCount; i++)
                {
                    positions.Add(beamResult.GetSectionPosX(i));
                }

                // beamLength comes from the same result object as the positions, so the two
                // describe one layout. The unit descriptors come from ResultsUnits and not from
                // the solver result.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        beamName,
                        beamGeometryUnits = ResultsUnits.GetBeamGeometryUnits(),
                        beamLength = beamResult.GetBeamLength(),
                        sectionCount,
                        beamPositionUnits = ResultsUnits.GetBeamPositionUnits(),
                        positions
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_beam_section_positions failed",
                    ex,
                    new { beamName },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_beam_internal_forces",
        Title = "Get beam internal forces",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get internal forces for a beam at every result section, for multiple load cases in a single call. " +
        "Returns JSON with: beamName, beamLength, sectionCount, beamGeometryUnits, " +
        "beamInternalForcesUnits (authoritative units for every component below), requestedCount, failedCount, and results — array of {loadCaseName, sections}. " +
        "Each sections entry contains {section (0-based index), position (m), N (normal force, N), V_y/V_z " +
        "(shear forces, N), M_x (torsional moment, Nm), M_y/M_z (bending moments, Nm)}. For Torsional moment " +
        "calculations (7th DOF) each section also includes M_xp (primary torsional moment, Nm), M_xs " +
        "(secondary torsional moment, Nm), M_w (warping bimoment, Nm²). When every load case fails, beamLength and " +
        "sectionCount are null. Failed entries carry error and errorCode fields with an empty sections array. " +
        "Parameters: beamName (from rapi_get_beams), loadCaseNames — array of load case names (from " +
        "rapi_get_load_cases), max 50, duplicates are kept, entry order matches input order. " +
        "Note: duplicate names are re-read from the solver, so repeating a name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetBeamInternalForces(
        IServiceProvider services,
        [Description("Beam name from rapi_get_beams. Case-sensitive; must match exactly.")]
        string beamName,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_beam_internal_forces", () =>
        {
            try
            {
                // Argument validation runs first and needs no results access. A rejected array
                // therefore fails before the beam name is looked up, and the reply echoes both
                // arguments along with the error code and hint chosen by LoadCaseBatch.
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { beamName, loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                // The beam is looked up once, outside the per-load-case loop. Every load case
                // below reads the same beam id, and an unknown name fails the whole call, not
                // individual entries.
                var beamId = manager.FindElementId(beamName, eDsElementType.eDsElementType_Beam);
                if (beamId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Beam not found",
                        null,
                        new { beamName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_beams and retry with one of the returned beam names (case-sensitive).");
                }

                // Every requested name, duplicates included, goes through FindLoadCaseNumber. The
                // Count of the result is reported as requestedCount, so it tracks the input array
                // length.
                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);
                // The ?. operator followed by == true turns a missing project into false rather
                // than null. The flag tells the reader whether to add the torsion-specific
                // components and selects the unit set reported with them.
                bool isTorsionalMoment = manager.SelectedProject?.IsShellTorsion == true;

                // Both values stay null until some load case reads successfully. The closure below
                // writes them, and the reply reports them once at the top level, so when every
                // load case fails both are null.
                double? beamLength = null;
                long? sectionCount = null;

                // Build runs buildResults for the resolved load cases and pairs each outcome with
                // its name. It returns the entry array for results plus failedCount.
                // resultsPropertyName sets the per-entry key, and emptyResults is the value that
                // key takes on a failed entry.
                var (loadCasesArray, failedCount) = MultiLoadCaseResults.Build(
                    resolutions,
                    resultsPropertyName: "sections",
                    emptyResults: Array.Empty<object>(),
                    buildResults: loadCaseNumber =>
                    {
                        var data = BeamResultsReader.ReadInternalForces(manager, beamId.Value, loadCaseNumber, isTorsionalMoment);
                        // Only the first successful read sets beamLength and sectionCount. Later
                        // reads do not overwrite them and are not compared with them.
                        if (data is not null && beamLength is null)
                        {
                            beamLength = data.BeamLength;
                            sectionCount = data.SectionCount;
                        }
                        // The delegate returns null when the reader produced no data, and
                        // failureMessage then supplies that entry's text, which includes the load
                        // case name.
                        return data?.Sections;
                    },
                    failureMessage: name => $"Failed to load beam internal forces for load case '{name}'.");

                // beamInternalForcesUnits is chosen with the same torsion flag that was passed to
                // the reader, so the unit list matches the components the sections contain.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        beamName,
                        beamGeometryUnits = ResultsUnits.GetBeamGeometryUnits(),
                        beamLength,
                        sectionCount,
                        requestedCount = resolutions.Count,
                        failedCount,
                        beamInternalForcesUnits = ResultsUnits.GetBeamInternalForcesUnits(isTorsionalMoment),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                // The echoed parameters are the raw inputs, so a client can see exactly what it
                // sent when a reader throws.
                return RapiMcpToolResponse.Fail(
                    "rapi_get_beam_internal_forces failed",
                    ex,
                    new { beamName, loadCaseNames },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_beam_deformations",
        Title = "Get beam deformations",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get deformations for a beam at every result section, for multiple load cases in a single call. " +
        "Returns JSON with: beamName, beamLength, sectionCount, beamGeometryUnits, beamDeformationsUnits " +
        "(authoritative units for every component below), requestedCount, failedCount, and results — array of " +
        "{loadCaseName, sections}. Each sections entry contains {section (0-based index), position (m), " +
        "u_x/u_y/u_z (displacements, m), fi_x/fi_y/fi_z (rotations, rad)}. When every load case fails, beamLength and " +
        "sectionCount are null. Failed entries carry error and errorCode fields with an empty sections array. " +
        "Parameters: beamName (from rapi_get_beams), loadCaseNames — array of load case names (from " +
        "rapi_get_load_cases), max 50, duplicates are kept, entry order matches input order. " +
        "Note: duplicate names are re-read from the solver, so repeating a name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetBeamDeformations(
        IServiceProvider services,
        [Description("Beam name from rapi_get_beams. Case-sensitive; must match exactly.")]
        string beamName,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_beam_deformations", () =>
        {
            try
            {
                // As in the internal-forces tool, the names array is checked before any lookup, so
                // a malformed request costs no solver access.
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { beamName, loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                var beamId = manager.FindElementId(beamName, eDsElementType.eDsElementType_Beam);
                if (beamId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Beam not found",
                        null,
                        new { beamName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_beams and retry with one of the returned beam names (case-sensitive).");
                }

                // ReadDeformations takes no torsion flag, so unlike the internal-forces tool none
                // is computed here, and the unit descriptor has no variant.
                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);

                // These hold the layout of the first successful load case and stay null when every
                // load case fails.
                double? beamLength = null;
                long? sectionCount = null;

                var (loadCasesArray, failedCount) = MultiLoadCaseResults.Build(
                    resolutions,
                    resultsPropertyName: "sections",
                    emptyResults: Array.Empty<object>(),
                    buildResults: loadCaseNumber =>
                    {
                        // Same first-success capture of beamLength and sectionCount as the
                        // internal-forces tool. Failed reads return null and leave them untouched.
                        var data = BeamResultsReader.ReadDeformations(manager, beamId.Value, loadCaseNumber);
                        if (data is not null && beamLength is null)
                        {
                            beamLength = data.BeamLength;
                            sectionCount = data.SectionCount;
                        }
                        return data?.Sections;
                    },
                    failureMessage: name => $"Failed to load beam deformations for load case '{name}'.");

                // The reply shape mirrors rapi_get_beam_internal_forces except for the units key.
                // A client parsing both can share code for the paging-free beam results.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        beamName,
                        beamGeometryUnits = ResultsUnits.GetBeamGeometryUnits(),
                        beamLength,
                        sectionCount,
                        requestedCount = resolutions.Count,
                        failedCount,
                        beamDeformationsUnits = ResultsUnits.GetBeamDeformationsUnits(),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_beam_deformations failed",
                    ex,
                    new { beamName, loadCaseNames },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_all_beams_internal_forces_extreme_values",
        Title = "Get beam internal forces extremes",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get the min/max extremes of internal forces for all beams, for multiple load cases in a single call — the " +
        "fastest way to find minimal and maximal internal-force values across the whole results. " +
        "Returns JSON with: status, isTorsionalMoment (bool), beamInternalForcesUnits, requestedCount, failedCount, and " +
        "results — array of {loadCaseName, beamCount, beams}. Each beams entry contains {beam (name), N, V_y, V_z, " +
        "M_x, M_y, M_z}, where each force component is {min, max} (a component crosses zero when min < 0 and " +
        "max > 0). For Torsional moment calculations (7th DOF) each beam entry also includes M_xp, M_xs, M_w (null " +
        "otherwise). Failed entries carry error and errorCode fields with an empty beams array and beamCount 0. " +
        "Parameters: loadCaseNames — array of load case names (from rapi_get_load_cases), max 50, duplicates are " +
        "kept, entry order matches input order. Note: duplicate names are re-read from the solver, so repeating a " +
        "name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetAllBeamsInternalForcesExtremeValues(
        IServiceProvider services,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_all_beams_internal_forces_extreme_values", () =>
        {
            try
            {
                // There is no entity lookup in this tool. The search covers every beam for each
                // load case, so validating the names array is the only early exit before solver
                // work.
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);
                // The flag is echoed in the reply and used for the unit set. Search is not given
                // it, so any torsion components in the beam entries are decided inside the search.
                bool isTorsionalMoment = manager.SelectedProject?.IsShellTorsion == true;

                // Each resolved load case triggers its own Search over the whole beam set. A
                // duplicated name repeats the entire search instead of reusing an earlier result.
                var (loadCasesArray, failedCount) = BeamExtremesBatch.Build(
                    resolutions,
                    buildResults: loadCaseNumber => BeamInternalForcesExtremesSearch.Search(manager, loadCaseNumber),
                    failureMessage: name => $"Failed to load beam internal forces extremes for load case '{name}'.");

                // isTorsionalMoment is returned at the top level because it applies to every entry
                // in results. A client uses it to know whether M_xp, M_xs and M_w can be present.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        isTorsionalMoment,
                        requestedCount = resolutions.Count,
                        failedCount,
                        beamInternalForcesUnits = ResultsUnits.GetBeamInternalForcesUnits(isTorsionalMoment),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_all_beams_internal_forces_extreme_values failed",
                    ex,
                    new { loadCaseNames },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_all_beams_deformations_extreme_values",
        Title = "Get beam deformation extremes",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get the min/max extremes of deformations for all beams, for multiple load cases in a single call — the " +
        "fastest way to find minimal and maximal displacement and rotation values across the whole results. " +
        "Deformations are reported in the GLOBAL coordinate system. " +
        "Returns JSON with: status, beamDeformationsUnits, requestedCount, failedCount, and results — array of " +
        "{loadCaseName, beamCount, beams}. Each beams entry contains {beam (name), u_x, u_y, u_z (displacements, m), " +
        "fi_x, fi_y, fi_z (rotations, rad)}, where each component is {min, max} (a component crosses zero when min < 0 " +
        "and max > 0). Failed entries carry error and errorCode fields with an empty beams array and beamCount 0. " +
        "Parameters: loadCaseNames — array of load case names (from rapi_get_load_cases), max 50, duplicates are kept, " +
        "entry order matches input order. " +
        "Note: duplicate names are re-read from the solver, so repeating a name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetAllBeamsDeformationsExtremeValues(
        IServiceProvider services,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_all_beams_deformations_extreme_values", () =>
        {
            try
            {
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                // Resolution happens after validation. As in the other batch tools, an unknown
                // name becomes an entry of the batch and does not abort the call.
                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);

                // The same batch helper as the internal-forces extremes is used, with the
                // deformation search plugged in. The cost is one full beam scan per requested
                // name.
                var (loadCasesArray, failedCount) = BeamExtremesBatch.Build(
                    resolutions,
                    buildResults: loadCaseNumber => BeamDeformationsExtremesSearch.Search(manager, loadCaseNumber),
                    failureMessage: name => $"Failed to load beam deformations extremes for load case '{name}'.");

                // Unlike the internal-forces extremes reply, no torsion flag is reported, which
                // matches the flag-free units call.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        requestedCount = resolutions.Count,
                        failedCount,
                        beamDeformationsUnits = ResultsUnits.GetBeamDeformationsUnits(),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_all_beams_deformations_extreme_values failed",
                    ex,
                    new { loadCaseNames },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_slab_mesh_element_count",
        Title = "Get slab mesh element count",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get the number of finite-element mesh elements for a slab (each element has " +
        "calculated internal forces and deformations). Returns JSON with: slabName and " +
        "meshElementCount. " +
        "Parameters: slabName (from rapi_get_slabs). Workflow: use before " +
        "rapi_get_slab_mesh_element_positions, rapi_get_slab_internal_forces, or " +
        "rapi_get_slab_deformations to learn the total element count and plan " +
        "startIndex/count paging ranges (those tools return at most 500 elements per call).")]
    public static async Task<CallToolResult> RapiGetSlabMeshElementCount(
        IServiceProvider services,
        [Description("Slab name from rapi_get_slabs. Case-sensitive; must match exactly.")]
        string slabName,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_slab_mesh_element_count", () =>
        {
            try
            {
                // The element type restricts the lookup to slabs, so a beam or node sharing the
                // name does not satisfy it.
                var slabId = manager.FindElementId(slabName, eDsElementType.eDsElementType_Slab);
                if (slabId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Slab not found",
                        null,
                        new { slabName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_slabs and retry with one of the returned slab names (case-sensitive).");
                }

                // Mesh information is read without a load case. The count it yields is the total
                // against which the paged slab tools measure startIndex and hasMore.
                var slabResult = manager.LoadSlabResultForMeshInfo(slabId.Value);

                if (slabResult is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Failed to load slab mesh info",
                        null,
                        new { slabName },
                        errorCode: "RESULT_LOAD_FAILED",
                        possibleSolution:
                            "Verify the project has calculated results for the requested entity and load case combination.");
                }

                // Only the count is returned, so a client can plan page ranges before requesting
                // positions or results.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        slabName,
                        meshElementCount = slabResult.GetMeshElementCount()
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_slab_mesh_element_count failed",
                    ex,
                    new { slabName },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_slab_mesh_element_positions",
        Title = "Get slab mesh element positions",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get the center positions of a slab's finite-element mesh elements, paged by " +
        "element index. Returns JSON with: slabName, totalElementCount, startIndex, " +
        "returnedCount, hasMore (true when more elements exist after this page), " +
        "nextStartIndex (startIndex for the next page; null when hasMore is false), and " +
        "positions — array of {element (absolute 0-based mesh element index), x, y, z}, and slabPositionUnits " +
        "(authoritative units for x/y/z; metres). " +
        "Parameters: slabName (from rapi_get_slabs), startIndex (zero-based, default 0), " +
        "count (default 100, max 500). Workflow: call rapi_get_slab_mesh_element_count first to learn " +
        "the total; then page with startIndex=0, 100, 200, ... or simply repeat with the returned " +
        "nextStartIndex until hasMore is false. The element indexes returned here are the same indexes " +
        "used by rapi_get_slab_internal_forces and rapi_get_slab_deformations, so positions and results " +
        "can be correlated. A startIndex at or past the last element returns an empty page (not an error).")]
    public static async Task<CallToolResult> RapiGetSlabMeshElementPositions(
        IServiceProvider services,
        [Description("Slab name from rapi_get_slabs. Case-sensitive; must match exactly.")]
        string slabName,
        [Description("Zero-based index of the first mesh element to return (default 0). Values past the last element yield an empty page.")]
        long startIndex = 0,
        [Description("Maximum number of mesh elements to return (default 100, max 500; out-of-range values are clamped).")]
        int count = SlabPageDefaultSize,
        CancellationToken cancellationToken = default)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_slab_mesh_element_positions", () =>
        {
            try
            {
                var slabId = manager.FindElementId(slabName, eDsElementType.eDsElementType_Slab);
                if (slabId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Slab not found",
                        null,
                        new { slabName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_slabs and retry with one of the returned slab names (case-sensitive).");
                }

                var slabResult = manager.LoadSlabResultForMeshInfo(slabId.Value);

                if (slabResult is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Failed to load slab mesh info",
                        null,
                        new { slabName },
                        errorCode: "RESULT_LOAD_FAILED",
                        possibleSolution:
                            "Verify the project has calculated results for the requested entity and load case combination.");
                }

                // The total is read once and passed to Normalize, which combines it with the raw
                // startIndex and count and with SlabPageMaxSize to produce the range that is
                // actually read.
                long totalElementCount = slabResult.GetMeshElementCount();
                var range = PageRange.Normalize(startIndex, count, totalElementCount, SlabPageMaxSize);

                var positions = new List<object>();

                // The loop runs over absolute element indexes, and each entry's element field is
                // that absolute index, not the offset within the page. GetMeshElementPosition
                // takes a uint index, hence the cast.
                for (long element = range.StartIndex; element < range.EndExclusive; element++)
                {
                    var pos = manager.GetMeshElementPosition(slabResult, (uint)element);
                    // Elements whose position read returns null are skipped without a placeholder,
                    // so returnedCount can be below the range width and element indexes can show
                    // gaps. hasMore and nextStartIndex still come from the range. For example, a
                    // range 200–250 with two null positions returns 48 entries and the same
                    // nextStartIndex.
                    if (pos is not null)
                    {
                        positions.Add(new
                        {
                            element,
                            x = pos.Value.x,
                            y = pos.Value.y,
                            z = pos.Value.z
                        });
                    }
                }

                // startIndex reports the normalized value from the range, while the catch below
                // echoes the raw inputs. A client that sent an out-of-range start can compare the
                // two.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        slabName,
                        totalElementCount,
                        startIndex = range.StartIndex,
                        returnedCount = positions.Count,
                        hasMore = range.HasMore,
                        nextStartIndex = range.NextStartIndex,
                        slabPositionUnits = ResultsUnits.GetSlabPositionUnits(),
                        positions
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_slab_mesh_element_positions failed",
                    ex,
                    new { slabName, startIndex, count },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_slab_internal_forces",
        Title = "Get slab internal forces",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get internal forces for a slab at its finite-element mesh elements, paged by element index, for multiple " +
        "load cases in a single call. " +
        "Returns JSON with: slabName, totalElementCount, startIndex, returnedCount, hasMore, nextStartIndex, " +
        "slabInternalForcesUnits, requestedCount, failedCount, and results — array of {loadCaseName, elements}. " +
        "Each elements entry contains {element (absolute 0-based mesh element index), m_x/m_y (bending moments, Nm/m), " +
        "m_xy (torsional moment, Nm/m), v_x/v_y (shear forces, N/m), n_x/n_y (axial forces, N/m)}. When every load " +
        "case fails, paging fields are null. Failed entries carry error and errorCode fields with an empty elements array. " +
        "The combined budget is capped: (number of load cases × the number of elements this page actually returns) must not exceed 5000, " +
        "otherwise the call fails with BATCH_TOO_LARGE. " +
        "Parameters: slabName (from rapi_get_slabs), loadCaseNames — array of load case names (from " +
        "rapi_get_load_cases), max 50, startIndex (zero-based, default 0), count (default 100, max 500). " +
        "Workflow: call rapi_get_slab_mesh_element_count first to learn the total; then page by repeating with " +
        "the returned nextStartIndex until hasMore is false. Element indexes match rapi_get_slab_mesh_element_positions, " +
        "so forces can be correlated with element coordinates. A startIndex at or past the last element returns an empty " +
        "page (not an error). " +
        "Note: duplicate names are re-read from the solver, so repeating a name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetSlabInternalForces(
        IServiceProvider services,
        [Description("Slab name from rapi_get_slabs. Case-sensitive; must match exactly.")]
        string slabName,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        [Description("Zero-based index of the first mesh element to return (default 0). Values past the last element yield an empty page.")]
        long startIndex = 0,
        [Description("Maximum number of mesh elements to return (default 100, max 500; out-of-range values are clamped).")]
        int count = SlabPageDefaultSize,
        CancellationToken cancellationToken = default)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_slab_internal_forces", () =>
        {
            try
            {
                // The array check comes first, as in the beam tools, so a bad names array is
                // rejected before the slab is looked up or its mesh is read.
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { slabName, loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                var slabId = manager.FindElementId(slabName, eDsElementType.eDsElementType_Slab);
                if (slabId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Slab not found",
                        null,
                        new { slabName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_slabs and retry with one of the returned slab names (case-sensitive).");
                }

                // The element total is needed before any load case is read, to size the page for
                // the budget check. A null total means the slab mesh could not be read, and the
                // call fails as a whole.
                var totalElementCount = SlabResultsReader.TryGetMeshElementCount(manager, slabId.Value);
                if (totalElementCount is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Failed to load slab mesh information",
                        null,
                        new { slabName },
                        errorCode: "RESULT_LOAD_FAILED",
                        possibleSolution: "Verify the project has calculated results for this slab, then retry.");
                }

                // Validated BEFORE resolving load cases: the cost is predictable from the request + model,
                // and this way an over-budget request fails without any FEM work. The row budget counts
                // what the page actually returns.
                int returnedByPage = PageRange.Normalize(
                    startIndex, count, totalElementCount.Value, SlabPageMaxSize).ReturnedCount;

                // The budget multiplies the raw array length, duplicates included, by the page's
                // returned count. With the 5000 cap from the description, 11 names on a full
                // 500-element page give 5500 and fail. The same 11 names on a final page that
                // returns 30 elements give 330 and pass.
                var budget = LoadCaseBatch.ValidateRowBudget(loadCaseNames.Length, returnedByPage);
                if (!budget.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        budget.Error!,
                        null,
                        new { slabName, loadCaseNames, startIndex, count },
                        errorCode: budget.ErrorCode,
                        possibleSolution: budget.PossibleSolution);
                }

                // Names are resolved only after the budget passed, so an over-budget request never
                // calls FindLoadCaseNumber.
                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);

                // Paging fields come from the first load case that reads successfully, so the
                // reply reports the range a reader actually applied.
                PageRange? firstRange = null;

                var (loadCasesArray, failedCount) = MultiLoadCaseResults.Build(
                    resolutions,
                    resultsPropertyName: "elements",
                    emptyResults: Array.Empty<object>(),
                    buildResults: loadCaseNumber =>
                    {
                        // The raw startIndex and count are passed here, not returnedByPage. Each
                        // reader repeats the normalization itself and returns its own range.
                        var data = SlabResultsReader.ReadInternalForces(manager, slabId.Value, loadCaseNumber, startIndex, count, SlabPageMaxSize);
                        // Later successful reads do not replace the first range, because they
                        // normalize the same inputs against the same slab.
                        if (data is not null && firstRange is null) firstRange = data.Range;
                        return data?.Elements;
                    },
                    failureMessage: name => $"Failed to load slab internal forces for load case '{name}'.");

                // All paging fields, totalElementCount included, come from firstRange. When every
                // load case fails they are all null, even though the element total was read above.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        slabName,
                        totalElementCount = firstRange?.TotalCount,
                        startIndex = firstRange?.StartIndex,
                        returnedCount = firstRange?.ReturnedCount,
                        hasMore = firstRange?.HasMore,
                        nextStartIndex = firstRange?.NextStartIndex,
                        requestedCount = resolutions.Count,
                        failedCount,
                        slabInternalForcesUnits = ResultsUnits.GetSlabInternalForcesUnits(),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                // The echo includes the raw paging inputs, so a thrown reader error can be matched
                // to the page that was requested.
                return RapiMcpToolResponse.Fail(
                    "rapi_get_slab_internal_forces failed",
                    ex,
                    new { slabName, loadCaseNames, startIndex, count },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_slab_deformations",
        Title = "Get slab deformations",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get deformations for a slab at its finite-element mesh elements, paged by element index, for multiple load " +
        "cases in a single call. " +
        "Returns JSON with: slabName, totalElementCount, startIndex, returnedCount, hasMore, nextStartIndex, " +
        "slabDeformationsUnits, requestedCount, failedCount, and results — array of {loadCaseName, elements}. " +
        "Each elements entry contains {element (absolute 0-based mesh element index), u_x/u_y/u_z (displacements, m), " +
        "fi_x/fi_y/fi_z (rotations, rad)}. When every load case fails, paging fields are null. " +
        "Failed entries carry error and errorCode fields with an empty elements array. " +
        "The combined budget is capped: (number of load cases × the number of elements this page actually returns) must not exceed 5000, " +
        "otherwise the call fails with BATCH_TOO_LARGE. " +
        "Parameters: slabName (from rapi_get_slabs), loadCaseNames — array of load case names (from " +
        "rapi_get_load_cases), max 50, startIndex (zero-based, default 0), count (default 100, max 500). " +
        "Workflow: call rapi_get_slab_mesh_element_count first to learn the total; then page by repeating with " +
        "the returned nextStartIndex until hasMore is false. Element indexes match rapi_get_slab_mesh_element_positions, " +
        "so deformations can be correlated with element coordinates. A startIndex at or past the last element returns an " +
        "empty page (not an error). " +
        "Note: duplicate names are re-read from the solver, so repeating a name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetSlabDeformations(
        IServiceProvider services,
        [Description("Slab name from rapi_get_slabs. Case-sensitive; must match exactly.")]
        string slabName,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        [Description("Zero-based index of the first mesh element to return (default 0). Values past the last element yield an empty page.")]
        long startIndex = 0,
        [Description("Maximum number of mesh elements to return (default 100, max 500; out-of-range values are clamped).")]
        int count = SlabPageDefaultSize,
        CancellationToken cancellationToken = default)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_slab_deformations", () =>
        {
            try
            {
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { slabName, loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                // Lookup, mesh-count read and budget check follow the same order as
                // rapi_get_slab_internal_forces, with the same early exits.
                var slabId = manager.FindElementId(slabName, eDsElementType.eDsElementType_Slab);
                if (slabId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Slab not found",
                        null,
                        new { slabName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_slabs and retry with one of the returned slab names (case-sensitive).");
                }

                // A null total stops the call before the budget check and before any deformation
                // read.
                var totalElementCount = SlabResultsReader.TryGetMeshElementCount(manager, slabId.Value);
                if (totalElementCount is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Failed to load slab mesh information",
                        null,
                        new { slabName },
                        errorCode: "RESULT_LOAD_FAILED",
                        possibleSolution: "Verify the project has calculated results for this slab, then retry.");
                }

                // Validated BEFORE resolving load cases: the cost is predictable from the request + model,
                // and this way an over-budget request fails without any FEM work. The row budget counts
                // what the page actually returns.
                int returnedByPage = PageRange.Normalize(
                    startIndex, count, totalElementCount.Value, SlabPageMaxSize).ReturnedCount;

                // Same row budget as the internal-forces tool, computed from the raw array length
                // and the page's returned count.
                var budget = LoadCaseBatch.ValidateRowBudget(loadCaseNames.Length, returnedByPage);
                if (!budget.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        budget.Error!,
                        null,
                        new { slabName, loadCaseNames, startIndex, count },
                        errorCode: budget.ErrorCode,
                        possibleSolution: budget.PossibleSolution);
                }

                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);

                // As in the internal-forces tool, paging fields come from the first successful
                // load case.
                PageRange? firstRange = null;

                var (loadCasesArray, failedCount) = MultiLoadCaseResults.Build(
                    resolutions,
                    resultsPropertyName: "elements",
                    emptyResults: Array.Empty<object>(),
                    buildResults: loadCaseNumber =>
                    {
                        // Each reader normalizes the raw startIndex and count independently, with
                        // the same maximum page size.
                        var data = SlabResultsReader.ReadDeformations(manager, slabId.Value, loadCaseNumber, startIndex, count, SlabPageMaxSize);
                        if (data is not null && firstRange is null) firstRange = data.Range;
                        return data?.Elements;
                    },
                    failureMessage: name => $"Failed to load slab deformations for load case '{name}'.");

                // Aside from the units key, the reply has the same shape as
                // rapi_get_slab_internal_forces, including null paging fields when every load case
                // failed.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        slabName,
                        totalElementCount = firstRange?.TotalCount,
                        startIndex = firstRange?.StartIndex,
                        returnedCount = firstRange?.ReturnedCount,
                        hasMore = firstRange?.HasMore,
                        nextStartIndex = firstRange?.NextStartIndex,
                        requestedCount = resolutions.Count,
                        failedCount,
                        slabDeformationsUnits = ResultsUnits.GetSlabDeformationsUnits(),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_slab_deformations failed",
                    ex,
                    new { slabName, loadCaseNames, startIndex, count },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_reactions",
        Title = "Get reactions",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get support reaction forces and moments at a node, for multiple load cases in a single call. " +
        "IMPORTANT: reactions only exist at structurally supported (constrained) nodes. A node without a " +
        "support carries no reaction; querying such a node returns a failed entry. Reaction components are only " +
        "non-zero along the degrees of freedom that the support actually restrains. " +
        "Returns JSON with: nodeName, nodeReactionsUnits, requestedCount, failedCount, and results — array of " +
        "{loadCaseName, reactions: {R_x, R_y, R_z, M_x, M_y, M_z}}. Failed entries carry error and errorCode fields " +
        "with reactions set to null. " +
        "Parameters: nodeName (from rapi_get_nodes, must be a supported node), loadCaseNames — array of load " +
        "case names (from rapi_get_load_cases), max 50, duplicates are kept, entry order matches input order. " +
        "Note: duplicate names are re-read from the solver, so repeating a name costs a full extra read.")]
    public static async Task<CallToolResult> RapiGetReactions(
        IServiceProvider services,
        [Description("Node name from rapi_get_nodes. Case-sensitive; must match exactly. Only nodes with a support produce reactions.")]
        string nodeName,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_reactions", () =>
        {
            try
            {
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { nodeName, loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                // The lookup is restricted to nodes. A node that exists but has no support is
                // found here and fails later, per entry, instead of with ENTITY_NOT_FOUND.
                var nodeId = manager.FindElementId(nodeName, eDsElementType.eDsElementType_Node);
                if (nodeId is null)
                {
                    return RapiMcpToolResponse.Fail(
                        "Node not found",
                        null,
                        new { nodeName },
                        errorCode: "ENTITY_NOT_FOUND",
                        possibleSolution:
                            "Call rapi_get_nodes to list all node names and retry with an exact returned name (case-sensitive). rapi_get_nodes lists every structural node, not only supported ones — a node that exists but carries no support produces a per-entry failure instead.");
                }

                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);

                // emptyResults is null, so a failed entry carries reactions set to null rather
                // than an empty array. The failure text names a missing support whatever made the
                // read return nothing.
                var (loadCasesArray, failedCount) = MultiLoadCaseResults.Build(
                    resolutions,
                    resultsPropertyName: "reactions",
                    emptyResults: null,
                    buildResults: loadCaseNumber => NodeReactionsReader.Read(manager, nodeId.Value, loadCaseNumber),
                    failureMessage: name => $"Failed to load reactions for load case '{name}'. " +
                    "This node likely has no structural support, so it carries no reaction. " +
                    "Reactions exist only at supported (constrained) nodes.");

                // No layout fields are captured for nodes, so the reply holds only the echo,
                // counts, units and per-load-case entries.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        nodeName,
                        requestedCount = resolutions.Count,
                        failedCount,
                        nodeReactionsUnits = ResultsUnits.GetNodeReactionsUnits(),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                return RapiMcpToolResponse.Fail(
                    "rapi_get_reactions failed",
                    ex,
                    new { nodeName, loadCaseNames },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }

    [McpServerTool(
        Name = "rapi_get_all_nodes_reactions_extreme_values",
        Title = "Get node reaction extremes",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description(
        ResultsOnlyTag +
        "Get the model-wide min/max extremes of support reactions across ALL supported nodes, for multiple load " +
        "cases in a single call — the fastest way to find the largest and smallest reaction in the whole model. " +
        "IMPORTANT: unlike the beam extremes tools, this returns ONE extremes object per load case (not one entry " +
        "per node), because each node has only a single reaction value per load case. " +
        "Reactions are reported in the GLOBAL coordinate system. " +
        "IMPORTANT: reactions exist only at structurally supported (constrained) nodes; unsupported nodes are " +
        "silently skipped — this is normal and is not an error. " +
        "Returns JSON with: status, nodeReactionsUnits, requestedCount, failedCount, and results — array of " +
        "{loadCaseName, extremes}. extremes contains {supportedNodeCount, skippedNodeCount (omitted when 0), R_x, R_y, R_z, M_x, M_y, M_z}, where each " +
        "component is {min, minNode, max, maxNode} — minNode/maxNode name a node attaining that extreme (if several " +
        "nodes tie, the one with the lowest internal node id is reported). When the model has no supported node at all, " +
        "supportedNodeCount is 0 and all six components are null — this is a success, not an error. If any node's " +
        "reaction cannot be read, it is excluded and skippedNodeCount reports how many — a non-zero skippedNodeCount " +
        "means the reported extremes may be incomplete (the key is omitted when 0). " +
        "Failed entries carry error and errorCode fields with extremes set to null. " +
        "Parameters: loadCaseNames — array of load case names (from rapi_get_load_cases), max 50, duplicates are " +
        "kept, entry order matches input order. " +
        "Cost note: this tool reads every node in the model for every load case, so a large model with many load " +
        "cases is slow; duplicate names are re-read from the solver and cost a full extra read.")]
    public static async Task<CallToolResult> RapiGetAllNodesReactionsExtremeValues(
        IServiceProvider services,
        [Description("Array of load case names (from rapi_get_load_cases). Pass every load case you want results for in a single call, e.g. [\"LC1\", \"SW\"]. Must contain at least one name. Maximum 50 names. Names are case-sensitive and must match rapi_get_load_cases exactly.")]
        string[] loadCaseNames,
        CancellationToken cancellationToken)
    {
        var manager = services.GetRequiredService<RapiManager>();

        return await RunGatedAsync(manager, "rapi_get_all_nodes_reactions_extreme_values", () =>
        {
            try
            {
                var validation = LoadCaseBatch.Validate(loadCaseNames);
                if (!validation.IsValid)
                {
                    return RapiMcpToolResponse.Fail(
                        validation.Error!,
                        null,
                        new { loadCaseNames },
                        errorCode: validation.ErrorCode,
                        possibleSolution: validation.PossibleSolution);
                }

                // No node lookup precedes this step. Every node is visited inside the search, so
                // validating the names array is the only early exit.
                var resolutions = LoadCaseBatch.Resolve(loadCaseNames, manager.FindLoadCaseNumber);

                // NodeReactionsExtremesBatch.Build takes no failureMessage, so the text of failed
                // entries is set inside that helper. Each resolved load case runs one search over
                // every node, and duplicates repeat that search.
                var (loadCasesArray, failedCount) = NodeReactionsExtremesBatch.Build(
                    resolutions,
                    buildResults: loadCaseNumber => NodeReactionsExtremesSearch.Search(manager, loadCaseNumber));

                // Each entry in results carries a single extremes object for its load case, not
                // per-node entries, so there is no count of nodes at this top level.
                return RapiMcpToolResponse.Ok(new
                    {
                        Status = "Success",
                        requestedCount = resolutions.Count,
                        failedCount,
                        nodeReactionsUnits = ResultsUnits.GetNodeReactionsUnits(),
                        results = loadCasesArray
                    });
            }
            catch (Exception ex)
            {
                // Only loadCaseNames is echoed, because it is the sole tool argument.
                return RapiMcpToolResponse.Fail(
                    "rapi_get_all_nodes_reactions_extreme_values failed",
                    ex,
                    new { loadCaseNames },
                    possibleSolution: "Check the exception message for details and verify the supplied parameters, then retry.",
                    errorCode: "TOOL_EXECUTION_FAILED");
            }
        }, cancellationToken);
    }
}

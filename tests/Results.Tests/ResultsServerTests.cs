/*
 * Exercises the results server through its plain HTTP endpoints and its MCP tools. One server
 * process, from ServerFixture, is shared by every test in the class. The selected project lives in
 * that server, so tests that read results first select project 1, named Frame, instead of relying
 * on what an earlier test left behind. Some failures set the tool's error flag with an errorCode,
 * while batched calls answer per entry and count the failures in failedCount. The last test starts
 * a separate process to check how startup fails.
 */
using System.Net;
using System.Text.Json;
using Xunit;

namespace Results.Tests;

/// <summary>
/// Each job of the results MCP server, through the running server over HTTP.
/// </summary>
public sealed class ResultsServerTests : IClassFixture<ServerFixture>
{
    /// <summary>
    /// Shared fixture: its server and client outlive each test and are disposed once, after the
    /// whole class.
    /// </summary>
    private readonly ServerFixture _server;

    public ResultsServerTests(ServerFixture server) => _server = server;

    /// <summary>
    /// Puts the shared server into a known selection, whatever state earlier tests left.
    /// </summary>
    private Task SelectFrameAsync() => _server.PostAsync("/select-project", new { projectId = 1 });

    /// <summary>
    /// Turns a JSON array of strings into a string array. GetString throws if an element is, for
    /// example, a number.
    /// </summary>
    private static string[] Strings(JsonElement array) => array.EnumerateArray().Select(e => e.GetString()!).ToArray();

    [Fact]
    public async Task SelectProject_ThenInfoDescribesIt_AndDeselectLeavesNone()
    {
        // The select endpoint answers with a selected flag. Info about the selection then names
        // the project and counts 3 load cases and 2 beams from the TestData results.
        var selection = await _server.PostAsync("/select-project", new { projectId = 1 });
        Assert.True(selection.GetProperty("selected").GetBoolean());

        var (info, _) = await _server.CallAsync("rapi_get_info_about_calculated_project");
        Assert.Equal("Frame", info.GetProperty("projectName").GetString());
        Assert.Equal(3, info.GetProperty("loadCaseCount").GetInt32());
        Assert.Equal(2, info.GetProperty("beamCount").GetInt32());

        // A null projectId clears the selection. After that, result tools fail with the error flag
        // set and NO_PROJECT_SELECTED instead of returning an empty list.
        await _server.PostAsync("/select-project", new { projectId = (int?)null });
        var (none, isError) = await _server.CallAsync("rapi_get_beams");
        Assert.True(isError);
        Assert.Equal("NO_PROJECT_SELECTED", none.GetProperty("errorCode").GetString());

        // Selecting by name leaves Frame selected again when the test ends.
        var byName = await _server.PostAsync("/select-project-by-name", new { projectName = "Frame" });
        Assert.True(byName.GetProperty("selected").GetBoolean());
    }

    [Fact]
    public async Task ResultsDeleted_KeepsTheProjectPending_AndItIsReopenedWhileItsResultsExist()
    {
        // Both notifications are posted with an empty body. The test only checks that the beams of
        // Frame can still be read afterwards, without selecting again.
        await SelectFrameAsync();
        await _server.PostAsync("/results-deleted", new { });
        await _server.PostAsync("/calculation-started", new { });

        var (beams, isError) = await _server.CallAsync("rapi_get_beams");
        Assert.False(isError);
        Assert.Equal(2, beams.GetProperty("beamCount").GetInt32());
    }

    [Fact]
    public async Task EntityLists_NameNodesBeamsSlabsAndLoadCases()
    {
        await SelectFrameAsync();
        // The arrays are compared element by element, so the order in which the names come back
        // matters.
        Assert.Equal(new[] { "N1", "N2", "N3", "N4" }, Strings((await _server.CallAsync("rapi_get_nodes")).Json.GetProperty("nodes")));
        Assert.Equal(new[] { "B1", "B2" }, Strings((await _server.CallAsync("rapi_get_beams")).Json.GetProperty("beams")));
        Assert.Equal(new[] { "S1" }, Strings((await _server.CallAsync("rapi_get_slabs")).Json.GetProperty("slabs")));
        Assert.Equal(new[] { "LC1", "LC2", "LC3" }, Strings((await _server.CallAsync("rapi_get_load_cases")).Json.GetProperty("loadCases")));
    }

    [Fact]
    public async Task BeamResults_GiveSectionsForEachRequestedLoadCase()
    {
        await SelectFrameAsync();
        // B1 has three section positions: 0, 2 and 4.
        var (positions, _) = await _server.CallAsync("rapi_get_beam_section_positions", new { beamName = "B1" });
        Assert.Equal(new[] { 0.0, 2.0, 4.0 }, positions.GetProperty("positions").EnumerateArray().Select(p => p.GetDouble()));

        // results holds one entry per requested load case, in request order, so index 1 is LC2.
        var (forces, _) = await _server.CallAsync("rapi_get_beam_internal_forces", new { beamName = "B1", loadCaseNames = new[] { "LC1", "LC2" } });
        var lc2 = forces.GetProperty("results")[1];
        Assert.Equal("LC2", lc2.GetProperty("loadCaseName").GetString());
        Assert.Equal(4, lc2.GetProperty("sections")[1].GetProperty("M_y").GetDouble());
        Assert.Equal(10, lc2.GetProperty("sections")[0].GetProperty("V_z").GetDouble());

        var (deformations, _) = await _server.CallAsync("rapi_get_beam_deformations", new { beamName = "B1", loadCaseNames = new[] { "LC3" } });
        Assert.Equal(-0.003, deformations.GetProperty("results")[0].GetProperty("sections")[1].GetProperty("u_z").GetDouble());
    }

    [Fact]
    public async Task Extremes_CoverAllBeamsAndSupportedNodes()
    {
        await SelectFrameAsync();
        // Extremes are grouped per load case and then per beam, with beams in model order, so
        // index 1 is B2 with its own maximum M_y and minimum V_z.
        var (forces, _) = await _server.CallAsync("rapi_get_all_beams_internal_forces_extreme_values", new { loadCaseNames = new[] { "LC2" } });
        var b2 = forces.GetProperty("results")[0].GetProperty("beams")[1];
        Assert.Equal("B2", b2.GetProperty("beam").GetString());
        Assert.Equal(8, b2.GetProperty("M_y").GetProperty("max").GetDouble());
        Assert.Equal(-20, b2.GetProperty("V_z").GetProperty("min").GetDouble());

        var (deformations, _) = await _server.CallAsync("rapi_get_all_beams_deformations_extreme_values", new { loadCaseNames = new[] { "LC1" } });
        Assert.Equal(-0.001, deformations.GetProperty("results")[0].GetProperty("beams")[0].GetProperty("u_z").GetProperty("min").GetDouble());

        // Reaction extremes cover only supported nodes, 2 of the 4 here. For R_z the node holding
        // the maximum is named next to the values.
        var (reactions, _) = await _server.CallAsync("rapi_get_all_nodes_reactions_extreme_values", new { loadCaseNames = new[] { "LC3" } });
        var extremes = reactions.GetProperty("results")[0].GetProperty("extremes");
        Assert.Equal(2, extremes.GetProperty("supportedNodeCount").GetInt32());
        Assert.Equal("N3", extremes.GetProperty("R_z").GetProperty("maxNode").GetString());
        Assert.Equal(30, extremes.GetProperty("R_z").GetProperty("min").GetDouble());
    }

    [Fact]
    public async Task SlabResults_ArePagedOverTheMesh()
    {
        await SelectFrameAsync();
        // S1 has 4 mesh elements, indexes 0 to 3.
        Assert.Equal(4, (await _server.CallAsync("rapi_get_slab_mesh_element_count", new { slabName = "S1" })).Json.GetProperty("meshElementCount").GetInt32());

        // Start 1 with count 2 returns elements 1 and 2. So nextStartIndex = 1 + 2 = 3, and
        // hasMore is true because element 3 remains.
        var (positions, _) = await _server.CallAsync("rapi_get_slab_mesh_element_positions", new { slabName = "S1", startIndex = 1, count = 2 });
        Assert.True(positions.GetProperty("hasMore").GetBoolean());
        Assert.Equal(3, positions.GetProperty("nextStartIndex").GetInt32());
        Assert.Equal(1.5, positions.GetProperty("positions")[0].GetProperty("x").GetDouble());
        // A count of 0 still returns one element: nextStartIndex becomes 1 + 1 = 2.
        var (single, _) = await _server.CallAsync("rapi_get_slab_mesh_element_positions", new { slabName = "S1", startIndex = 1, count = 0 });
        Assert.Equal(2, single.GetProperty("nextStartIndex").GetInt32());

        // A count past the end is clipped. From index 2 only elements 2 and 3 exist, so
        // returnedCount is 2 and hasMore is false. results follows the load case order again, so
        // index 1 is LC2.
        var (forces, _) = await _server.CallAsync("rapi_get_slab_internal_forces", new { slabName = "S1", loadCaseNames = new[] { "LC1", "LC2" }, startIndex = 2, count = 5 });
        Assert.Equal(2, forces.GetProperty("returnedCount").GetInt32());
        Assert.False(forces.GetProperty("hasMore").GetBoolean());
        Assert.Equal(6, forces.GetProperty("results")[1].GetProperty("elements")[0].GetProperty("m_x").GetDouble());

        // With no startIndex sent and count 1, a single element comes back and is read at index 0.
        var (deformations, _) = await _server.CallAsync("rapi_get_slab_deformations", new { slabName = "S1", loadCaseNames = new[] { "LC3" }, count = 1 });
        Assert.Equal(-0.006, deformations.GetProperty("results")[0].GetProperty("elements")[0].GetProperty("u_z").GetDouble());
    }

    [Fact]
    public async Task ReportPreview_SummaryStructureAndBlocks()
    {
        // The report preview tools are called without selecting a project first.
        var (summary, _) = await _server.CallAsync("rapi_get_report_preview_summary");
        Assert.Equal(1, summary.GetProperty("selectionCount").GetInt32());
        Assert.Equal("Frame", summary.GetProperty("metadata").GetProperty("project").GetString());

        var (structure, _) = await _server.CallAsync("rapi_list_report_preview_structure");
        // Each block's hint gives its title and the number of tables and texts it holds.
        var block0 = structure.GetProperty("selections")[0].GetProperty("blocks")[0];
        Assert.Equal("Check of B1 (1 table, 1 text)", block0.GetProperty("hint").GetString());

        // Each requested block index is answered on its own. Block 0 exists and block 5 does not,
        // so the call still succeeds, with one failed entry carrying BLOCK_OUT_OF_RANGE.
        var (blocks, _) = await _server.CallAsync("rapi_get_report_preview_blocks", new { selectionIndex = 0, blockIndexes = new[] { 0, 5 } });
        Assert.Equal(1, blocks.GetProperty("failedCount").GetInt32());
        Assert.Equal("BLOCK_OUT_OF_RANGE", blocks.GetProperty("blocks")[1].GetProperty("errorCode").GetString());
        var content = blocks.GetProperty("blocks")[0].GetProperty("block");
        // sizeBytes in the structure equals the length of the block's compact UTF-8 JSON as
        // System.Text.Json serializes it.
        Assert.Equal(block0.GetProperty("sizeBytes").GetInt32(), JsonSerializer.SerializeToUtf8Bytes(content).Length);
    }

    [Fact]
    public async Task ModelSnapshot_StartPollCancel_ThenBrowseGroupsAndItems()
    {
        // The snapshot runs as a job: start returns a jobId, and the test polls that job's state
        // until it reads ready.
        var (start, _) = await _server.CallAsync("rapi_start_structural_model_snapshot");
        var jobId = start.GetProperty("jobId").GetString();
        string? state = null;
        // The loop polls at most 50 times. The increment step awaits 100 ms after each poll, so
        // the test waits about 5 seconds before the assert fails.
        for (int i = 0; i < 50 && state != "ready"; i++, await Task.Delay(100))
            state = (await _server.CallAsync("rapi_get_structural_model_snapshot_status", new { jobId })).Json.GetProperty("state").GetString();
        Assert.Equal("ready", state);
        // Cancelling a job that has already finished leaves its state at ready.
        Assert.Equal("ready", (await _server.CallAsync("rapi_cancel_structural_model_snapshot", new { jobId })).Json.GetProperty("state").GetString());

        var (groups, _) = await _server.CallAsync("rapi_list_structural_model_groups");
        // The snapshot sorts its objects into 3 groups and reports 1 object it skipped.
        Assert.Equal(1, groups.GetProperty("skippedObjects").GetInt32());
        Assert.Equal(3, groups.GetProperty("groups").GetArrayLength());

        var (items, _) = await _server.CallAsync("rapi_list_structural_model_items", new { groupName = "<StructuralCurveMember>" });
        Assert.Equal(new[] { "B1", "B2" }, items.GetProperty("items").EnumerateArray().Select(i => i.GetProperty("name").GetString()));
        // An item can be fetched by id, or by type plus name. The name b2 matches B2, so the name
        // lookup ignores case, and matchCount tells how many items fit.
        var (item, _) = await _server.CallAsync("rapi_get_structural_model_item", new { id = "b27db1ad-a6e8-476e-8494-56e98bf2dcf5" });
        Assert.Equal("test", item.GetProperty("items")[0].GetProperty("author").GetString());
        var (byName, _) = await _server.CallAsync("rapi_get_structural_model_item", new { analysisObjectType = "<StructuralCurveMember>", name = "b2" });
        Assert.Equal(1, byName.GetProperty("matchCount").GetInt32());
    }

    [Theory]
    [InlineData("Origin", "http://foreign.example")]
    [InlineData("Host", "foreign.example")]
    public async Task ForeignOriginOrHost_IsRefusedWith403(string header, string value)
    {
        // The body {} is not an MCP request. The expected answer is 403 from the header check, not
        // a protocol error.
        using var request = new HttpRequestMessage(HttpMethod.Post, _server.BaseUrl + "/mcp") { Content = new StringContent("{}") };
        // TryAddWithoutValidation replaces the Origin or Host header for this one request only.
        request.Headers.TryAddWithoutValidation(header, value);
        var response = await _server.Http.SendAsync(request);
        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }

    [Fact]
    public async Task UnknownBeamOrLoadCase_IsAnsweredWithTheToolsOwnError()
    {
        await SelectFrameAsync();
        // An unknown beam fails the whole call, with the error flag set and ENTITY_NOT_FOUND.
        var (beam, isError) = await _server.CallAsync("rapi_get_beam_internal_forces", new { beamName = "B9", loadCaseNames = new[] { "LC1" } });
        Assert.True(isError);
        Assert.Equal("ENTITY_NOT_FOUND", beam.GetProperty("errorCode").GetString());

        // An unknown load case fails only its own entry in results, and that entry is counted in
        // failedCount.
        var (loadCase, _) = await _server.CallAsync("rapi_get_beam_internal_forces", new { beamName = "B1", loadCaseNames = new[] { "LC9" } });
        Assert.Equal(1, loadCase.GetProperty("failedCount").GetInt32());
        Assert.Equal("LOAD_CASE_NOT_FOUND", loadCase.GetProperty("results")[0].GetProperty("errorCode").GetString());

        // An empty loadCaseNames array is refused as a parameter error. An unknown job id gives
        // JOB_NOT_FOUND.
        var (noLoadCases, _) = await _server.CallAsync("rapi_get_reactions", new { nodeName = "N1", loadCaseNames = Array.Empty<string>() });
        Assert.Equal("LOAD_CASES_PARAM_INVALID", noLoadCases.GetProperty("errorCode").GetString());
        var (job, _) = await _server.CallAsync("rapi_get_structural_model_snapshot_status", new { jobId = "unknown" });
        Assert.Equal("JOB_NOT_FOUND", job.GetProperty("errorCode").GetString());
    }

    [Fact]
    public void Start_WithoutResultsFolder_StopsWithTheConfigurationExitCode()
    {
        // Started as a separate process without -results-folder, so the server has to stop on its
        // configuration.
        var start = new System.Diagnostics.ProcessStartInfo("dotnet") { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardError = true };
        foreach (var arg in new[] { "JalteZa.dll", "-tortetra-path", AppContext.BaseDirectory, "-http-port", "5000" })
            start.ArgumentList.Add(arg);
        using var process = System.Diagnostics.Process.Start(start)!;
        // Standard error is read to its end before WaitForExit, so a full pipe cannot keep the
        // process from exiting. Exit code 3 is the code this test expects for the configuration
        // failure.
        Assert.Equal("Invalid configuration.", process.StandardError.ReadToEnd().Trim());
        process.WaitForExit();
        Assert.Equal(3, process.ExitCode);
    }
}

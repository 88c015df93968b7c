/// <summary>
/// Instructions for the MCP client.
/// They tell the model how the server is structured so it does not fall back to RAPI
/// when the structural model snapshot already holds the data it needs.
/// </summary>
internal static class McpServerInstructions
{
    /// <summary>
    /// The text is sent to the MCP client as one string, so each rule relies on the "\n" separators
    /// to stay on its own line. Tool names are quoted literally and must match the registered
    /// rapi_* tool names exactly, or the model will call tools that do not exist. RULE 0 comes
    /// first because a snapshot goes stale whenever the model is edited in JalvaVex. Answers
    /// must compare loadedAt values rather than trust data from an earlier turn. The routing rules
    /// send counting and inventory questions to the snapshot, which works without a calculation.
    /// They keep the results tools for forces, deformations and reactions, which fail with
    /// PROJECT_NOT_CALCULATED or NO_PROJECT_SELECTED. The snapshot workflow order is mandatory:
    /// start, poll status until 'ready', list groups, list items, then get items. A second job must
    /// not be started while one is still pending. modelAvailable=false means only that the snapshot
    /// is not loaded yet, so it must not be reported as the model being unavailable.
    /// </summary>
    public const string Text =
        "JalvaVex MCP server.\n" +
        "\n" +
        "RULE 0 — FRESHNESS PROTOCOL (highest priority, overrides everything below).\n" +
        "The TORTETRA model changes while the user is chatting: every edit in JalvaVex silently invalidates the snapshot held by this server. Data you obtained in an EARLIER turn is therefore ALWAYS unverified.\n" +
        "For EVERY user turn that asks anything about the structural model, the project, its objects, geometry, materials, cross-sections, loads or results, your FIRST action is to call rapi_structural_model_snapshot_availability. Not sometimes — every time, as the first tool call of the turn, BEFORE you write any part of the answer.\n" +
        "  - modelAvailable=true → compare loadedAt with the loadedAt of the data you are about to reuse. Same value → the cached data is still valid and you may answer from it. Different value or you did not record one → re-read the data with the snapshot tools before answering.\n" +
        "  - modelAvailable=false → the model is gone or the project changed. Discard ALL model data from earlier turns, do not mention it, and run the snapshot workflow again.\n" +
        "An answer produced without this check, or built on data whose loadedAt you did not verify, is WRONG even if the numbers happen to be right: it may describe a model the user has already changed. The check is an in-memory lookup that costs milliseconds — there is no budget reason to skip it.\n" +
        "\n" +
        "DATA SOURCES. This server exposes TWO independent sources; picking the wrong one is the most common failure, so always route the question first.\n" +
        "\n" +
        "1) STRUCTURAL MODEL SNAPSHOT (tools: rapi_start_structural_model_snapshot, rapi_get_structural_model_snapshot_status, rapi_structural_model_snapshot_availability, rapi_list_structural_model_groups, rapi_list_structural_model_items, rapi_get_structural_model_item, rapi_get_structural_model_items). Contains everything the user MODELLED: which objects exist and how many (beams, columns, slabs, nodes, supports, loads, load cases, combinations), geometry, materials, cross-sections, project and model information. It does NOT need any calculation and works on a brand-new, uncalculated project.\n" +
        "\n" +
        "2) RESULTS / RAPI (all other rapi_* tools). Contains FEM results of a CALCULATED project: internal forces, deformations, reactions, mesh elements, and also the entities (beams, slabs, nodes). Every one of these tools fails with PROJECT_NOT_CALCULATED or NO_PROJECT_SELECTED when the open project has no results.\n" +
        "\n" +
        "ROUTING RULES:\n" +
        "- 'How many X are in the model?', 'what is the model made of?', 'which materials/cross-sections/loads?', 'what are the dimensions?' → use SNAPSHOT primarily. Answer these from rapi_get_beams / rapi_get_nodes / rapi_get_slabs / rapi_get_info_about_calculated_project only when results available.\n" +
        "- 'What is the maximum moment/deflection/reaction?', 'show me the forces' → RESULTS/RAPI.\n" +
        "- SNAPSHOT WORKFLOW (mandatory order): rapi_start_structural_model_snapshot → wait retryAfterSeconds and poll rapi_get_structural_model_snapshot_status with the returned jobId until state is 'ready' → rapi_list_structural_model_groups → rapi_list_structural_model_items → rapi_get_structural_model_item(s). Do not start a second job while one is queued/running/processing.\n" +
        "- If a RESULTS tool fails because the project is not calculated, DO NOT stop and DO NOT ask the user to run the calculation until you have checked whether the snapshot can answer the question. Only a question that genuinely needs internal forces, deformations or reactions requires a calculation.\n" +
        "- modelAvailable=false from rapi_structural_model_snapshot_availability only means 'not loaded yet'; it is an instruction to start a snapshot, not an answer, and it becomes stale as soon as a job reaches 'ready'. Never report the model as unavailable based on a check made before the snapshot job completed.";
}

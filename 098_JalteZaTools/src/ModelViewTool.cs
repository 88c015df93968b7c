/*
 * Exposes the in-memory structural model snapshot to MCP clients through four read-only tools:
 * list the groups, page through one group's items, fetch one object, and fetch many objects in one
 * call. Each tool reads the current model from the ModelStore service once and answers
 * NO_MODEL_LOADED when there is none. Success payloads carry the model file, a millisecond UTC
 * load time and a cache-policy text. Both fetch tools pass their lookups through ResolveLookup,
 * which turns an id or a type-plus-name pair into matches or one of three lookup errors. The
 * single fetch turns that error into a failed result, while the batch records it in the entry and
 * carries on. Exceptions inside a tool come back as TOOL_EXECUTION_FAILED results instead of
 * propagating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using EvleNor;
using EvleNor.ModelView;

namespace JalteZa.Tools
{
    /// <summary>
    /// The class holds no instance state: every tool is static and reaches the model only through
    /// the IServiceProvider argument, so calls share nothing except what ModelStore holds.
    /// </summary>
    [McpServerToolType]
    public class ModelViewTool
    {
        private const int DefaultPageSize = 100;
        /// <summary>
        /// Cap handed to PageRange.Normalize for a single page of the items listing, so a caller
        /// cannot pull a whole large group in one response.
        /// </summary>
        private const int MaxPageSize = 500;
        /// <summary>
        /// A batch is checked against this before any lookup is resolved, so 51 lookups fail as a
        /// whole with BATCH_TOO_LARGE and none are answered.
        /// </summary>
        private const int MaxBatchSize = 50;

        /// <summary>
        /// Attached as cachePolicy to every success payload of the four tools, next to loadedAt, so
        /// a client can tell whether the data it holds still matches the loaded snapshot.
        /// </summary>
        private const string CachePolicyDirective =
            "This data is a copy of the snapshot identified by loadedAt above and can be silently invalidated by any " +
            "edit in JalvaVex. Before reusing it in ANY later turn you MUST call " +
            "rapi_structural_model_snapshot_availability first and confirm the returned loadedAt is identical. If " +
            "loadedAt differs or modelAvailable=false, discard this data and re-read the model.";

        /// <summary>
        /// Outcomes of ResolveLookup besides success; a null error means matches were found. The
        /// batch tool counts GroupNotFound and ItemNotFound as not found, but not ParamsInvalid.
        /// </summary>
        private enum LookupError { ParamsInvalid, GroupNotFound, ItemNotFound }

        /// <summary>
        /// Projects each group to its type name and item count, in the order GetGroups yields them,
        /// and adds model-level totals; apart from the injected services it takes no arguments, so
        /// an empty model still succeeds with an empty groups array.
        /// </summary>
        [McpServerTool(Name = "rapi_list_structural_model_groups", Title = "List structural model groups",
            ReadOnly = true, Destructive = false, Idempotent = true, OpenWorld = false)]
        [Description(
            "List all object groups of the structural model currently loaded in MCP memory — the entry point for model " +
            "exploration. This is THE source for model composition questions (how many beams/columns/slabs/nodes/loads " +
            "exist, which object types the model contains): each group returns its itemCount. It reads the snapshot, " +
            "not FEM results, so it works on an UNCALCULATED project. Returns JSON with: modelFile (loaded model filename), loadedAt (ISO-8601 UTC load time), " +
            "totalObjects (indexed objects), skippedObjects (array elements excluded from the index), and groups — array of " +
            "{analysisObjectType, itemCount} in first-occurrence file order. Group names are exact opaque " +
            "strings and may contain angle brackets (e.g. 'StructuralCurveAction<CurveStructuralReferenceOnBeam>'); copy them EXACTLY as returned when " +
            "calling rapi_list_structural_model_items, rapi_get_structural_model_item, or rapi_get_structural_model_items. Parameters: " +
            "none. Workflow: run rapi_start_structural_model_snapshot and poll rapi_get_structural_model_snapshot_status until 'ready' first; " +
            "then explore: rapi_list_structural_model_groups → rapi_list_structural_model_items (browse a group) → " +
            "rapi_get_structural_model_item / rapi_get_structural_model_items (full objects).")]
        public static CallToolResult RapiListStructuralModelGroups(IServiceProvider services)
        {
            // Store access, group enumeration and serialization all sit inside the try, so any
            // throw becomes an error result rather than escaping to the MCP server.
            try
            {
                // Current is read once into a local, so every field of the response below
                // describes the same model object.
                var model = services.GetRequiredService<ModelStore>().Current;
                if (model == null)
                    return NoModelLoaded();

                // Anonymous objects give the JSON property names analysisObjectType and itemCount
                // directly; ToArray materializes the groups before serialization.
                var groups = model.GetGroups()
                    .Select(g => new { analysisObjectType = g.AnalysisObjectType, itemCount = g.ItemCount })
                    .ToArray();

                return RapiMcpToolResponse.Ok(new
                {
                    status = "Success",
                    modelFile = model.ModelFile,
                    loadedAt = FormatTimestamp(model.LoadedAt),
                    totalObjects = model.TotalObjects,
                    skippedObjects = model.SkippedObjects,
                    groups,
                    cachePolicy = CachePolicyDirective
                });
            }
            catch (Exception ex)
            {
                // The exception is passed on so the serialized error payload can carry its details
                // alongside the fixed error code.
                return RapiMcpToolResponse.Fail(
                    "rapi_list_structural_model_groups failed",
                    ex,
                    errorCode: "TOOL_EXECUTION_FAILED",
                    possibleSolution: "Inspect server logs and retry.");
            }
        }

        /// <summary>
        /// Filters one group by name, then pages the filtered list; the index carries only id and
        /// name, and full objects come from the fetch tools.
        /// </summary>
        [McpServerTool(Name = "rapi_list_structural_model_items", Title = "List structural model items",
            ReadOnly = true, Destructive = false, Idempotent = true, OpenWorld = false)]
        [Description(
            "List the objects of one group of the structural model loaded in MCP memory, with pagination — index only, " +
            "no object payloads. Returns JSON with: modelFile, groupName, totalCount (items after the optional name " +
            "filter), startIndex, returnedCount, hasMore (true when more items exist after this page), nextStartIndex " +
            "(startIndex for the next page; null when hasMore is false), and items — array of {id, name} in stable file " +
            "order. Parameters: groupName (required; must match EXACTLY — case and angle brackets included — a name returned " +
            "by rapi_list_structural_model_groups; an unknown group fails with GROUP_NOT_FOUND and lists the available " +
            "groups in context), startIndex (default 0), count (default 100, max 500), nameContains (optional case-insensitive substring " +
            "filter on name, applied before pagination). A startIndex at or past the last item returns an empty page (not " +
            "an error). Workflow: repeat with the returned nextStartIndex until hasMore is false; then fetch full objects with " +
            "rapi_get_structural_model_item or rapi_get_structural_model_items.")]
        public static CallToolResult RapiListStructuralModelItems(
            IServiceProvider services,
            [Description("Exact group name as returned by rapi_list_structural_model_groups (including angle brackets).")]
            string groupName,
            [Description("Zero-based index of the first item to return (default 0). Values past the last item yield an empty page.")]
            int startIndex = 0,
            [Description("Maximum number of items to return (default 100, max 500; out-of-range values are clamped).")]
            int count = 100,
            [Description("Optional case-insensitive substring filter applied to item names before pagination.")]
            string nameContains = null)
        {
            try
            {
                var model = services.GetRequiredService<ModelStore>().Current;
                if (model == null)
                    return NoModelLoaded();

                // A null groupName becomes an empty string so GetGroupItems always gets a key; a
                // null result means the group is unknown, and the error then echoes the name as
                // the caller sent it.
                var items = model.GetGroupItems(groupName ?? string.Empty);
                if (items == null)
                    return GroupNotFound(model, groupName);

                // Without a filter the group list is used as is; with one, names are matched by
                // case-insensitive substring and copied into a list so Count is known for paging.
                // For names B1, b2 and C1 and nameContains "b", two entries remain and totalCount
                // is 2.
                IReadOnlyList<ModelObjectEntry> filtered = string.IsNullOrEmpty(nameContains)
                    ? items
                    : items.Where(e => e.Name.Contains(nameContains, StringComparison.OrdinalIgnoreCase)).ToList();

                // Normalize receives the requested start and count, the filtered total and the
                // cap; its StartIndex and Count drive Skip and Take below, and its HasMore and
                // NextStartIndex go straight into the response.
                var range = PageRange.Normalize(startIndex, count, filtered.Count, MaxPageSize);
                // StartIndex is cast to int for Skip; a start beyond the end makes Skip yield an
                // empty sequence, so the page is empty rather than an exception.
                var page = filtered
                    .Skip((int)range.StartIndex)
                    .Take(range.Count)
                    .Select(e => new { id = e.Id, name = e.Name })
                    .ToArray();

                // totalCount is the size after filtering, not the size of the whole group, so
                // paging fields stay consistent with it.
                return RapiMcpToolResponse.Ok(new
                {
                    status = "Success",
                    modelFile = model.ModelFile,
                    loadedAt = FormatTimestamp(model.LoadedAt),
                    groupName,
                    totalCount = filtered.Count,
                    startIndex = range.StartIndex,
                    returnedCount = page.Length,
                    hasMore = range.HasMore,
                    nextStartIndex = range.NextStartIndex,
                    items = page,
                    cachePolicy = CachePolicyDirective
                });
            }
            catch (Exception ex)
            {
                // The raw parameters go into the error context so a failed call can be matched to
                // its inputs.
                return RapiMcpToolResponse.Fail(
                    "rapi_list_structural_model_items failed",
                    ex,
                    context: new { groupName, startIndex, count, nameContains },
                    errorCode: "TOOL_EXECUTION_FAILED",
                    possibleSolution: "Inspect server logs and retry.");
            }
        }

        /// <summary>
        /// Resolves a single id or type-plus-name lookup and returns every match as raw JSON; more
        /// than one item comes back only when a type and name pair is ambiguous.
        /// </summary>
        [McpServerTool(Name = "rapi_get_structural_model_item", Title = "Get structural model item",
            ReadOnly = true, Destructive = false, Idempotent = true, OpenWorld = false)]
        [Description(
            "Get one object of the structural model loaded in MCP memory as its full raw JSON, exactly as exported by " +
            "JalvaVex (nested sub-objects stay inline). Returns JSON with: modelFile, matchCount, and items — array " +
            "of the full raw objects (1 for id lookup; all matches when a type+name pair is ambiguous). " +
            "Parameters: pass id alone (case-insensitive; wins over everything else), OR pass BOTH analysisObjectType and name " +
            "(analysisObjectType exact as returned by rapi_list_structural_model_groups, name case-insensitive) — name without type fails with " +
            "LOOKUP_PARAMS_INVALID. Errors: GROUP_NOT_FOUND (unknown analysisObjectType, " +
            "available groups in context), ITEM_NOT_FOUND (nothing matched — browse candidates with " +
            "rapi_list_structural_model_items). Workflow: for several objects at once use rapi_get_structural_model_items. " +
            "To get Project information and Model information:\n" +
            "(1) call rapi_get_structural_model_item with parameter id = \"b27db1ad-a6e8-476e-8494-56e98bf2dcf5\" (ProjectInformation)\n" +
            "(2) call rapi_get_structural_model_item with parameter id = \"b7a9b9c1-f38a-46ee-bd2a-5d5fc12fcda4\" (ModelInformation)\n" +
            "(3) call rapi_get_info_about_calculated_project")]
        public static CallToolResult RapiGetStructuralModelItem(
            IServiceProvider services,
            [Description("Object id (GUID). When provided it wins; name/analysisObjectType are ignored.")]
            string id = null,
            [Description("Object name; requires analysisObjectType.")]
            string name = null,
            [Description("Exact group name as returned by rapi_list_structural_model_groups; required with name.")]
            string analysisObjectType = null)
        {
            try
            {
                var model = services.GetRequiredService<ModelStore>().Current;
                if (model == null)
                    return NoModelLoaded();

                // The loose parameters are wrapped into the same ModelItemLookup the batch tool
                // receives, so both tools follow one set of lookup rules.
                var lookup = new ModelItemLookup(id, name, analysisObjectType);
                var (matches, error) = ResolveLookup(model, lookup);
                // Each error maps to its own failure; the default arm handles ItemNotFound, and
                // GroupNotFound lists the available groups rather than echoing the lookup.
                if (error != null)
                    return error switch
                    {
                        LookupError.ParamsInvalid => RapiMcpToolResponse.Fail(
                            "Provide either 'id' alone, or both 'analysisObjectType' and 'name'.",
                            context: EchoLookup(lookup),
                            errorCode: "LOOKUP_PARAMS_INVALID",
                            possibleSolution: "Two legal forms exist: lookup by id (no other parameters needed), or lookup by the exact analysisObjectType plus the object name."),
                        LookupError.GroupNotFound => GroupNotFound(model, analysisObjectType),
                        _ => RapiMcpToolResponse.Fail(
                            "No object matched the lookup.",
                            context: EchoLookup(lookup),
                            errorCode: "ITEM_NOT_FOUND",
                            possibleSolution: "Verify the id or the type+name pair. Browse the group with rapi_list_structural_model_items to find valid ids and names.")
                    };

                // matches is non-null here because ResolveLookup returns null matches only
                // together with an error; each match is reparsed from its raw text by RawElement.
                return RapiMcpToolResponse.Ok(new
                {
                    status = "Success",
                    modelFile = model.ModelFile,
                    loadedAt = FormatTimestamp(model.LoadedAt),
                    matchCount = matches.Count,
                    items = matches.Select(RawElement).ToArray(),
                    cachePolicy = CachePolicyDirective
                });
            }
            catch (Exception ex)
            {
                // The error context repeats the three inputs exactly as received.
                return RapiMcpToolResponse.Fail(
                    "rapi_get_structural_model_item failed",
                    ex,
                    context: new { id, name, analysisObjectType },
                    errorCode: "TOOL_EXECUTION_FAILED",
                    possibleSolution: "Inspect server logs and retry.");
            }
        }

        /// <summary>
        /// Resolves up to MaxBatchSize lookups in input order and reports each one separately, so
        /// one bad entry does not fail the batch.
        /// </summary>
        [McpServerTool(Name = "rapi_get_structural_model_items", Title = "Get structural model items",
            ReadOnly = true, Destructive = false, Idempotent = true, OpenWorld = false)]
        [Description(
            "Get several objects of the structural model loaded in MCP memory in one round-trip (e.g. all materials, or " +
            "both end nodes of a member). Returns JSON with: modelFile, requestedCount, notFoundCount (entries that matched nothing, including entries naming " +
            "an unknown group; entries rejected as invalid parameters are not counted), and results — array " +
            "aligned one-to-one with the input order; each element has lookup (the echoed input), matchCount, " +
            "items (the matched full raw objects), and error (only when that entry's parameters were " +
            "invalid — a bad or missed entry never fails the whole batch). Parameters: lookups — required array (max 50) of " +
            "{id, name, analysisObjectType}; each entry follows the rapi_get_structural_model_item rules (id alone and it wins, or BOTH " +
            "analysisObjectType — exact as returned by rapi_list_structural_model_groups — and name, case-insensitive). More than 50 lookups fails with " +
            "BATCH_TOO_LARGE. Workflow: browse ids/names first with rapi_list_structural_model_items, then batch-fetch " +
            "the full objects here.")]
        public static CallToolResult RapiGetStructuralModelItems(
            IServiceProvider services,
            [Description("Array of lookup objects, each {id} or {analysisObjectType, name}. Maximum 50 entries.")]
            ModelItemLookup[] lookups)
        {
            try
            {
                var model = services.GetRequiredService<ModelStore>().Current;
                if (model == null)
                    return NoModelLoaded();

                // A null or empty array is rejected before the size check, since there is nothing
                // to resolve.
                if (lookups == null || lookups.Length == 0)
                    return RapiMcpToolResponse.Fail(
                        "The 'lookups' parameter is required and must contain at least one entry.",
                        errorCode: "LOOKUP_PARAMS_INVALID",
                        possibleSolution: "Pass an array of lookup objects, each with an id, or with analysisObjectType and name.");

                if (lookups.Length > MaxBatchSize)
                    return RapiMcpToolResponse.Fail(
                        $"Too many lookups in one call: {lookups.Length}. The maximum is {MaxBatchSize}.",
                        errorCode: "BATCH_TOO_LARGE",
                        possibleSolution: $"Split the request into batches of at most {MaxBatchSize} lookups.");

                // Counts entries that named an unknown group or matched nothing; entries with
                // invalid parameters are left out of this count.
                int notFound = 0;
                // Capacity matches the input so results stay aligned one-to-one with lookups, one
                // entry appended per lookup in order.
                var results = new List<object>(lookups.Length);
                foreach (var lookup in lookups)
                {
                    // Each lookup is resolved on its own; an error on one entry only shapes that
                    // entry and the loop continues.
                    var (matches, error) = ResolveLookup(model, lookup);
                    // A dictionary is used so the error key can be added only when needed; on any
                    // error matches is null, giving matchCount 0 and an empty items array.
                    var entry = new Dictionary<string, object>
                    {
                        ["lookup"] = EchoLookup(lookup),
                        ["matchCount"] = matches?.Count ?? 0,
                        ["items"] = matches == null ? Array.Empty<System.Text.Json.JsonElement>() : matches.Select(RawElement).ToArray()
                    };
                    // ParamsInvalid gets a message but no count; GroupNotFound gets a message and
                    // a count; ItemNotFound is counted but left without a message, its zero
                    // matchCount being the signal.
                    if (error == LookupError.ParamsInvalid)
                        entry["error"] = "Invalid lookup: provide either 'id' alone, or both 'analysisObjectType' and 'name'.";
                    else if (error == LookupError.GroupNotFound)
                    { entry["error"] = $"Group '{lookup.AnalysisObjectType}' does not exist in the loaded model. Group names must match exactly as returned by rapi_list_structural_model_groups."; notFound++; }
                    else if (error == LookupError.ItemNotFound)
                        notFound++;
                    results.Add(entry);
                }

                // requestedCount is the input length, so a client can check results against it.
                return RapiMcpToolResponse.Ok(new
                {
                    status = "Success",
                    modelFile = model.ModelFile,
                    loadedAt = FormatTimestamp(model.LoadedAt),
                    requestedCount = lookups.Length,
                    notFoundCount = notFound,
                    results,
                    cachePolicy = CachePolicyDirective
                });
            }
            catch (Exception ex)
            {
                // Unlike the single fetch, the lookups are not echoed in the error context, since
                // the array may hold up to fifty entries.
                return RapiMcpToolResponse.Fail(
                    "rapi_get_structural_model_items failed",
                    ex,
                    errorCode: "TOOL_EXECUTION_FAILED",
                    possibleSolution: "Inspect server logs and retry.");
            }
        }

        // ── help ──────────────────────────────────────────────────────────

        /// <summary>
        /// Resolves one lookup. By id when an id is given (it always wins); otherwise by
        /// group + name, which requires both. By name the group is asked first, so a bad
        /// group and a missed name can be told apart.
        /// </summary>
        private static (IReadOnlyList<ModelObjectEntry> Matches, LookupError? Error) ResolveLookup(
            LoadedModel model, ModelItemLookup lookup)
        {
            // A non-blank id is used even when name and type are also given, and those two are
            // then ignored; whitespace-only ids count as absent.
            if (!string.IsNullOrWhiteSpace(lookup.Id))
            {
                var entry = model.FindById(lookup.Id);
                // A found entry is wrapped in a one-element array so callers always receive a
                // list.
                return entry != null ? (new[] { entry }, null) : (null, LookupError.ItemNotFound);
            }

            // Both name and type must be non-blank; a name alone, a type alone, or whitespace-only
            // values are all ParamsInvalid.
            if (string.IsNullOrWhiteSpace(lookup.Name) || string.IsNullOrWhiteSpace(lookup.AnalysisObjectType))
                return (null, LookupError.ParamsInvalid);

            // GetGroupItems is called here only for its null check; its list is not used further.
            if (model.GetGroupItems(lookup.AnalysisObjectType) == null)
                return (null, LookupError.GroupNotFound);

            var matches = model.FindByGroupAndName(lookup.AnalysisObjectType, lookup.Name);
            // An empty match list becomes null plus ItemNotFound, which keeps the rule that
            // matches is null exactly when an error is set.
            return matches.Count > 0 ? (matches, null) : (null, LookupError.ItemNotFound);
        }

        /// <summary>
        /// Failure returned by every tool when no structural model is loaded in memory.
        /// </summary>
        private static CallToolResult NoModelLoaded()
        {
            // Every tool returns this result as soon as ModelStore has no current model, before
            // any parameters are examined.
            return RapiMcpToolResponse.Fail(
                "No structural model is loaded in MCP memory. This tool requires a loaded model.",
                errorCode: "NO_MODEL_LOADED",
                possibleSolution:
                    "You MUST load the model before retrying. Exact steps: " +
                    "(1) Call rapi_start_structural_model_snapshot — it returns a jobId. " +
                    "(2) Poll rapi_get_structural_model_snapshot_status with that jobId until state = 'ready'. " +
                    "(3) Retry this tool. The model lives only in memory — this is also required after a " +
                    "server restart. This error NEVER means the project must be calculated first — the snapshot " +
                    "works on an uncalculated project. DO NOT skip the snapshot step or call this tool again " +
                    "without loading the model first.");
        }

        /// <summary>
        /// Builds GROUP_NOT_FOUND for both the items listing and the single fetch; a null groupName
        /// shows as an empty string inside the quotes, because interpolation renders null as empty.
        /// </summary>
        private static CallToolResult GroupNotFound(LoadedModel model, string groupName)
        {
            // Every known group name goes into the context, so the caller can retry with an exact
            // name.
            var available = model.GetGroups().Select(g => g.AnalysisObjectType).ToArray();
            return RapiMcpToolResponse.Fail(
                $"Group '{groupName}' does not exist in the loaded model.",
                context: new { availableGroups = available },
                errorCode: "GROUP_NOT_FOUND",
                possibleSolution: "Group names must match exactly as returned by rapi_list_structural_model_groups (case and angle brackets included). Pick one of the available groups listed in context.");
        }

        /// <summary>
        /// Parses the entry's own raw text into a JSON value embedded in the response.
        /// The root element is cloned before the document is disposed, so the raw item
        /// survives exactly as exported.
        /// </summary>
        private static System.Text.Json.JsonElement RawElement(ModelObjectEntry entry)
        {
            // Parse throws on malformed RawJson; that exception reaches the calling tool's catch,
            // so one bad entry turns the whole call, batch included, into TOOL_EXECUTION_FAILED.
            using var doc = System.Text.Json.JsonDocument.Parse(entry.RawJson);
            return doc.RootElement.Clone();
        }

        /// <summary>The lookup exactly as the caller sent it, for error context and batch echo.</summary>
        private static object EchoLookup(ModelItemLookup lookup) => new
        {
            id = lookup.Id,
            name = lookup.Name,
            analysisObjectType = lookup.AnalysisObjectType
        };

        /// <summary>Canonical rendering of <see cref="LoadedModel.LoadedAt"/> in the JSON payloads.</summary>
        private static string FormatTimestamp(DateTime utc) =>
            utc.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture);
    }
}

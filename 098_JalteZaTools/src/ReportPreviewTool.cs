/*
 * Exposes three read-only MCP tools over the Report Preview document: a count-only summary, a
 * block map with per-block byte sizes, and a batch fetch of full block content from one selection.
 * Every call resolves CommandLineOptions from the service provider and re-reads the document from
 * options.ResultsFolder through ReportPreviewReader, so no state is kept between calls and a
 * regenerated preview shows up on the next call. The descriptions steer callers from summary to
 * structure to blocks, but no method checks that order. Each method turns reader exceptions into
 * RapiMcpToolResponse.Fail results with an error code and a hint instead of letting them escape.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.Json;
using Microsoft.Extensions.DependencyInjection;
using ModelContextProtocol.Protocol;
using ModelContextProtocol.Server;
using EvleNor;
using EvleNor.ReportPreview;

namespace JalteZa.Tools;

/// <summary>
/// Marks the class so the MCP server can find the static tool methods below; the class holds no
/// fields and is never used as an instance.
/// </summary>
[McpServerToolType]
public class ReportPreviewTool
{
    /// <summary>
    /// The annotation flags are hints for the client; the body only reads the results folder and
    /// builds JSON, which matches ReadOnly and Idempotent.
    /// </summary>
    [McpServerTool(
        Name = "rapi_get_report_preview_summary",
        Title = "Get Report Preview summary",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description("Fastest overview of the Report Preview document: returns only counts, no block content and no block list. Returns JSON with: status, selectionCount (number of selections), metadata (full metadata object, including the generation timestamp), and selections (array of minimal selection summaries with index and blockCount only). Parameters: none. Workflow: use this when you only need to know whether Report Preview content exists and how large it is; call rapi_list_report_preview_structure when you need the per-block index, type and sizeBytes needed to plan a fetch. Note: Report Preview is generated from the TORTETRA Engineer UI (Checks -> Detailed output). Not a source of model composition data: for what the model contains (how many beams/slabs/nodes, geometry, materials, cross-sections) use the structural model snapshot tools instead. Only the detailed output of a supported group of checks produces Report Preview content; if the selected check does not support this tool call, nothing is generated. Fails with FILE_NOT_FOUND if the Report Preview content is not available.")]
    public static CallToolResult RapiGetReportPreviewSummary(IServiceProvider services)
    {
        // This is resolved before the try block, so a missing CommandLineOptions registration
        // escapes as an exception instead of becoming a TOOL_EXECUTION_FAILED result.
        var options = services.GetRequiredService<CommandLineOptions>();

        try
        {
            // The whole document is parsed even though only counts are returned, so this call
            // costs as much disk and parse time as the structure listing.
            var doc = ReportPreviewReader.Read(options.ResultsFolder);
            // The JSON string from ReportPreviewJson is passed through unchanged, so its shape and
            // property casing come from that builder and not from RapiToolHelpers.JsonOptions.
            return RapiMcpToolResponse.FromJson(ReportPreviewJson.BuildMetadataSummaryJson(doc.Selections));
        }
        catch (FileNotFoundException ex)
        {
            // FileNotFoundException is caught first; it is the expected case when the preview has
            // never been generated for the results folder.
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "FILE_NOT_FOUND", "Open the Report Preview in TORTETRA Engineer and press the refresh button to generate the content, then retry. Note: only the detailed output preview for a selected group of checks is supported — other preview types are not available.");
        }
        catch (InvalidDataException ex)
        {
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "INVALID_STRUCTURE", "The Report Preview content has an unexpected structure. Regenerate it from TORTETRA Engineer and retry.");
        }
        catch (ArgumentException ex)
        {
            // Every ArgumentException from reading or building lands here, including
            // ArgumentNullException and ArgumentOutOfRangeException, and all of them get the "no
            // selections" hint whatever the real cause.
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "INVALID_STRUCTURE", "The Report Preview content contains no selections. Regenerate it from TORTETRA Engineer (Checks -> Detailed output) and retry.");
        }
        catch (Exception ex)
        {
            // The catch-all passes the exception object to Fail, and the message text is fixed, so
            // the client sees the tool name rather than the raw exception message.
            return RapiMcpToolResponse.Fail("rapi_get_report_preview_summary failed", ex, null, "TOOL_EXECUTION_FAILED", "Inspect server logs and retry.");
        }
    }

    [McpServerTool(
        Name = "rapi_list_report_preview_structure",
        Title = "List Report Preview structure",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description("Lists the full structure of the Report Preview document - all selections and, for each selection, all its blocks - without returning any block content. This is the map you use to decide what to fetch. Returns JSON with: status, selectionCount, metadata, and selections (array of selection summaries with index, name, blockCount, and a blocks array). Each block entry carries index, type, an optional hint, and sizeBytes - the exact number of UTF-8 bytes that block's content occupies in the rapi_get_report_preview_blocks response (compact JSON with non-ASCII characters escaped, so it already accounts for Greek letters and TeX formulas). Use sizeBytes to size a batch: sum it over the blocks you intend to request and keep the total within your context budget, splitting the request across several rapi_get_report_preview_blocks calls when needed. Parameters: none. Workflow: call this first to identify the selections and blocks of interest, then pass the returned selectionIndex and block index values to rapi_get_report_preview_blocks to fetch the actual content; use rapi_get_report_preview_summary instead when counts alone are enough. Note: Report Preview is generated from the TORTETRA Engineer UI (Checks -> Detailed output). Not a source of model composition data: for what the model contains (how many beams/slabs/nodes, geometry, materials, cross-sections) use the structural model snapshot tools instead. Only the detailed output of a supported group of checks produces Report Preview content; if the selected check does not support this tool call, nothing is generated. Fails with FILE_NOT_FOUND if the Report Preview content is not available.")]
    public static CallToolResult RapiListReportPreviewStructure(IServiceProvider services)
    {
        // This resolves options the same way as the summary tool, outside the try block.
        var options = services.GetRequiredService<CommandLineOptions>();

        try
        {
            var doc = ReportPreviewReader.Read(options.ResultsFolder);
            // The structure is produced as a JSON string and then parsed again so that its
            // metadata and selections can be inserted as JsonElement values into a new envelope
            // without building them twice.
            var structureJson = ReportPreviewJson.BuildSelectionsSummaryJson(doc.Selections);
            var structure = JsonDocument.Parse(structureJson).RootElement;
            // GetProperty throws KeyNotFoundException if the builder leaves out either property;
            // that exception reaches the generic catch and is reported as TOOL_EXECUTION_FAILED.
            var metadata = structure.GetProperty("metadata");
            var selections = structure.GetProperty("selections");

            // SelectionCount is taken from doc.Selections.Count and not from the parsed JSON, so
            // it stays correct even if the builder's array is shaped differently.
            var payload = new
            {
                Status = "Success",
                SelectionCount = doc.Selections.Count,
                Metadata = metadata,
                Selections = selections
            };

            // The JsonElement values are written back as their raw JSON, and the outer property
            // names follow the naming policy in RapiToolHelpers.JsonOptions.
            return RapiMcpToolResponse.FromJson(JsonSerializer.Serialize(payload, RapiToolHelpers.JsonOptions));
        }
        catch (FileNotFoundException ex)
        {
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "FILE_NOT_FOUND", "Open the Report Preview in TORTETRA Engineer and press the refresh button to generate the content, then retry. Note: only the detailed output preview for a selected group of checks is supported — other preview types are not available.");
        }
        catch (InvalidDataException ex)
        {
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "INVALID_STRUCTURE", "The Report Preview content has an unexpected structure. Regenerate it from TORTETRA Engineer and retry.");
        }
        catch (ArgumentException ex)
        {
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "INVALID_STRUCTURE", "The Report Preview content contains no selections. Regenerate it from TORTETRA Engineer (Checks -> Detailed output) and retry.");
        }
        catch (Exception ex)
        {
            return RapiMcpToolResponse.Fail("rapi_list_report_preview_structure failed", ex, null, "TOOL_EXECUTION_FAILED", "Inspect server logs and retry.");
        }
    }

    [McpServerTool(
        Name = "rapi_get_report_preview_blocks",
        Title = "Get Report Preview blocks",
        ReadOnly = true,
        Destructive = false,
        Idempotent = true,
        OpenWorld = false)]
    [Description("Fetches the full content of one or more blocks from a single selection of the Report Preview document. Returns the complete raw JSON of every requested block including all nested elements. Parameters: selectionIndex (zero-based index into the selection array), blockIndexes (array of zero-based indexes into that selection's blocks array, at least one, no maximum). Returns JSON with: status, selectionIndex, requestedCount, failedCount, and blocks - an array with exactly one entry per requested index, in input order, duplicates kept. Every entry has the identical uniform shape {status, blockIndex, block, errorCode, error}, where unused fields are null: a successful entry is {status:\"Success\", blockIndex, block:{identifier,title,type,elements}, errorCode:null, error:null} and an out-of-range index yields {status:\"Error\", blockIndex, block:null, errorCode:\"BLOCK_OUT_OF_RANGE\", error:\"...\"} without failing the rest of the call, so the top-level status stays Success even when every index is invalid - inspect failedCount or the per-entry status. Workflow: call rapi_list_report_preview_structure first to learn the valid selectionIndex and block index ranges and each block's sizeBytes, then request every block you need in a single call while keeping the summed sizeBytes within your context budget. Note: Report Preview is generated from the TORTETRA Engineer UI (Checks -> Detailed output). Only the detailed output of a supported group of checks produces Report Preview content; if the selected check does not support this tool call, nothing is generated. Fails as a whole with FILE_NOT_FOUND if the Report Preview content is not available, SELECTION_OUT_OF_RANGE if the selectionIndex is invalid, or BLOCK_INDEXES_PARAM_INVALID if blockIndexes is empty.")]
    public static CallToolResult RapiGetReportPreviewBlocks(
        IServiceProvider services,
        [Description("Zero-based index of the selection to retrieve. Call rapi_list_report_preview_structure first to get the valid range.")]
        int selectionIndex,
        [Description("Array of zero-based block indexes within the selection to retrieve. Pass every block you need in a single call, e.g. [0, 1, 4]. Call rapi_list_report_preview_structure first to get the valid range and each block's sizeBytes. Must contain at least one index; there is no maximum. Out-of-range indexes are reported per entry and do not fail the call.")]
        int[] blockIndexes)
    {
        // As in the other tools, options are resolved outside the try block.
        var options = services.GetRequiredService<CommandLineOptions>();

        try
        {
            // Validation runs before the document is read, so an empty or rejected blockIndexes
            // fails quickly without touching the disk; the requested selectionIndex is still
            // echoed in the details.
            var validation = ReportPreviewBlockBatch.Validate(blockIndexes);
            if (!validation.IsValid)
            {
                return RapiMcpToolResponse.Fail(
                    validation.Error!,
                    null,
                    new { selectionIndex },
                    validation.ErrorCode,
                    validation.PossibleSolution);
            }

            // The document is read only after the block index list has passed validation.
            var doc = ReportPreviewReader.Read(options.ResultsFolder);

            // Out-of-range selection indexes fail the whole call, unlike out-of-range block
            // indexes. For example, with 3 selections the valid indexes are 0 to 2, so an index of
            // 3 or -1 fails.
            if (selectionIndex < 0 || selectionIndex >= doc.Selections.Count)
            {
                var lastValidSelectionIndex = doc.Selections.Count - 1;
                // With zero selections lastValidSelectionIndex would be -1 and the text would read
                // "0--1", so that case is reported as "N/A (no selections)" instead.
                var validSelectionRange = doc.Selections.Count == 0 ? "N/A (no selections)" : $"0-{lastValidSelectionIndex}";

                return RapiMcpToolResponse.Fail(
                    $"Selection index {selectionIndex} is out of range. Valid range: {validSelectionRange} ({doc.Selections.Count} selections total).",
                    null,
                    new { selectionIndex, validSelectionRange, selectionCount = doc.Selections.Count },
                    "SELECTION_OUT_OF_RANGE",
                    "Call rapi_list_report_preview_structure first to get the valid selection index range, then retry with a valid selection index.");
            }

            // This is safe to index because the range check above has already returned for any
            // invalid value.
            var selection = doc.Selections[selectionIndex];
            // Each requested block index is resolved against this selection's blocks in input
            // order. The selectionIndex is passed along so that per-entry results can refer to it.
            var resolutions = ReportPreviewBlockBatch.Resolve(blockIndexes, selection.Blocks, selectionIndex);
            // Build turns the resolutions into the uniform entry shape from the tool description
            // and counts the failed entries. An out-of-range block index becomes a failed entry
            // instead of an exception.
            var (blocks, failedCount) = ReportPreviewBlockBatch.Build(resolutions);

            // requestedCount is taken from resolutions.Count, so duplicates are counted. For
            // example, blockIndexes [0, 0, 7] on a selection with 5 blocks gives a requestedCount
            // of 3 and a failedCount of 1, with the top-level status still "Success".
            var payload = new
            {
                status = "Success",
                selectionIndex,
                requestedCount = resolutions.Count,
                failedCount,
                blocks
            };

            // Ok receives the object and serializes it itself, unlike the other two tools, which
            // hand FromJson a JSON string they have already serialized.
            return RapiMcpToolResponse.Ok(payload);
        }
        catch (FileNotFoundException ex)
        {
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "FILE_NOT_FOUND", "Open the Report Preview in TORTETRA Engineer and press the refresh button to generate the content, then retry. Note: only the detailed output preview for a selected group of checks is supported — other preview types are not available.");
        }
        catch (InvalidDataException ex)
        {
            // There is no ArgumentException handler here, so such exceptions from the reader fall
            // through to the generic catch and are reported as TOOL_EXECUTION_FAILED rather than
            // INVALID_STRUCTURE.
            return RapiMcpToolResponse.Fail(ex.Message, null, null, "INVALID_STRUCTURE", "The Report Preview content has an unexpected structure. Regenerate it from TORTETRA Engineer and retry.");
        }
        catch (Exception ex)
        {
            // The fixed message names the tool, and the caught exception goes to Fail as its
            // second argument.
            return RapiMcpToolResponse.Fail("rapi_get_report_preview_blocks failed", ex, null, "TOOL_EXECUTION_FAILED", "Inspect server logs and retry.");
        }
    }
}

namespace EvleNor.ReportPreview;

/// <summary>
/// Validation and per-index resolution of a <c>blockIndexes</c> batch.
/// </summary>
public static class ReportPreviewBlockBatch
{
    public const string ParamInvalidErrorCode = "BLOCK_INDEXES_PARAM_INVALID";
    public const string OutOfRangeErrorCode = "BLOCK_OUT_OF_RANGE";

    /// <summary>
    /// Both a null array and an empty array give the same error. A valid result has all three
    /// fields null.
    /// </summary>
    public static BlockIndexBatchValidation Validate(int[]? blockIndexes) =>
        blockIndexes is null || blockIndexes.Length == 0
            ? new BlockIndexBatchValidation(
                "blockIndexes must contain at least one block index.",
                ParamInvalidErrorCode,
                "Pass an array with one or more block indexes from rapi_list_report_preview_structure.")
            : new BlockIndexBatchValidation(null, null, null);

    /// <summary>One resolution per requested index, in request order, duplicates kept.</summary>
    public static List<BlockIndexResolution> Resolve(int[] blockIndexes, IReadOnlyList<ReportPreviewBlock> blocks, int selectionIndex) =>
        blockIndexes.Select(i => i >= 0 && i < blocks.Count
                ? new BlockIndexResolution(i, blocks[i], null, null)
                : new BlockIndexResolution(i, null,
                    $"Block index {i} is out of range for selection {selectionIndex}. Valid range: {(blocks.Count == 0 ? "N/A (no blocks)" : $"0-{blocks.Count - 1}")}.",
                    OutOfRangeErrorCode))
            .ToList();

    /// <summary>Entries of the uniform shape {status, blockIndex, block, errorCode, error} and the failed count.</summary>
    public static (List<object> Blocks, int FailedCount) Build(IReadOnlyList<BlockIndexResolution> resolutions)
    {
        var blocks = resolutions.Select(r => (object)new
        {
            // A resolution without a block is reported as Error.
            status = r.IsResolved ? "Success" : "Error",
            blockIndex = r.RequestedIndex,
            block = r.Block is null ? null : ReportPreviewReader.ToPayload(r.Block),
            errorCode = r.ErrorCode,
            error = r.Error,
        }).ToList();
        // Duplicates are counted each time they fail. For example, [7, 7] with 3 blocks gives 2.
        return (blocks, resolutions.Count(r => !r.IsResolved));
    }
}

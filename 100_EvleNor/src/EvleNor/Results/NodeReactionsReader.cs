using System.Collections.Generic;

namespace EvleNor.Results;

/// <summary>
/// Support node reaction forces and moments (global coordinate system) read behind the MCP
/// <c>rapi_get_node_reactions</c> tool: R_x, R_y, R_z, M_x, M_y, M_z.
/// </summary>
public static class NodeReactionsReader
{
    /// <summary>
    /// Reads the reaction result of one node in the given load case. Returns <c>null</c> when
    /// RAPI yields no result for the node.
    /// </summary>
    public static Dictionary<string, object>? Read(RapiManager manager, uint nodeId, uint loadCaseNumber)
    {
        // Unlike the extremes search, read exceptions are not caught here and propagate to the
        // caller.
        var values = manager.LoadReactionResult(
            nodeId,
            loadCaseNumber,
            Results64Enums.eCoordSystem.eCoordSys_Global);
        if (values is null)
        {
            return null;
        }

        // Index order 0–5 must stay in step with the component order in
        // NodeReactionsExtremesSearch.
        return new Dictionary<string, object>
        {
            ["R_x"] = values.GetValue(0, 0),
            ["R_y"] = values.GetValue(1, 0),
            ["R_z"] = values.GetValue(2, 0),
            ["M_x"] = values.GetValue(3, 0),
            ["M_y"] = values.GetValue(4, 0),
            ["M_z"] = values.GetValue(5, 0),
        };
    }
}

using System;
using System.Linq;

namespace EvleNor.Results;

/// <summary>
/// Full-model nodal reaction extreme search behind the MCP
/// <c>rapi_get_nodes_reactions_extremes</c> tool: for each of the six reaction components
/// (<c>R_x</c>–<c>R_z</c>, <c>M_x</c>–<c>M_z</c>) the minimum and maximum across all supported
/// nodes of a load case, together with the node that attains it. Global coordinate system for
/// every component.
///
/// Nodes are iterated in ascending node number order, so ties on an extreme value resolve to
/// the node first in node number order.
///
/// Nodes whose reaction read throws are skipped and counted in
/// <see cref="NodeReactionsExtremes.SkippedNodeCount"/> rather than aborting the sweep, so one
/// bad node does not discard the extremes of every other node. Skipped nodes contribute no
/// candidates for any component.
/// </summary>
public static class NodeReactionsExtremesSearch
{
    /// <summary>Number of reaction components reported (R_x–R_z, M_x–M_z).</summary>
    private const int ComponentCount = 6;

    /// <summary>
    /// Throws InvalidOperationException from a reaction read to the caller; every other read
    /// exception only counts a skipped node.
    /// </summary>
    public static NodeReactionsExtremes Search(RapiManager manager, uint loadCaseNumber)
    {
        // Ascending node number order is what makes ties resolve to the lowest-numbered node.
        var nodes = manager.GetNodeNames().OrderBy(kvp => kvp.Key);

        var min = new double[ComponentCount];
        var max = new double[ComponentCount];
        var minNode = new string[ComponentCount];
        var maxNode = new string[ComponentCount];
        // hasValue per component seeds min and max from the first supported node, so no sentinel
        // like double.MaxValue is needed.
        var hasValue = new bool[ComponentCount];

        int supported = 0;
        int skipped = 0;
        foreach (var (nodeId, nodeName) in nodes)
        {
            ExternalResultsAPI.CXEP_Result? values;
            try
            {
                values = manager.LoadReactionResult(
                    nodeId,
                    loadCaseNumber,
                    Results64Enums.eCoordSystem.eCoordSys_Global);
            }
            catch (InvalidOperationException)
            {
                // Rethrown rather than counted as a skipped node.
                throw;
            }
            catch
            {
                ++skipped;
                continue;
            }

            // A null result means no reaction, such as an unsupported node; it is neither
            // supported nor skipped.
            if (values is null)
            {
                continue;
            }

            ++supported;
            for (uint i = 0; i < ComponentCount; i++)
            {
                // Component index i matches the R_x, R_y, R_z, M_x, M_y, M_z order used below when
                // building the record.
                double value = values.GetValue(i, 0);
                if (!hasValue[i])
                {
                    min[i] = value;
                    max[i] = value;
                    minNode[i] = nodeName;
                    maxNode[i] = nodeName;
                    hasValue[i] = true;
                    continue;
                }

                // Strictly smaller/greater only: ties keep the earlier node (node number order).
                if (value < min[i])
                {
                    min[i] = value;
                    minNode[i] = nodeName;
                }
                if (value > max[i])
                {
                    max[i] = value;
                    maxNode[i] = nodeName;
                }
            }
        }

        // Without a single supported node there is nothing to extremise: report the counts
        // only, with no component extremes.
        if (supported == 0)
        {
            // Zero supported nodes is still a success: counts only, with all six components null.
            return new NodeReactionsExtremes
            {
                SupportedNodeCount = 0,
                SkippedNodeCount = skipped,
            };
        }

        // supported > 0 means every hasValue entry is set, so every node name here is non-null.
        return new NodeReactionsExtremes
        {
            SupportedNodeCount = supported,
            SkippedNodeCount = skipped,
            Rx = new NodeComponentExtremes(min[0], minNode[0], max[0], maxNode[0]),
            Ry = new NodeComponentExtremes(min[1], minNode[1], max[1], maxNode[1]),
            Rz = new NodeComponentExtremes(min[2], minNode[2], max[2], maxNode[2]),
            Mx = new NodeComponentExtremes(min[3], minNode[3], max[3], maxNode[3]),
            My = new NodeComponentExtremes(min[4], minNode[4], max[4], maxNode[4]),
            Mz = new NodeComponentExtremes(min[5], minNode[5], max[5], maxNode[5]),
        };
    }
}

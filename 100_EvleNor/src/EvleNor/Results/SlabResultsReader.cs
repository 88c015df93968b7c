using ExternalResultsAPI;
using Results64Enums;

namespace EvleNor.Results;

/// <summary>
/// One page of slab element results together with the normalized page window it covers.
/// </summary>
public sealed record SlabResultData(
    PageRange Range,
    List<Dictionary<string, object>> Elements);

/// <summary>
/// Typed slab accessors wrapping the Results64 element-result surface. Every paged entry point clamps
/// the caller's paging window to the engine's reported <see cref="CXEP_Result.GetMeshElementCount"/>
/// before fetching values, so <c>GetValue</c> is never called past the end of the engine's mesh.
/// </summary>
public static class SlabResultsReader
{
    /// <summary>
    /// Returns the engine's mesh element count for a slab via
    /// <see cref="RapiManager.LoadSlabResultForMeshInfo"/>, or <c>null</c> when no result is available.
    /// </summary>
    public static long? TryGetMeshElementCount(RapiManager manager, uint slabId)
    {
        // Loads a result only to read its mesh size; a null result comes back as null, so callers
        // can tell no result from zero elements.
        CXEP_Result? result = manager.LoadSlabResultForMeshInfo(slabId);
        return result is null ? null : result.GetMeshElementCount();
    }

    /// <summary>
    /// Returns a paged window of internal-force (moments, shears, axial forces) results for the given slab.
    /// The values are taken at <see cref="Results64Enums.eCoordSystem.eCoordSys_Local"/> over the
    /// element centres.
    /// </summary>
    public static SlabResultData? ReadInternalForces(RapiManager manager, uint slabId, uint loadCaseNumber, long startIndex, int count, int maxPageSize)
    {
        CXEP_Result? result = manager.LoadSlabResult(
            slabId,
            eResultType.belveNixInnerForces,
            loadCaseNumber,
            eResLocation.eCentres,
            eCoordSystem.eCoordSys_Local);
        if (result is null)
        {
            return null;
        }

        // The window is clamped against the engine's own count, not the caller's, so the loop
        // below stays within the mesh. For example, start 90, count 50 with 100 elements gives
        // elements 90 to 99.
        long meshCount = result.GetMeshElementCount();
        PageRange window = PageRange.Normalize(startIndex, count, meshCount, maxPageSize);

        List<Dictionary<string, object>> elements = [];
        // An empty window, such as a start past the end or a zero count, yields an empty list, not
        // null; null only means no result was loaded.
        for (long element = window.StartIndex; element < window.EndExclusive; element++)
        {
            // Value indexes 0 to 6 follow the order of the slab internal-force unit table (m_x,
            // m_y, m_xy, v_x, v_y, n_x, n_y); the keys and the indexes must change together.
            elements.Add(new Dictionary<string, object>
            {
                ["element"] = element,
                ["m_x"] = result.GetValue(0, (uint)element),
                ["m_y"] = result.GetValue(1, (uint)element),
                ["m_xy"] = result.GetValue(2, (uint)element),
                ["v_x"] = result.GetValue(3, (uint)element),
                ["v_y"] = result.GetValue(4, (uint)element),
                ["n_x"] = result.GetValue(5, (uint)element),
                ["n_y"] = result.GetValue(6, (uint)element),
            });
        }

        return new SlabResultData(window, elements);
    }

    /// <summary>
    /// Returns a paged window of deformation results (displacements + rotations) for the given slab.
    /// </summary>
    public static SlabResultData? ReadDeformations(RapiManager manager, uint slabId, uint loadCaseNumber, long startIndex, int count, int maxPageSize)
    {
        CXEP_Result? result = manager.LoadSlabResult(
            slabId,
            eResultType.belveNixDeformations,
            loadCaseNumber,
            eResLocation.eCentres,
            eCoordSystem.eCoordSys_Local);
        if (result is null)
        {
            return null;
        }

        // Same clamping as for internal forces, so the element indexes stay below the engine's
        // mesh count.
        long meshCount = result.GetMeshElementCount();
        PageRange window = PageRange.Normalize(startIndex, count, meshCount, maxPageSize);

        List<Dictionary<string, object>> elements = [];
        for (long element = window.StartIndex; element < window.EndExclusive; element++)
        {
            // Indexes 0 to 5 map to u_x, u_y, u_z, fi_x, fi_y, fi_z, as in the slab deformation
            // unit table.
            elements.Add(new Dictionary<string, object>
            {
                ["element"] = element,
                ["u_x"] = result.GetValue(0, (uint)element),
                ["u_y"] = result.GetValue(1, (uint)element),
                ["u_z"] = result.GetValue(2, (uint)element),
                ["fi_x"] = result.GetValue(3, (uint)element),
                ["fi_y"] = result.GetValue(4, (uint)element),
                ["fi_z"] = result.GetValue(5, (uint)element),
            });
        }

        return new SlabResultData(window, elements);
    }
}

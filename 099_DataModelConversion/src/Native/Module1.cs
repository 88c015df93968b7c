using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DataModelConversionNative;
using DataServer;

/// <summary>
/// The converter's native support functions that its managed code calls, over the data server.
/// </summary>
internal static partial class Module1
{
    internal static readonly _GUID _GUID_f90f8b2c_2342_11d5_b6a2_000000000000 = new Guid("f90f8b2c-2342-11d5-b6a2-000000000000");
    internal static readonly _GUID _GUID_30c746e6_0c70_11d5_b64d_000000000000 = new Guid("30c746e6-0c70-11d5-b64d-000000000000");
    internal static readonly _GUID _GUID_d2a140e1_535b_464e_a2ca_2d9eeac816b7 = new Guid("d2a140e1-535b-464e-a2ca-2d9eeac816b7");
    internal static readonly _GUID _GUID_3186612e_8983_48fa_803b_b3d4b9b2e558 = new Guid("3186612e-8983-48fa-803b-b3d4b9b2e558");
    internal static readonly _GUID _GUID_2acb3d45_d25c_4595_aa7b_6bf7b7e1be22 = new Guid("2acb3d45-d25c-4595-aa7b-6bf7b7e1be22");
    internal static readonly _GUID _GUID_c714a615_192a_11d5_b679_000000000000 = new Guid("c714a615-192a-11d5-b679-000000000000");
    internal static readonly _GUID _GUID_9c0046b0_3ba1_489e_bc41_69bf5830a1b9 = new Guid("9c0046b0-3ba1-489e-bc41-69bf5830a1b9");

    /// <summary>
    /// An element that is still in its data server.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsElementValid(IEP_DsElement* element) => DsElement.From(element) != null;

    /// <summary>
    /// Removes the element's link to the analysis-model object it came from, when its class is one of the cache.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetElementValue(IEP_DsElement* element, IEP_DsHandler* dataServer, RangeBounds* guidCache)
    {
        var target = DsElement.From(element);
        if (target == null || DsServer.From(dataServer) != target.Server || !IsInCache(guidCache, target.ClassId))
        {
            return false;
        }

        target.AdmId = Guid.Empty;
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool TryGetGuidValue(_GUID* classId, RangeBounds* guidCache) => IsInCache(guidCache, *classId);

    private static unsafe bool IsInCache(RangeBounds* guidCache, Guid value) => DsHandles.Get<ISet<Guid>>(guidCache)?.Contains(value) == true;

    /// <summary>
    /// A class that a selection takes (no selection: every class).
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsItemMapGuidEmpty(sDsItemMap* selection, _GUID* classId)
    {
        var items = sDsItemMap.Items(selection);
        return items == null || items.ContainsKey(*classId);
    }

    /// <summary>
    /// An element that a selection takes: its class with no ids chosen, or its id.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsItemMapMatch(sDsItemMap* selection, _GUID* classId, int id)
    {
        var items = sDsItemMap.Items(selection);
        return items == null || (items.TryGetValue(*classId, out var ids) && (ids == null || ids.Count == 0 || ids.Contains(id)));
    }

    internal static unsafe void DestroyNativeCache(NativeCacheHeader* cache)
    {
    }

    internal static unsafe void delete(void* block, ulong size) => DsHandles.Release((IntPtr)block);

    internal static unsafe void SetPoint3D(Point3D* point, double x, double y, double z)
    {
        point->x = x;
        point->y = y;
        point->z = z;
    }

    /// <summary>
    /// The second coordinate of a point of a cross-section's outline (its outline lies in the y-z plane).
    /// </summary>
    internal static unsafe double* GetEnDataPointer(Vector3D* point) => &point->z;

    /// <summary>
    /// The first coordinate of a point of a cross-section's outline.
    /// </summary>
    internal static unsafe double* GetEnDataPointerAlt(Vector3D* point) => &point->y;

    internal static unsafe double GetCssScale(CEP_CssProperties* properties) => properties->A;

    internal static unsafe double GetCssOpacity(CEP_CssProperties* properties) => properties->Iy;

    internal static unsafe double GetCssBorder(CEP_CssProperties* properties) => properties->Iz;

    internal static unsafe double GetCssPadding(CEP_CssProperties* properties) => properties->It;

    internal static unsafe double GetCssMargin(CEP_CssProperties* properties) => properties->Iw;

    internal static unsafe double GetCssHeight(CEP_CssProperties* properties) => properties->Wply;

    internal static unsafe double GetCssWidth(CEP_CssProperties* properties) => properties->Wplz;
}

/// <summary>
/// The head of the converter's native class id cache.
/// </summary>
public struct NativeCacheHeader
{
    internal long Handle;
}

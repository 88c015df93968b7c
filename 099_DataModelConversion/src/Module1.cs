/*
 * Provides low-level helpers for a conversion layer that works over raw native memory and
 * COM-style interface slots. Many helpers treat a pointer argument as one 64-bit word. The
 * GetRequired accessors read that word and raise a COM error when it is zero, the IsXxEmpty
 * helpers compare it with zero, and the release helpers free it and then zero it. A group of typed
 * allocators checks an element count against overflow, multiplies it by the element size and picks
 * one of two allocation routines by byte size. The GCHandle helpers for several managed types must
 * run in order: allocate an empty handle into a slot, set its target, read it, then free it, which
 * zeroes the slot. A few managed helpers build UnitsNet quantities, match structural point
 * connections and find the owning 2D member of openings and regions.
 */
using DataModelConversion.ConversionUtils.Geometry;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnitsNet.Units;
using static DataModelConversion.ConversionUtils.Geometry.GeometryHelp;

internal partial class Module1
{
    /// <summary>
    /// Zeroes the first word of the wrapper when it is nonzero. Unlike the _bstr_t overload, it
    /// calls no free routine, so the wrapper only becomes empty.
    /// </summary>
    internal static unsafe void ReleaseBstrHandle(CString_BSTR* bstr)
    {
        if (*(long*)bstr != 0L)
        {
            *(long*)bstr = 0L;
        }
    }

    /// <summary>
    /// Returns whether the interface slot holds zero. A nonzero second argument raises a COM error
    /// before the check, so callers compare only against a zero null value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHandleEmpty(BrushRef* comPtr, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }

        bool isEmpty = *(long*)comPtr == 0L;
        return isEmpty;
    }

    /// <summary>
    /// Reads the interface pointer stored in the wrapper's first word and raises a COM error when
    /// that word is zero. GetRequiredPolygonItem, GetRequiredCreateItem, GetRequiredBuilder,
    /// GetRequiredCurve3D, GetRequiredAddElem, GetRequiredDsList, GetRequiredDsExIdent and
    /// GetRequiredStructNode repeat this pattern and differ only in the interface type cast from
    /// the slot.
    /// </summary>
    internal static unsafe IEP_DsHandler* GetRequiredHandle(BrushRef* comPtr)
    {
        IEP_DsHandler* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_DsHandler**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    /// <summary>
    /// Allocates room for _Count two-byte chars. A zero count returns null, so callers must not
    /// dereference the result when _Count is 0.
    /// </summary>
    internal static unsafe char* AllocateCharBuffer(std.CharAllocator* allocator, ulong _Count)
    {
        // The limit is ulong.MaxValue / 2, the largest count whose byte size still fits in a
        // ulong. Any larger count would wrap the multiplication to a small size.
        if (_Count > 9223372036854775807ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 2ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            // Blocks of 4096 bytes or more go to AllocateAlignedMemory and smaller ones to
            // AllocateMemory. For example, 3000 chars give 6000 bytes and take this path, while
            // 1000 chars give 2000 bytes and do not.
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (char*)memory;
    }

    internal static unsafe void DestroyDfBuffer(std.WideStringBuffer._Bxty* buffer)
    { }

    internal static unsafe void DestroyDdObject(std.WideStringData* data)
    { }

    internal static unsafe void DestroyCxBuffer(std.NarrowStringBuffer._Bxty* buffer)
    { }

    internal static unsafe void DestroyEsObject(std.ExceptionHolder* holder)
    { }

    /// <summary>
    /// Passes the stored string pointer to SysFreeString but does not zero the slot, so the wrapper
    /// must not be freed again or read afterwards.
    /// </summary>
    internal static unsafe void FreeCComBstr(ATL.CComBSTR* bstr)
    {
        SysFreeString(*(long*)bstr);
    }

    /// <summary>
    /// Turns an HRESULT into an MFC exception. One specific code becomes a memory exception, and
    /// every other value, including success codes, is raised as an OLE exception, so call this only
    /// with failure codes.
    /// </summary>
    internal static void ThrowHresultException(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Uses the same scheme as AllocateCharBuffer with 24-byte elements. The limit is
    /// ulong.MaxValue / 24 rounded down, because 768614336404564650 * 24 is 18446744073709551600
    /// and still fits. 200 segments give 4800 bytes and take the aligned path, while 100 give 2400.
    /// </summary>
    internal static unsafe dataIE.sArbitraryBeamSegmentWrite* AllocateBeamSegmentWrites(std.BeamSegmentWriteAllocator* allocator, ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 24ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (dataIE.sArbitraryBeamSegmentWrite*)memory;
    }

    internal static unsafe void DestroyFaObject(std.BeamSegmentWriteVector* vector)
    { }

    internal static unsafe void ResetArbitraryBeam(dataIE.sArbitraryBeam* beam)
    {
        // Views the beam as its storage layout and releases that storage, which works only while
        // the storage sits at the start of sArbitraryBeam.
        ResetBeamStorage((std.ArbitraryBeamStorage*)beam);
    }

    /// <summary>
    /// Releases the segment parameters through the same routine that ResetFdObject uses, after
    /// viewing them as BeamSegmentParamsStorage.
    /// </summary>
    internal static unsafe void ResetBeamSegmentParams(dataIE.sArbitraryBeamSegmentParams* segmentParams)
    {
        ReleaseSegmentParamsStorage((std.BeamSegmentParamsStorage*)segmentParams);
    }

    internal static unsafe void ResetFdObject(std.BeamSegmentParamsStorage* storage)
    {
        ReleaseSegmentParamsStorage(storage);
    }

    /// <summary>
    /// Returns the first argument unchanged and does not read the second. PassThroughMappingTools
    /// behaves the same way.
    /// </summary>
    internal static unsafe nordevanMap.CNordevanMappingToolsNative* SelectMappingTools(nordevanMap.CNordevanMappingToolsNative* tools, nordevanMap.CNordevanMappingToolsNative* other)
    {
        nordevanMap.CNordevanMappingToolsNative* result = tools;
        return result;
    }

    internal static unsafe nordevanMap.CNordevanMappingToolsNative* PassThroughMappingTools(nordevanMap.CNordevanMappingToolsNative* tools, nordevanMap.CNordevanMappingToolsNative* other)
    {
        nordevanMap.CNordevanMappingToolsNative* result = tools;
        return result;
    }

    internal static unsafe void SerializeCObject(CObject* obj, CArchive* ar)
    { }

    internal static unsafe void DestroyCObject(CObject* obj)
    { }

    internal static unsafe void DumpCObject(CObject* obj, CDumpContext* dc)
    { }

    internal static unsafe void ResetGfObject(std.NativeHandle16* handle)
    {
        ReleaseHandleStorage((std.HandleStorage*)handle);
    }

    internal static unsafe void ResetFbObject(std.BeamSegmentStorage* storage)
    {
        ReleaseBeamSegmentStorage(storage);
    }

    internal static unsafe IEP_GCS_CreatePolygonItem* GetRequiredPolygonItem(GapPolicy* comPtr)
    {
        IEP_GCS_CreatePolygonItem* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_GCS_CreatePolygonItem**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    /// <summary>
    /// Clears the slot first, so on failure it holds zero rather than leftover data. Any negative
    /// HRESULT raises a COM error except one specific code, which passes through without raising,
    /// so callers must check the slot before using it.
    /// </summary>
    internal static unsafe GapPolicy* InitComInstance(GapPolicy* comPtr, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)comPtr = 0L;
        int hr = CreateComInstance(comPtr, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != -2147467262)
        {
            _com_issue_error(hr);
        }

        GapPolicy* result = comPtr;
        return result;
    }

    internal static unsafe IEP_GCS_CreateItem* GetRequiredCreateItem(GoalOptions* comPtr)
    {
        IEP_GCS_CreateItem* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_GCS_CreateItem**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    internal static unsafe IEP_GCS_Builder* GetRequiredBuilder(GuideUnit* comPtr)
    {
        IEP_GCS_Builder* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_GCS_Builder**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    /// <summary>
    /// Frees the string data and zeroes the slot, so a second call finds zero and does nothing.
    /// ReleaseBstrTemp does the same.
    /// </summary>
    internal static unsafe void ReleaseBstrHandle(_bstr_t* bstr)
    {
        if (*(long*)bstr != 0L)
        {
            FreeBstrData(*(long*)bstr);
            *(long*)bstr = 0L;
        }
    }

    internal static unsafe void ReleaseBstrTemp(_bstr_t* bstr)
    {
        if (*(long*)bstr != 0L)
        {
            FreeBstrData(*(long*)bstr);
            *(long*)bstr = 0L;
        }
    }

    /// <summary>
    /// Destroying a proxy releases its GeoMaker pointer, viewed as the pointer base type.
    /// DestroyHiObject does the same for a bare pointer.
    /// </summary>
    internal static unsafe void DestroyGeoMakerProxy(DataModelConversion.CGeoMakerProxy* proxy)
    {
        ReleaseGeoMakerPtr((std.GeoMakerPtrBase*)proxy);
    }

    /// <summary>
    /// Delegates to AssignGeoMakerPtr and returns the target so calls can be chained.
    /// CopyGeoMakerProxy has the same shape but calls CopyGeoMakerPtr.
    /// </summary>
    internal static unsafe DataModelConversion.CGeoMakerProxy* AssignGeoMakerProxy(DataModelConversion.CGeoMakerProxy* proxy, DataModelConversion.CGeoMakerProxy* other)
    {
        AssignGeoMakerPtr((std.GeoMakerPtr*)proxy, (std.GeoMakerPtr*)other);
        DataModelConversion.CGeoMakerProxy* result = proxy;
        return result;
    }

    internal static unsafe DataModelConversion.CGeoMakerProxy* CopyGeoMakerProxy(DataModelConversion.CGeoMakerProxy* proxy, DataModelConversion.CGeoMakerProxy* other)
    {
        CopyGeoMakerPtr((std.GeoMakerPtr*)proxy, (std.GeoMakerPtr*)other);
        DataModelConversion.CGeoMakerProxy* result = proxy;
        return result;
    }

    internal static unsafe void DestroyHhObject(std.NativeBlock* block)
    {
        ReleaseBlockStorage((std.BlockStorage*)block);
    }

    /// <summary>
    /// Like the other IsXxEmpty helpers, this checks only whether the first word is zero and does
    /// not consult the second argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsHiEmpty(std.GeoMakerPtr* _Left, void* nullValue)
    {
        bool isEmpty = *(long*)_Left == 0L;
        return isEmpty;
    }

    internal static unsafe void DestroyHkObject(std.BlockList* list)
    {
        ReleaseBlockListStorage((std.BlockListStorage*)list);
    }

    internal static unsafe void DestroyHlObject(std.BlockStorage* storage)
    {
        ReleaseBlockStorage(storage);
    }

    internal static unsafe void DestroyHiObject(std.GeoMakerPtr* pointer)
    {
        ReleaseGeoMakerPtr((std.GeoMakerPtrBase*)pointer);
    }

    /// <summary>
    /// A predicate that accepts every argument, so a filter built on it keeps all items.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool AlwaysTrue(DataModelConversion.Lambdas.LocalScope.AcceptAllPredicate* _Arg)
    {
        bool result = true;
        return result;
    }

    /// <summary>
    /// Returns null whatever type is asked for.
    /// </summary>
    internal static unsafe void* QueryTypeInfo(std._Ref_count_base* refCount, type_info* typeInfo)
    {
        void* result = null;
        return result;
    }

    internal static unsafe void DestroyRefCountBase(std._Ref_count_base* refCount)
    { }

    /// <summary>
    /// Planes, single planes and plane polylines are released or assigned through their storage
    /// types, so these helpers cast and forward without touching the data.
    /// </summary>
    internal static unsafe void DestroySolidPlanes(DataModelConversionNative.sTortetraSolid3DPlanes* planes)
    {
        ReleasePlaneListStorage((std.SolidPlaneListStorage*)planes);
    }

    internal static unsafe void DestroySolidPlane(DataModelConversionNative.sTortetraSolid3DPlane* plane)
    {
        ReleasePlaneStorage((std.SolidPlaneStorage*)plane);
    }

    internal static unsafe void AssignSolidPlane(DataModelConversionNative.sTortetraSolid3DPlane* _Obj, DataModelConversionNative.sTortetraSolid3DPlane* source)
    {
        AssignPlaneStorage((std.SolidPlaneStorage*)_Obj, (std.SolidPlaneStorage*)source);
    }

    internal static unsafe void AssignSolidPlanePolyline(DataModelConversionNative.sTortetraSolid3DPlanePolyline* _Obj, DataModelConversionNative.sTortetraSolid3DPlanePolyline* source)
    {
        AssignPolylineStorage((std.SolidPolylineStorage*)_Obj, (std.SolidPolylineStorage*)source);
    }

    /// <summary>
    /// Edges are 64 bytes each, and the count limit is ulong.MaxValue / 64 rounded down. 64 edges
    /// give exactly 4096 bytes and take the aligned path, while 63 give 4032 and use
    /// AllocateMemory.
    /// </summary>
    internal static unsafe DataModelConversionNative.sTortetraSolid3DEdge* AllocateSolidEdges(std.SolidEdgeAllocator* allocator, ulong _Count)
    {
        if (_Count > 288230376151711743ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 64ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (DataModelConversionNative.sTortetraSolid3DEdge*)memory;
    }

    /// <summary>
    /// Vertices are 32 bytes each. 128 vertices reach 4096 bytes and take the aligned path, while
    /// 127 stay below it.
    /// </summary>
    internal static unsafe DataModelConversionNative.sTortetraSolid3DVertex* AllocateSolidVertices(std.SolidVertexAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 32ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (DataModelConversionNative.sTortetraSolid3DVertex*)memory;
    }

    /// <summary>
    /// Planes use 24-byte elements with the same count limit as beam segment writes and points.
    /// </summary>
    internal static unsafe DataModelConversionNative.sTortetraSolid3DPlane* AllocateSolidPlanes(std.SolidPlaneAllocator* allocator, ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 24ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (DataModelConversionNative.sTortetraSolid3DPlane*)memory;
    }

    /// <summary>
    /// Plane polylines also use 24-byte elements, so 171 of them (4104 bytes) already take the
    /// aligned path.
    /// </summary>
    internal static unsafe DataModelConversionNative.sTortetraSolid3DPlanePolyline* AllocateSolidPlanePolylines(std.SolidPolylineAllocator* allocator, ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 24ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (DataModelConversionNative.sTortetraSolid3DPlanePolyline*)memory;
    }

    /// <summary>
    /// Ints are 4 bytes each. 1024 ints make 4096 bytes and take the aligned path, while 1023 make
    /// 4092 and do not.
    /// </summary>
    internal static unsafe int* AllocateInts(std.IntAllocator* allocator, ulong _Count)
    {
        if (_Count > 4611686018427387903ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 4ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (int*)memory;
    }

    internal static unsafe void DestroyIxObject(std.AuxiliaryContainer* container)
    { }

    internal static unsafe void DestroyIuObject(std.AuxiliaryContainerBase* container)
    { }

    internal static unsafe void DestroyItObject(std.AuxiliaryContainerRoot* container)
    { }

    /// <summary>
    /// Views the validity record as sDsItemModel and releases it through ReleaseItemModel. Nothing
    /// is checked here.
    /// </summary>
    internal static unsafe void ValidateNodeCreation(DataModelConversionNative.sInternalNodeCreationValidity* validity)
    {
        ReleaseItemModel((DataModelConversionNative.sDsItemModel*)validity);
    }

    /// <summary>
    /// Gives fixed answers for the converter: GetZeroCode yields 0, GetSixCode yields 6 and
    /// ReturnFalse yields false, whatever the converter's state.
    /// </summary>
    internal static unsafe int GetZeroCode(std.CharConverter* converter)
    {
        int code = 0;
        return code;
    }

    internal static unsafe int GetSixCode(std.CharConverter* converter)
    {
        int code = 6;
        return code;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ReturnFalse(std.CharConverter* converter)
    {
        bool result = false;
        return result;
    }

    /// <summary>
    /// Forwards all arguments to ConvertMultibyteCore and returns its result unchanged.
    /// </summary>
    internal static unsafe int ConvertMultibyte(std.CharConverter* converter, _Mbstatet* _State, sbyte* _First1, sbyte* _Last1, ulong _Count)
    {
        int result = ConvertMultibyteCore(converter, _State, _First1, _Last1, _Count);
        return result;
    }

    /// <summary>
    /// Writes the start of the input into _Mid2, so the caller sees nothing consumed. It returns
    /// code 3 without reading the state or the input.
    /// </summary>
    internal static unsafe int ReturnMbConvertPartial(std.CharConverter* converter, _Mbstatet* state, sbyte* _First2, sbyte* last, sbyte** _Mid2)
    {
        *_Mid2 = _First2;
        int result = 3;
        return result;
    }

    /// <summary>
    /// Interprets the value as millipascals, so CreatePressure(1000) is 1000 mPa, which is 1 Pa.
    /// Callers holding pascals must multiply by 1000 first.
    /// </summary>
    internal static UnitsNet.Pressure CreatePressure(double value)
    {
        UnitsNet.Pressure pressure = new UnitsNet.Pressure(value, PressureUnit.Millipascal);
        return pressure;
    }

    /// <summary>
    /// Frees the block that the buffer's first word points to. The slot is not zeroed, so it must
    /// not be released twice.
    /// </summary>
    internal static unsafe void ReleaseJgHandle(msclr.interop.details.CharBuffer* buffer)
    {
        FreeHeapBlock(*(void**)buffer);
    }

    internal static unsafe ICurve3D* GetRequiredCurve3D(AttributeBlock* comPtr)
    {
        ICurve3D* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(ICurve3D**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    /// <summary>
    /// Removes the first entry that ComparePointConnection matches and returns its NordevanId. Later
    /// duplicates stay in the list. When nothing matches, it returns 0 and leaves the list
    /// unchanged.
    /// </summary>
    internal static int RemoveMatchingConnection(List<NordevanStructuralPointConnection> directReferences, NordevanStructuralPointConnection actPoint)
    {
        NordevanStructuralPointConnection match = null;
        foreach (NordevanStructuralPointConnection candidate in directReferences)
        {
            if (ComparePointConnection(candidate, actPoint))
            {
                match = candidate;
                // Leaving the loop before removing is required, because calling Remove while
                // foreach enumerates the list would make the enumerator throw
                // InvalidOperationException.
                break;
            }
        }

        int id;
        if (match == null)
        {
            id = 0;
        }
        else
        {
            // List.Remove deletes the first element equal to match. With reference equality, that
            // is the entry just found.
            directReferences.Remove(match);
            id = match.NordevanId;
        }

        return id;
    }

    /// <summary>
    /// Takes the thickness as meters, so 0.2 becomes 0.2 m. Values in millimeters must be divided
    /// by 1000 first.
    /// </summary>
    internal static UnitsNet.Length CreateLength(double thickness)
    {
        UnitsNet.Length length = new UnitsNet.Length(thickness, LengthUnit.Meter);
        return length;
    }

    /// <summary>
    /// Copies three axis vectors into the surface, each read from the point memory viewed as
    /// Vector3D through a different accessor. X comes from GetEnDataPointerThird and Z from
    /// GetEnDataPointer, so the accessors do not map to the axes in name order.
    /// </summary>
    internal static unsafe void SetSurfaceLocalAxes(NordevanStructuralSurfaceMember nordevanSurface, CEPPoint3D* point)
    {
        nordevanSurface.LCSVectX = *GetEnDataPointerThird((Vector3D*)point);
        nordevanSurface.LCSVectY = *GetEnDataPointerAlt((Vector3D*)point);
        nordevanSurface.LCSVectZ = *GetEnDataPointer((Vector3D*)point);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsJkEmpty(std.GuidCachePtr* _Left, void* nullValue)
    {
        bool isEmpty = *(long*)_Left == 0L;
        return isEmpty;
    }

    internal static unsafe void DestroyJnObject(std.NotificationList* list)
    {
        ReleaseNotificationListStorage((std.NotificationListStorage*)list);
    }

    /// <summary>
    /// Reads the slot as a GCHandle and casts its target. The slot must hold a handle made by
    /// AllocGcHandle and not yet freed. A target of another type makes the cast throw
    /// InvalidCastException, and an unset target yields null.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe DataModelConversion.CTortetraGuidCache GetGuidCacheTarget(GuidCacheHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        DataModelConversion.CTortetraGuidCache target = (DataModelConversion.CTortetraGuidCache)gcHandle.Target;
        return target;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place, so the slot value does not change and
    /// the returned pointer is the same slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe GuidCacheHandle* SetGuidCacheTarget(GuidCacheHandle* handle, DataModelConversion.CTortetraGuidCache target)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. Later Get or Set calls would turn a zero pointer into
    /// a GCHandle, which GCHandle rejects, so Free must be the last call on the slot.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(GuidCacheHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Allocates a normal, non-pinned handle with no target and writes it into the slot,
    /// overwriting any earlier value without freeing it. Call this once before SetGuidCacheTarget.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe GuidCacheHandle* AllocGcHandle(GuidCacheHandle* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(void**)handle = pointer.ToPointer();
        return handle;
    }

    internal static unsafe void DestroyJkObject(std.GuidCachePtr* pointer)
    {
        ReleaseGuidCachePtrStorage((std.GuidCachePtrStorage*)pointer);
    }

    internal static unsafe void DestroyBoObject(std.HandleVector* vector)
    {
        ReleaseHandleVectorStorage((std.HandleVectorStorage*)vector);
    }

    internal static unsafe void DestroyBmObject(std.NativeHandle16Internal* handle)
    {
        ReleaseNativeHandleStorage((std.NativeHandleStorage*)handle);
    }

    /// <summary>
    /// Takes the journal's first word as an IEP_GSBasic3D pointer and hands it to SetBasicGeometry
    /// on the maker.
    /// </summary>
    internal static unsafe void WriteGeometryMaker(DataModelConversion.CNordevanGeometryMaker* _Obj, JobJournal* journal)
    {
        IEP_GSBasic3D* geometry = *(IEP_GSBasic3D**)journal;
        SetBasicGeometry(_Obj, geometry);
    }

    /// <summary>
    /// Takes the units wrapper's first word as an IEP_Units pointer and passes it, together with
    /// the cache, to GetTortetraPropertiesCache.
    /// </summary>
    internal static unsafe void WritePropertiesCache(DataModelConversionNative.CTortetraPropertiesCache* _Obj, UnitsHandle* units)
    {
        IEP_Units* unitsPointer = *(IEP_Units**)units;
        GetTortetraPropertiesCache(_Obj, unitsPointer);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAwEmpty(std.SharedHandle* _Left, void* nullValue)
    {
        bool isEmpty = *(long*)_Left == 0L;
        return isEmpty;
    }

    internal static unsafe IEP_AddDsElem* GetRequiredAddElem(JustifyRule* comPtr)
    {
        IEP_AddDsElem* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_AddDsElem**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    internal static unsafe IEP_DsList* GetRequiredDsList(BufferUnit* comPtr)
    {
        IEP_DsList* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_DsList**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    internal static unsafe void DestroyKcObject(_ep.AlignedBlock* block)
    {
        ReleaseAlignedBlockStorage((_ep.AlignedBlockStorage*)block);
    }

    internal static unsafe IEP_DsExIdent* GetRequiredDsExIdent(KeyEvent* comPtr)
    {
        IEP_DsExIdent* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_DsExIdent**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    /// <summary>
    /// Releases the curve collection as a CurveVector, through the same routine that
    /// DestroyKoObject uses.
    /// </summary>
    internal static unsafe void DestroyTsciaCurves(DataModelConversionNative.TsciaCurves* curves)
    {
        ReleaseCurveVectorStorage((std.CurveVector*)curves);
    }

    internal static unsafe IEP_StructNode* GetRequiredStructNode(StructNodeHandle* comPtr)
    {
        IEP_StructNode* pointer = null;
        if (*(long*)comPtr != 0L)
        {
            pointer = *(IEP_StructNode**)comPtr;
        }
        else
        {
            _com_issue_error(-2147467261);
        }

        return pointer;
    }

    internal static unsafe void DestroyAoObject(std.PointVector* vector)
    {
        ReleasePointVectorStorage(vector);
    }

    internal static unsafe void DestroyKoObject(std.CurveVector* vector)
    {
        ReleaseCurveVectorStorage(vector);
    }

    internal static unsafe void DestroyKuObject(std.CurveVectorBase* vector)
    { }

    /// <summary>
    /// Elements are 56 bytes each, and the limit is ulong.MaxValue / 56 rounded down. 74 points
    /// give 4144 bytes and take the aligned path, while 73 give 4088.
    /// </summary>
    internal static unsafe sCEPPoint3DWithDsInfo* AllocateCEPPoints3DWithInfo(std.PointWithInfoAllocator* allocator, ulong _Count)
    {
        if (_Count > 329406144173384850ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 56ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (sCEPPoint3DWithDsInfo*)memory;
    }

    /// <summary>
    /// Points use 24-byte elements, the same size and limit as planes.
    /// </summary>
    internal static unsafe CEPPoint3D* AllocateCEPPoints3D(std.PointAllocator* allocator, ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 24ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (CEPPoint3D*)memory;
    }

    /// <summary>
    /// Curves are 32 bytes each, the same size and limit as vertices.
    /// </summary>
    internal static unsafe DataModelConversionNative.sTortetraCurve* AllocateTortetraCurves(std.CurveAllocator* allocator, ulong _Count)
    {
        if (_Count > 576460752303423487ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 32ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (DataModelConversionNative.sTortetraCurve*)memory;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsAmEmpty(std.NativeHandle16* _Left, void* nullValue)
    {
        bool isEmpty = *(long*)_Left == 0L;
        return isEmpty;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFsEmpty(std.SharedResource* _Left, void* nullValue)
    {
        bool isEmpty = *(long*)_Left == 0L;
        return isEmpty;
    }

    internal static unsafe void DestroyEtObject(std.StringList* list)
    {
        ReleaseStringListStorage((std.StringListStorage*)list);
    }

    /// <summary>
    /// Stores only the node pointer in the iterator's first word and does not keep the list
    /// pointer. InitLzNode does the same for GUID lists.
    /// </summary>
    internal static unsafe std.ListIterator* InitListNode(std.ListIterator* iterator, std.ListNode* _Pnode, std.ListData* _Plist)
    {
        *(std.ListNode**)iterator = _Pnode;
        return iterator;
    }

    internal static unsafe void DestroyMeObject(std.HashBucketVector* vector)
    {
        ReleaseHashBucketVector(vector);
    }

    internal static unsafe void DestroyMfObject(std.HashBucketList* list)
    {
        ReleaseHashBucketList(list);
    }

    /// <summary>
    /// Node pointers are 8 bytes each, so 512 of them fill 4096 bytes and take the aligned path.
    /// </summary>
    internal static unsafe std.GuidListNodePtr* AllocateLyObjects(std.NodePtrAllocator* allocator, ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 8ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (std.GuidListNodePtr*)memory;
    }

    internal static unsafe std.GuidListIterator* InitLzNode(std.GuidListIterator* iterator, std.GuidListNode* _Pnode, std.GuidListData* _Plist)
    {
        *(std.GuidListNode**)iterator = _Pnode;
        return iterator;
    }

    /// <summary>
    /// GUIDs are 16 bytes each. 256 reach 4096 bytes and take the aligned path, while 255 give
    /// 4080.
    /// </summary>
    internal static unsafe _GUID* AllocateGuids(std.GuidAllocator* allocator, ulong _Count)
    {
        if (_Count > 1152921504606846975ul)
        {
            ThrowBadArrayNewLength();
        }

        ulong size = _Count * 16ul;
        void* memory;
        if (size == 0ul)
        {
            memory = null;
        }
        else if (size >= 4096ul)
        {
            memory = AllocateAlignedMemory(size);
        }
        else
        {
            memory = AllocateMemory(size);
        }

        return (_GUID*)memory;
    }

    /// <summary>
    /// Hashes the bytes of the key through HashBytes, starting from the fixed 64-bit seed shown, so
    /// equal key values give equal hashes.
    /// </summary>
    internal static unsafe ulong HashKeyval(int* _Keyval)
    {
        ulong hash = HashBytes(14695981039346656037ul, _Keyval);
        return hash;
    }

    internal static unsafe void DestroyMtObject(std.HashTable* table)
    { }

    /// <summary>
    /// Calls ClearGuardedList only while the guard still holds a list pointer. A zero guard does
    /// nothing.
    /// </summary>
    internal static unsafe void ReleaseClearGuard(std.GuidList._Clear_guard* guard)
    {
        if (*(long*)guard != 0L)
        {
            ClearGuardedList(*(long*)guard);
        }
    }

    internal static unsafe void DestroyCisGeoMaker(DataModelConversion.CINordevanGeometryMaker* maker)
    { }

    /// <summary>
    /// Returns the NordevanId of the owning 2D member for an opening or a region. It returns -1 for null
    /// and for every other element type.
    /// </summary>
    internal static unsafe int GetOpeningOrRegionId(DataModelConversion.CNordevanGeometryMaker* maker, NordevanBaseElement elem)
    {
        int id;
        if (elem == null)
        {
            id = -1;
        }
        else
        {
            NordevanStructuralSurfaceMemberOpening opening = elem as NordevanStructuralSurfaceMemberOpening;
            if (opening != null)
            {
                // Member2D is used without a check, so an opening or region with no owning member
                // throws NullReferenceException instead of returning -1.
                id = opening.Member2D.NordevanId;
            }
            else
            {
                NordevanStructuralSurfaceMemberRegion region = elem as NordevanStructuralSurfaceMemberRegion;
                if (region != null)
                {
                    id = region.Member2D.NordevanId;
                }
                else
                {
                    id = -1;
                }
            }
        }

        return id;
    }

    [System.Security.SecuritySafeCritical]
    internal static unsafe DataModelConversion.TortetraDataServerDataReader GetTortetraDataReader(DataReaderHandle* handle)
    {
        // Reads the same kind of slot as the other GCHandle helpers. The slot must hold a live
        // handle to a TortetraDataServerDataReader.
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        DataModelConversion.TortetraDataServerDataReader reader = (DataModelConversion.TortetraDataServerDataReader)gcHandle.Target;
        return reader;
    }

    /// <summary>
    /// Returns the same reader instance as GetTortetraDataReader. Only the reference is returned,
    /// and no copy of the object is made.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe DataModelConversion.TortetraDataServerDataReader GetTortetraDataReaderCopy(DataReaderHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        DataModelConversion.TortetraDataServerDataReader reader = (DataModelConversion.TortetraDataServerDataReader)gcHandle.Target;
        return reader;
    }

    /// <summary>
    /// Sets the handle's target in place. The slot must come from AllocTortetraDataReaderHandle and
    /// must not have been freed.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe DataReaderHandle* SetTortetraDataReader(DataReaderHandle* handle, DataModelConversion.TortetraDataServerDataReader reader)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Target = reader;
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. No reader accessor may run on this slot afterwards.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeTortetraDataReaderHandle(DataReaderHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Creates an empty handle for a reader. Pair each call with one FreeTortetraDataReaderHandle,
    /// or the handle stays allocated.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe DataReaderHandle* AllocTortetraDataReaderHandle(DataReaderHandle* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(void**)handle = pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// The geometry converter helpers follow the same lifecycle as the reader helpers: allocate,
    /// set, get, then free.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe GeometryConverter GetGeometryConverter(GeometryConverterHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        GeometryConverter converter = (GeometryConverter)gcHandle.Target;
        return converter;
    }

    /// <summary>
    /// Also returns the shared instance rather than a duplicate.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe GeometryConverter GetGeometryConverterCopy(GeometryConverterHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        GeometryConverter converter = (GeometryConverter)gcHandle.Target;
        return converter;
    }

    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe GeometryConverterHandle* SetGeometryConverter(GeometryConverterHandle* handle, GeometryConverter converter)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Target = converter;
        return handle;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot, so this must be the last call on the slot.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void FreeGeometryConverterHandle(GeometryConverterHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Writes a new handle with no target into the slot. SetGeometryConverter must run before a
    /// read returns anything but null.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe GeometryConverterHandle* AllocGeometryConverterHandle(GeometryConverterHandle* handle)
    {
        IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
        *(void**)handle = pointer.ToPointer();
        return handle;
    }

    /// <summary>
    /// Reads the fixer from a slot set up like the other GCHandle slots. A null target yields null,
    /// and a target of another type throws InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe GeometryPointDsIdentFixer GetGeometryPointFixer(PointFixerHandle* handle)
    {
        GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)handle);
        GeometryPointDsIdentFixer fixer = (GeometryPointDsIdentFixer)gcHandle.Target;
        return fixer;
    }
}

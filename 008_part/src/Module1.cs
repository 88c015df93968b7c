/*
 * Module1 gathers the native entry points that managed code in this module calls, a set of small
 * managed helpers, and the state that drives the module's managed load and unload. The helpers
 * include bounds-checked memory copies, a COM string slot, HRESULT-to-exception mapping, in-place
 * construct and destroy wrappers over native types, and pointer pass-throughs. Load and unload
 * share process-wide statics marked FixedAddressValueType, plus a lock object held through a
 * GCHandle with a plain reference count. LoadManagedModule records a stage message in a GCHandle
 * slot, counts itself in pendingCallbacks, then runs bbw. OnModuleUnload, gated by
 * Interlocked.Exchange on unloadStarted, runs the app exit callback at most once until
 * ResetExitFlag clears the gate. Exit-handler tables are 256-byte unmanaged blocks whose start
 * pointers are kept in EncodePointer form.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal unsafe partial class Module1
{
    /// <summary>
    /// Signed 32-bit form of the HRESULT 0x8007000E. ThrowForHresult compares against it to choose
    /// a memory exception over an OLE exception, and AssignBstr passes it when SysAllocString
    /// fails, so an allocation failure surfaces as AfxThrowMemoryException.
    /// </summary>
    private const int E_OUTOFMEMORY = -2147024882;

    /// <summary>
    /// FixedAddressValueType keeps a static at one address for the life of the app domain, so
    /// native code can hold a pointer to it across garbage collections. _initatexit_app_domain sets
    /// this end pointer equal to the begin pointer, so it starts in the same encoded form.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Holds the raw IntPtr of a GCHandle, or null. GetManagedValue rebuilds a GCHandle from it
    /// only when it is non-null, and SetManagedValue clears it before handing the new value to bal.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe void* managedHandle;

    /// <summary>
    /// Counts IncrementLockCount calls not yet matched by DecrementLockCount. It is reset to 0
    /// whenever IncrementLockCount has to create a fresh lock object, and a decrement that brings
    /// it to 0 calls ban. The updates are plain read-modify-write steps, not Interlocked ones.
    /// </summary>
    [FixedAddressValueType]
    internal static int initCount;

    /// <summary>
    /// Capacity, in entries, of the block behind __onexitbegin_app_domain. _initatexit_app_domain
    /// sets it to 32, which is 256 bytes divided by 8 bytes per function pointer in a 64-bit
    /// process.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit table, stored only in the form EncodePointer returned. Any
    /// reader must pass it through DecodePointer before dereferencing it.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Gate for OnModuleUnload. The first caller swaps it from 0 to 1 with Interlocked.Exchange and
    /// is the only one to run the body, so concurrent or repeated unload events do nothing.
    /// ResetExitFlag puts it back to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int unloadStarted;

    /// <summary>
    /// progressA, progressC, progressK and progressM are each written in the code shown only by
    /// their matching Reset method, which sets ModuleLoading.Progress.NotStarted.
    /// </summary>
    [FixedAddressValueType]
    internal static ModuleLoading.Progress progressA;

    [FixedAddressValueType]
    internal static ModuleLoading.Progress progressC;

    /// <summary>
    /// While this is 0, OnModuleUnload returns without touching unloadStarted or pendingCallbacks.
    /// ResetHandlerCount sets it to 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int handlerCount;

    /// <summary>
    /// Written in the code shown only by ClearInitFlag, which sets it to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool initFlag;

    [FixedAddressValueType]
    internal static ModuleLoading.Progress progressK;

    [FixedAddressValueType]
    internal static ModuleLoading.Progress progressM;

    /// <summary>
    /// Win32 DecodePointer reverses EncodePointer and returns the original address. The exit-table
    /// pointers are stored encoded, so this call has to come before any use of them. The
    /// reliability contract allows calls from constrained execution regions.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Win32 EncodePointer scrambles a pointer with a per-process secret, and only DecodePointer in
    /// the same process restores it. Both _initatexit methods store its result rather than the raw
    /// AllocHGlobal address.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Declared with no body, no DllImport and MethodImplOptions.Unmanaged, so the call goes
    /// straight to native code in the same image, and PreserveSig returns the native value
    /// unchanged. SuppressUnmanagedCodeSecurity skips the runtime's stack walk for the
    /// unmanaged-code permission. Later declarations without DllImport follow the same pattern.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CallCriticalSection(
        _RTL_CRITICAL_SECTION* p0,
        uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* ConstructAtlComModule(
        ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAtlComModule(
        ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermAtlComModule(
        ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.exception* CopyException(
        NativeStd.exception* p0,
        NativeStd.exception* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyException(
        NativeStd.exception* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEP_PathData* CopyPathData(
        CEP_PathData* p0,
        CEP_PathData* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPathData(
        CEP_PathData* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPropertyTypeDescriptors(
        CXEP_PropertyTypeDescriptors* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyDynamicPropertyObject(
        CEP_DynamicPropertyObject* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Tortetra.Geometry.Vector3D* ConstructTortetraVector(
        Tortetra.Geometry.Vector3D* p0,
        double p1, double p2, double p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNativeBe(
        be* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNativeBf(
        bf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNativeBg(
        bg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyNativeBa(
        ba* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyWideString(
        NativeStd.av* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.av* AssignWideString(
        NativeStd.av* p0,
        NativeStd.av* p1);

    /// <summary>
    /// For the DllImport declarations, SetLastError=true makes the runtime save the thread's last
    /// Win32 error right after the call, so Marshal.GetLastWin32Error can read it. Cdecl means the
    /// caller removes the arguments from the stack.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbscmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareCString(
        ATL.at* p0,
        char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbsupr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* AssignCString(
        ATL.at* p0,
        ATL.at* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbsbcat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyCString(
        ATL.at* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbsstr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* ConstructCString(
        ATL.at* p0,
        char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbsupr_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* ConstructCString(
        ATL.at* p0,
        ATL.at* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbslwr", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* ConstructCString(
        ATL.at* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_bstr_t.ctor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetCStringBuffer(
        ATL.bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_variant_t.dtor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAnsiString(
        ATL.ay* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_variant_t.operator = ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.ay* ConstructAnsiString(
        ATL.ay* p0,
        ATL.ay* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_variant_t.ctor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.ay* ConstructAnsiString(
        ATL.ay* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_variant_t.operator (const char * )", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetAnsiStringBuffer(
        ATL.bq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_variant_t.operator != ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareAnsiString(
        ATL.ay* p0,
        sbyte* p1);

    /// <summary>
    /// Standard C memset: fills p2 bytes at p0 with the low byte of p1. SafeMemoryCopy uses it to
    /// zero the whole destination whenever it reports a size or source error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "memset", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memset(
        void* p0,
        int p1,
        ulong p2);

    /// <summary>
    /// Win32 GetProcessHeap returns the handle of the process's default heap, which is the handle
    /// HeapAlloc, HeapReAlloc and HeapFree take as their first argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "GetProcessHeap", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetProcessHeap();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_calloc_dbg", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(
        ulong p0);

    /// <summary>
    /// Frees a BSTR made by SysAllocString. Passing null is allowed and does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "SysFreeString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(
        char* p0);

    /// <summary>
    /// Win32 HeapAlloc: p0 is the heap handle, p1 the flags and p2 the byte count. Without
    /// HEAP_GENERATE_EXCEPTIONS in p1, failure is reported as a null return.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "HeapAlloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapAlloc(
        void* p0,
        uint p1,
        ulong p2);

    /// <summary>
    /// Raw binding behind the CLSIDFromString wrapper. It parses a brace-delimited GUID string into
    /// p1 and returns an HRESULT.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CLSIDFromString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CLSIDFromStringESA(
        char* p0,
        _GUID* p1);

    /// <summary>
    /// MFC throw helper that raises a C++ exception and does not return normally. The same holds
    /// for the memory, OLE and invalid-argument variants below, which ThrowForHresult,
    /// ComparePropertyTypes and CompareStringsOrdinal rely on.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AfxThrowArchiveException", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(
        int p0,
        char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AfxThrowMemoryException", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    /// <summary>
    /// Win32 HeapReAlloc: resizes block p2 on heap p0 to p3 bytes and may move it. The returned
    /// pointer replaces p2, and on failure p2 stays valid.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "HeapReAlloc", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapReAlloc(
        void* p0,
        uint p1,
        void* p2,
        ulong p3);

    /// <summary>
    /// CRT _errno returns the address of the calling thread's errno. The SafeMemoryCopy methods
    /// write 22 (EINVAL) or 34 (ERANGE) through it before reporting the error.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_errno", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* _errno();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AfxThrowOleException", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(
        int p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AfxThrowInvalidArgException", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "div", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern _ldiv_t ldiv(
        int p0,
        int p1);

    /// <summary>
    /// Copies the null-terminated wide string p0 into a new BSTR. It returns null when memory runs
    /// out or when p0 is null, which is why AssignBstr checks for null first and tests the result
    /// afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "SysAllocString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocString(
        char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(
        void* p0,
        ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "free", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(
        void* p0);

    /// <summary>
    /// CRT routine that sends the current error to the invalid-parameter handler. The
    /// SafeMemoryCopy methods return their error code only if that handler returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_invalid_parameter_noinfo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CStringArray.dtor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RemoveStringArrayRange(
        CStringArray* p0,
        long p1,
        long p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CStringArray.CStringArray", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetStringArrayAt(
        CStringArray* p0,
        long p1,
        ATL.at* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CStringArray.SetAtGrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetStringArrayAt(
        CStringArray* p0,
        long p1,
        char* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CArchive.Read", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadArchive(
        CArchive* p0,
        void* p1,
        uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CArchive.Write", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchive(
        CArchive* p0,
        void* p1,
        uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CArchive.WriteObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong ReadArchiveCount(
        CArchive* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CArchive.Flush", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchiveCount(
        CArchive* p0,
        ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "??2@", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(
        ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPlex.CPlex", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlex* CreatePlex(
        CPlex** p0,
        ulong p1,
        ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPlex.FreeDataChain", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreePlexChain(
        CPlex* p0);

    /// <summary>
    /// Standard C memcpy of p2 bytes. The regions must not overlap. SafeMemoryCopy calls it only
    /// after checking that the destination is large enough.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "memcpy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memcpy(
        void* p0,
        void* p1,
        ulong p2);

    /// <summary>
    /// Win32 HeapFree returns non-zero on success and zero on failure. p2 must have come from the
    /// same heap p0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "HeapFree", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapFree(
        void* p0,
        uint p1,
        void* p2);

    /// <summary>
    /// Raw binding behind the StringFromCLSID wrapper. The string written to *p1 is allocated with
    /// CoTaskMemAlloc, so the caller frees it with CoTaskMemFree.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "StringFromCLSID", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringFromCLSIDESA(
        _GUID* p0,
        char** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteNative(
        void* p0,
        ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "delete", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteNative(
        void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.ed* ConstructEdFirst(
        _ep.ed* p0,
        _ep.ee* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.ed* ConstructEdSecond(
        _ep.ed* p0,
        _ep.ee* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe eg* ConstructEgFromSlab(
        eg* p0,
        IEP_SlabCom* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEj(
        _ep.ej* p0);

    /// <summary>
    /// MarshalAs U1 on the return marshals the result as a one-byte C++ bool instead of the
    /// four-byte Win32 BOOL that a managed bool defaults to. The other U1 returns and parameters
    /// below work the same way.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool EjNotEqual(
        _ep.ej* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IWindZone* GetEjWindZone(
        _ep.ej* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.ej* ConstructEj(
        _ep.ej* p0,
        sEP_DsElementID* p1,
        IEP_DsHandler* p2,
        short p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_PlaneWindData* GetEfPlaneWindData(
        _ep.ef* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.ef* GetEdCurrent(
        _ep.ed* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseEd(
        _ep.ed* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool EdNotEqual(
        _ep.ed* p0,
        _ep.ed* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEe(
        _ep.ee* p0);

    /// <summary>
    /// The final parameter is passed as a single byte to match a C++ bool argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.ee* ConstructEe(
        _ep.ee* p0,
        IEP_DsHandler* p1,
        IEP_DsList* p2,
        [MarshalAs(UnmanagedType.U1)] bool p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEl(
        _ep.el* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ElNotEqual(
        _ep.el* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_SlabCom* GetElSlab(
        _ep.el* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.el* ConstructEl(
        _ep.el* p0,
        sEP_DsElementID* p1,
        IEP_DsHandler* p2,
        short p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEk(
        ek* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IPlanesForWLE* GetEmPlanes(
        em* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IPlanesForWLE* GetEmPlanesRaw(
        em* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEm(
        em* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe em* CreateEmInstance(
        em* p0,
        _GUID* p1,
        IUnknown* p2,
        uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ax* ConstructAx(
        ax* p0,
        _GUID* p1,
        IUnknown* p2,
        uint p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool AwNotEqual(
        aw* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsExIdent* GetEgExIdent(
        eg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEg(
        eg* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.av* AssignWideSubstring(
        NativeStd.av* p0,
        NativeStd.av* p1,
        ulong p2,
        ulong p3);

    /// <summary>
    /// MarshalAs U2 passes the character as a two-byte UTF-16 unit, matching a native wchar_t.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong FindWideChar(
        NativeStd.av* p0,
        [MarshalAs(UnmanagedType.U2)] char p1,
        ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ax* ConstructAx(
        ax* p0,
        ax* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe aw* ConstructAw(
        aw* p0,
        aw* p1);

    /// <summary>
    /// Raw binding behind the CoCreateInstance wrapper: p0 is the class id, p1 the outer unknown
    /// for aggregation (or null), p2 the CLSCTX flags, p3 the interface id, and *p4 receives the
    /// interface pointer when the HRESULT is a success.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CoCreateInstance", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoCreateInstanceESA(
        _GUID* p0,
        IUnknown* p1,
        uint p2,
        _GUID* p3,
        void** p4);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CArchive.operator <<", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchiveString(
        CArchive* p0,
        ATL.at* p1,
        long p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CEP_3DWindLoadGenerator.AutoGenerateLoads", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AutoGenerateLoads(
        CEP_3DWindLoadGenerator* p0,
        IEP_DsHandler* p1,
        TLoadGenType p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CEP_3DWindLoadGenerator.ClearWindLoadData", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearWindLoadData(
        CEP_3DWindLoadGenerator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CEP_3DWindLoadGenerator.~CEP_3DWindLoadGenerator", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEP_3DWindLoadGenerator* DestroyWindLoadGenerator(
        CEP_3DWindLoadGenerator* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsList* GetAxList(
        ax* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAx(
        ax* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "get_file_path", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFilePath(
        ATL.at* p0,
        char* p1,
        char* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.av* AssignWideString(
        NativeStd.av* p0,
        char* p1,
        ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbscat", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* AppendCString(
        ATL.at* p0,
        char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_mbscat_s", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* AssignCString(
        ATL.at* p0,
        char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyBstrString(
        BSTR_CString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BSTR_CString* ConstructBstrString(
        BSTR_CString* p0,
        ATL.at* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char** GetBstrStringPointer(
        BSTR_CString* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsHandler* GetAwHandler(
        aw* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.av* CopyWideString(
        NativeStd.av* p0,
        NativeStd.av* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ParseWideInt(
        NativeStd.av* p0,
        ulong* p1,
        int p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsWideStringEmpty(
        NativeStd.av* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "__ExceptionPtrRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(
        void* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "__ExceptionPtrCopy", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_CallSettingFrame", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(
        void* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "__ExceptionPtrCreate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(
        void* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "__IsNonwritableInCurrentImage", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(
        void* p0,
        void* p1,
        int p2,
        void* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.Empty", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.bp* ConstructStringWithManager(
        ATL.bp* p0,
        ATL.IAtlStringMgr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AfxGetStringManager", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "EP_MessageBox", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EP_MessageBox(
        char* p0,
        uint p1,
        uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.m_str", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetCStringPointer(
        ATL.bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.operator =", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* AppendCString(
        ATL.at* p0,
        ATL.bp* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.Attach", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCStringLength(
        ATL.bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.CopyTo", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsCStringEmpty(
        ATL.bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?RootApp_RSC@AFX_RESOURCE_HANDLER@@QBMPA_WI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* RootApp_RSC_CStr(
        ATL.at* p0,
        uint p1,
        sbyte* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.~CComBSTR", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseCStringData(
        ATL.bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CEP_SetResource.~CEP_SetResource", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroySetResource(
        CEP_SetResource* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AfxGetModuleState", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "??0CEP_SetResource@@IAE@PAUHINSTANCE__@@PAVCWinApp@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEP_SetResource* ConstructSetResource(
        CEP_SetResource* p0,
        uint p1,
        CWinApp* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AFX_MAINTAIN_STATE::~AFX_MAINTAIN_STATE", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyMaintainState(
        AFX_MAINTAIN_STATE2* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AFX_MAINTAIN_STATE::AFX_MAINTAIN_STATE", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MAINTAIN_STATE2* ConstructMaintainState(
        AFX_MAINTAIN_STATE2* p0,
        AFX_MODULE_STATE* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.Detach", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EmptyCString(
        ATL.bp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAw(
        aw* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe aw* ConstructAw(
        aw* p0,
        IEP_DsHandler* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "??1CGeomUtils@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CGeomUtils* ConstructGeomUtils(
        CGeomUtils* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "OctaTree.FindPoint", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe COctaTree* ConstructOctaTree(
        COctaTree* p0,
        int p1,
        double p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "OctaTree.~OctaTree", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyOctaTree(
        COctaTree* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool CheckNativeState();

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "AFX_MANAGE_STATE", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fm* ConstructFm(
        fm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPoint3DArray.dtor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFm(
        fm* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CGeomUtils.dtor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGeomUtils(
        CGeomUtils* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ey* ConstructEyNull(
        ey* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fp* ConstructFp(
        fp* p0,
        IVFZoneDlgEditor* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double ComputeDoubleA(
        double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fq* ConstructFq(
        fq* p0,
        fe* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fr* ConstructFr(
        fr* p0,
        ff* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fd* ConstructFd(
        fd* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe dy* ConstructDy(
        dy* p0,
        bb* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fs* ConstructFs(
        fs* p0,
        IVertex3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ft* ConstructFt(
        ft* p0,
        fs* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fu* ConstructFu(
        fu* p0,
        fs* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ek* ConstructEk(
        ek* p0,
        IEP_SlabCom* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fv* ConstructFv(
        fv* p0,
        bb* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern bool TestDouble(
        double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double ComputeDoubleB(
        double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ep* ConstructEp(
        ep* p0,
        fw* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEPPoint3D* GetEtPoint(
        NativeStd.et* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* GetExString(
        NativeStd.ex* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Vector3D* GetBlVector(
        bl* p0,
        Vector3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ei* ConstructEi(
        ei* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEi(
        ei* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long EiDifference(
        ei* p0,
        ei* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fy* ConstructFy(
        fy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFy(
        fy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetRecord16AFirst(
        NativeStd.NativeRecord16A* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* GetRecord16ALast(
        NativeStd.NativeRecord16A* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.NativeRecord16A* ConstructRecord16A(
        NativeStd.NativeRecord16A* p0,
        int* p1,
        int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ContainsKeyGd(
        NativeStd.gd* p0,
        long* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGd(
        NativeStd.gd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe j.__l21.ForceCoefficientResult* FindFl(
        NativeStd.fl* p0,
        long* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe j.__l21.ForceCoefficientResult* LookupFl(
        NativeStd.fl* p0,
        long* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.fl* ConstructFl(
        NativeStd.fl* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFkGeometrySetup(
        _ep.fk* p0,
        IAGS_GeometrySetup** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.fk* ConstructFk(
        _ep.fk* p0,
        _GUID* p1,
        IEP_DsHandler* p2,
        short p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_PlaneWindData* FetchEfPlaneWindData(
        _ep.ef* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool ElNotEqual(
        _ep.el* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_SlabCom* FetchElSlab(
        _ep.el* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGe(
        _ep.ge* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GeNotEqual(
        _ep.ge* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsElement* GetGeElement(
        _ep.ge* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.ge* ConstructGe(
        _ep.ge* p0,
        _GUID* p1,
        int p2,
        IEP_DsHandler* p3,
        short p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGf(
        NativeStd.gf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GgNotEqual(
        NativeStd.gg* p0,
        NativeStd.gg* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRecord16B(
        NativeStd.NativeRecord16B* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.gi* FindFh(
        NativeStd.fh* p0,
        NativeStd.gi* p1,
        int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.gi* EndFh(
        NativeStd.fh* p0,
        NativeStd.gi* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* GetRecord64String(
        NativeStd.NativeRecord64* p0,
        int* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.NativeRecord64* ConstructRecord64(
        NativeStd.NativeRecord64* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFcLoadCaseAt(
        _ep.fc* p0,
        int p1,
        IEP_LoadCase** p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetFcLoadCase(
        _ep.fc* p0,
        IEP_LoadCase** p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.fb* ConstructFb(
        _ep.fb* p0,
        _GUID* p1,
        IEP_DsHandler* p2,
        short p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGj(
        _ep.gj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsGjValid(
        _ep.gj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IVFZoneDlgEditor* GetGjEditor(
        _ep.gj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.gj* ConstructGj(
        _ep.gj* p0,
        _GUID* p1,
        int p2,
        IEP_DsHandler* p3,
        short p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGk(
        _ep.gk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool GkNotEqual(
        _ep.gk* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodeManager* GetGkCodeManager(
        _ep.gk* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _ep.gk* ConstructGk(
        _ep.gk* p0,
        _GUID* p1,
        int p2,
        IEP_DsHandler* p3,
        short p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool EjNotEqual(
        _ep.ej* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IWindZone* FetchEjWindZone(
        _ep.ej* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool FjNotEqual(
        fj* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IAGS_GeometrySetup* GetFjSetup(
        fj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IAGS_GeometrySetup** GetFjSetupAddress(
        fj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFj(
        fj* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IVertex3D** GetFyVertexAt(
        fy* p0,
        long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetFyCount(
        fy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IWLE_Settings* GetFpSettings(
        fp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFp(
        fp* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_PlaneWindData* GetEkPlaneWindData(
        ek* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool EyNotEqual(
        ey* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IWindZone* GetEyWindZone(
        ey* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEy(
        ey* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ey* ConstructEy(
        ey* p0,
        IWindZone* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ey* ConstructEy(
        ey* p0,
        ey* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool FrNotEqual(
        fr* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodeLoad* GetFrCodeLoad(
        fr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFr(
        fr* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool FqNotEqual(
        fq* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodeBase* GetFqCodeBase(
        fq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFq(
        fq* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodeFirst** GetFeAddress(
        fe* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFe(
        fe* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodeAggreg** GetFfAddress(
        ff* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFf(
        ff* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodePageCoeff** GetFdAddress(
        fd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodePageCoeff* GetFdCodePageCoeff(
        fd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFd(
        fd* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fd* AssignFd(
        fd* p0,
        fd* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool FvNotEqual(
        fv* p0,
        void* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IPlaneDefinition* GetFvPlaneDefinition(
        fv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFv(
        fv* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool DyNotEqual(
        dy* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ILoop3D* GetDyLoop(
        dy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ILoop3D* DetachDyLoop(
        dy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyDy(
        dy* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFw(
        fw* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IVertex3D* GetFtVertex(
        ft* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFt(
        ft* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IGSBasic3D* GetFnBasic3D(
        fn* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.et* GetRecord24EBegin(
        NativeStd.NativeRecord24E* p0,
        NativeStd.et* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.et* GetRecord24EEnd(
        NativeStd.NativeRecord24E* p0,
        NativeStd.et* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddRecord24EPoint(
        NativeStd.NativeRecord24E* p0,
        CEPPoint3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRecord24E(
        NativeStd.NativeRecord24E* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.NativeRecord24E* ConstructRecord24E(
        NativeStd.NativeRecord24E* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bl* ConstructBlVector(
        bl* p0,
        double p1, double p2, double p3);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsEzValid(
        ez* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_LoadCase* GetEzLoadCase(
        ez* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_LoadCase** GetEzLoadCaseAddress(
        ez* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEz(
        ez* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_GSElement3D* GetFuElement(
        fu* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFu(
        fu* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_GSLine3D* GetEpLine(
        ep* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyEp(
        ep* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool FsNotEqual(
        fs* p0,
        int p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyFs(
        fs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool IsRecord24DEmpty(
        NativeStd.NativeRecord24D* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.ex* GetRecord24DBegin(
        NativeStd.NativeRecord24D* p0,
        NativeStd.ex* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.ex* GetRecord24DEnd(
        NativeStd.NativeRecord24D* p0,
        NativeStd.ex* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AddRecord24DString(
        NativeStd.NativeRecord24D* p0,
        ATL.at* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyEt(
        NativeStd.et* p0,
        NativeStd.et* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyEx(
        NativeStd.ex* p0,
        NativeStd.ex* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fe* AssignFe(
        fe* p0,
        fe* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ff* AssignFf(
        ff* p0,
        ff* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fw* AssignFw(
        fw* p0,
        fw* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fs* AssignFs(
        fs* p0,
        fs* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bb* ConstructBb(
        bb* p0,
        bb* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.hc* ConstructHc(
        NativeStd.hc* p0,
        NativeStd.gq* p1,
        NativeStd.gu* p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.gt* ConstructGt(
        NativeStd.gt* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyHb(
        NativeStd.hb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRecord16C(
        NativeStd.NativeRecord16C* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.au* AssignAu(
        NativeStd.au* p0,
        NativeStd.au* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPtrArray.Append", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long AppendPtrArray(
        CPtrArray* p0,
        CPtrArray* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPtrArray.SetAtGrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InsertPtrArray(
        CPtrArray* p0,
        long p1,
        void* p2,
        long p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPtrArray.dtor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPtrArray(
        CPtrArray* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPtrArray.CPtrArray", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPtrArray* ConstructPtrArray(
        CPtrArray* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "Point3DArray.GetAtGrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEPPoint3D* GetHfPointAt(
        hf* p0,
        long p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long* SelectLong(
        long* p0,
        long* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "Point3DArray.GetSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long GetHfCount(
        hf* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyRecord24D(
        NativeStd.NativeRecord24D* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeStd.NativeRecord24D* ConstructRecord24D(
        NativeStd.NativeRecord24D* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.LoadString", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.at* ConstructCString(
        ATL.at* p0,
        ATL.IAtlStringMgr* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.GetManager", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* GetCStringManager(
        ATL.at* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CComBSTR.LoadStringRaw", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ConcatCString(
        ATL.bp* p0,
        char* p1,
        int p2,
        char* p3,
        int p4);

    /// <summary>
    /// CRT _wtoi: converts leading wide digits to int and returns 0 when there are none, so "abc"
    /// and "0" give the same result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_wtoi", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _wtoi(
        char* p0);

    /// <summary>
    /// C round: halves go away from zero, so 2.5 gives 3.0 and -2.5 gives -3.0.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "round", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double round(
        double p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEPPoint3D* ConstructPoint3D(
        CEPPoint3D* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEPPoint3D* ConstructPoint3D(
        CEPPoint3D* p0,
        EP_POINT3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CGeomUtils.LoopCalcDistFcn", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fw* LoopCalcDist(
        CGeomUtils* p0,
        fw* p1,
        CEPPoint3D* p2,
        CEPPoint3D* p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?MyDefinePlane@@YAPAVIPlaneDefinition@@PAVIVertex3D@@NW4tagTEP_PlaneDefinitionType@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe dy* DefinePlane(
        dy* p0,
        fm* p1,
        double p2,
        tagTEP_PlaneDefinitionType p3);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPoint3DArray.Add", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long AddHfPoint(
        hf* p0,
        CEPPoint3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CStringArray.Append", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long AppendStringArray(
        CStringArray* p0,
        CStringArray* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CStringArray.RemoveAll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RemoveAllStrings(
        CStringArray* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CVectorArray.dtor", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CStringArray* ConstructStringArray(
        CStringArray* p0);

    /// <summary>
    /// CRT _wtof: parses a leading wide floating-point value and returns 0.0 when nothing parses.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_wtof", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double _wtof(
        char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEPVect3D* ConstructVect3D(
        CEPVect3D* p0,
        Point3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEPVect3D* GetMatrixRow(
        CEPMatrix33* p0,
        ulong p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsList* FetchAxList(
        ax* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "Point3DArray.GetAt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe Point3D* GetDxPoint(
        dx* p0,
        double* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPoint3DArray.Add", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int AddHgPoint(
        hg* p0,
        CEPPoint3D* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IUnknown** GetBbAddress(
        bb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bb* ConstructBb(
        bb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?SetLoadCoefficients@CEasySetupAdaptor@@QAE_NPAU_GUID@@PAH@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool SetLoadCoefficients(
        CEasySetupAdaptor* p0,
        _GUID* p1,
        int* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?Project@CEasyProjectForStructure@@QAEPAUIEP_ProjectData@@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_ProjectData* GetProject(
        CEasyProjectForStructure* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?BuildWindLoadData@CEasyProjectForStructure@@QAEHPAUIEP_DsHandler@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int BuildWindLoadData(
        CEasyProjectForStructure* p0,
        IEP_DsHandler* p1);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?PrepareProject@CEasyProjectForStructure@@QAEXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PrepareProject(
        CEasyProjectForStructure* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "??1CEasyProjectForStructure@@UAE@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEasyProjectForStructure* DestroyProjectForStructure(
        CEasyProjectForStructure* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyBs(
        bs* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?GetFilePath@CEasySetupAdaptor@@UAEXPAU_GUID@@PAPA_W@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetSetupFilePath(
        CEasySetupAdaptor* p0,
        _GUID* p1,
        char** p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?InitSettings@CEasySetupAdaptor@@MAEXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void InitSettings(
        CEasySetupAdaptor* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?AddChangesDownstream@CEasySetupAdaptor@@MAEPAUIEP_DsHandler@@PAU3@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEasySetupAdaptor* ConstructSetupAdaptor(
        CEasySetupAdaptor* p0,
        IEP_DsHandler* p1);

    /// <summary>
    /// C fabs: absolute value of a double. -0.0 gives 0.0 and NaN stays NaN.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "fabs", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern double fabs(
        double p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "CPtrArray.RemoveAt", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void RemovePtrArrayRange(
        CPtrArray* p0,
        long p1,
        long p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyBb(
        bb* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_wcsicmp", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareNoCase(
        char* p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?AfxIsModuleDll", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    /// <summary>
    /// Unmanaged DllMain-shaped entries take the module handle, the reason code and a reserved
    /// pointer, and return non-zero for success. RunPostRawDllMain and RunRawDllMainDetach call
    /// RawDllMain with only the reason code filled in.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(
        HINSTANCE__* p0,
        uint p1,
        void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "?AfxGetInstanceHandle", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(
        HINSTANCE__* p0,
        uint p1,
        void* p2);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "__SehTranslatorFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(
        _EXCEPTION_POINTERS* p0);

    /// <summary>
    /// These four hooks belong to the MSVC runtime support for thread-safe initialization of local
    /// statics. _Init_thread_lock and _Init_thread_unlock bracket the guard check, and
    /// _Init_thread_wait_v2 blocks while another thread is still initializing.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait_v2();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// CRT _cexit runs registered atexit handlers and other C runtime termination steps without
    /// ending the process. RunNativeExit calls it only while cexitRequired is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    /// <summary>
    /// Win32 Sleep suspends the calling thread for p0 milliseconds. A value of 0 just gives up the
    /// rest of the time slice.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "Sleep", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(
        uint p0);

    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport("", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    /// <summary>
    /// Initializes the stack-buffer security cookie that /GS checks compare against. It has to run
    /// before any function that is protected by those checks.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Placement form of delete with an empty body: it releases nothing and leaves A_0 and A_1
    /// untouched.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, f.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Copies sourceSize bytes from source to destination and returns 0, or an errno code on
    /// failure. Trace with destinationSize 8, sourceSize 16 and a non-null source: the fit check
    /// fails, all 8 destination bytes are zeroed, errno is set to 34 and 34 is returned.
    /// </summary>
    internal static unsafe int SafeMemoryCopy(void* destination, ulong destinationSize, void* source, ulong sourceSize)
    {
        // An empty copy succeeds before any pointer is checked, so a null destination or source
        // with sourceSize 0 still returns 0.
        if (sourceSize == 0ul)
            return 0;
        // With no destination there is nothing to zero, so it sets errno to 22 (EINVAL), reports
        // through the invalid-parameter handler and returns 22.
        if (destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // The only successful path with bytes to copy: the source is present and the destination
        // holds at least sourceSize bytes. Equal sizes, such as 16 and 16, pass.
        if (source != null && destinationSize >= sourceSize)
        {
            memcpy(destination, source, sourceSize);
            return 0;
        }
        // Every failing path from here on first clears the full destinationSize bytes, so the
        // caller never sees a partial or stale copy.
        memset(destination, 0, destinationSize);
        // A null source is checked after the zeroing and reports EINVAL (22). Only the too-small
        // case falls through to ERANGE (34).
        if (source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }

    /// <summary>StringFromCLSID(REFCLSID, LPOLESTR *) </summary>
    internal static unsafe int StringFromCLSID(_GUID* rclsid, char** lplpsz)
    {
        // Passes the HRESULT through unchanged. On success *lplpsz owns a CoTaskMemAlloc string
        // that the caller must free.
        return StringFromCLSIDESA(rclsid, lplpsz);
    }

    /// <summary>CLSIDFromString(LPCOLESTR, LPCLSID)</summary>
    internal static unsafe int CLSIDFromString(char* lpsz, _GUID* pclsid)
    {
        // Passes the HRESULT through unchanged. *pclsid is meaningful only when the result is a
        // success code.
        return CLSIDFromStringESA(lpsz, pclsid);
    }

    /// <summary>
    /// Turns an HRESULT into an MFC exception and normally never returns, because both branches
    /// call throw helpers. Any value other than E_OUTOFMEMORY goes to AfxThrowOleException,
    /// including success codes such as 0, so callers pass only failures. For example, 0x80004005
    /// becomes an OLE exception carrying that code.
    /// </summary>
    internal static void ThrowForHresult(int hr)
    {
        if (hr == E_OUTOFMEMORY)
        {
            AfxThrowMemoryException();
        }
        else
        {
            AfxThrowOleException(hr);
        }
    }

    /// <summary>
    /// Always returns false, as does IsNotNeededB. Both take no input.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotNeededA()
    {
        return false;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNotNeededB()
    {
        return false;
    }

    /// <summary>
    /// Treats the CComBSTR as a single char* slot at offset 0 and writes null into it. Whatever
    /// pointer was there is overwritten without SysFreeString, so this suits storage that holds no
    /// live string yet.
    /// </summary>
    internal static unsafe ATL.CComBSTR* SetEmptyBstr(ATL.CComBSTR* a)
    {
        *(char**)a = null;
        return a;
    }

    /// <summary>
    /// Sets the BSTR slot from a wide C string. A null source gives a null BSTR. Otherwise
    /// SysAllocString makes a copy, and a null result becomes AfxThrowMemoryException through
    /// ThrowForHresult. Like SetEmptyBstr, it does not release a string already in the slot.
    /// </summary>
    internal static unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* a, char* pSrc)
    {
        if (pSrc == null)
        {
            *(char**)a = null;
        }
        else
        {
            *(char**)a = SysAllocString(pSrc);
            if (*(char**)a == null)
            {
                ThrowForHresult(E_OUTOFMEMORY);
            }
        }
        return a;
    }

    /// <summary>
    /// Reads the BSTR stored at offset 0 without copying it. The CComBSTR keeps ownership.
    /// </summary>
    internal static unsafe char* GetBstrValue(ATL.CComBSTR* a)
    {
        return *(char**)a;
    }

    /// <summary>
    /// Returns the slot's own address, so a callee taking a BSTR* out-parameter can write straight
    /// into the CComBSTR. Any earlier string must be released first or it is lost.
    /// </summary>
    internal static unsafe char** GetBstrPointer(ATL.CComBSTR* a)
    {
        return (char**)a;
    }

    /// <summary>
    /// Calls RemoveStringArrayRange with start 0 and count -1. ResetPropertyList,
    /// ClearCollectionBase and ClearCPtrArray pass the same 0 and -1 pair to their own removal
    /// calls.
    /// </summary>
    internal static unsafe void ClearStringArray(CStringArray* a)
    {
        RemoveStringArrayRange(a, 0L, -1L);
    }

    /// <summary>
    /// Always returns 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    internal static unsafe void ReleaseObjectNoop(CObject* a)
    {
    }

    /// <summary>
    /// Passes the address of aqt to _atexit_m.
    /// </summary>
    internal static unsafe void RegisterExitHandler()
    {
        _atexit_m(&aqt);
    }

    /// <summary>
    /// Calls ask on the list with the same 0 and -1 pair the array-clearing helpers use.
    /// </summary>
    internal static unsafe void ResetPropertyList(bh* a)
    {
        ask(a, 0L, -1L);
    }

    /// <summary>
    /// asm returns the address of the slot for key, and this stores the newValue pointer there. The
    /// entry pointer that was in the slot is overwritten, not released, by this method.
    /// </summary>
    internal static unsafe void SetPropertyValue(bi* a, eTypeOfProperty key, _XEP_PROPERTYTYPE_ENTRY* newValue)
    {
        *(_XEP_PROPERTYTYPE_ENTRY**)asm(a, key) = newValue;
    }

    /// <summary>
    /// Calls aro with the same 0 and -1 pair the other clearing helpers use.
    /// </summary>
    internal static unsafe void ClearCollectionBase(bj* a)
    {
        aro(a, 0L, -1L);
    }

    /// <summary>
    /// Equal exactly when CompareCString returns 0. Any non-zero result, positive or negative,
    /// gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsEqual(ATL.at* str1, char* psz2)
    {
        return CompareCString(str1, psz2) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsEqual(ATL.at* str1, ATL.at* str2)
    {
        // Takes the second string's character buffer, viewed as ATL.bp*, so both operands go
        // through the single compare entry that accepts a raw char*.
        return CompareCString(str1, GetCStringBuffer((ATL.bp*)str2)) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringsEqual(ATL.ay* str1, ATL.ay* str2)
    {
        // Same equality rule as the wide overloads, applied through the ANSI compare entry and
        // buffer accessor.
        return CompareAnsiString(str1, GetAnsiStringBuffer((ATL.bq*)str2)) == 0;
    }

    /// <summary>
    /// Always runs the destructor, and frees the 64-byte block only when bit 0 of flags is set.
    /// With flags 1 the object is destroyed and released; with flags 0 it is only destroyed, as for
    /// storage someone else owns. The returned pointer equals a, and after a freeing call it must
    /// not be dereferenced.
    /// </summary>
    internal static unsafe void* ReleaseDynamicProperty(CEP_DynamicPropertyObject* a, uint flags)
    {
        DestroyDynamicPropertyObject(a);
        if ((flags & 1u) != 0u)
        {
            delete((void*)a, 64ul);
        }
        return a;
    }

    /// <summary>
    /// Returns 1 when the two property types are equal and 0 otherwise, so it tests equality, not
    /// order. A null argument leads to AfxThrowInvalidArgException, which does not return, so the
    /// dereferences below are never reached with null.
    /// </summary>
    internal static unsafe int ComparePropertyTypes(eTypeOfProperty* pElement1, eTypeOfProperty* pElement2)
    {
        if (pElement1 == null || pElement2 == null)
        {
            AfxThrowInvalidArgException();
        }
        return *pElement1 == *pElement2 ? 1 : 0;
    }

    /// <summary>
    /// Returns its argument unchanged without dereferencing it, so null passes through. The other
    /// PassThrough methods below behave the same way for their own pointer types.
    /// </summary>
    internal static unsafe NativeStd.bc* PassThroughBc(NativeStd.bc* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.bd* PassThroughBd(NativeStd.bd* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** PassThroughCharPtr(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.bd* PassThroughBdB(NativeStd.bd* _Arg)
    {
        return _Arg;
    }

    internal static unsafe char** PassThroughCharPtrB(char** _Val)
    {
        return _Val;
    }

    internal static unsafe char** PassThroughCharPtrC(char** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ReleaseWleTools(CWLETools* a)
    {
        // Reinterprets CWLETools* as aw* and runs DestroyAw in place. No memory is freed here.
        DestroyAw((aw*)a);
    }

    internal static unsafe int CompareStringsOrdinal(ATL.at* pElement1, ATL.at* pElement2)
    {
        // The null check comes first so the invalid-argument exception is raised before either
        // pointer is read.
        if (pElement1 == null || pElement2 == null)
        {
            AfxThrowInvalidArgException();
        }
        // Returns 1 when the strings compare equal and 0 otherwise. For example, "AB" against "AB"
        // gives 1 and "AB" against "AC" gives 0, so the result carries no ordering.
        return CompareCString(pElement1, GetCStringBuffer((ATL.bp*)pElement2)) == 0 ? 1 : 0;
    }

    internal static unsafe NativeStd.bd* PassThroughBdC(NativeStd.bd* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Bitwise OR of two CLSCTX flag sets. For example, CLSCTX_INPROC_SERVER (1) combined with
    /// CLSCTX_LOCAL_SERVER (4) gives 5.
    /// </summary>
    internal static tagCLSCTX CombineClsctx(tagCLSCTX a, tagCLSCTX b)
    {
        return a | b;
    }

    /// <summary>
    /// Forwards all five arguments unchanged and returns the raw HRESULT. On failure *ppv should
    /// not be used.
    /// </summary>
    internal static unsafe int CoCreateInstance(_GUID* rclsid, IUnknown* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv)
    {
        return CoCreateInstanceESA(rclsid, pUnkOuter, dwClsContext, riid, ppv);
    }

    internal static unsafe NativeStd.av* PassThroughWideString(NativeStd.av* _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Applies the same checks, in the same order, as SafeMemoryCopy. For example, a null source
    /// with sourceSize 4 and destinationSize 8 zeroes the 8 bytes, sets errno to 22 and returns 22.
    /// </summary>
    internal static unsafe int SafeMemoryCopyChecked(void* destination, ulong destinationSize, void* source, ulong sourceSize)
    {
        if (sourceSize == 0ul)
            return 0;
        if (destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (source != null && destinationSize >= sourceSize)
        {
            memcpy(destination, source, sourceSize);
            return 0;
        }
        memset(destination, 0, destinationSize);
        if (source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }

    /// <summary>
    /// Has an empty body, like NoOpZoneLC: calling it changes nothing.
    /// </summary>
    internal static void NoOpUnitA()
    {
    }

    internal static unsafe void NoOpZoneLC(CDirZoneLC* a)
    {
    }

    internal static unsafe void DestroyDz(dz* a)
    {
        // Reinterprets the dz object as ei and runs DestroyEi in place, without freeing memory.
        DestroyEi((ei*)a);
    }

    /// <summary>
    /// Fills the Vector3D in place through ConstructBlVector with x, y and z, then returns the same
    /// pointer so the call can be chained.
    /// </summary>
    internal static unsafe Vector3D* SetVector3D(Vector3D* a, double x, double y, double z)
    {
        ConstructBlVector((bl*)a, x, y, z);
        return a;
    }

    internal static unsafe void DestroyDirStore(CDirStore* a)
    {
        // DestroyDirStore and DestroyFa both reinterpret their argument as fx and pass it to awd.
        awd((fx*)a);
    }

    internal static unsafe void DestroyFa(fa* a)
    {
        awd((fx*)a);
    }

    internal static unsafe void ReleaseEpFb(_ep.fb* a)
    {
        // ReleaseEpFb, ReleaseEpFc and ReleaseEpFk all reinterpret their argument as bs and call
        // DestroyBs in place. None of them frees the storage.
        DestroyBs((bs*)a);
    }

    internal static unsafe void ReleaseEpFc(_ep.fc* a)
    {
        DestroyBs((bs*)a);
    }

    /// <summary>
    /// Builds a SiteInfo with every field at its default: zero distances, no hurricane-prone
    /// region, and default location and topographic shape. A fresh Topography is built and assigned
    /// on each call.
    /// </summary>
    internal static CADS.WindLoadEngine.DataModel.SiteInfo CreateDefaultSiteInfo()
    {
        CADS.WindLoadEngine.DataModel.SiteInfo siteInfo = new CADS.WindLoadEngine.DataModel.SiteInfo();
        siteInfo.SiteLocation = default(CADS.WindLoadEngine.StructuralModel.SiteLocation);
        siteInfo.ClosestDistance = 0d;
        siteInfo.IsHurricaneProneRegion = false;
        CADS.WindLoadEngine.DataModel.Topography topography = new CADS.WindLoadEngine.DataModel.Topography();
        topography.Shape = default(CADS.WindLoadEngine.StructuralModel.TopographicShape);
        topography.Height = 0d;
        topography.UpwindOfCrestHorizontalDist = 0d;
        topography.CrestToBuildHorizontalDist = 0d;
        topography.BuildPositionAboveground = 0d;
        siteInfo.Topography = topography;
        return siteInfo;
    }

    internal static unsafe void DestroyFi(fi* a)
    {
        // Reinterprets fi as fy and runs DestroyFy in place.
        DestroyFy((fy*)a);
    }

    internal static unsafe void ReleaseEpFk(_ep.fk* a)
    {
        DestroyBs((bs*)a);
    }

    internal static unsafe void ReleaseStdFl(NativeStd.fl* a)
    {
        // Reinterprets the fl container as gd and runs DestroyGd in place.
        DestroyGd((NativeStd.gd*)a);
    }

    internal static unsafe void ClearPtrArrayEn(en* a)
    {
        // This method and the next three reinterpret their array type as CPtrArray and run
        // DestroyPtrArray. The caller still owns the storage itself.
        DestroyPtrArray((CPtrArray*)a);
    }

    internal static unsafe void ClearPtrArrayEo(eo* a)
    {
        DestroyPtrArray((CPtrArray*)a);
    }

    internal static unsafe void ClearPtrArrayGm(gm* a)
    {
        DestroyPtrArray((CPtrArray*)a);
    }

    internal static unsafe void ClearPtrArrayGn(gn* a)
    {
        DestroyPtrArray((CPtrArray*)a);
    }

    internal static unsafe void InsertVertexArray(gn* a, long nIndex, IVertex3D* newElement, long nCount)
    {
        // Forwards to InsertPtrArray with the vertex pointer widened to void*, so the array stores
        // the raw pointer and takes no ownership of the vertex. InsertLoopArray does the same for
        // loops.
        InsertPtrArray((CPtrArray*)a, nIndex, (void*)newElement, nCount);
    }

    internal static unsafe void InsertLoopArray(eo* a, long nIndex, ILoop3D* newElement, long nCount)
    {
        InsertPtrArray((CPtrArray*)a, nIndex, (void*)newElement, nCount);
    }

    internal static unsafe long CopyPtrArray(eo* a, eo* src)
    {
        // Calls AppendPtrArray, so the elements of src are added after those already in a rather
        // than replacing them, and its return value is passed back.
        return AppendPtrArray((CPtrArray*)a, (CPtrArray*)src);
    }

    internal static unsafe NativeStd.gi* ConstructGi(NativeStd.gi* a, NativeStd.gq* node, NativeStd.gu* container)
    {
        // Builds the gi iterator in place by running ConstructHc on the same storage with the node
        // and container, then returns a. ConstructGz works the same way.
        ConstructHc((NativeStd.hc*)a, node, container);
        return a;
    }

    internal static unsafe long* PassThroughLongPtr(long* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CEPPoint3D* PassThroughPoint3D(CEPPoint3D* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.at* PassThroughCString(ATL.at* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gp* PassThroughGp(NativeStd.gp* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.gu* PassThroughGu(NativeStd.gu* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.gu* PassThroughGuB(NativeStd.gu* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.NativeRecord24B* PassThroughRecord24B(NativeStd.NativeRecord24B* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.NativeRecord24A* PassThroughRecord24A(NativeStd.NativeRecord24A* _Val)
    {
        return _Val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool LessThan(NativeStd.gr* a, long* _Left, long* _Right)
    {
        // Strict less-than on the two long keys; the first argument is not read. Equal keys give
        // false in both orders: 3 against 3 is false both ways, while 2 against 3 is true.
        return *_Left < *_Right;
    }

    internal static unsafe NativeStd.NativeRecord16D* ConstructRecord16D(NativeStd.NativeRecord16D* a)
    {
        // Builds the record in place through ConstructGt and returns the same pointer.
        ConstructGt((NativeStd.gt*)a);
        return a;
    }

    internal static unsafe void DestroyHd(NativeStd.hd* a)
    {
        // Reinterprets hd as hb and runs DestroyHb in place.
        DestroyHb((NativeStd.hb*)a);
    }

    internal static unsafe NativeStd.gz* ConstructGz(NativeStd.gz* a, NativeStd.gq* node, NativeStd.gu* container)
    {
        ConstructHc((NativeStd.hc*)a, node, container);
        return a;
    }

    internal static unsafe NativeStd.gv* PassThroughGv(NativeStd.gv* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.piecewise_construct_t* PassThroughPiecewise(NativeStd.piecewise_construct_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.NativeRecord8A* PassThroughRecord8A(NativeStd.NativeRecord8A* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.au* PassThroughAu(NativeStd.au* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.go** PassThroughGoPtr(NativeStd.go** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.go** PassThroughGoPtrB(NativeStd.go** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.NativeRecord16C* PassThroughRecord16C(NativeStd.NativeRecord16C* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.NativeRecord8B* PassThroughRecord8B(NativeStd.NativeRecord8B* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gq** PassThroughGqPtr(NativeStd.gq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gq** PassThroughGqPtrB(NativeStd.gq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gr* PassThroughGr(NativeStd.gr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd._Zero_then_variadic_args_t* PassThroughZeroArgs(NativeStd._Zero_then_variadic_args_t* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gs* PassThroughGs(NativeStd.gs* _Arg)
    {
        return _Arg;
    }

    internal static unsafe float* PassThroughFloatPtr(float* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gp* PassThroughGpB(NativeStd.gp* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.NativeRecord16D* PassThroughRecord16D(NativeStd.NativeRecord16D* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.go** PassThroughGoPtrC(NativeStd.go** _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.go** PassThroughGoPtrD(NativeStd.go** _Arg)
    {
        return _Arg;
    }

    internal static unsafe CEPPoint3D* PassThroughPoint3DB(CEPPoint3D* _Val)
    {
        return _Val;
    }

    internal static unsafe CEPPoint3D* PassThroughPoint3DC(CEPPoint3D* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gq** PassThroughGqPtrC(NativeStd.gq** _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.gq** PassThroughGqPtrD(NativeStd.gq** _Arg)
    {
        return _Arg;
    }

    internal static unsafe void* ReleaseStdGy(NativeStd.NativeRecord16C* a, uint flags)
    {
        // Same pattern as ReleaseDynamicProperty, but with a 16-byte block: the record is always
        // destroyed, and freed only when bit 0 of flags is set.
        DestroyRecord16C(a);
        if ((flags & 1u) != 0u)
        {
            delete((void*)a, 16ul);
        }
        return a;
    }

    internal static unsafe CEPPoint3D** PassThroughPoint3DPtr(CEPPoint3D** _Arg)
    {
        return _Arg;
    }

    internal static unsafe CEPPoint3D* PassThroughPoint3DD(CEPPoint3D* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gz* PassThroughGz(NativeStd.gz* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.gz* PassThroughGzB(NativeStd.gz* _Val)
    {
        return _Val;
    }

    internal static unsafe NativeStd.NativeRecord8A* PassThroughRecord8AB(NativeStd.NativeRecord8A* _Arg)
    {
        return _Arg;
    }

    internal static unsafe NativeStd.NativeRecord8B* PassThroughRecord8BB(NativeStd.NativeRecord8B* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.at* PassThroughCStringB(ATL.at* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.at** PassThroughCStringPtr(ATL.at** _Arg)
    {
        return _Arg;
    }

    internal static unsafe ATL.at* PassThroughCStringC(ATL.at* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* PassThroughBoolPtr(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe int* PassThroughIntPtr(int* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ulong ComputeFnvHash(int* _Keyval)
    {
        // Passes the fixed 64-bit seed 14695981039346656037 and the key pointer to azt and returns
        // its result.
        return azt(14695981039346656037ul, _Keyval);
    }

    internal static unsafe ulong ComputeFnvHashAlt(int* _Keyval)
    {
        // Forwards to ComputeFnvHash, so both give the same value for the same key.
        return ComputeFnvHash(_Keyval);
    }

    internal static unsafe long* PassThroughLongPtrB(long* _Arg)
    {
        return _Arg;
    }

    internal static unsafe void ClearCPtrArray(CPtrArray* a)
    {
        // Calls RemovePtrArrayRange with start 0 and count -1. It only removes the stored pointers
        // and releases none of the objects they point to.
        RemovePtrArrayRange(a, 0L, -1L);
    }

    internal static unsafe ATL.at* PassThroughCStringD(ATL.at* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Third copy of the SafeMemoryCopy checks, with the same return codes: 0 on success or for an
    /// empty copy, 22 for a null pointer, 34 for a destination that is too small.
    /// </summary>
    internal static unsafe int SafeMemoryCopyStrict(void* destination, ulong destinationSize, void* source, ulong sourceSize)
    {
        if (sourceSize == 0ul)
            return 0;
        if (destination == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (source != null && destinationSize >= sourceSize)
        {
            memcpy(destination, source, sourceSize);
            return 0;
        }
        memset(destination, 0, destinationSize);
        if (source == null)
        {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }

    internal static unsafe PostRawDllMain* RunPostRawDllMain(PostRawDllMain* a)
    {
        // Calls RawDllMain with reason 1 (DLL_PROCESS_ATTACH) and null instance and reserved
        // arguments, then returns a unchanged.
        RawDllMain(null, 1u, null);
        return a;
    }

    internal static unsafe void RunRawDllMainDetach()
    {
        // Calls RawDllMain with reason 0 (DLL_PROCESS_DETACH) and null instance and reserved
        // arguments.
        RawDllMain(null, 0u, null);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe ValueType GetManagedValue()
    {
        // Rebuilds a GCHandle from the stored IntPtr and returns it boxed as a ValueType. It gives
        // null while no handle is stored.
        if (managedHandle != null)
        {
            return GCHandle.FromIntPtr(new IntPtr(managedHandle));
        }
        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void SetManagedValue(object value)
    {
        // managedHandle is cleared before bal runs, so it never holds the earlier handle at the
        // moment bal receives the new value.
        managedHandle = null;
        bal(value);
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedLock()
    {
        // True exactly when bam returns a non-null object. TryEnterLock and TryExitLock check this
        // before touching Monitor.
        return bam() != null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void IncrementLockCount()
    {
        // When no lock object exists yet, a new one is stored and the count restarts at 0, so the
        // increment below makes it 1. Three calls in a row on a fresh module leave initCount at 3.
        if (!HasManagedLock())
        {
            SetManagedValue(new object());
            initCount = 0;
        }
        initCount = initCount + 1;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void DecrementLockCount()
    {
        // Each call undoes one IncrementLockCount. After two increments, the second decrement
        // brings the count to 0 and calls ban.
        initCount = initCount - 1;
        if (initCount == 0)
        {
            ban();
        }
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterLock()
    {
        // Monitor.Enter on the object from bam. It throws ArgumentNullException when that is null,
        // so callers that cannot be sure a lock exists use TryEnterLock.
        Monitor.Enter(bam());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitLock()
    {
        // Monitor.Exit throws SynchronizationLockException if the calling thread does not hold the
        // lock, so each call must match an earlier EnterLock on the same thread.
        Monitor.Exit(bam());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        // Returns true only when the lock existed and was entered. The caller should call
        // TryExitLock or ExitLock only after a true result.
        bool entered = false;
        if (HasManagedLock())
        {
            EnterLock();
            entered = true;
        }
        return entered;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        // Mirrors TryEnterLock: when no lock object exists, nothing is exited and false is
        // returned.
        bool exited = false;
        if (HasManagedLock())
        {
            ExitLock();
            exited = true;
        }
        return exited;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireLockAndCheck()
    {
        // The count goes up even when no lock object results, so every call needs a matching
        // ReleaseLockCount.
        IncrementLockCount();
        return HasManagedLock();
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseLockCount()
    {
        // Undoes exactly one AcquireLockAndCheck.
        DecrementLockCount();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe int _initatexit_m()
    {
        // Result stays 0 unless the lock object is available, so a caller sees 1 only when the
        // table was allocated.
        int result = 0;
        if (AcquireLockAndCheck())
        {
            // Allocates 256 bytes and stores only the encoded address in aot, with aox given the
            // same value and aou set to 32, one entry per 8-byte pointer. The block contents are
            // not initialized here.
            IntPtr block = Marshal.AllocHGlobal(256);
            aot = (delegate*<void>*)EncodePointer(block.ToPointer());
            aox = aot;
            aou = 32ul;
            result = 1;
        }
        return result;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        // Same allocation as _initatexit_m, but for the app-domain table. Unlike that method, it
        // returns 1 even when the lock is unavailable and no table was allocated.
        if (AcquireLockAndCheck())
        {
            IntPtr block = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }

    internal static void ThrowNestedLoadError(Exception innerException, Exception nestedException)
    {
        // Wraps both the exception that made loading fail and the one raised while cleaning up, so
        // neither is lost.
        throw new ModuleLoading.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadError(string errorMessage)
    {
        // Raises ModuleLoadException with just the message. ThrowModuleLoadErrorWithInner also
        // keeps the causing exception.
        throw new ModuleLoading.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadErrorWithInner(string errorMessage, Exception innerException)
    {
        throw new ModuleLoading.ModuleLoadException(errorMessage, innerException);
    }

    internal static void RegisterUninitializeHandler(EventHandler handler)
    {
        // Adds the handler to ModuleLoading.ModuleUninitializer, which RegisterUnloadEvents uses
        // to get OnModuleUnload called.
        ModuleLoading.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint a = __scrt_native_dllmain_reason;
        // Reasons 0 and 1 are DLL_PROCESS_DETACH and DLL_PROCESS_ATTACH. While DllMain is handling
        // those, this returns false, and any other value, such as 2 (DLL_THREAD_ATTACH), returns
        // true.
        switch (a)
        {
            case 0:
            case 1:
                return false;
        }
        return true;
    }

    [SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie)
    {
        // The cookie argument is never read. The call keeps only a boxed int alive, and the method
        // always returns 0.
        GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunNativeShutdown()
    {
        // True when bbe holds and native shutdown is not pending, or when bbf holds, native
        // startup is not pending and the native startup state is uninitialized. For example, bbe
        // true with nativeShutdownPending false is enough.
        return bbe() && !nativeShutdownPending
            || bbf() && !nativeStartupPending && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsAppDomainReady()
    {
        // Reads appDomainReady without any locking.
        return appDomainReady;
    }

    internal static void ResetHandlerCount()
    {
        // ResetHandlerCount, ResetExitFlag and ClearInitFlag each put one static back to its
        // initial value. Resetting unloadStarted lets OnModuleUnload run again.
        handlerCount = 0;
    }

    internal static void ResetExitFlag()
    {
        unloadStarted = 0;
    }

    internal static void ClearInitFlag()
    {
        initFlag = false;
    }

    internal static void ResetProgressK()
    {
        // Each ResetProgress method sets only its own progress field back to NotStarted.
        progressK = ModuleLoading.Progress.NotStarted;
    }

    internal static void ResetProgressA()
    {
        progressA = ModuleLoading.Progress.NotStarted;
    }

    internal static void ResetProgressM()
    {
        progressM = ModuleLoading.Progress.NotStarted;
    }

    internal static void ResetProgressC()
    {
        progressC = ModuleLoading.Progress.NotStarted;
    }

    [SecuritySafeCritical]
    internal static unsafe void ReportAppDomainFailure(ModuleLoading.LanguageSupport* a)
    {
        // The stage message is written into the slot before bbi runs, so if bbi throws,
        // GetManagedErrorMessage reports the app-domain failure text.
        SetManagedErrorMessage((hi*)a, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bbi();
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void RegisterUnloadEvents(ModuleLoading.LanguageSupport* a)
    {
        // Records the unload-registration stage message first, then registers OnModuleUnload. A
        // failure while registering is then reported with this message.
        SetManagedErrorMessage((hi*)a, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUninitializeHandler(new EventHandler(OnModuleUnload));
    }

    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        // Forwards to _app_exit_callback. OnModuleUnload and HandleUnloadFailure run it before
        // deciding whether to call bbz.
        _app_exit_callback();
    }

    [SecurityCritical]
    internal static unsafe int RunNativeExit(void* cookie)
    {
        // The exit callback runs before any flag is cleared. _cexit runs only while cexitRequired
        // is set, and that flag is then cleared, so a second call skips it. The cookie is not read
        // and the result is always 0.
        _exit_callback();
        nativeShutdownPending = false;
        if (cexitRequired)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            cexitRequired = false;
        }
        nativeStartupPending = false;
        return 0;
    }

    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static void OnModuleUnload(object sender, EventArgs e)
    {
        // Runs only when handlerCount is non-zero and this thread is the first to swap
        // unloadStarted to 1. Later or concurrent events skip the body.
        if (handlerCount != 0 && Interlocked.Exchange(ref unloadStarted, 1) == 0)
        {
            // The decrement comes before the callback, so "last" reflects this unload's own
            // decrement. For example, pendingCallbacks going from 2 to 1 is not last, while 1 to 0
            // is, and only then does bbz run.
            bool lastCallback = Interlocked.Decrement(ref pendingCallbacks) == 0;
            RunAppExitCallback();
            if (lastCallback)
            {
                bbz();
            }
        }
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void HandleUnloadFailure(ModuleLoading.LanguageSupport* a, Exception innerException)
    {
        try
        {
            // Repeats the OnModuleUnload steps without the handlerCount and unloadStarted gate,
            // and so undoes the count LoadManagedModule added.
            bool lastCallback = Interlocked.Decrement(ref pendingCallbacks) == 0;
            RunAppExitCallback();
            if (lastCallback)
            {
                bbz();
            }
        }
        catch (Exception nested)
        {
            // A failure during this cleanup is raised together with the original load error
            // through ModuleLoadExceptionHandlerException.
            ThrowNestedLoadError(innerException, nested);
        }
    }

    [SecurityCritical]
    internal static unsafe ModuleLoading.LanguageSupport* AllocLanguageSupportHandle(ModuleLoading.LanguageSupport* a)
    {
        // Gives the LanguageSupport slot a new GCHandle before any message is stored.
        // SetManagedErrorMessage and GetManagedErrorMessage need the slot to hold a live handle.
        AllocGcHandleInto((hi*)a);
        return a;
    }

    [SecurityCritical]
    internal static unsafe void FreeLanguageSupportHandle(ModuleLoading.LanguageSupport* a)
    {
        // Frees the slot's GCHandle and zeroes it. After this the error-message helpers must not
        // be called on the slot.
        FreeHandleSlot((hi*)a);
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal static unsafe void LoadManagedModule(ModuleLoading.LanguageSupport* a)
    {
        bool flag = false;
        // Sets up a constrained region so the finally block below is prepared ahead and runs
        // without being interrupted.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The slot holds the generic load-failure text from here until a later step replaces
            // it, and that text becomes the ModuleLoadException message if nothing else is set.
            SetManagedErrorMessage((hi*)a, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                // The increment and the flag sit in a finally block, which a thread abort cannot
                // break into, so the flag is true exactly when pendingCallbacks was raised.
                Interlocked.Increment(ref pendingCallbacks);
                flag = true;
            }
            // bbw runs only after this load has been counted in pendingCallbacks.
            bbw(a);
        }
        catch (Exception innerException)
        {
            // Cleanup runs only if the increment happened, so the decrement in HandleUnloadFailure
            // always matches one earlier increment.
            if (flag)
            {
                HandleUnloadFailure(a, innerException);
            }
            // Reports the most recent stage message from the slot together with the exception that
            // caused the failure.
            ThrowModuleLoadErrorWithInner(GetManagedErrorMessage((hi*)a), innerException);
        }
    }

    [SecuritySafeCritical]
    internal static unsafe string GetManagedErrorMessage(hi* a)
    {
        // The first 8 bytes at a hold the IntPtr of a GCHandle placed there by AllocGcHandleInto.
        // The cast to string fails with InvalidCastException if the target is not a string, and a
        // null target gives null.
        IntPtr intPtr = new IntPtr(*(long*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        return (string)gCHandle.Target;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe hi* SetManagedErrorMessage(hi* a, string t)
    {
        // Replaces the handle's target in place, keeping the same handle value in the slot. A slot
        // of 0 makes the GCHandle conversion throw InvalidOperationException.
        IntPtr intPtr = new IntPtr(*(long*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        gCHandle.Target = t;
        return a;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeHandleSlot(hi* a)
    {
        IntPtr intPtr = new IntPtr(*(long*)a);
        GCHandle gCHandle = (GCHandle)intPtr;
        // Frees the handle and then zeroes the slot, so a later read finds 0 rather than a handle
        // value that is no longer valid.
        gCHandle.Free();
        *(long*)a = 0L;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe hi* AllocGcHandleInto(hi* a)
    {
        // Allocates a Normal GCHandle with a null target and stores its 64-bit value in the first
        // 8 bytes at a. The target is filled in later by SetManagedErrorMessage.
        IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
        *(long*)a = intPtr.ToInt64();
        return a;
    }

    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // Takes the handle of the module that defines ModuleLoading.ThisModule, which
        // ResolveFunctionPointer resolves tokens against.
        return typeof(ModuleLoading.ThisModule).Module.ModuleHandle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        RuntimeMethodHandle runtimeMethodHandle;
        ModuleHandle moduleHandle = GetThisModuleHandle();
        // The delegate* argument is really a metadata token: only its low 32 bits are kept, so
        // 0x06000012 names MethodDef row 0x12 of this module. The method's native entry address is
        // then returned as a function pointer.
        runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
        functionPointer = runtimeMethodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}

/*
 * Static helpers that let managed code drive native COM objects, C++ runtime containers and the
 * load and unload lifecycle of a mixed module through raw pointers. Most helpers treat a wrapper
 * struct as one 8-byte interface-pointer slot. Init writes zero or an attached pointer, and Get
 * reads it but calls _com_issue_error when it is zero. Address runs the same call as the matching
 * Destroy helper, then zeroes the slot and hands out its address for a callee to fill; Detach and
 * Move hand the pointer on and zero the source. Allocation, string and GUID-set helpers route
 * element counts through overflow checks before Allocate, and selection callbacks forward to the
 * managed SelectionWrapper singleton. Module loading keeps a failure message in a GCHandle and
 * raises the shared counter nf inside a constrained region; the unload handler decrements it and
 * runs exit callbacks once, guarded by UnloadGuard.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
    /// <summary>
    /// The first OnProcessUnload sets this to 1 with Interlocked.Exchange, so only one caller runs
    /// the exit callbacks. ResetUnloadGuard puts it back to 0. FixedAddressValueType keeps the
    /// static at one address, so native code can hold a pointer to it.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadGuard;

    /// <summary>
    /// Progress marker that ResetStartupProgress sets back to None.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress StartupProgress;

    /// <summary>
    /// Progress marker that ResetExitProgress sets back to None.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ExitProgress;

    /// <summary>
    /// OnProcessUnload returns at once while this is 0, and ResetUnloadEnabledState writes 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int UnloadEnabledState;

    /// <summary>
    /// Flag that ResetInitializedFlag clears to false.
    /// </summary>
    [FixedAddressValueType]
    internal static bool InitializedFlag;

    /// <summary>
    /// Progress marker that ResetLoadProgress sets back to None.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress LoadProgress;

    /// <summary>
    /// Progress marker that ResetShutdownProgress sets back to None.
    /// </summary>
    [FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ShutdownProgress;

    /// <summary>
    /// End cursor of the app-domain exit table. _initatexit_app_domain sets it equal to the begin
    /// pointer, so a freshly set-up table holds no entries.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// Raw GCHandle value, or null when no handle is stored. GetManagedHandleValue rebuilds a
    /// GCHandle from it, and SetManagedHandleValue clears it before storing a new value.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* ManagedHandleSlot;

    /// <summary>
    /// Counts AcquireManagedRef calls not yet matched by ReleaseManagedRef. EnsureManagedHandle
    /// restarts it at 0 when it creates a new handle, and amy runs when DecrementManagedRefCount
    /// brings it to exactly 0.
    /// </summary>
    [FixedAddressValueType]
    internal static int ManagedRefCount;

    /// <summary>
    /// Capacity in entries. The 256-byte block allocated in _initatexit_app_domain holds 32 entries
    /// of 8 bytes, and this field stores that count.
    /// </summary>
    [FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;

    /// <summary>
    /// Start of the app-domain exit table. It is stored after EncodePointer, so a reader must pass
    /// it through DecodePointer before dereferencing it.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    /// <summary>
    /// Kernel32 import that reverses EncodePointer. The table starts written by _initatexit_m and
    /// _initatexit_app_domain are stored encoded and need this before use.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    [SecurityCritical]
    public unsafe static extern void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Kernel32 import that _initatexit_m and _initatexit_app_domain use to encode the table
    /// pointers they store.
    /// </summary>
    [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SuppressUnmanagedCodeSecurity]
    public unsafe static extern void* EncodePointer(void* _Ptr);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxDetectRethrow(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int OleRun(IUnknown* p0);

    /// <summary>
    /// Allocates raw memory. AllocCharBuffer stores the result in its wrapper, and FreeCharBuffer
    /// later hands the same pointer to ReleaseHeapBlock.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* AllocateHeapBlock(ulong p0);

    /// <summary>
    /// CoCreateInstance below is a direct pass-through to this import and returns its HRESULT
    /// unchanged.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CoCreateInstanceESA(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ATL.u* InitAtlStringFromChars(ATL.u* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeHeapBlock(sbyte* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

    /// <summary>
    /// Native delete that takes only a pointer. DeleteObject forwards to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void _invoke_watson(char* p0, char* p1, char* p2, uint p3, ulong p4);

    /// <summary>
    /// FreeCharBuffer releases the block from AllocateHeapBlock through this import.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseHeapBlock(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

    /// <summary>
    /// IsEqualGUID calls this with a length of 16, the byte size of a GUID, and treats a 0 result
    /// as equal.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int memcmp(void* p0, void* p1, ulong p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseSizedHeapBlock(void* p0, ulong p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern AFX_MODULE_STATE* AfxGetModuleState();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWinThread* AfxGetThread();

    /// <summary>
    /// Native allocation used by AllocateBytes, which Allocate calls for requests under 4096 bytes.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* @new(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void delete(void* p0, ulong p1);

    /// <summary>
    /// InitCurrentThreadId stores this value in a ThreadId as a 4-byte int.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint _Thrd_id();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyAtlObject(ATL.u* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ATL.u* GetAtlStringBuffer(ATL.u* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();

    /// <summary>
    /// Receives an HRESULT. The slot getters below call it with -2147467261 when their slot is zero
    /// and then still return their null result variable, so if it ever returns, the caller gets
    /// null rather than a pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    /// <summary>
    /// InitCStringBstr stores the pointer this returns for its string argument.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern char* GetBstrChars(ATL.bn* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void SysFreeString(char* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void FreeBstrWrapper(ATL.bn* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* memcpy(void* p0, void* p1, ulong p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ATL.u* AssignAtlStringFromChars(ATL.u* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InitCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ATL.CAtlComModule* InitAtlComModule(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void TermAtlComModule(ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void DestroyAtlComModule(ATL.CAtlComModule* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* memset(void* p0, int p1, ulong p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void free(void* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* LocalFree(void* p0);

    /// <summary>
    /// DestroyApp tears down the application object through this import.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ShutdownWinApp(CWinApp* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CWinApp* InitWinApp(CWinApp* p0, char* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern CEP_SelectEvent* InitSelectEvent(CEP_SelectEvent* p0, CEP_SelectEventLocator* p1);

    /// <summary>
    /// CLSIDFromString forwards here unchanged.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int CLSIDFromStringESA(char* p0, _GUID* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void CoTaskMemFree(void* p0);

    /// <summary>
    /// StringFromCLSID forwards here. Under COM rules the string it writes is later freed with
    /// CoTaskMemFree.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int StringFromCLSIDESA(_GUID* p0, char** p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ATL.bn* CopyStringWithManager(ATL.bn* p0, ATL.IAtlStringMgr* p1);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern ATL.IAtlStringMgr* AfxGetStringManager();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void ReleaseBstrWrapper(ATL.bn* p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern HINSTANCE__* AfxGetInstanceHandleHelper();

    /// <summary>
    /// RunPostRawDllMain calls this with reason value 1 and RunRawDllMainDetach with reason value
    /// 0. Both pass null for the module handle and the reserved pointer.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static extern void* _getFiberPtrId();

    /// <summary>
    /// RunExitCleanup calls this only when nh is set.
    /// </summary>
    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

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

    /// <summary>
    /// Reinterprets the wrapper as the address of its first 8-byte field, a char pointer, so a
    /// caller can read or replace the buffer pointer in place.
    /// </summary>
    internal unsafe static char** BstrCStringBuffer(BSTR_CString* self)
    {
        char** result = (char**)self;
        return result;
    }

    /// <summary>
    /// Only zeroes the stored pointer. Nothing here releases the characters it pointed at, so their
    /// owner must free them separately if needed. A zero field is left untouched.
    /// </summary>
    internal unsafe static void ClearCStringBstr(CString_BSTR* self)
    {
        if (*(long*)self != 0L)
        {
            *(long*)self = 0L;
        }
    }

    /// <summary>
    /// Stores in the first 8 bytes whatever pointer GetBstrChars returns for sc. ClearCStringBstr
    /// later only zeroes that field.
    /// </summary>
    internal unsafe static CString_BSTR* InitCStringBstr(CString_BSTR* self, ATL.u* sc)
    {
        *(long*)self = (long)GetBstrChars((ATL.bn*)sc);
        return self;
    }

    internal unsafe static void DestroyCStringBstr(CString_BSTR* self)
    {
        ClearCStringBstr(self);
    }

    /// <summary>
    /// Reads back the pointer stored by InitCStringBstr, which is null after ClearCStringBstr.
    /// </summary>
    internal unsafe static char* GetCStringBstrChars(CString_BSTR* self)
    {
        char* result = *(char**)self;
        return result;
    }

    /// <summary>
    /// Stores the id as a 4-byte int. An id above int.MaxValue keeps its bits but reads as negative
    /// through an int view.
    /// </summary>
    internal unsafe static ThreadId* InitThreadId(ThreadId* self, uint _Other_id)
    {
        *(int*)self = (int)_Other_id;
        return self;
    }

    /// <summary>
    /// Fills the ThreadId with the id of the calling thread taken from _Thrd_id.
    /// </summary>
    internal unsafe static ThreadId* InitCurrentThreadId(ThreadId* self)
    {
        InitThreadId(self, _Thrd_id());
        return self;
    }

    /// <summary>
    /// Default construction: a zero slot is what every Has, Is and Get helper for this type reads
    /// as empty.
    /// </summary>
    internal unsafe static v* InitDsHandlerPtr(v* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Empty slot for the r wrapper. GetBimPlusSettings raises the error code while the slot stays
    /// zero.
    /// </summary>
    internal unsafe static r* InitBimPlusSettingsPtr(r* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Destroying the query means exactly destroying its container handle, so the query's release
    /// lives entirely in DestroyContainerHandle and its sq call.
    /// </summary>
    internal unsafe static void DestroyContainerQuery(_ep.x* self)
    {
        DestroyContainerHandle((ao*)self);
    }

    /// <summary>
    /// The typed query shares the plain query's layout, so its destruction is the same chain down
    /// to DestroyContainerHandle.
    /// </summary>
    internal unsafe static void DestroyTypedContainerQuery(_ep.y* self)
    {
        DestroyContainerQuery((_ep.x*)self);
    }

    /// <summary>
    /// Empty dispatch slot. GetDispatch raises the error code until something is stored.
    /// </summary>
    internal unsafe static NativeRecord01* InitDispatchPtr(NativeRecord01* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Empty slot. HasProjectBaseSimple reports false and GetProjectBaseSimple raises the error
    /// code until a pointer arrives.
    /// </summary>
    internal unsafe static NativeRecord02* InitProjectBaseSimplePtr(NativeRecord02* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Release passes through the aj layout to pv.
    /// </summary>
    internal unsafe static void DestroyAtlPtr(ATL.ab* self)
    {
        pv((ATL.aj*)self);
    }

    /// <summary>
    /// Two levels of base layout end in pr on the ah view of the same 8 bytes.
    /// </summary>
    internal unsafe static void DestroyEnvAppPtr(ATL.ac* self)
    {
        DestroyEnvAppPtrBase((ATL.ad*)self);
    }

    internal unsafe static void DestroyEnvAppPtrBase(ATL.ad* self)
    {
        pr((ATL.ah*)self);
    }

    internal unsafe static r* InitBimPlusSettingsPtrFromNull(r* self, int @null)
    {
        *(long*)self = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        r* result = self;
        return result;
    }

    /// <summary>
    /// Unchecked read of the first 8 bytes; a zero slot returns null with no error.
    /// </summary>
    internal unsafe static ATL.ai* GetEnvAppPtrTarget(ATL.ah* self)
    {
        ATL.ai* result = *(ATL.ai**)self;
        return result;
    }

    /// <summary>
    /// Initialisation runs through InitEnvAppPtrBase down to InitEnvAppPtrCore, which zeroes the
    /// slot, so a new object starts empty.
    /// </summary>
    internal unsafe static ATL.ac* InitEnvAppPtr(ATL.ac* self)
    {
        InitEnvAppPtrBase((ATL.ad*)self);
        return self;
    }

    /// <summary>
    /// Unchecked read of the slot, without the error raised by the checked getters.
    /// </summary>
    internal unsafe static ATL.ak* GetAtlPtrTarget(ATL.aj* self)
    {
        ATL.ak* result = *(ATL.ak**)self;
        return result;
    }

    /// <summary>
    /// Starts the smart pointer empty through InitAtlPtrBase.
    /// </summary>
    internal unsafe static ATL.ab* InitAtlPtr(ATL.ab* self)
    {
        InitAtlPtrBase((ATL.aj*)self);
        return self;
    }

    /// <summary>
    /// True when sm reports false for the query. The second argument is never read. The
    /// int-then-byte round trip only turns the result into a bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsBimPlusQueryEmpty(_ep.am* self, void* ignored)
    {
        int num;
        if (!sm(self))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Returns whatever sn yields for the query, with no zero check of its own.
    /// </summary>
    internal unsafe static IEP_BimPlusSettings* GetBimPlusQueryTarget(_ep.am* self)
    {
        IEP_BimPlusSettings* result = sn(self);
        return result;
    }

    /// <summary>
    /// Forwards to qj with the fourth argument fixed to true. type, ds and flag pass through
    /// unchanged, and self is returned so the call can serve as a constructor.
    /// </summary>
    internal unsafe static _ep.y* InitTypedContainerQuery(_ep.y* self, _GUID* type, IEP_DsHandler* ds, short flag)
    {
        qj((_ep.x*)self, type, ds, true, flag);
        return self;
    }

    /// <summary>
    /// Empty container slot. HasContainer reports false and GetContainer raises the error code
    /// until a pointer is stored.
    /// </summary>
    internal unsafe static ao* InitContainerPtr(ao* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Hands the heap block to the caller and zeroes the field. A later FreeCharBuffer on this
    /// wrapper then no longer passes the detached block to ReleaseHeapBlock, and the caller now
    /// decides when it is freed.
    /// </summary>
    internal unsafe static sbyte* DetachCharBuffer(msclr.interop.details.ap* self)
    {
        sbyte* result2;
        sbyte* result = *(sbyte**)self;
        *(long*)self = 0L;
        result2 = result;
        return result2;
    }

    /// <summary>
    /// Unchecked read of the buffer pointer. It is zero after DetachCharBuffer.
    /// </summary>
    internal unsafe static sbyte* GetCharBuffer(msclr.interop.details.ap* self)
    {
        sbyte* result = *(sbyte**)self;
        return result;
    }

    /// <summary>
    /// The field is left as is after the release, so the wrapper must not be read or freed again
    /// once this has run.
    /// </summary>
    internal unsafe static void FreeCharBuffer(msclr.interop.details.ap* self)
    {
        ReleaseHeapBlock(*(void**)self);
    }

    /// <summary>
    /// _size is a byte count passed straight to AllocateHeapBlock. Any pointer already in the field
    /// is overwritten without being released.
    /// </summary>
    internal unsafe static msclr.interop.details.ap* AllocCharBuffer(msclr.interop.details.ap* self, ulong _size)
    {
        sbyte* result = (sbyte*)AllocateHeapBlock(_size);
        *(long*)self = (long)result;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreEqual(int @null, r* _This)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)_This == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read. A nonzero slot yields the stored interface pointer. A zero slot calls
    /// _com_issue_error(-2147467261), and result stays null.
    /// </summary>
    internal unsafe static IEP_BimPlusSettings* GetBimPlusSettings(r* self)
    {
        IEP_BimPlusSettings* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_BimPlusSettings**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Output-parameter form. It runs sp on the current contents, the same call
    /// DestroyBimPlusSettingsPtr makes, then zeroes the slot and returns its address. A callee
    /// writing through the result therefore starts from an empty slot.
    /// </summary>
    internal unsafe static IEP_BimPlusSettings** GetBimPlusSettingsAddress(r* self)
    {
        sp(self);
        *(long*)self = 0L;
        IEP_BimPlusSettings** result = (IEP_BimPlusSettings**)self;
        return result;
    }

    /// <summary>
    /// Release goes through sp. The slot is not zeroed here, so the object must not be used
    /// afterwards.
    /// </summary>
    internal unsafe static void DestroyBimPlusSettingsPtr(r* self)
    {
        sp(self);
    }

    /// <summary>
    /// Move construction. self takes cp's pointer and cp is zeroed, so only self will later run sp
    /// on it. No call is made on the pointer itself.
    /// </summary>
    internal unsafe static r* InitBimPlusSettingsPtr(r* self, r* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    /// <summary>
    /// Release for container handles goes through sq. DestroyContainerQuery and
    /// DestroyElementQueryBase both end here.
    /// </summary>
    internal unsafe static void DestroyContainerHandle(ao* self)
    {
        sq(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDsLockNotNull(w* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of the lock interface. A zero slot calls _com_issue_error(-2147467261) and
    /// returns null if that call returns.
    /// </summary>
    internal unsafe static IEP_DsLock* GetDsLock(w* self)
    {
        IEP_DsLock* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_DsLock**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Unchecked read: a zero slot returns null with no error, unlike GetDsLock.
    /// </summary>
    internal unsafe static IEP_DsLock* GetDsLockRaw(w* self)
    {
        IEP_DsLock* result = *(IEP_DsLock**)self;
        return result;
    }

    /// <summary>
    /// Release goes through su and leaves the field as it was.
    /// </summary>
    internal unsafe static void DestroyDsLockPtr(w* self)
    {
        su(self);
    }

    /// <summary>
    /// The slot is zeroed, then qu fills it from the class id, outer unknown and context. A
    /// negative HRESULT is raised through _com_issue_error, except -2147467262, which is let
    /// through. Example: 0 or -2147467262 return normally, while -2147024882 raises. After the
    /// tolerated code the slot holds whatever qu left, so check it with IsDsLockNotNull.
    /// </summary>
    internal unsafe static w* CreateDsLockPtr(w* self, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)self = 0L;
        int num = qu(self, clsid, pOuter, dwClsContext);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        w* result = self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDsHandlerNull(v* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of the handler interface. A zero slot raises -2147467261 through
    /// _com_issue_error.
    /// </summary>
    internal unsafe static IEP_DsHandler* GetDsHandler(v* self)
    {
        IEP_DsHandler* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_DsHandler**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Output-parameter form. sx runs on the old contents, the same call DestroyDsHandlerPtr makes,
    /// and the slot is zeroed before its address is returned.
    /// </summary>
    internal unsafe static IEP_DsHandler** GetDsHandlerAddress(v* self)
    {
        sx(self);
        *(long*)self = 0L;
        IEP_DsHandler** result = (IEP_DsHandler**)self;
        return result;
    }

    /// <summary>
    /// Unchecked read: returns null for a zero slot without raising.
    /// </summary>
    internal unsafe static IEP_DsHandler* GetDsHandlerRaw(v* self)
    {
        IEP_DsHandler* result = *(IEP_DsHandler**)self;
        return result;
    }

    /// <summary>
    /// Hands the pointer to the caller and zeroes the slot without calling sx. Whatever reference
    /// the slot held now belongs to the caller.
    /// </summary>
    internal unsafe static IEP_DsHandler* DetachDsHandler(v* self)
    {
        IEP_DsHandler* result2;
        IEP_DsHandler* result = *(IEP_DsHandler**)self;
        *(long*)self = 0L;
        result2 = result;
        return result2;
    }

    /// <summary>
    /// Release through sx. The field is not zeroed.
    /// </summary>
    internal unsafe static void DestroyDsHandlerPtr(v* self)
    {
        sx(self);
    }

    /// <summary>
    /// Stores pInterface, then calls sw on the slot. Compare AttachProjectBase, which runs its
    /// destroy call first and stores the new pointer with no follow-up call.
    /// </summary>
    internal unsafe static v* InitDsHandlerPtr(v* self, IEP_DsHandler* pInterface)
    {
        *(long*)self = (long)pInterface;
        sw(self);
        return self;
    }

    /// <summary>
    /// Checked read of the project-base interface, with the same error path as the other getters.
    /// </summary>
    internal unsafe static IEP_ProjectBase* GetProjectBase(ag* self)
    {
        IEP_ProjectBase* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_ProjectBase**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Release goes through ta. AttachProjectBase and GetProjectBaseAddress run the same call
    /// before replacing the pointer.
    /// </summary>
    internal unsafe static void DestroyProjectBasePtr(ag* self)
    {
        ta(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsProjectBaseHolderNull(af* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_ProjectBaseHolder* GetProjectBaseHolder(af* self)
    {
        IEP_ProjectBaseHolder* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_ProjectBaseHolder**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Release goes through tb. AttachProjectBaseHolder runs it before storing a new pointer.
    /// </summary>
    internal unsafe static void DestroyProjectBaseHolderPtr(af* self)
    {
        tb(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsProjectBaseSimpleNull(NativeRecord02* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Output-parameter form. tc runs on the old contents, the slot is zeroed, and its address is
    /// returned for a callee to fill.
    /// </summary>
    internal unsafe static IEP_ProjectBaseSimple** GetProjectBaseSimpleAddress(NativeRecord02* self)
    {
        tc(self);
        *(long*)self = 0L;
        IEP_ProjectBaseSimple** result = (IEP_ProjectBaseSimple**)self;
        return result;
    }

    internal unsafe static void DestroyProjectBaseSimplePtr(NativeRecord02* self)
    {
        tc(self);
    }

    /// <summary>
    /// Output-parameter form for the dispatch slot. td runs on the old contents, the same call
    /// DestroyDispatchPtr makes, then the slot is zeroed.
    /// </summary>
    internal unsafe static IDispatch** GetDispatchAddress(NativeRecord01* self)
    {
        td(self);
        *(long*)self = 0L;
        IDispatch** result = (IDispatch**)self;
        return result;
    }

    internal unsafe static void DestroyDispatchPtr(NativeRecord01* self)
    {
        td(self);
    }

    /// <summary>
    /// Self-assignment guard: when both arguments are the same string, nothing happens and self is
    /// returned. Otherwise vu runs on the target and the allocator step goes through MoveAllocator.
    /// vp then takes _Right's contents, so vu must run before vp.
    /// </summary>
    internal unsafe static std.q* MoveAssignString(std.q* self, std.q* _Right)
    {
        std.q* result;
        if (self != AddressOfString(_Right))
        {
            std.aq* ptr = GetStringAllocator(self);
            std.aq* other = GetStringAllocator(_Right);
            vu(self);
            MoveAllocator(ptr, other);
            vp(self, _Right);
            result = self;
        }
        else
        {
            result = self;
        }
        return result;
    }

    /// <summary>
    /// Identity function. The guard in MoveAssignString is therefore a plain pointer comparison.
    /// </summary>
    internal unsafe static std.q* AddressOfString(std.q* _Val)
    {
        std.q* result = _Val;
        return result;
    }

    /// <summary>
    /// The allocator carries no state. ForwardAllocator's result is discarded and _Left is never
    /// written.
    /// </summary>
    internal unsafe static void MoveAllocator(std.aq* _Left, std.aq* _Right)
    {
        ForwardAllocator(_Right);
    }

    /// <summary>
    /// The second argument is ignored; the answer comes wholly from ContainerQuerySucceeded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasContainerQueryResult(_ep.at* self, void* ignored)
    {
        bool result = ContainerQuerySucceeded(self);
        return result;
    }

    /// <summary>
    /// Goes through GetContainerQueryTarget, so an empty query raises -2147467261 instead of
    /// returning null.
    /// </summary>
    internal unsafe static IEP_DsContainer* GetContainerQueryResult(_ep.at* self)
    {
        IEP_DsContainer* result = GetContainerQueryTarget(self);
        return result;
    }

    internal unsafe static IEnvESAApp* GetEnvApp(ATL.ah* self)
    {
        IEnvESAApp* result = *(IEnvESAApp**)self;
        return result;
    }

    /// <summary>
    /// Exchanges the two raw 8-byte slots with no reference-count calls. Each object keeps exactly
    /// what was owned before, only held by the other wrapper.
    /// </summary>
    internal unsafe static void SwapEnvApp(ATL.ah* self, ATL.ah* other)
    {
        IEnvESAApp* ptr = *(IEnvESAApp**)self;
        *(long*)self = *(long*)other;
        *(long*)other = (long)ptr;
    }

    /// <summary>
    /// Chains to InitEnvAppPtrCore on the same address, which zeroes the slot.
    /// </summary>
    internal unsafe static ATL.ad* InitEnvAppPtrBase(ATL.ad* self)
    {
        InitEnvAppPtrCore((ATL.ah*)self);
        return self;
    }

    /// <summary>
    /// Zeroes the slot; InitAtlPtr relies on this as its only initialisation.
    /// </summary>
    internal unsafe static ATL.aj* InitAtlPtrBase(ATL.aj* self)
    {
        *(long*)self = 0L;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsContainerNull(ao* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of the container interface. A zero slot raises through _com_issue_error.
    /// </summary>
    internal unsafe static IEP_DsContainer* GetContainer(ao* self)
    {
        IEP_DsContainer* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_DsContainer**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Stores pInterface, then calls tm on the slot, the attach counterpart of AttachContainer,
    /// which runs sq before storing.
    /// </summary>
    internal unsafe static ao* InitContainerPtr(ao* self, IEP_DsContainer* pInterface)
    {
        *(long*)self = (long)pInterface;
        tm(self);
        return self;
    }

    /// <summary>
    /// Returns the GUID pointer supplied by tq.
    /// </summary>
    internal unsafe static _GUID* GetContainerIid()
    {
        _GUID* result = tq();
        return result;
    }

    /// <summary>
    /// Unchecked presence test: no error path, just nonzero means present.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasDsHandler(v* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Move form: self takes cp's pointer and cp is zeroed, with no call on the pointer. Only self
    /// will later run tc.
    /// </summary>
    internal unsafe static NativeRecord02* MoveProjectBaseSimplePtr(NativeRecord02* self, NativeRecord02* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    /// <summary>
    /// Copy construction: self and cp both keep the pointer, and tz runs on self. This differs from
    /// MoveProjectBaseSimplePtr, which zeroes cp and makes no call.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeRecord02* InitProjectBaseSimplePtr(NativeRecord02* self, NativeRecord02* cp)
    {
        *(long*)self = *(long*)cp;
        tz(self);
        return self;
    }

    /// <summary>
    /// Move form for the dispatch slot: the pointer moves to self and cp is left zero.
    /// </summary>
    internal unsafe static NativeRecord01* MoveDispatchPtr(NativeRecord01* self, NativeRecord01* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    /// <summary>
    /// Copy construction: both wrappers end up holding the same pointer, and uc runs on self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeRecord01* InitDispatchPtr(NativeRecord01* self, NativeRecord01* cp)
    {
        *(long*)self = *(long*)cp;
        uc(self);
        return self;
    }

    /// <summary>
    /// Same fill-and-check pattern as CreateDsLockPtr. uf fills the slot from p, any negative
    /// HRESULT other than -2147467262 is raised, and the tolerated code may leave the slot zero.
    /// </summary>
    internal unsafe static au* InitDsElementPtrFromBimPlus(au* self, IEP_BimPlusSettings* p)
    {
        *(long*)self = 0L;
        int num = uf(self, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        au* result = self;
        return result;
    }

    /// <summary>
    /// True only when ug returns true and the slot is nonzero after that call. ug runs first, so
    /// its effects happen even when the answer is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ContainerQuerySucceeded(_ep.at* self)
    {
        bool result;
        if (!ug(self))
        {
            result = false;
        }
        else
        {
            int num;
            if (*(long*)self != 0L)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = (byte)num != 0;
        }
        return result;
    }

    /// <summary>
    /// Checks the slot before and after ug and raises -2147467261 each time it is zero. ug's return
    /// value is ignored here, unlike in ContainerQuerySucceeded, so only the slot contents decide.
    /// </summary>
    internal unsafe static IEP_DsContainer* GetContainerQueryTarget(_ep.at* self)
    {
        if (*(long*)self == 0L)
        {
            _com_issue_error(-2147467261);
        }
        ug(self);
        if (*(long*)self == 0L)
        {
            _com_issue_error(-2147467261);
        }
        IEP_DsContainer* result = *(IEP_DsContainer**)self;
        return result;
    }

    /// <summary>
    /// Bottom of the initialisation chain used by InitEnvAppPtr: the slot starts at zero.
    /// </summary>
    internal unsafe static ATL.ah* InitEnvAppPtrCore(ATL.ah* self)
    {
        *(long*)self = 0L;
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsDsElementNull(au* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_DsElement* GetDsElementRaw(au* self)
    {
        IEP_DsElement* result = *(IEP_DsElement**)self;
        return result;
    }

    /// <summary>
    /// Release goes through uh. AttachDsElement and GetDsElementAddress run the same call before
    /// overwriting.
    /// </summary>
    internal unsafe static void DestroyDsElementPtr(au* self)
    {
        uh(self);
    }

    /// <summary>
    /// Runs ta on the old pointer, then overwrites the slot with pInterface and makes no call on
    /// it. The slot adopts the pointer as it arrives.
    /// </summary>
    internal unsafe static void AttachProjectBase(ag* self, IEP_ProjectBase* pInterface)
    {
        ta(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores pInterface and then calls ui on the slot, unlike AttachProjectBase, which makes no
    /// call on the new pointer.
    /// </summary>
    internal unsafe static ag* InitProjectBasePtr(ag* self, IEP_ProjectBase* pInterface)
    {
        *(long*)self = (long)pInterface;
        ui(self);
        return self;
    }

    /// <summary>
    /// Returns the GUID pointer supplied by uj.
    /// </summary>
    internal unsafe static _GUID* GetProjectBaseIid()
    {
        _GUID* result = uj();
        return result;
    }

    /// <summary>
    /// Runs tb on the old holder, then stores the new pointer with no further call.
    /// </summary>
    internal unsafe static void AttachProjectBaseHolder(af* self, IEP_ProjectBaseHolder* pInterface)
    {
        tb(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the holder pointer and calls uk on the slot.
    /// </summary>
    internal unsafe static af* InitProjectBaseHolderPtr(af* self, IEP_ProjectBaseHolder* pInterface)
    {
        *(long*)self = (long)pInterface;
        uk(self);
        return self;
    }

    internal unsafe static _GUID* GetProjectBaseHolderIid()
    {
        _GUID* result = ul();
        return result;
    }

    /// <summary>
    /// Unchecked presence test for the simple project-base slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasProjectBaseSimple(NativeRecord02* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read. A zero slot raises -2147467261 and returns null if that call returns.
    /// </summary>
    internal unsafe static IEP_ProjectBaseSimple* GetProjectBaseSimple(NativeRecord02* self)
    {
        IEP_ProjectBaseSimple* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_ProjectBaseSimple**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Unchecked presence test for the dispatch slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasDispatch(NativeRecord01* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of IDispatch with the same zero-slot error path as the other getters.
    /// </summary>
    internal unsafe static IDispatch* GetDispatch(NativeRecord01* self)
    {
        IDispatch* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IDispatch**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Short-circuits to false on an empty slot, so ur is only called with a nonzero pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryQueryContainer(_ep.at* self)
    {
        bool result;
        if (*(long*)self == 0L)
        {
            result = false;
        }
        else
        {
            result = ur(self);
        }
        return result;
    }

    /// <summary>
    /// Runs uh on the old element, then stores pInterface with no call on it.
    /// </summary>
    internal unsafe static void AttachDsElement(au* self, IEP_DsElement* pInterface)
    {
        uh(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the element pointer and calls ut on the slot.
    /// </summary>
    internal unsafe static au* InitDsElementPtr(au* self, IEP_DsElement* pInterface)
    {
        *(long*)self = (long)pInterface;
        ut(self);
        return self;
    }

    /// <summary>
    /// Returns the GUID pointer supplied by uw.
    /// </summary>
    internal unsafe static _GUID* GetDsElementIid()
    {
        _GUID* result = uw();
        return result;
    }

    /// <summary>
    /// Unchecked presence test for the container slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasContainer(ao* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasDsElement(au* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of the element interface. A zero slot raises through _com_issue_error.
    /// </summary>
    internal unsafe static IEP_DsElement* GetDsElement(au* self)
    {
        IEP_DsElement* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_DsElement**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Fill-and-check from a container. uy fills the slot, a negative HRESULT raises unless it is
    /// -2147467262, and the slot may still be zero after the tolerated code.
    /// </summary>
    internal unsafe static au* InitDsElementPtrFromContainer(au* self, IEP_DsContainer* p)
    {
        *(long*)self = 0L;
        int num = uy(self, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        au* result = self;
        return result;
    }

    /// <summary>
    /// Unchecked read of the slot's first 8 bytes.
    /// </summary>
    internal unsafe static ATL.bg* GetAtlUnknownTarget(ATL.bf* self)
    {
        ATL.bg* result = *(ATL.bg**)self;
        return result;
    }

    /// <summary>
    /// Placement form: no memory is obtained. size and tag are ignored, and the caller constructs
    /// at _Where.
    /// </summary>
    internal unsafe static void* @new(ulong size, void* _Where, h.__clr_placement_new_t tag)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Pass-through to CoCreateInstanceESA with every argument unchanged. ppv is written only as
    /// that import decides, so check the HRESULT before reading it.
    /// </summary>
    internal unsafe static int CoCreateInstance(_GUID* rclsid, IUnknown* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv)
    {
        int result = CoCreateInstanceESA(rclsid, pUnkOuter, dwClsContext, riid, ppv);
        return result;
    }

    /// <summary>
    /// Unlike GetDsHandlerAddress, nothing is cleared first. Writing through the result overwrites
    /// any pointer already held without releasing it.
    /// </summary>
    internal unsafe static IUnknown** GetAtlUnknownAddress(ATL.bf* self)
    {
        IUnknown** result = (IUnknown**)self;
        return result;
    }

    /// <summary>
    /// Release goes through vg on the bf view of the same storage.
    /// </summary>
    internal unsafe static void DestroyAtlUnknownPtr(ATL.ae* self)
    {
        vg((ATL.bf*)self);
    }

    internal unsafe static ATL.bf* InitAtlUnknownPtrBase(ATL.bf* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Initialisation goes through InitAtlUnknownPtrBase, which zeroes the slot.
    /// </summary>
    internal unsafe static ATL.ae* InitAtlUnknownPtr(ATL.ae* self)
    {
        InitAtlUnknownPtrBase((ATL.bf*)self);
        return self;
    }

    /// <summary>
    /// Identity forward. Callers such as MoveAllocator use it only for its argument.
    /// </summary>
    internal unsafe static std.aq* ForwardAllocator(std.aq* _Arg)
    {
        std.aq* result = _Arg;
        return result;
    }

    internal unsafe static std.bc* AddressOfStringValue(std.bc* _Val)
    {
        std.bc* result = _Val;
        return result;
    }

    /// <summary>
    /// SwapProxy has an empty body, so this swaps nothing. The string contents themselves are not
    /// exchanged here.
    /// </summary>
    internal unsafe static void SwapStringProxy(std.q* self, std.q* _Right)
    {
        SwapProxy((std._Container_base0*)self, (std._Container_base0*)_Right);
    }

    /// <summary>
    /// Places an 8-byte char pointer at _Location through the placement new and copies value's
    /// pointer into it. The source is read, not cleared.
    /// </summary>
    internal unsafe static char** ConstructCharPointer(char** _Location, char** value)
    {
        char** result = (char**)@new(8uL, _Location);
        *(long*)result = *(long*)ForwardCharPointer(value);
        return result;
    }

    internal unsafe static char** ForwardCharPointer(char** _Arg)
    {
        char** result = _Arg;
        return result;
    }

    /// <summary>
    /// IsConstantEvaluated returns false, so only the else branch runs. Both branches write the
    /// same 8 bytes at _Obj.
    /// </summary>
    internal unsafe static void ConstructCharPointerAt(char** _Obj, char** value)
    {
        if (IsConstantEvaluated())
        {
            char** p = ForwardCharPointer(value);
            ConstructCharPointer(AddressOfCharPointer(_Obj), p);
        }
        else
        {
            *(long*)@new(8uL, AddressOfCharPointer(_Obj)) = *(long*)ForwardCharPointer(value);
        }
    }

    /// <summary>
    /// Turns a count of 2-byte chars into bytes for xr. Example: 10 chars free 20 bytes.
    /// </summary>
    internal unsafe static void DeallocateChars(std.aq* self, char* _Ptr, ulong _Count)
    {
        xr(_Ptr, _Count * 2uL);
    }

    /// <summary>
    /// Adds one element for the terminator before freeing. Example: capacity 15 frees 16 chars,
    /// which is 32 bytes.
    /// </summary>
    internal unsafe static void DeallocateStringBuffer(std.aq* _Al, char* _Old_ptr, ulong _Capacity)
    {
        DeallocateChars(_Al, _Old_ptr, _Capacity + 1);
    }

    /// <summary>
    /// A pointer has no destructor, so there is nothing to run.
    /// </summary>
    internal unsafe static void DestroyCharPointer(char** _Obj)
    {
    }

    internal unsafe static std.aq* InitAllocator(std.aq* self)
    {
        return self;
    }

    /// <summary>
    /// The allocator part has no state. vy then initialises the string value that shares the same
    /// starting address.
    /// </summary>
    internal unsafe static std.bh* InitStringPair(std.bh* self, std._Zero_then_variadic_args_t tag)
    {
        InitAllocator((std.aq*)self);
        vy((std.bc*)self);
        return self;
    }

    /// <summary>
    /// String storage needs no teardown of its own here; buffer release happens through the
    /// deallocation helpers.
    /// </summary>
    internal unsafe static void DestroyStringStorage(std.bc._Bxty* self)
    {
    }

    internal unsafe static void DestroyStringValue(std.bc* self)
    {
        DestroyStringStorage((std.bc._Bxty*)self);
    }

    /// <summary>
    /// Destruction passes down to the value part; the allocator part has nothing to destroy.
    /// </summary>
    internal unsafe static void DestroyStringPair(std.bh* self)
    {
        DestroyStringValue((std.bc*)self);
    }

    /// <summary>
    /// The allocator sits at offset 0 of the pair, so the pair's address doubles as the allocator's
    /// address.
    /// </summary>
    internal unsafe static std.aq* GetPairAllocator(std.bh* self)
    {
        std.aq* result = (std.aq*)self;
        return result;
    }

    internal unsafe static std.aq* GetStringAllocator(std.q* self)
    {
        std.aq* result = GetPairAllocator((std.bh*)self);
        return result;
    }

    /// <summary>
    /// No proxy is kept for this container, so construction ignores both arguments.
    /// </summary>
    internal unsafe static std._Fake_proxy_ptr_impl* InitProxy(std._Fake_proxy_ptr_impl* self, std._Fake_allocator* allocator, std._Container_base0* container)
    {
        return self;
    }

    /// <summary>
    /// Returns long.MaxValue as a ulong, 9223372036854775807, the largest byte count a signed size
    /// can express. The allocator argument is not read.
    /// </summary>
    internal unsafe static ulong GetMaxAllocationSize(std.aq* allocator)
    {
        ulong result = 9223372036854775807uL;
        return result;
    }

    internal unsafe static std.aq* GetPairAllocatorConst(std.bh* self)
    {
        std.aq* result = (std.aq*)self;
        return result;
    }

    internal unsafe static std.aq* GetStringAllocatorConst(std.q* self)
    {
        std.aq* result = GetPairAllocatorConst((std.bh*)self);
        return result;
    }

    /// <summary>
    /// Returns a pointer to the larger value, so the result aliases one of the inputs. Ties return
    /// _Left. Example: 3 and 3 give _Left, 2 and 5 give _Right.
    /// </summary>
    internal unsafe static ulong* MaxOf(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Left < *_Right)
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        return result;
    }

    /// <summary>
    /// Takes _Right only when it is strictly smaller, so ties also return _Left. Example: 7 and 4
    /// give _Right.
    /// </summary>
    internal unsafe static ulong* MinOf(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        if (*_Right < *_Left)
        {
            result = _Right;
        }
        else
        {
            result = _Left;
        }
        return result;
    }

    /// <summary>
    /// Signed limit used alongside GetMaxAllocationSize when sizes are capped.
    /// </summary>
    internal static long GetMaxSignedSize()
    {
        long result = long.MaxValue;
        return result;
    }

    internal unsafe static void* AllocateBytes(ulong _Bytes)
    {
        void* result = @new(_Bytes);
        return result;
    }

    /// <summary>
    /// Zero bytes returns null without calling anything. Requests of 4096 bytes or more go through
    /// wo, and smaller ones use AllocateBytes. The IsConstantEvaluated branch is not taken, because
    /// that method returns false. Example: 16 bytes goes to AllocateBytes, 8192 bytes to wo.
    /// </summary>
    internal unsafe static void* Allocate(ulong _Bytes)
    {
        void* result;
        if (_Bytes == 0)
        {
            result = null;
        }
        else if (IsConstantEvaluated())
        {
            result = AllocateBytes(_Bytes);
        }
        else if (_Bytes >= 4096)
        {
            result = wo(_Bytes);
        }
        else
        {
            result = AllocateBytes(_Bytes);
        }
        return result;
    }

    /// <summary>
    /// Destruction goes down the exception hierarchy: bad_array_new_length to bad_alloc to xt on
    /// the base exception.
    /// </summary>
    internal unsafe static void DestroyBadArrayNewLength(std.bad_array_new_length* self)
    {
        DestroyBadAlloc((std.bad_alloc*)self);
    }

    internal unsafe static void DestroyBadAlloc(std.bad_alloc* self)
    {
        xt((std.exception*)self);
    }

    /// <summary>
    /// Guards the doubling: a count above ulong.MaxValue &gt;&gt; 1 calls wy before the multiply.
    /// Example: 100 chars give 200 bytes, and 0 chars give 0, which Allocate turns into null.
    /// </summary>
    internal static ulong GetWideCharByteCount(ulong _Count)
    {
        ulong result;
        ulong max = ulong.MaxValue >> 1;
        if (_Count > max)
        {
            wy();
        }
        result = _Count * 2uL;
        return result;
    }

    /// <summary>
    /// Byte count and overflow check come from GetWideCharByteCount, and the memory from Allocate.
    /// A count of 0 therefore returns null.
    /// </summary>
    internal unsafe static char* AllocateChars(std.aq* self, ulong _Count)
    {
        char* result = (char*)Allocate(GetWideCharByteCount(_Count));
        return result;
    }

    /// <summary>
    /// Dereferences the count pointer and allocates that many chars.
    /// </summary>
    internal unsafe static char* AllocateCharsFromCount(std.aq* _Al, ulong* _Count)
    {
        char* result = AllocateChars(_Al, *_Count);
        return result;
    }

    /// <summary>
    /// Same placement copy as ConstructCharPointer, reading the source through
    /// ForwardCharPointerValue.
    /// </summary>
    internal unsafe static char** PlaceCharPointer(char** _Location, char** value)
    {
        char** result = (char**)@new(8uL, _Location);
        *(long*)result = *(long*)ForwardCharPointerValue(value);
        return result;
    }

    internal unsafe static char** AddressOfCharPointer(char** _Val)
    {
        char** result = _Val;
        return result;
    }

    internal unsafe static char** ForwardCharPointerValue(char** _Arg)
    {
        char** result = _Arg;
        return result;
    }

    /// <summary>
    /// Runs only the else branch, because IsConstantEvaluated is false. The 8-byte pointer at value
    /// is copied into _Obj.
    /// </summary>
    internal unsafe static void PlaceCharPointerAt(char** _Obj, char** value)
    {
        if (IsConstantEvaluated())
        {
            char** p = ForwardCharPointerValue(value);
            PlaceCharPointer(AddressOfCharPointer(_Obj), p);
        }
        else
        {
            *(long*)@new(8uL, AddressOfCharPointer(_Obj)) = *(long*)ForwardCharPointerValue(value);
        }
    }

    /// <summary>
    /// Copies _Count chars through xi. The count is in chars, not bytes.
    /// </summary>
    internal unsafe static void CopyChars(char* _First1, char* _First2, ulong _Count)
    {
        xi(_First1, _First2, _Count);
    }

    /// <summary>
    /// Copies one 2-byte code unit.
    /// </summary>
    internal unsafe static void AssignChar(char* _Left, char* _Right)
    {
        *(ushort*)_Left = *(ushort*)_Right;
    }

    /// <summary>
    /// Empty counterparts of InitProxy: with no proxy, there is nothing to allocate, swap or
    /// release.
    /// </summary>
    internal unsafe static void ReleaseProxy(std._Fake_proxy_ptr_impl* self)
    {
    }

    internal unsafe static void AllocateProxy(std._Container_base0* self, std._Fake_allocator* allocator)
    {
    }

    internal unsafe static void SwapProxy(std._Container_base0* self, std._Container_base0* other)
    {
    }

    /// <summary>
    /// Two-argument placement new: returns _Where and ignores _Size.
    /// </summary>
    internal unsafe static void* @new(ulong _Size, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// No iterators are tracked, so there is nothing to orphan.
    /// </summary>
    internal unsafe static void OrphanAll(std._Container_base0* self)
    {
    }

    /// <summary>
    /// Returns false, so every helper that branches on it takes its run-time path.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsConstantEvaluated()
    {
        bool result = false;
        return result;
    }

    /// <summary>
    /// Byte-wise comparison of the two 16-byte GUIDs. It returns 1 when equal and 0 otherwise, as
    /// an int.
    /// </summary>
    internal unsafe static int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
    {
        int num;
        if (memcmp(rguid1, rguid2, 16uL) == 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        int result = num;
        return result;
    }

    /// <summary>
    /// bool form of IsEqualGUID, used where a managed bool is expected.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreEqual(_GUID* guidOne, _GUID* guidOther)
    {
        int num;
        if (IsEqualGUID(guidOne, guidOther) != 0)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Combines the two context flag sets with bitwise OR. Example: 1 | 4 gives 5.
    /// </summary>
    internal static tagCLSCTX CombineClsContext(tagCLSCTX left, tagCLSCTX right)
    {
        tagCLSCTX result = left | right;
        return result;
    }

    /// <summary>
    /// Identity. The stored pointer is already a plain char pointer.
    /// </summary>
    internal unsafe static char* UnfancyChars(char* _Ptr)
    {
        char* result = _Ptr;
        return result;
    }

    /// <summary>
    /// When xw returns true for the value, its first 8 bytes are read as a pointer to the
    /// characters. Otherwise the characters start at the value itself.
    /// </summary>
    internal unsafe static char* GetStringChars(std.bc* self)
    {
        char* result;

        char* p = (char*)self;
        if (xw(self))
        {
            p = UnfancyChars(*(char**)self);
        }

        result = p;
        return result;
    }

    /// <summary>
    /// Reads the characters of a wide string through GetStringChars on its value part.
    /// </summary>
    internal unsafe static char* GetWideStringChars(std.q* self)
    {
        char* result = GetStringChars((std.bc*)self);
        return result;
    }

    /// <summary>
    /// Returns 0 without doing any work.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Nothing to set up; returns self so the call can serve as a constructor.
    /// </summary>
    internal unsafe static ATL.CAtlReleaseManagedClassFactories* InitReleaseManagedClassFactories(ATL.CAtlReleaseManagedClassFactories* self)
    {
        return self;
    }

    /// <summary>
    /// Ignores self and returns the message map from yj.
    /// </summary>
    internal unsafe static AFX_MSGMAP* GetAppMessageMap(CZaltaRelApp* self)
    {
        AFX_MSGMAP* result = yj();
        return result;
    }

    /// <summary>
    /// Shuts down through ShutdownWinApp on the base view.
    /// </summary>
    internal unsafe static void DestroyApp(CZaltaRelApp* self)
    {
        ShutdownWinApp((CWinApp*)self);
    }

    /// <summary>
    /// Returns 5000 for every instance; self is not read.
    /// </summary>
    internal unsafe static uint GetWinAppTimeout(CWinApp* self)
    {
        uint result = 5000u;
        return result;
    }

    /// <summary>
    /// Returns null for every instance.
    /// </summary>
    internal unsafe static void* GetWinAppHandle(CWinApp* self)
    {
        void* result = null;
        return result;
    }

    /// <summary>
    /// Returns 0 for every instance.
    /// </summary>
    internal unsafe static uint GetWinAppFlags(CWinApp* self)
    {
        uint result = 0u;
        return result;
    }

    /// <summary>
    /// Empty diagnostic and serialisation hooks: dumping, validity checks and archiving do nothing
    /// for these objects.
    /// </summary>
    internal unsafe static void DumpObject(CObject* self, CDumpContext* dc)
    {
    }

    internal unsafe static void AssertObjectValid(CObject* self)
    {
    }

    internal unsafe static void SerializeObject(CObject* self, CArchive* ar)
    {
    }

    /// <summary>
    /// Frees through the single-argument native delete; p must come from the matching allocation.
    /// </summary>
    internal unsafe static void DeleteObject(void* p)
    {
        delete(p);
    }

    /// <summary>
    /// Initialisation is entirely zc on the CVect3D base view.
    /// </summary>
    internal unsafe static CPoint3D* InitPoint3D(CPoint3D* self)
    {
        zc((CVect3D*)self);
        return self;
    }

    /// <summary>
    /// Empty scene slot. GetScene raises the error code until a pointer is stored.
    /// </summary>
    internal unsafe static NativeRecord03* InitScenePtr(NativeRecord03* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Empty drawing slot. GetDrawingRaw reads null until filled.
    /// </summary>
    internal unsafe static NativeRecord04* InitDrawingPtr(NativeRecord04* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Release goes through aag on the ct base view.
    /// </summary>
    internal unsafe static void DestroyEnvelopeListPtr(ATL.cj* self)
    {
        aag((ATL.ct*)self);
    }

    /// <summary>
    /// Release goes through aac on the cr base view.
    /// </summary>
    internal unsafe static void DestroyEnvelopePtr(ATL.ck* self)
    {
        aac((ATL.cr*)self);
    }

    /// <summary>
    /// Release goes through zx on the co base view.
    /// </summary>
    internal unsafe static void Destroy3DPtr(ATL.cl* self)
    {
        zx((ATL.co*)self);
    }

    /// <summary>
    /// Empty picture slot. GetPicture raises until it is filled.
    /// </summary>
    internal unsafe static cm* InitPicturePtr(cm* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// The nNull value is passed on, but InitEnvelopeListPtrBase never reads it, so the slot is
    /// zeroed whatever is given.
    /// </summary>
    internal unsafe static ATL.cj* InitEnvelopeListPtr(ATL.cj* self, int nNull)
    {
        InitEnvelopeListPtrBase((ATL.ct*)self, nNull);
        return self;
    }

    internal unsafe static ATL.ck* InitEnvelopePtr(ATL.ck* self, int nNull)
    {
        InitEnvelopePtrBase((ATL.cr*)self, nNull);
        return self;
    }

    internal unsafe static NativeRecord01* InitDispatchPtrFromNull(NativeRecord01* self, int @null)
    {
        *(long*)self = 0L;
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        NativeRecord01* result = self;
        return result;
    }

    internal unsafe static ATL.cq* Get3DTarget(ATL.co* self)
    {
        ATL.cq* result = *(ATL.cq**)self;
        return result;
    }

    /// <summary>
    /// Returns the slot address without clearing it first; writing through it replaces any held
    /// pointer without a release call.
    /// </summary>
    internal unsafe static _DEP_3D** Get3DAddress(ATL.co* self)
    {
        _DEP_3D** result = (_DEP_3D**)self;
        return result;
    }

    internal unsafe static ATL.cl* Init3DPtr(ATL.cl* self)
    {
        Init3DPtrBase((ATL.co*)self);
        return self;
    }

    internal unsafe static ATL.cs* GetEnvelopeTarget(ATL.cr* self)
    {
        ATL.cs* result = *(ATL.cs**)self;
        return result;
    }

    /// <summary>
    /// Same unreleased address as Get3DAddress, for the envelope slot.
    /// </summary>
    internal unsafe static IEP3DViewEnvelope** GetEnvelopeAddress(ATL.cr* self)
    {
        IEP3DViewEnvelope** result = (IEP3DViewEnvelope**)self;
        return result;
    }

    internal unsafe static ATL.cu* GetEnvelopeListTarget(ATL.ct* self)
    {
        ATL.cu* result = *(ATL.cu**)self;
        return result;
    }

    /// <summary>
    /// Same unreleased address form for the envelope list slot.
    /// </summary>
    internal unsafe static IEP3DViewEnvelopeList** GetEnvelopeListAddress(ATL.ct* self)
    {
        IEP3DViewEnvelopeList** result = (IEP3DViewEnvelopeList**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsPictureNull(cm* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of the picture interface with the usual zero-slot error.
    /// </summary>
    internal unsafe static IEP_3DPicture* GetPicture(cm* self)
    {
        IEP_3DPicture* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_3DPicture**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Release goes through aba.
    /// </summary>
    internal unsafe static void DestroyPicturePtr(cm* self)
    {
        aba(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSceneNull(NativeRecord03* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_3DScene_Parameters* GetScene(NativeRecord03* self)
    {
        IEP_3DScene_Parameters* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_3DScene_Parameters**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Output-parameter form. abd runs on the old scene, the slot is zeroed, and its address is
    /// returned.
    /// </summary>
    internal unsafe static IEP_3DScene_Parameters** GetSceneAddress(NativeRecord03* self)
    {
        abd(self);
        *(long*)self = 0L;
        IEP_3DScene_Parameters** result = (IEP_3DScene_Parameters**)self;
        return result;
    }

    /// <summary>
    /// Hands the scene pointer to the caller and zeroes the slot without calling abd.
    /// </summary>
    internal unsafe static IEP_3DScene_Parameters* DetachScene(NativeRecord03* self)
    {
        IEP_3DScene_Parameters* result2;
        IEP_3DScene_Parameters* result = *(IEP_3DScene_Parameters**)self;
        *(long*)self = 0L;
        result2 = result;
        return result2;
    }

    internal unsafe static void DestroyScenePtr(NativeRecord03* self)
    {
        abd(self);
    }

    /// <summary>
    /// Move form: self takes the pointer and cp becomes zero.
    /// </summary>
    internal unsafe static NativeRecord03* MoveScenePtr(NativeRecord03* self, NativeRecord03* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    /// <summary>
    /// Copy form: both keep the pointer and abc runs on self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeRecord03* InitScenePtr(NativeRecord03* self, NativeRecord03* cp)
    {
        *(long*)self = *(long*)cp;
        abc(self);
        return self;
    }

    /// <summary>
    /// Output-parameter form. abf runs on the old drawing, then the slot is zeroed for the callee.
    /// </summary>
    internal unsafe static IEP_3DDrawing** GetDrawingAddress(NativeRecord04* self)
    {
        abf(self);
        *(long*)self = 0L;
        IEP_3DDrawing** result = (IEP_3DDrawing**)self;
        return result;
    }

    internal unsafe static IEP_3DDrawing* GetDrawingRaw(NativeRecord04* self)
    {
        IEP_3DDrawing* result = *(IEP_3DDrawing**)self;
        return result;
    }

    /// <summary>
    /// Hands the drawing pointer to the caller and zeroes the slot without calling abf.
    /// </summary>
    internal unsafe static IEP_3DDrawing* DetachDrawing(NativeRecord04* self)
    {
        IEP_3DDrawing* result2;
        IEP_3DDrawing* result = *(IEP_3DDrawing**)self;
        *(long*)self = 0L;
        result2 = result;
        return result2;
    }

    internal unsafe static void DestroyDrawingPtr(NativeRecord04* self)
    {
        abf(self);
    }

    /// <summary>
    /// Move form for drawings: cp is zeroed and no call is made.
    /// </summary>
    internal unsafe static NativeRecord04* MoveDrawingPtr(NativeRecord04* self, NativeRecord04* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    /// <summary>
    /// Copy form for drawings: self gets cp's pointer, and abe runs on self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeRecord04* InitDrawingPtr(NativeRecord04* self, NativeRecord04* cp)
    {
        *(long*)self = *(long*)cp;
        abe(self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreEqual(int @null, ag* _This)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)_This == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Unchecked read: null for a zero slot without any error.
    /// </summary>
    internal unsafe static IDispatch* GetDispatchRaw(NativeRecord01* self)
    {
        IDispatch* result = *(IDispatch**)self;
        return result;
    }

    /// <summary>
    /// nNull is never read; the slot is zeroed whatever value is passed.
    /// </summary>
    internal unsafe static ATL.ct* InitEnvelopeListPtrBase(ATL.ct* self, int nNull)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static ATL.cr* InitEnvelopePtrBase(ATL.cr* self, int nNull)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Zeroes the slot; Init3DPtr has no other initialisation.
    /// </summary>
    internal unsafe static ATL.co* Init3DPtrBase(ATL.co* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static _GUID* GetPictureIid()
    {
        _GUID* result = abg();
        return result;
    }

    /// <summary>
    /// Runs abd on the old scene, then stores pInterface with no call on it.
    /// </summary>
    internal unsafe static void AttachScene(NativeRecord03* self, IEP_3DScene_Parameters* pInterface)
    {
        abd(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the scene and calls abc, unlike AttachScene, which makes no call on the new pointer.
    /// </summary>
    internal unsafe static NativeRecord03* InitScenePtr(NativeRecord03* self, IEP_3DScene_Parameters* pInterface)
    {
        *(long*)self = (long)pInterface;
        abc(self);
        return self;
    }

    internal unsafe static _GUID* GetSceneIid()
    {
        _GUID* result = abn();
        return result;
    }

    /// <summary>
    /// Runs abf on the old drawing, then stores the new one as given.
    /// </summary>
    internal unsafe static void AttachDrawing(NativeRecord04* self, IEP_3DDrawing* pInterface)
    {
        abf(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the drawing and calls abe on the slot.
    /// </summary>
    internal unsafe static NativeRecord04* InitDrawingPtr(NativeRecord04* self, IEP_3DDrawing* pInterface)
    {
        *(long*)self = (long)pInterface;
        abe(self);
        return self;
    }

    internal unsafe static _GUID* GetDrawingIid()
    {
        _GUID* result = abo();
        return result;
    }

    internal unsafe static void* @new(ulong size, void* _Where, g.__clr_placement_new_t tag)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Default event-locator hooks. Start returns 0; Accept and Reject return 1. The query,
    /// contains, remove, changed and set-select hooks return 0 without reading their arguments.
    /// </summary>
    internal unsafe static int SelectLocatorStart(CEP_SelectEventLocator* self)
    {
        int result = 0;
        return result;
    }

    internal unsafe static void SelectLocatorEnd(CEP_SelectEventLocator* self)
    {
    }

    internal unsafe static int SelectLocatorAccept(CEP_SelectEventLocator* self, IEP_SelectItemBasic* pItem)
    {
        int result = 1;
        return result;
    }

    internal unsafe static int SelectLocatorReject(CEP_SelectEventLocator* self, IEP_SelectItemBasic* pItem)
    {
        int result = 1;
        return result;
    }

    /// <summary>
    /// pStatus is never written, so a caller reading it afterwards sees the value it held before
    /// the call.
    /// </summary>
    internal unsafe static int SelectLocatorQueryAccept(CEP_SelectEventLocator* self, IEP_SelectItemBasic* pItem, int* pStatus)
    {
        int result = 0;
        return result;
    }

    internal unsafe static int SelectLocatorContains(CEP_SelectEventLocator* self, IEP_SelectItemBasic* pItem)
    {
        int result = 0;
        return result;
    }

    internal unsafe static int SelectLocatorQueryReject(CEP_SelectEventLocator* self, IEP_SelectItemBasic* pItem, int* pStatus)
    {
        int result = 0;
        return result;
    }

    internal unsafe static int SelectLocatorRemove(CEP_SelectEventLocator* self, IEP_SelectItemBasic* pItem)
    {
        int result = 0;
        return result;
    }

    internal unsafe static int SelectLocatorChanged(CEP_SelectEventLocator* self, int nMode, IUnknown* pData)
    {
        int result = 0;
        return result;
    }

    internal unsafe static int SelectLocatorSetSelect(CEP_SelectEventLocator* self, IEP_DsSelect* pSelect)
    {
        int result = 0;
        return result;
    }

    /// <summary>
    /// Casts the event sub-object straight to the owning wrapper with no offset adjustment, so the
    /// wrapper's layout must start with this event part. nMode and pData are ignored, and 0 is
    /// returned after the managed notification returns.
    /// </summary>
    internal unsafe static int OnCurrentSelectChanged(NORDEVANSelectWrapper.XCurrentSelectEvent* self, int nMode, IUnknown* pData)
    {
        int result;
        NORDEVANSelectWrapper* ptr = (NORDEVANSelectWrapper*)self;
        NotifySelectionChanged(ptr);
        result = 0;
        return result;
    }

    /// <summary>
    /// Empty element slot. HasDsElement reports false until a pointer is stored.
    /// </summary>
    internal unsafe static au* InitDsElementPtr(au* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static void DestroySelectPtr(ATL.cx* self)
    {
        aew((ATL.dx*)self);
    }

    internal unsafe static void DestroyDsHandlerAtlPtr(ATL.cy* self)
    {
        aef((ATL.dt*)self);
    }

    internal unsafe static void DestroyProjectBaseAtlPtr(ATL.cz* self)
    {
        adz((ATL.dr*)self);
    }

    /// <summary>
    /// Destruction delegates to DestroyGuidSetTree on the same address.
    /// </summary>
    internal unsafe static void DestroyGuidSet(std.da* self)
    {
        DestroyGuidSetTree((std.dh*)self);
    }

    internal unsafe static void DestroyElementQuery(_ep.db* self)
    {
        DestroyElementQueryBase((_ep.dd*)self);
    }

    /// <summary>
    /// The element query's release is the container-handle release, through DestroyContainerHandle.
    /// </summary>
    internal unsafe static void DestroyElementQueryBase(_ep.dd* self)
    {
        DestroyContainerHandle((ao*)self);
    }

    internal unsafe static NativeRecord06* InitSelectItemPtr(NativeRecord06* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Fetches the managed singleton through GetSelectionWraper on each call and invokes
    /// OnSelectChange on it. self is not read, so every wrapper instance triggers the same managed
    /// object.
    /// </summary>
    internal unsafe static void NotifySelectionChanged(NORDEVANSelectWrapper* self)
    {
        SelectionWrapper.ISelectionWrapper managed = null;
        managed = SelectionWrapper.SelectionWrapper.GetSelectionWraper();
        managed.OnSelectChange();
    }

    internal unsafe static ag* InitProjectBasePtr(ag* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static NativeRecord05* InitUnknownPtr(NativeRecord05* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static NativeRecord07* InitExportProjectPtr(NativeRecord07* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Release goes through adf on the dm view.
    /// </summary>
    internal unsafe static void DestroyDsListPtr(ATL.dg* self)
    {
        adf((ATL.dm*)self);
    }

    internal unsafe static IEP_DsList* GetDsListTarget(ATL.dm* self)
    {
        IEP_DsList* result = *(IEP_DsList**)self;
        return result;
    }

    internal unsafe static ATL.dg* InitDsListPtr(ATL.dg* self)
    {
        InitDsListPtrBase((ATL.dm*)self);
        return self;
    }

    /// <summary>
    /// The int argument is ignored; the answer comes from ProjectHeaderQuerySucceeded.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasProjectHeaderQueryResult(_ep.dn* self, int ignored)
    {
        bool result = ProjectHeaderQuerySucceeded(self);
        return result;
    }

    internal unsafe static IEP_BaseDataProjectHeader* GetProjectHeaderQueryResult(_ep.dn* self)
    {
        IEP_BaseDataProjectHeader* result = GetProjectHeaderQueryTarget(self);
        return result;
    }

    /// <summary>
    /// Inverts ElementQuerySucceeded, ignoring the int argument. Example: a failed query gives
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsElementQueryEmpty(_ep.dp* self, int ignored)
    {
        int num;
        if (!ElementQuerySucceeded(self))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_DsElement* GetElementQueryResult(_ep.dp* self)
    {
        IEP_DsElement* result = GetElementQueryTarget(self);
        return result;
    }

    /// <summary>
    /// Unchecked read of the container held by the element query, through GetContainerRaw.
    /// </summary>
    internal unsafe static IEP_DsContainer* GetElementQueryContainer(_ep.dd* self)
    {
        IEP_DsContainer* result = GetContainerRaw((ao*)self);
        return result;
    }

    /// <summary>
    /// Forwards to agc with the fourth argument fixed to true and returns self, matching
    /// InitTypedContainerQuery's pattern.
    /// </summary>
    internal unsafe static _ep.db* InitElementQuery(_ep.db* self, _GUID* type, IEP_DsHandler* ds, short flag)
    {
        agc((_ep.dd*)self, type, ds, true, flag);
        return self;
    }

    /// <summary>
    /// Iterators are equal when their node pointers match, so two positions in different trees
    /// compare unequal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool AreIteratorsEqual(std.dq* self, std.dq* _Right)
    {
        int num;
        if (*(long*)self == *(long*)_Right)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Builds the caller-supplied iterator in place from the node afr returns for _Keyval and from
    /// the tree data address, then returns that same iterator.
    /// </summary>
    internal unsafe static std.dq* FindGuid(std.dh* self, std.dq* iterator, _GUID* _Keyval)
    {
        std.dq* result;
        std.ea* ptr = GetGuidSetData(self);
        std.dz* ptr2 = afr(self, _Keyval);
        InitGuidSetIterator(iterator, ptr2, ptr);
        result = iterator;
        return result;
    }

    /// <summary>
    /// Uses the node pointer stored in the first 8 bytes of the tree data as the end position.
    /// </summary>
    internal unsafe static std.dq* GetGuidSetEnd(std.dh* self, std.dq* iterator)
    {
        std.ea* ptr = GetGuidSetData(self);
        InitGuidSetIterator(iterator, *(std.dz**)ptr, ptr);
        std.dq* result = iterator;
        return result;
    }

    /// <summary>
    /// Hands the tree data and its allocator to afs, which performs the teardown.
    /// </summary>
    internal unsafe static void DestroyGuidSetTree(std.dh* self)
    {
        std.ea* ptr = GetGuidSetData(self);
        afs(ptr, GetGuidSetAllocator(self));
    }

    internal unsafe static IEP_ProjectBase** GetProjectBaseAtlAddress(ATL.dr* self)
    {
        IEP_ProjectBase** result = (IEP_ProjectBase**)self;
        return result;
    }

    /// <summary>
    /// Zeroes the slot through InitProjectBaseAtlPtrBase.
    /// </summary>
    internal unsafe static ATL.cz* InitProjectBaseAtlPtr(ATL.cz* self)
    {
        InitProjectBaseAtlPtrBase((ATL.dr*)self);
        return self;
    }

    internal unsafe static ATL.du* GetDsHandlerAtlTarget(ATL.dt* self)
    {
        ATL.du* result = *(ATL.du**)self;
        return result;
    }

    internal unsafe static IEP_DsHandler** GetDsHandlerAtlAddress(ATL.dt* self)
    {
        IEP_DsHandler** result = (IEP_DsHandler**)self;
        return result;
    }

    internal unsafe static IEP_DsHandler* GetDsHandlerAtlRaw(ATL.dt* self)
    {
        IEP_DsHandler* result = *(IEP_DsHandler**)self;
        return result;
    }

    /// <summary>
    /// Zeroes the handler slot through InitDsHandlerAtlPtrBase.
    /// </summary>
    internal unsafe static ATL.cy* InitDsHandlerAtlPtr(ATL.cy* self)
    {
        InitDsHandlerAtlPtrBase((ATL.dt*)self);
        return self;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsExportWithModifyNotNull(int @null, dl* _This)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)_This != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of the export interface with the usual zero-slot error.
    /// </summary>
    internal unsafe static IEP_ExportProjectWithModify* GetExportWithModify(dl* self)
    {
        IEP_ExportProjectWithModify* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_ExportProjectWithModify**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    internal unsafe static void DestroyExportWithModifyPtr(dl* self)
    {
        agj(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsExportProjectNull(NativeRecord07* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_ExportProject* GetExportProject(NativeRecord07* self)
    {
        IEP_ExportProject* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_ExportProject**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    internal unsafe static void DestroyExportProjectPtr(NativeRecord07* self)
    {
        agk(self);
    }

    /// <summary>
    /// Returns the fixed HRESULT -2147467263 without reading any argument. A negative HRESULT
    /// reports failure to the COM caller.
    /// </summary>
    internal unsafe static int OnSelectFilterChanged(NativeRecord40* self, IEP_DsSelectFilter* pNewSelectFilter, int nMode, IUnknown* pData)
    {
        int result = -2147467263;
        return result;
    }

    internal unsafe static ATL.dy* GetSelectTarget(ATL.dx* self)
    {
        ATL.dy* result = *(ATL.dy**)self;
        return result;
    }

    internal unsafe static IEP_DsSelect** GetSelectAddress(ATL.dx* self)
    {
        IEP_DsSelect** result = (IEP_DsSelect**)self;
        return result;
    }

    internal unsafe static IEP_DsSelect* GetSelectRaw(ATL.dx* self)
    {
        IEP_DsSelect* result = *(IEP_DsSelect**)self;
        return result;
    }

    /// <summary>
    /// Starts the select smart pointer empty.
    /// </summary>
    internal unsafe static ATL.cx* InitSelectPtr(ATL.cx* self)
    {
        InitSelectPtrBase((ATL.dx*)self);
        return self;
    }

    /// <summary>
    /// Output-parameter form for elements. uh runs on the old value, then the slot is zeroed.
    /// </summary>
    internal unsafe static IEP_DsElement** GetDsElementAddress(au* self)
    {
        uh(self);
        *(long*)self = 0L;
        IEP_DsElement** result = (IEP_DsElement**)self;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsSelectItemObjectNull(dj* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_SelectItemDsObject* GetSelectItemObject(dj* self)
    {
        IEP_SelectItemDsObject* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_SelectItemDsObject**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    internal unsafe static void DestroySelectItemObjectPtr(dj* self)
    {
        ago(self);
    }

    /// <summary>
    /// Output-parameter form. agp runs on the old item, then the slot is zeroed and its address
    /// returned.
    /// </summary>
    internal unsafe static IEP_SelectItemBasic** GetSelectItemAddress(NativeRecord06* self)
    {
        agp(self);
        *(long*)self = 0L;
        IEP_SelectItemBasic** result = (IEP_SelectItemBasic**)self;
        return result;
    }

    internal unsafe static void DestroySelectItemPtr(NativeRecord06* self)
    {
        agp(self);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool IsProjectSettingsNull(dk* self, int @null)
    {
        if (@null != 0)
        {
            _com_issue_error(-2147467261);
        }
        int num;
        if (*(long*)self == 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_BaseProjectSettings* GetProjectSettings(dk* self)
    {
        IEP_BaseProjectSettings* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_BaseProjectSettings**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    internal unsafe static void DestroyProjectSettingsPtr(dk* self)
    {
        agq(self);
    }

    /// <summary>
    /// Output-parameter form. ta runs on the old pointer and the slot is cleared before its address
    /// is returned.
    /// </summary>
    internal unsafe static IEP_ProjectBase** GetProjectBaseAddress(ag* self)
    {
        ta(self);
        *(long*)self = 0L;
        IEP_ProjectBase** result = (IEP_ProjectBase**)self;
        return result;
    }

    /// <summary>
    /// Hands the pointer to the caller and zeroes the slot without calling ta.
    /// </summary>
    internal unsafe static IEP_ProjectBase* DetachProjectBase(ag* self)
    {
        IEP_ProjectBase* result2;
        IEP_ProjectBase* result = *(IEP_ProjectBase**)self;
        *(long*)self = 0L;
        result2 = result;
        return result2;
    }

    /// <summary>
    /// Output-parameter form for IUnknown. agr runs on the old value, then the slot is zeroed.
    /// </summary>
    internal unsafe static IUnknown** GetUnknownAddress(NativeRecord05* self)
    {
        agr(self);
        *(long*)self = 0L;
        IUnknown** result = (IUnknown**)self;
        return result;
    }

    internal unsafe static void DestroyUnknownPtr(NativeRecord05* self)
    {
        agr(self);
    }

    /// <summary>
    /// Delegates to InitTreeIterator on the base iterator layout.
    /// </summary>
    internal unsafe static std.dq* InitGuidSetIterator(std.dq* self, std.dz* _Arg, std.ea* _Address)
    {
        InitTreeIterator((std.ed*)self, _Arg, _Address);
        return self;
    }

    internal unsafe static ATL.dm* InitDsListPtrBase(ATL.dm* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// True only when ahh returns true and the slot is nonzero after it runs; ahh runs even when
    /// the slot is already zero.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ProjectHeaderQuerySucceeded(_ep.dn* self)
    {
        bool result;
        if (!ahh(self))
        {
            result = false;
        }
        else
        {
            int num;
            if (*(long*)self != 0L)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = (byte)num != 0;
        }
        return result;
    }

    /// <summary>
    /// Checks the slot before and after ahh, raising -2147467261 when it is zero. ahh's return
    /// value is not used.
    /// </summary>
    internal unsafe static IEP_BaseDataProjectHeader* GetProjectHeaderQueryTarget(_ep.dn* self)
    {
        if (*(long*)self == 0L)
        {
            _com_issue_error(-2147467261);
        }
        ahh(self);
        if (*(long*)self == 0L)
        {
            _com_issue_error(-2147467261);
        }
        IEP_BaseDataProjectHeader* result = *(IEP_BaseDataProjectHeader**)self;
        return result;
    }

    /// <summary>
    /// Same two-step test as ProjectHeaderQuerySucceeded, using ahi.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool ElementQuerySucceeded(_ep.dp* self)
    {
        bool result;
        if (!ahi(self))
        {
            result = false;
        }
        else
        {
            int num;
            if (*(long*)self != 0L)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = (byte)num != 0;
        }
        return result;
    }

    /// <summary>
    /// Same check, ahi, check-again sequence, returning the element pointer.
    /// </summary>
    internal unsafe static IEP_DsElement* GetElementQueryTarget(_ep.dp* self)
    {
        if (*(long*)self == 0L)
        {
            _com_issue_error(-2147467261);
        }
        ahi(self);
        if (*(long*)self == 0L)
        {
            _com_issue_error(-2147467261);
        }
        IEP_DsElement* result = *(IEP_DsElement**)self;
        return result;
    }

    /// <summary>
    /// Stores the node pointer. AdoptIterator has an empty body, so _Plist is not recorded.
    /// </summary>
    internal unsafe static std.ed* InitTreeIterator(std.ed* self, std.dz* _Pnode, std.ea* _Plist)
    {
        *(long*)self = (long)_Pnode;
        AdoptIterator((std._Iterator_base0*)self, _Plist);
        return self;
    }

    /// <summary>
    /// The tree data starts at the set's own address, so this is an identity cast.
    /// </summary>
    internal unsafe static std.ea* GetGuidSetData(std.dh* self)
    {
        std.ea* result = AddressOfTreeData((std.ea*)self);
        return result;
    }

    internal unsafe static std.ec* GetGuidSetAllocator(std.dh* self)
    {
        std.ec* result = GetTreeAllocator((std.ei*)self);
        return result;
    }

    internal unsafe static ATL.dr* InitProjectBaseAtlPtrBase(ATL.dr* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static ATL.dt* InitDsHandlerAtlPtrBase(ATL.dt* self)
    {
        *(long*)self = 0L;
        return self;
    }

    /// <summary>
    /// Move form: cp is zeroed and self takes the pointer.
    /// </summary>
    internal unsafe static NativeRecord07* MoveExportProjectPtr(NativeRecord07* self, NativeRecord07* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    /// <summary>
    /// Copy form: both keep the pointer, and ahr runs on self.
    /// </summary>
    [SpecialName]
    internal unsafe static NativeRecord07* InitExportProjectPtr(NativeRecord07* self, NativeRecord07* cp)
    {
        *(long*)self = *(long*)cp;
        ahr(self);
        return self;
    }

    internal unsafe static _GUID* GetExportProjectIid()
    {
        _GUID* result = aht();
        return result;
    }

    internal unsafe static ATL.dx* InitSelectPtrBase(ATL.dx* self)
    {
        *(long*)self = 0L;
        return self;
    }

    internal unsafe static IEP_DsContainer* GetContainerRaw(ao* self)
    {
        IEP_DsContainer* result = *(IEP_DsContainer**)self;
        return result;
    }

    internal unsafe static NativeRecord06* MoveSelectItemPtr(NativeRecord06* self, NativeRecord06* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    [SpecialName]
    internal unsafe static NativeRecord06* InitSelectItemPtr(NativeRecord06* self, NativeRecord06* cp)
    {
        *(long*)self = *(long*)cp;
        ahy(self);
        return self;
    }

    internal unsafe static NativeRecord05* MoveUnknownPtr(NativeRecord05* self, NativeRecord05* cp)
    {
        *(long*)self = *(long*)cp;
        *(long*)cp = 0L;
        return self;
    }

    [SpecialName]
    internal unsafe static NativeRecord05* InitUnknownPtr(NativeRecord05* self, NativeRecord05* cp)
    {
        *(long*)self = *(long*)cp;
        aif(self);
        return self;
    }

    internal unsafe static _GUID* ForwardGuid(_GUID* _Arg)
    {
        _GUID* result = _Arg;
        return result;
    }

    internal unsafe static std.dq* ForwardGuidSetIterator(std.dq* _Arg)
    {
        std.dq* result = _Arg;
        return result;
    }

    internal unsafe static bool* ForwardFlag(bool* _Arg)
    {
        bool* result = _Arg;
        return result;
    }

    internal unsafe static std.ea* AddressOfTreeData(std.ea* _Val)
    {
        std.ea* result = _Val;
        return result;
    }

    /// <summary>
    /// The comparer keeps no state. ForwardGuidComparer's result is discarded and only the tree
    /// part is set up, through InitTreeCompressedPair.
    /// </summary>
    internal unsafe static std.eg* InitGuidComparePair(std.eg* self, std._One_then_variadic_args_t tag, SelectionWrapper.lessGUID* _Val1, std._Zero_then_variadic_args_t* _Vals2)
    {
        ForwardGuidComparer(_Val1);
        InitTreeCompressedPair((std.ei*)self, *ForwardEmptyArgs(_Vals2));
        return self;
    }

    internal unsafe static _GUID* AddressOfGuid(_GUID* _Val)
    {
        _GUID* result = _Val;
        return result;
    }

    /// <summary>
    /// The node allocator sits at offset 0 of the compressed pair, so the same address is returned.
    /// </summary>
    internal unsafe static std.ec* GetTreeAllocator(std.ei* self)
    {
        std.ec* result = (std.ec*)self;
        return result;
    }

    internal unsafe static std.ea* GetGuidSetDataConst(std.dh* self)
    {
        std.ea* result = AddressOfTreeDataConst((std.ea*)self);
        return result;
    }

    /// <summary>
    /// Runs agj on the old pointer, then stores pInterface as given.
    /// </summary>
    internal unsafe static void AttachExportWithModify(dl* self, IEP_ExportProjectWithModify* pInterface)
    {
        agj(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the pointer and calls ajk on the slot.
    /// </summary>
    internal unsafe static dl* InitExportWithModifyPtr(dl* self, IEP_ExportProjectWithModify* pInterface)
    {
        *(long*)self = (long)pInterface;
        ajk(self);
        return self;
    }

    internal unsafe static _GUID* GetExportWithModifyIid()
    {
        _GUID* result = ajl();
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasExportProject(NativeRecord07* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Runs ago on the old select-item object, then stores the new one.
    /// </summary>
    internal unsafe static void AttachSelectItemObject(dj* self, IEP_SelectItemDsObject* pInterface)
    {
        ago(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the pointer and calls ajm on the slot.
    /// </summary>
    internal unsafe static dj* InitSelectItemObjectPtr(dj* self, IEP_SelectItemDsObject* pInterface)
    {
        *(long*)self = (long)pInterface;
        ajm(self);
        return self;
    }

    internal unsafe static _GUID* GetSelectItemObjectIid()
    {
        _GUID* result = ajn();
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasSelectItem(NativeRecord06* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    internal unsafe static IEP_SelectItemBasic* GetSelectItem(NativeRecord06* self)
    {
        IEP_SelectItemBasic* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IEP_SelectItemBasic**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Runs agq on the old settings, then stores pInterface.
    /// </summary>
    internal unsafe static void AttachProjectSettings(dk* self, IEP_BaseProjectSettings* pInterface)
    {
        agq(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Stores the settings pointer and calls ajo on the slot.
    /// </summary>
    internal unsafe static dk* InitProjectSettingsPtr(dk* self, IEP_BaseProjectSettings* pInterface)
    {
        *(long*)self = (long)pInterface;
        ajo(self);
        return self;
    }

    internal unsafe static _GUID* GetProjectSettingsIid()
    {
        _GUID* result = ajp();
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool HasUnknown(NativeRecord05* self)
    {
        int num;
        if (*(long*)self != 0L)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = (byte)num != 0;
        return result;
    }

    /// <summary>
    /// Checked read of IUnknown with the usual zero-slot error.
    /// </summary>
    internal unsafe static IUnknown* GetUnknown(NativeRecord05* self)
    {
        IUnknown* result = null;
        if (*(long*)self != 0L)
        {
            result = *(IUnknown**)self;
        }
        else
        {
            _com_issue_error(-2147467261);
        }
        return result;
    }

    /// <summary>
    /// Destruction is aja on the eh view.
    /// </summary>
    internal unsafe static void DestroyTreeValue(std.ej* self)
    {
        aja((std.eh*)self);
    }

    /// <summary>
    /// The node allocator has no state. aka then initialises the tree data at the same address.
    /// </summary>
    internal unsafe static std.ei* InitTreeCompressedPair(std.ei* self, std._Zero_then_variadic_args_t tag)
    {
        InitNodeAllocator((std.ec*)self);
        aka((std.ea*)self);
        return self;
    }

    internal unsafe static _GUID* AddressOfGuidValue(_GUID* _Val)
    {
        _GUID* result = _Val;
        return result;
    }

    /// <summary>
    /// Construction is handed to ajq with the source GUID forwarded unchanged; the allocator is not
    /// read.
    /// </summary>
    internal unsafe static void ConstructGuid(std.ec* allocator, _GUID* _Ptr, _GUID* _Arg)
    {
        ajq(_Ptr, ForwardGuid(_Arg));
    }

    /// <summary>
    /// Runs the else branch, because IsConstantEvaluated is false. It copies the 8-byte node
    /// pointer into _Obj.
    /// </summary>
    internal unsafe static void ConstructNodePointer(std.dz** _Obj, std.dz** value)
    {
        if (IsConstantEvaluated())
        {
            std.dz** p = ForwardNodePointer(value);
            PlaceNodePointer(AddressOfNodePointer(_Obj), p);
        }
        else
        {
            *(long*)@new(8uL, AddressOfNodePointer(_Obj)) = *(long*)ForwardNodePointer(value);
        }
    }

    internal unsafe static std.dz** ForwardNodePointer(std.dz** _Arg)
    {
        std.dz** result = _Arg;
        return result;
    }

    internal unsafe static bool* ForwardFlagValue(bool* _Arg)
    {
        bool* result = _Arg;
        return result;
    }

    internal unsafe static std.dz** ForwardNodePointerRef(std.dz** _Arg)
    {
        std.dz** result = _Arg;
        return result;
    }

    /// <summary>
    /// Stores the new node pointer and returns the old one, like std::exchange. The swap is plain
    /// reads and writes, not atomic.
    /// </summary>
    internal unsafe static std.dz* ExchangeNodePointer(std.dz** _Val, std.dz** _New_val)
    {
        std.dz* result;
        std.dz* ptr = *_Val;
        *(long*)_Val = *(long*)_New_val;
        result = ptr;
        return result;
    }

    internal unsafe static void DestroyNodePointer(std.dz** _Obj)
    {
    }

    internal unsafe static SelectionWrapper.lessGUID* ForwardGuidComparer(SelectionWrapper.lessGUID* _Arg)
    {
        SelectionWrapper.lessGUID* result = _Arg;
        return result;
    }

    internal unsafe static std._Zero_then_variadic_args_t* ForwardEmptyArgs(std._Zero_then_variadic_args_t* _Arg)
    {
        std._Zero_then_variadic_args_t* result = _Arg;
        return result;
    }

    /// <summary>
    /// Same exchange, but the new value is read through a void pointer.
    /// </summary>
    internal unsafe static std.dz* ExchangeNodePointerFromVoid(std.dz** _Val, void** _New_val)
    {
        std.dz* result;
        std.dz* ptr = *_Val;
        *(long*)_Val = *(long*)_New_val;
        result = ptr;
        return result;
    }

    /// <summary>
    /// GUIDs need no destruction, so DestroyGuidValue has an empty body.
    /// </summary>
    internal unsafe static void DestroyGuid(std.ec* allocator, _GUID* _Ptr)
    {
        DestroyGuidValue(_Ptr);
    }

    internal unsafe static std.ea* AddressOfTreeDataConst(std.ea* _Val)
    {
        std.ea* result = _Val;
        return result;
    }

    /// <summary>
    /// Short-circuits to false on an empty slot, so ajx only sees a nonzero pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryQueryProjectHeader(_ep.dn* self)
    {
        bool result;
        if (*(long*)self == 0L)
        {
            result = false;
        }
        else
        {
            result = ajx(self);
        }
        return result;
    }

    /// <summary>
    /// Short-circuits to false on an empty slot before calling ajy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TryQueryElement(_ep.dp* self)
    {
        bool result;
        if (*(long*)self == 0L)
        {
            result = false;
        }
        else
        {
            result = ajy(self);
        }
        return result;
    }

    /// <summary>
    /// Nodes are 48 bytes each. Example: freeing 3 nodes passes 144 bytes to xr. The first branch
    /// is not taken, because IsConstantEvaluated is false.
    /// </summary>
    internal unsafe static void DeallocateNodes(std.ec* _Al, std.dz* _Ptr, ulong _Count)
    {
        if (IsConstantEvaluated())
        {
            ReleaseNodes(_Al, _Ptr, _Count);
        }
        else
        {
            xr(_Ptr, _Count * 48);
        }
    }

    /// <summary>
    /// The comparer sits at offset 0 of the set, so this is an address cast through
    /// GetComparerFromPair.
    /// </summary>
    internal unsafe static SelectionWrapper.lessGUID* GetGuidComparer(std.dh* self)
    {
        SelectionWrapper.lessGUID* result = GetComparerFromPair((std.eg*)self);
        return result;
    }

    internal unsafe static _GUID* AddressOfKey(_GUID* _Val)
    {
        _GUID* result = _Val;
        return result;
    }

    internal unsafe static std.dz** AddressOfNodePointer(std.dz** _Val)
    {
        std.dz** result = _Val;
        return result;
    }

    internal unsafe static std.dz** PlaceNodePointer(std.dz** _Location, std.dz** value)
    {
        std.dz** result = (std.dz**)@new(8uL, _Location);
        *(long*)result = *(long*)ForwardNodePointer(value);
        return result;
    }

    internal unsafe static void DestroyGuidValue(_GUID* _Location)
    {
    }

    internal unsafe static void ConstructNodePointerAt(std.dz** _Obj, std.dz** value)
    {
        if (IsConstantEvaluated())
        {
            std.dz** p = ForwardNodePointerArg(value);
            PlaceNodePointerArg(AddressOfNodePointer(_Obj), p);
        }
        else
        {
            *(long*)@new(8uL, AddressOfNodePointer(_Obj)) = *(long*)ForwardNodePointerArg(value);
        }
    }

    internal unsafe static SelectionWrapper.lessGUID* GetComparerFromPair(std.eg* self)
    {
        SelectionWrapper.lessGUID* result = (SelectionWrapper.lessGUID*)self;
        return result;
    }

    /// <summary>
    /// ulong.MaxValue divided by the 48-byte node size, rounded down: 18446744073709551615 / 48 =
    /// 384307168202282325. The allocator argument is not read.
    /// </summary>
    internal unsafe static ulong GetMaxNodeCount(std.ec* allocator)
    {
        ulong result = 384307168202282325uL;
        return result;
    }

    /// <summary>
    /// Node bytes come from GetNodeByteCount, which checks for overflow; Allocate then returns null
    /// for a count of 0.
    /// </summary>
    internal unsafe static std.dz* AllocateNodes(std.ec* self, ulong _Count)
    {
        std.dz* result = (std.dz*)Allocate(GetNodeByteCount(_Count));
        return result;
    }

    /// <summary>
    /// Frees _Count nodes of 48 bytes each through xr.
    /// </summary>
    internal unsafe static void ReleaseNodes(std.ec* self, std.dz* _Ptr, ulong _Count)
    {
        xr(_Ptr, _Count * 48);
    }

    internal unsafe static std.ec* InitNodeAllocator(std.ec* self)
    {
        return self;
    }

    internal unsafe static std.ec* GetGuidSetAllocatorConst(std.dh* self)
    {
        std.ec* result = GetTreeAllocatorConst((std.ei*)self);
        return result;
    }

    internal unsafe static std.dz** ForwardNodePointerArg(std.dz** _Arg)
    {
        std.dz** result = _Arg;
        return result;
    }

    internal unsafe static std.dz** PlaceNodePointerArg(std.dz** _Location, std.dz** value)
    {
        std.dz** result = (std.dz**)@new(8uL, _Location);
        *(long*)result = *(long*)ForwardNodePointerArg(value);
        return result;
    }

    internal unsafe static au* InitDsElementPtrFromHeader(au* self, IEP_BaseDataProjectHeader* p)
    {
        *(long*)self = 0L;
        int num = akl(self, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        au* result = self;
        return result;
    }

    internal unsafe static ao* InitContainerPtrFromHeader(ao* self, IEP_BaseDataProjectHeader* p)
    {
        *(long*)self = 0L;
        int num = akm(self, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        ao* result = self;
        return result;
    }

    internal unsafe static ao* InitContainerPtrFromElement(ao* self, IEP_DsElement* p)
    {
        *(long*)self = 0L;
        int num = akn(self, p);
        if (num < 0 && num != -2147467262)
        {
            _com_issue_error(num);
        }
        ao* result = self;
        return result;
    }

    /// <summary>
    /// A count above ulong.MaxValue / 48 calls wy before multiplying. Example: 2 nodes give 96
    /// bytes.
    /// </summary>
    internal static ulong GetNodeByteCount(ulong _Count)
    {
        ulong result;
        ulong max = ulong.MaxValue / 48;
        if (_Count > max)
        {
            wy();
        }
        result = _Count * 48uL;
        return result;
    }

    internal unsafe static std.ec* GetTreeAllocatorConst(std.ei* self)
    {
        std.ec* result = (std.ec*)self;
        return result;
    }

    /// <summary>
    /// Runs sq on the old container, then stores pInterface with no call on it.
    /// </summary>
    internal unsafe static void AttachContainer(ao* self, IEP_DsContainer* pInterface)
    {
        sq(self);
        *(long*)self = (long)pInterface;
    }

    /// <summary>
    /// Returns the GUID pointer supplied by akq.
    /// </summary>
    internal unsafe static _GUID* GetQueryIid()
    {
        _GUID* result = akq();
        return result;
    }

    internal unsafe static void AdoptIterator(std._Iterator_base0* self, void* parent)
    {
    }

    internal unsafe static void* @new(ulong size, void* _Where, i.__clr_placement_new_t tag)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Plain, non-atomic increment of the int count, returned as a uint. A count at int.MaxValue
    /// wraps to int.MinValue.
    /// </summary>
    internal unsafe static uint IncrementRef(int* p)
    {
        *p = *p + 1;
        uint result = (uint)(*p);
        return result;
    }

    /// <summary>
    /// The reference count is the first 4 bytes of the object.
    /// </summary>
    internal unsafe static uint IncrementAtlRef(ATL.bv* self)
    {
        uint result = IncrementRef((int*)self);
        return result;
    }

    /// <summary>
    /// Returns the new count; 0 tells a caller that checks it that no references remain. Going
    /// below zero wraps when cast. Example: -1 reads as 4294967295.
    /// </summary>
    internal unsafe static uint DecrementRef(int* p)
    {
        *p = *p - 1;
        uint result = (uint)(*p);
        return result;
    }

    /// <summary>
    /// Decrements the 4-byte count at the start of the object, through DecrementRef.
    /// </summary>
    internal unsafe static uint DecrementAtlRef(ATL.bv* self)
    {
        uint result = DecrementRef((int*)self);
        return result;
    }

    /// <summary>
    /// Pass-through that returns the HRESULT of CLSIDFromStringESA unchanged.
    /// </summary>
    internal unsafe static int CLSIDFromString(char* lpsz, _GUID* pclsid)
    {
        int result = CLSIDFromStringESA(lpsz, pclsid);
        return result;
    }

    /// <summary>
    /// Pass-through that returns the HRESULT of StringFromCLSIDESA unchanged.
    /// </summary>
    internal unsafe static int StringFromCLSID(_GUID* rclsid, char** lplpsz)
    {
        int result = StringFromCLSIDESA(rclsid, lplpsz);
        return result;
    }

    /// <summary>
    /// Returns the string manager from AfxGetStringManager.
    /// </summary>
    internal unsafe static ATL.IAtlStringMgr* GetStringManager()
    {
        ATL.IAtlStringMgr* result = AfxGetStringManager();
        return result;
    }

    /// <summary>
    /// Calls RawDllMain with reason value 1 and null pointers, then returns self so the call can
    /// serve as a constructor. RunRawDllMainDetach sends reason value 0.
    /// </summary>
    internal unsafe static PostRawDllMain* RunPostRawDllMain(PostRawDllMain* self)
    {
        RawDllMain(null, 1u, null);
        return self;
    }

    internal unsafe static void RunRawDllMainDetach()
    {
        RawDllMain(null, 0u, null);
    }

    /// <summary>
    /// Keeps both the original load failure and the exception raised while cleaning up after it.
    /// </summary>
    internal static void ThrowNestedLoadFailure(System.Exception innerException, System.Exception nestedException)
    {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }

    internal static void ThrowModuleLoadFailure(string errorMessage)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }

    internal static void ThrowModuleLoadFailureWithCause(string errorMessage, System.Exception innerException)
    {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }

    /// <summary>
    /// Adds the handler to ModuleUninitializer, which RegisterUnloadEvents uses to hook
    /// OnProcessUnload.
    /// </summary>
    internal static void RegisterUnloadHandler(System.EventHandler handler)
    {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }

    /// <summary>
    /// Reads __scrt_native_dllmain_reason: values 0 and 1 give false, and any other value gives
    /// true. Example: a stored 2 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code()
    {
        uint num = __scrt_native_dllmain_reason;
        switch (num)
        {
            case 0u:
            case 1u:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Passes a constant to GC.KeepAlive and returns 0. The cookie is not read.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static int KeepManagedAlive(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    /// <summary>
    /// True when alp() holds and ne is false, or when alq() holds, nk is false and native startup
    /// is still uninitialized. Example: alp true and ne false give true without testing the second
    /// clause.
    /// </summary>
    [SecuritySafeCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool ShouldRunManagedShutdown()
    {
        int num;
        if ((alp() && (!ne)) || (alq() && (!nk) && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// Returns the flag nc as it stands.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsManagedStartupComplete()
    {
        return nc;
    }

    /// <summary>
    /// With the state at 0, OnProcessUnload returns without doing anything.
    /// </summary>
    internal static void ResetUnloadEnabledState()
    {
        UnloadEnabledState = 0;
    }

    /// <summary>
    /// Setting this back to 0 re-arms OnProcessUnload, so a later unload event would run the exit
    /// callbacks again.
    /// </summary>
    internal static void ResetUnloadGuard()
    {
        UnloadGuard = 0;
    }

    internal static void ResetInitializedFlag()
    {
        InitializedFlag = false;
    }

    internal static void ResetLoadProgress()
    {
        LoadProgress = CrtImplementationDetails.Progress.None;
    }

    internal static void ResetStartupProgress()
    {
        StartupProgress = CrtImplementationDetails.Progress.None;
    }

    internal static void ResetShutdownProgress()
    {
        ShutdownProgress = CrtImplementationDetails.Progress.None;
    }

    internal static void ResetExitProgress()
    {
        ExitProgress = CrtImplementationDetails.Progress.None;
    }

    /// <summary>
    /// Records the message before calling alt. If an exception reaches LoadNativeModule's catch,
    /// GetLoadFailureMessage reports the text of the last step that set it.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* self)
    {
        SetLoadFailureMessage((es*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        alt();
    }

    /// <summary>
    /// Sets the step's failure text first, then registers OnProcessUnload through
    /// RegisterUnloadHandler.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* self)
    {
        SetLoadFailureMessage((es*)self, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new System.EventHandler(OnProcessUnload));
    }

    /// <summary>
    /// Forwards to _app_exit_callback. OnProcessUnload and ReleaseAfterLoadFailure both call this
    /// between decrementing nf and the amk step.
    /// </summary>
    [SecurityCritical]
    internal static void RunAppExitCallback()
    {
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback, then clears ne. Only when nh is set does it call _cexit, mark native
    /// startup uninitialized and clear nh, so a second call skips that part. nk is cleared in both
    /// cases, and the cookie is not read.
    /// </summary>
    [SecurityCritical]
    internal unsafe static int RunExitCleanup(void* cookie)
    {
        _exit_callback();
        ne = false;
        if (nh)
        {
            _cexit();
            __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
            nh = false;
        }
        nk = false;
        return 0;
    }

    /// <summary>
    /// Does nothing while UnloadEnabledState is 0, and only the first caller that flips UnloadGuard
    /// from 0 to 1 goes on.
    /// </summary>
    [SecurityCritical]
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnProcessUnload(object sender, EventArgs e)
    {
        if ((UnloadEnabledState != 0) && Interlocked.Exchange(ref UnloadGuard, 1) == 0)
        {
            // The decrement comes before the exit callback, and amk runs only when it reached 0.
            // Example: nf going from 2 to 1 runs the callback but skips amk.
            bool num = Interlocked.Decrement(ref nf) == 0;
            RunAppExitCallback();
            if (num)
            {
                amk();
            }
        }
    }

    /// <summary>
    /// Undoes the increment from LoadNativeModule with the same decrement, callback and last-holder
    /// amk step as OnProcessUnload. An exception during that cleanup is rethrown as a nested-load
    /// exception carrying both failures; a throw that is not an Exception is wrapped with null.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal unsafe static void ReleaseAfterLoadFailure(CrtImplementationDetails.LanguageSupport* self, Exception innerException)
    {
        try
        {
            bool num = Interlocked.Decrement(ref nf) == 0;
            RunAppExitCallback();
            if (num)
            {
                amk();
            }
        }
        catch (Exception nestedException)
        {
            ThrowNestedLoadFailure(innerException, nestedException);
        }
        catch
        {
            ThrowNestedLoadFailure(innerException, null);
        }

    }

    /// <summary>
    /// Allocates the GCHandle that holds the failure message, so SetLoadFailureMessage can be
    /// called afterwards.
    /// </summary>
    [SecurityCritical]
    internal unsafe static CrtImplementationDetails.LanguageSupport* InitLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
    {
        AllocNativeHandle((es*)self);
        return self;
    }

    /// <summary>
    /// Frees the message handle. The wrapper must not be used again after this.
    /// </summary>
    [SecurityCritical]
    internal unsafe static void DestroyLanguageSupport(CrtImplementationDetails.LanguageSupport* self)
    {
        FreeNativeHandle((es*)self);
    }

    /// <summary>
    /// The increment of nf sits in the finally of an empty try within a constrained region, so a
    /// thread abort cannot land between the increment and flag = true. The flag tells the catch
    /// blocks whether the increment must be undone. Every failure ends in a ModuleLoadException
    /// carrying the current message.
    /// </summary>
    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [SecurityCritical]
    internal unsafe static void LoadNativeModule(CrtImplementationDetails.LanguageSupport* self)
    {
        bool flag = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetLoadFailureMessage((es*)self, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref nf);
                flag = true;
            }

            // If amh throws, nf has already been increased and flag is true, so the catch undoes
            // the increase.
            amh(self);
        }
        catch (Exception nestedException)
        {
            if (flag)
            {
                ReleaseAfterLoadFailure(self, nestedException);
            }

            // ReleaseAfterLoadFailure can throw a nested-load exception itself, in which case this
            // line is not reached.
            ThrowModuleLoadFailureWithCause(GetLoadFailureMessage((es*)self), nestedException);
        }
        catch
        {
            if (flag)
            {
                ReleaseAfterLoadFailure(self, null);
            }

            ThrowModuleLoadFailureWithCause(GetLoadFailureMessage((es*)self), null);
        }

    }

    /// <summary>
    /// The first 8 bytes hold the GCHandle value from AllocNativeHandle. Its target is cast to
    /// string, so only strings should be stored through SetLoadFailureMessage.
    /// </summary>
    [SecuritySafeCritical]
    internal unsafe static string GetLoadFailureMessage(es* self)
    {
        return (string)((GCHandle)new IntPtr(*(long*)self)).Target;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place, so AllocNativeHandle must have run
    /// first; no new handle is created.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static es* SetLoadFailureMessage(es* self, string value)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(long*)self);
        handle.Target = value;
        return self;
    }

    /// <summary>
    /// Frees the handle and zeroes the field. This must be the last call made on the wrapper.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void FreeNativeHandle(es* self)
    {
        ((GCHandle)new IntPtr(*(long*)self)).Free();
        *(long*)self = 0L;
    }

    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores its IntPtr in the first 8 bytes.
    /// InitLanguageSupport calls this, and DestroyLanguageSupport frees the handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal unsafe static es* AllocNativeHandle(es* self)
    {
        *(long*)self = (long)((IntPtr)GCHandle.Alloc(null)).ToPointer();
        return self;
    }

    /// <summary>
    /// Boxes a GCHandle rebuilt from ManagedHandleSlot, or returns null when the slot is null.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static ValueType GetManagedHandleValue()
    {
        if (ManagedHandleSlot != null)
        {
            return (ValueType)GCHandle.FromIntPtr(new IntPtr(ManagedHandleSlot));
        }

        return null;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void SetManagedHandleValue(object value)
    {
        // The slot is cleared before amw stores the new value.
        ManagedHandleSlot = null;
        amw(value);
    }

    /// <summary>
    /// Presence is judged by amx(), not by reading ManagedHandleSlot directly.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasManagedHandle()
    {
        int num;
        if (amx() == null)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return (byte)num != 0;
    }

    /// <summary>
    /// When no handle exists, this creates a fresh lock object and restarts the count at 0, then
    /// counts the caller. Example: the first call creates the object and moves the count from 0 to
    /// 1; a second call moves it to 2.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnsureManagedHandle()
    {
        if (!HasManagedHandle())
        {
            SetManagedHandleValue(new object());
            ManagedRefCount = 0;
        }

        ManagedRefCount++;
    }

    /// <summary>
    /// Not interlocked. amy runs when the count reaches exactly 0; an extra release takes it to -1,
    /// and amy does not run again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void DecrementManagedRefCount()
    {
        ManagedRefCount--;
        if (ManagedRefCount == 0)
        {
            amy();
        }
    }

    /// <summary>
    /// Locks on the object returned by amx(). The same thread must later call ExitManagedLock.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void EnterManagedLock()
    {
        Monitor.Enter(amx());
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static void ExitManagedLock()
    {
        Monitor.Exit(amx());
    }

    /// <summary>
    /// Returns false without locking when no handle exists. TryExitManagedLock checks the handle
    /// again rather than whether the lock is held, so callers should exit only after this returned
    /// true.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterManagedLock()
    {
        bool result = false;
        if (HasManagedHandle())
        {
            EnterManagedLock();
            result = true;
        }

        return result;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitManagedLock()
    {
        bool result = false;
        if (HasManagedHandle())
        {
            ExitManagedLock();
            result = true;
        }

        return result;
    }

    /// <summary>
    /// Counts a reference through EnsureManagedHandle and then confirms a handle exists.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AcquireManagedRef()
    {
        EnsureManagedHandle();
        return HasManagedHandle();
    }

    /// <summary>
    /// Matches one AcquireManagedRef through DecrementManagedRefCount.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static void ReleaseManagedRef()
    {
        DecrementManagedRefCount();
    }

    /// <summary>
    /// When AcquireManagedRef succeeds, this allocates a 256-byte table of 32 entries of 8 bytes
    /// and stores it encoded in nw. oa is set equal to nw, marking the table empty, and nx records
    /// 32. Otherwise nothing is allocated and 0 is returned.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static int _initatexit_m()
    {
        bool flag = true;
        int result = 0;
        if (AcquireManagedRef() == flag)
        {
            IntPtr hGlobal = Marshal.AllocHGlobal(256);
            nw = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
            oa = nw;
            nx = 32uL;
            result = 1;
        }

        return result;
    }

    /// <summary>
    /// Same table setup for the app-domain list, but it returns 1 even when AcquireManagedRef
    /// reports no handle. In that case the table fields keep whatever they held before.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static int _initatexit_app_domain()
    {
        bool flag = true;
        if (AcquireManagedRef() == flag)
        {
            IntPtr hGlobal = Marshal.AllocHGlobal(256);
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(hGlobal.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32uL;
        }

        return 1;
    }

    /// <summary>
    /// Uses the module holding CrtImplementationDetails.ThisModule, so tokens resolve against this
    /// assembly.
    /// </summary>
    [DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }

    /// <summary>
    /// Treats the pointer value as a metadata method token, keeping its low 32 bits through the int
    /// cast. It resolves the token in this module and returns the entry address from
    /// GetFunctionPointer.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal unsafe static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken)
    {
        return (delegate*<void*>)GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer().ToPointer();
    }

}

/*
 * Provides the support layer of a mixed managed and native module. It declares Win32, CRT and COM
 * entry points, and offers overflow-checked arithmetic and bounded memory copies that report
 * failures as HRESULT or errno-style codes. Thin wrappers over ATL-style string, BSTR and
 * COM-holder records read and write each record's first pointer-sized field directly. The module's
 * load and unload bookkeeping is also kept here. String edits follow a fixed order: GetBuffer,
 * then a native convert, reverse or format call, then SetStringLength. Loading increments the
 * shared counter os, and unloading or load failure decrements it before running the exit
 * callbacks.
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
	/// Acts as a once-only gate for OnModuleUnload: Interlocked.Exchange sets it to 1, and only the
	/// caller that saw 0 goes on. ResetUnloadGuard puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int UnloadInProgress;

	/// <summary>
	/// Progress markers are kept in fixed-address statics. The Reset methods below set each one
	/// back to Progress.NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress InitializeProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress RegisterProgress;

	/// <summary>
	/// OnModuleUnload does nothing while this is 0, so unload work runs only after this is set
	/// nonzero. ResetUnloadEnabled clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int UnloadEnabled;

	[FixedAddressValueType]
	internal static bool ExitCallbackPending;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress ExitProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress ThreadProgress;

	/// <summary>
	/// Together with __onexitbegin_app_domain and __exit_list_size_app_domain, this describes the
	/// exit list that _initatexit_app_domain allocates. Begin equal to end means the list holds no
	/// entries.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Holds a raw GCHandle value. GetPendingValue treats null as "no pending value" and otherwise
	/// rebuilds the handle from it.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* PendingValueHandle;

	/// <summary>
	/// Counts AcquirePendingState and ReleasePendingState pairs. IncrementReferenceCount restarts
	/// it at 0 when no pending value exists, and DecrementReferenceCount calls aai when it drops
	/// back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int ReferenceCount;

	/// <summary>
	/// Holds the capacity of the exit list in entries, not bytes: 256 allocated bytes divided by
	/// 8-byte function pointers gives the 32 stored here.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Pointers stored through EncodePointer, such as the exit-list bases below, must be passed
	/// through DecodePointer before they are dereferenced. The raw stored value is not a usable
	/// address.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Declarations marked MethodImplOptions.Unmanaged have native bodies in the same image.
	/// Managed callers see only the signature, and the pointer arguments must reference native
	/// memory laid out as the named structs.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SetCriticalSectionSpinCount(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ATL.CAtlComModule* GetComModuleInstance(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DestroyComModule(ATL.CAtlComModule* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitializeComModule(ATL.CAtlComModule* p0);

	/// <summary>
	/// The CRT and Win32 imports below all use the Cdecl convention and SetLastError, so
	/// Marshal.GetLastWin32Error can be read right after any of these calls.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memset(void* p0, int p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* GetProcessHeap();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void free(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapDestroy(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapAlloc(void* p0, uint p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* HeapReAlloc(void* p0, uint p1, void* p2, ulong p3);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, ulong p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong HeapSize(void* p0, uint p1, void* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int HeapFree(void* p0, uint p1, void* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ReleaseMemoryBlock(void* p0, ulong p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong* __local_stdio_printf_options();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void GetSystemInfo(_SYSTEM_INFO* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int GetComputerNameW(char* p0, uint* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayUnaccessData(tagSAFEARRAY* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayGetUBound(tagSAFEARRAY* p0, uint p1, int* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayGetLBound(tagSAFEARRAY* p0, uint p1, int* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int SafeArrayAccessData(tagSAFEARRAY* p0, void** p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int DeviceIoControl(void* p0, uint p1, void* p2, uint p3, void* p4, uint p5, uint* p6, _OVERLAPPED* p7);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* _wcsrev(char* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ReadFile(void* p0, void* p1, uint p2, uint* p3, _OVERLAPPED* p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegCloseKey(HKEY__* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* CreateFileW(char* p0, uint p1, uint p2, _SECURITY_ATTRIBUTES* p3, uint p4, uint p5, void* p6);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CloseHandle(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint GetSystemDirectoryW(char* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HINSTANCE__* GetResourceInstance(ATL.CAtlBaseModule* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HRSRC__* FindResourceExW(HINSTANCE__* p0, char* p1, char* p2, ushort p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern HRSRC__* FindResourceW(HINSTANCE__* p0, char* p1, char* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LockResource(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong strlen(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int wmemcpy_s(char* p0, ulong p1, char* p2, ulong p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* SysAllocStringLen(char* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalFree(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* LocalAlloc(uint p0, ulong p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __stdio_common_vswprintf_s(ulong p0, char* p1, ulong p2, char* p3, __crt_locale_pointers* p4, sbyte* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __stdio_common_vswprintf(ulong p0, char* p1, ulong p2, char* p3, __crt_locale_pointers* p4, sbyte* p5);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wcsicmp(char* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong wcslen(char* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong wcsnlen(char* p0, ulong p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memcpy(void* p0, void* p1, ulong p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _invalid_parameter_noinfo();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int* _errno();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Sleep", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void Sleep(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void __security_init_cookie();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception_context();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "terminate", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void terminate();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void** __current_exception();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", ExactSpelling = false, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _Init_thread_wait(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _Init_thread_lock();

	/// <summary>
	/// Implements placement allocation: nothing is allocated, and the caller's storage _Where is
	/// returned unchanged. The size and tag arguments are ignored, so the caller must already own a
	/// block large enough for the object.
	/// </summary>
	internal unsafe static void* AllocatePlacement(ulong __unnamed000, void* _Where, c.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Builds an HRESULT from a Win32 error code, keeping the low 16 bits, setting facility 7
	/// (458752 is 7 shifted left by 16) and setting the sign bit. For example, x = 5 becomes
	/// 0x80070005.
	/// </summary>
	internal static int HRESULT_FROM_WIN32(uint x)
	{
		uint num;
		// Values that are 0 or already negative when read as int pass through unchanged. So
		// success stays 0, and an existing HRESULT is not wrapped twice.
		if ((int)x <= 0)
		{
			num = x;
		}
		else
		{
			num = (uint)(((int)x & 65535) | 458752 | int.MinValue);
		}
		return (int)num;
	}

	/// <summary>
	/// Multiplies in 64 bits so the true product is always representable, then checks that it fits
	/// in 32 bits. For example, 65536 × 65536 = 4294967296 exceeds uint.MaxValue, which takes the
	/// error path.
	/// </summary>
	internal unsafe static int TryMultiplyUInt32(uint* piResult, uint iLeft, uint iRight)
	{
		int result;
		ulong num = (ulong)iLeft * (ulong)iRight;
		if (num > uint.MaxValue)
		{
			// On overflow, *piResult is left untouched, so callers must test for a 0 return before
			// reading it.
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*piResult = (uint)num;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Stores hr in the first int of the exception record, which is where the record keeps its
	/// code, and returns the same pointer so calls can be chained.
	/// </summary>
	internal unsafe static ATL.CAtlException* SetExceptionHResult(ATL.CAtlException* e, int hr)
	{
		*(int*)e = hr;
		return e;
	}

	/// <summary>
	/// Reads the first pointer-sized field of the CComBSTR record, which holds the BSTR pointer. A
	/// zero there means no string is attached.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrNull(ATL.CComBSTR* e)
	{
		int num;
		if (*(long*)e == 0L)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* GetReleaseFactories(ATL.CAtlReleaseManagedClassFactories* e)
	{
		return e;
	}

	/// <summary>
	/// Overwrites the record's first pointer-sized field with the manager pointer, without
	/// releasing whatever was stored there before.
	/// </summary>
	internal unsafe static void SetNilStringManager(ATL.CNilStringData* e, ATL.IAtlStringMgr* pMgr)
	{
		*(long*)e = (long)pMgr;
	}

	/// <summary>
	/// This is a plain pointer reinterpretation with no adjustment, so it relies on the interface
	/// sitting at offset 0 of the manager record.
	/// </summary>
	internal unsafe static ATL.IAtlStringMgr* AsStringManagerInterface(ATL.CAtlStringMgr* e)
	{
		return (ATL.IAtlStringMgr*)(void*)e;
	}

	internal unsafe static void ReleaseStringManager(ATL.CAtlStringMgr* e)
	{
	}

	/// <summary>
	/// Forwards the copy to qx through the ag view of both arrays and returns the destination, so
	/// the copy can be chained like an assignment.
	/// </summary>
	internal unsafe static ISoapManager.CSimpleArrayBSTR* CopySimpleArrayBstr(ISoapManager.CSimpleArrayBSTR* e, ISoapManager.CSimpleArrayBSTR* A_0)
	{
		qx((ISoapManager.ag*)e, (ISoapManager.ag*)A_0);
		return e;
	}

	internal unsafe static ISoapManager.CInfoDataItems* CopyInfoDataItems(ISoapManager.CInfoDataItems* e, ISoapManager.CInfoDataItems* A_0)
	{
		rc((ISoapManager.ah*)e, (ISoapManager.ah*)A_0);
		return e;
	}

	/// <summary>
	/// The attach and detach hooks for array elements have empty bodies, so adding or removing an
	/// element does no per-item bookkeeping here.
	/// </summary>
	internal unsafe static void AttachInfoDataItem(ISoapManager.ah* e, ISoapManager.InfoDataItem* rObj)
	{
	}

	internal unsafe static void DetachInfoDataItem(ISoapManager.ah* e, ISoapManager.InfoDataItem* rObj)
	{
	}

	/// <summary>
	/// Element lookup is forwarded to rp with the index unchanged. This method itself does no range
	/// check on lInx.
	/// </summary>
	internal unsafe static ISoapManager.InfoDataItem* GetInfoDataItem(ISoapManager.ah* e, int lInx)
	{
		return rp(e, lInx);
	}

	internal unsafe static void AttachBstrElement(ISoapManager.ag* e, char** rObj)
	{
	}

	internal unsafe static void DetachBstrElement(ISoapManager.ag* e, char** rObj)
	{
	}

	internal unsafe static char** GetBstrElement(ISoapManager.ag* e, int lInx)
	{
		return ry(e, lInx);
	}

	/// <summary>
	/// Checks for room before adding: the sum overflows exactly when MaxValue − tLeft &lt; tRight.
	/// For example, tLeft = MaxValue − 1 and tRight = 2 gives 1 &lt; 2, so the call fails and
	/// *ptResult is not written.
	/// </summary>
	internal unsafe static int TryAddUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		int result;
		if (ulong.MaxValue - tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft + tRight;
			result = 0;
		}
		return result;
	}

	internal unsafe static int TryMultiplyUInt64(ulong* ptResult, ulong tLeft, ulong tRight)
	{
		int result;
		// A zero left operand is handled first. This gives the result 0 and also keeps the
		// division in the next test from dividing by zero.
		if (tLeft == 0L)
		{
			*ptResult = 0L;
			result = 0;
		}
		else if (ulong.MaxValue / tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft * tRight;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Uses the same room-before-add test as the unsigned helpers: it fails when int.MaxValue −
	/// tLeft &lt; tRight and writes the sum only on success.
	/// </summary>
	internal unsafe static int TryAddInt32(int* ptResult, int tLeft, int tRight)
	{
		int result;
		if (int.MaxValue - tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft + tRight;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Rounds n up to the next multiple of nAlign by adding nAlign − 1 and masking off the low
	/// bits. This only works when nAlign is a power of two. For example, n = 13 and nAlign = 8
	/// gives 20 &amp; ~7 = 16.
	/// </summary>
	internal static int AlignUp(int n, uint nAlign)
	{
		return n + (int)(nAlign - 1u) & ~(int)(nAlign - 1u);
	}

	/// <summary>
	/// This is the 32-bit unsigned form of TryAddUInt64: on overflow it returns the Win32 overflow
	/// HRESULT and leaves the output untouched.
	/// </summary>
	internal unsafe static int TryAddUInt32(uint* ptResult, uint tLeft, uint tRight)
	{
		int result;
		if (uint.MaxValue - tLeft < tRight)
		{
			result = HRESULT_FROM_WIN32(534u);
		}
		else
		{
			*ptResult = tLeft + tRight;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Copies with explicit bounds and returns 0, 22 or 34 rather than throwing. A zero-length
	/// request succeeds before any pointer is examined, so null pointers are accepted when
	/// _SourceSize is 0.
	/// </summary>
	internal unsafe static int SafeMemoryCopy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		int result;
		if (_SourceSize == 0L)
		{
			result = 0;
		}
		else
		{
			// Each of these single-pass loops is an if in disguise: the body runs only when the
			// tested pointer is null. It sets errno, calls the CRT invalid-parameter hook and
			// returns 22.
			for (bool flag = _Destination != null; !flag; flag = false)
			{
				*_errno() = 22;
				_invalid_parameter_noinfo();
				result = 22;
				return result;
			}
			// Entered when the source is null or the destination is too small. Either way, the
			// whole destination is zeroed before reporting, so callers never see a partial copy.
			while (_Source == null || _DestinationSize < _SourceSize)
			{
				memset(_Destination, 0, _DestinationSize);
				for (bool flag = _Source != null; !flag; flag = false)
				{
					*_errno() = 22;
					_invalid_parameter_noinfo();
					result = 22;
					return result;
				}
				// If only the size check fails, the code 34 is reported, which keeps it apart from
				// the null-pointer code 22.
				bool flag2 = _DestinationSize >= _SourceSize;
				if (!flag2)
				{
					*_errno() = 34;
					_invalid_parameter_noinfo();
					result = 34;
					return result;
				}
				result = 22;
				return result;
			}
			// memcpy is reached only with valid, non-overlapping-size-checked arguments. It does
			// not handle overlapping ranges; SafeMemoryMove does.
			memcpy(_Destination, _Source, _SourceSize);
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Checks the same arguments in the same order as SafeMemoryCopy, but it does not zero the
	/// destination on failure and uses memmove, so the source and destination ranges may overlap.
	/// </summary>
	internal unsafe static int SafeMemoryMove(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize)
	{
		int result;
		if (_SourceSize == 0L)
		{
			result = 0;
		}
		else
		{
			for (bool flag = _Destination != null; !flag; flag = false)
			{
				*_errno() = 22;
				_invalid_parameter_noinfo();
				result = 22;
				return result;
			}
			for (bool flag2 = _Source != null; !flag2; flag2 = false)
			{
				*_errno() = 22;
				_invalid_parameter_noinfo();
				result = 22;
				return result;
			}
			bool flag3 = _DestinationSize >= _SourceSize;
			if (!flag3)
			{
				*_errno() = 34;
				_invalid_parameter_noinfo();
				result = 34;
			}
			else
			{
				memmove(_Destination, _Source, _SourceSize);
				result = 0;
			}
		}
		return result;
	}

	/// <summary>
	/// Supplies the code page handed to MultiByteToWideChar by GetMultiByteLength and
	/// ConvertMultiByteToWide. Both calls use this one value, so measuring and converting agree.
	/// </summary>
	internal static uint GetAnsiCodePage()
	{
		return 3u;
	}

	/// <summary>
	/// Maps a CRT-style error number to an HRESULT and hands it to ps. A return of 0 or 80 passes
	/// back unchanged, 12 gets the code ThrowOutOfMemory uses, both 22 and 34 share one code, and
	/// every other value gets a general code. nError is returned if ps comes back.
	/// </summary>
	internal static int ThrowOnErrorCode(int nError)
	{
		switch (nError)
		{
		case 0:
		case 80:
			return nError;
		case 12:
			ps(-2147024882);
			return nError;
		case 22:
		case 34:
			ps(-2147024809);
			return nError;
		}
		ps(-2147467259);
		return nError;
	}

	/// <summary>
	/// Any nonzero result from wmemcpy_s is routed through ThrowOnErrorCode. Here _N1 and _N are
	/// counts of characters, not bytes.
	/// </summary>
	internal unsafe static void CopyWideChars(char* _S1, ulong _N1, char* _S2, ulong _N)
	{
		ThrowOnErrorCode(wmemcpy_s(_S1, _N1, _S2, _N));
	}

	/// <summary>
	/// A null pointer counts as length 0 instead of being passed to wcslen.
	/// </summary>
	internal unsafe static int SafeWideStringLength(char* str)
	{
		int result;
		if (str == null)
		{
			result = 0;
		}
		else
		{
			result = (int)wcslen(str);
		}
		return result;
	}

	/// <summary>
	/// Only null is tested. nMaxLength is not read, so a non-null pointer returns 1 without its
	/// contents being checked.
	/// </summary>
	internal unsafe static int IsNonNullString(char* psz, ulong nMaxLength)
	{
		int num;
		if (psz != null)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num;
	}

	/// <summary>
	/// String ids are grouped sixteen to a block, and block numbers start at 1. For example, id 35
	/// gives 35 &gt;&gt; 4 = 2, so block 3 is looked up. The block number and the type 6 are passed
	/// as integer resource ids cast to pointers.
	/// </summary>
	internal unsafe static ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResourceImage(HINSTANCE__* hInstance, uint id)
	{
		ATL.ATLSTRINGRESOURCEIMAGE* result = null;
		// A missing block returns null without calling sp, so callers must treat null as "not
		// found".
		HRSRC__* ptr = FindResourceW(hInstance, (char*)(ulong)(ushort)((id >> 4) + 1u), (char*)6L);
		if (ptr != null)
		{
			result = sp(hInstance, ptr, id);
		}
		return result;
	}

	/// <summary>
	/// Does the same lookup as the overload above, limited to one language. FindResourceExW takes
	/// the type before the name, which is why the argument order is swapped.
	/// </summary>
	internal unsafe static ATL.ATLSTRINGRESOURCEIMAGE* LoadStringResourceImage(HINSTANCE__* hInstance, uint id, ushort wLanguage)
	{
		ATL.ATLSTRINGRESOURCEIMAGE* result = null;
		HRSRC__* ptr = FindResourceExW(hInstance, (char*)6L, (char*)(ulong)(ushort)((id >> 4) + 1u), wLanguage);
		if (ptr != null)
		{
			result = sp(hInstance, ptr, id);
		}
		return result;
	}

	/// <summary>
	/// Replaces the stored BSTR pointer with a fresh copy of pSrc, or with 0 when pSrc is null. A
	/// failed allocation leaves 0 in the record and reports through ps with the out-of-memory code.
	/// </summary>
	internal unsafe static ATL.CComBSTR* AssignBstr(ATL.CComBSTR* e, char* pSrc)
	{
		if (pSrc == null)
		{
			*(long*)e = 0L;
		}
		else
		{
			*(long*)e = (long)SysAllocString(pSrc);
			if (IsBstrNull(e))
			{
				ps(-2147024882);
			}
		}
		return e;
	}

	internal unsafe static char* GetBstrPointer(ATL.CComBSTR* e)
	{
		return (char*)(*(long*)e);
	}

	/// <summary>
	/// Frees whatever pointer the record holds but does not zero the field, so the record must not
	/// be freed or read again afterward.
	/// </summary>
	internal unsafe static void FreeBstr(ATL.CComBSTR* e)
	{
		SysFreeString((char*)(*(long*)e));
	}

	internal unsafe static int CompareWideStringIgnoreCase(char* pszA, char* pszB)
	{
		return _wcsicmp(pszA, pszB);
	}

	internal unsafe static char* ReverseWideString(char* psz)
	{
		return _wcsrev(psz);
	}

	/// <summary>
	/// Measures how many characters the formatted text needs by formatting into a null buffer of
	/// size 0, adding option bits 2 and 4 to the CRT's current printf options. Any negative result
	/// is reported as -1.
	/// </summary>
	internal unsafe static int FormatWideStringLength(char* pszFormat, sbyte* args)
	{
		int num = __stdio_common_vswprintf((ulong)(*(long*)__local_stdio_printf_options()) | 2uL | 4uL, null, 0uL, pszFormat, null, args);
		int result;
		if (num < 0)
		{
			result = -1;
		}
		else
		{
			result = num;
		}
		return result;
	}

	/// <summary>
	/// Formats into a caller buffer whose nLength counts characters including the terminator. A
	/// negative CRT result is collapsed to -1.
	/// </summary>
	internal unsafe static int FormatWideStringSafe(char* pszBuffer, ulong nLength, char* pszFormat, sbyte* args)
	{
		int num = __stdio_common_vswprintf_s((ulong)(*(long*)__local_stdio_printf_options()) | 4uL, pszBuffer, nLength, pszFormat, null, args);
		int result;
		if (num < 0)
		{
			result = -1;
		}
		else
		{
			result = num;
		}
		return result;
	}

	/// <summary>
	/// When the source length is -1, MultiByteToWideChar counts the terminator too, so 1 is
	/// subtracted. For example, "abc" gives 4, which returns 3. A conversion failure returns 0 and
	/// becomes -1.
	/// </summary>
	internal unsafe static int GetMultiByteLength(sbyte* pszSrc)
	{
		int num = MultiByteToWideChar(GetAnsiCodePage(), 0u, pszSrc, -1, null, 0);
		return num - 1;
	}

	internal unsafe static int GetWideStringLength(char* pszSrc)
	{
		return SafeWideStringLength(pszSrc);
	}

	/// <summary>
	/// Returns nLength as passed; the string itself is not read.
	/// </summary>
	internal unsafe static int GetWideStringLengthBounded(char* pszSrc, int nLength)
	{
		return nLength;
	}

	internal unsafe static void ConvertMultiByteToWide(char* pszDest, int nDestLength, sbyte* pszSrc, int nSrcLength)
	{
		MultiByteToWideChar(GetAnsiCodePage(), 0u, pszSrc, nSrcLength, pszDest, nDestLength);
	}

	/// <summary>
	/// An nSrcLength of -1 means "whole string": the length plus 1 is copied, so the terminator
	/// comes along.
	/// </summary>
	internal unsafe static void CopyWideString(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
	{
		if (nSrcLength == -1)
		{
			nSrcLength = GetWideStringLength(pszSrc) + 1;
		}
		CopyWideChars(pszDest, (ulong)nDestLength, pszSrc, (ulong)nSrcLength);
	}

	/// <summary>
	/// Builds a BSTR from exactly nDataLength characters, so embedded nulls are kept and no
	/// terminator is needed in pchData.
	/// </summary>
	internal unsafe static char* AllocBstrFromChars(char* pchData, int nDataLength)
	{
		return SysAllocStringLen(pchData, (uint)nDataLength);
	}

	/// <summary>
	/// The release and init helpers below convert between record views by pointer casts only. Each
	/// release forwards to the holder-level helper, which in turn hands off to the routine for that
	/// holder kind.
	/// </summary>
	internal unsafe static void ReleaseLocatorRecord(ATL.OpaqueRecordC* e)
	{
		ReleaseLocatorHolder((ATL.bu*)e);
	}

	internal unsafe static void ReleaseServicesRecord(ATL.OpaqueRecordD* e)
	{
		ReleaseServicesHolder((ATL.bv*)e);
	}

	internal unsafe static void ReleaseLocatorHolder(ATL.bu* e)
	{
		vl((ATL.ci*)e);
	}

	internal unsafe static void ReleaseServicesHolder(ATL.bv* e)
	{
		ve((ATL.OpaqueRecordA*)e);
	}

	internal unsafe static void ReleaseEnumeratorRecord(ATL.OpaqueRecordB* e)
	{
		ReleaseEnumeratorHolder((ATL.ca*)e);
	}

	internal unsafe static void ReleaseClassObjectHolder(ATL.bz* e)
	{
		us((ATL.cb*)e);
	}

	internal unsafe static void ReleaseEnumeratorHolder(ATL.ca* e)
	{
		ux((ATL.cd*)e);
	}

	/// <summary>
	/// Zeroing the first field is what marks a holder as empty. GetClassObjectAddress hands out
	/// that same field as the out-parameter slot for an interface pointer.
	/// </summary>
	internal unsafe static ATL.bz* InitClassObjectHolder(ATL.bz* e)
	{
		ClearClassObjectPointer((ATL.cb*)e);
		return e;
	}

	internal unsafe static ATL.OpaqueRecordF* GetClassObjectRecord(ATL.cb* e)
	{
		return *(ATL.OpaqueRecordF**)e;
	}

	/// <summary>
	/// Returns the holder itself as an interface-pointer slot. This works because the interface
	/// pointer is the holder's first and only inspected field.
	/// </summary>
	internal unsafe static IWbemClassObject** GetClassObjectAddress(ATL.cb* e)
	{
		return (IWbemClassObject**)e;
	}

	internal unsafe static ATL.OpaqueRecordB* InitEnumeratorRecord(ATL.OpaqueRecordB* e)
	{
		InitEnumeratorHolder((ATL.ca*)e);
		return e;
	}

	internal unsafe static ATL.OpaqueRecordI* GetEnumeratorRecord(ATL.cd* e)
	{
		return *(ATL.OpaqueRecordI**)e;
	}

	internal unsafe static IEnumWbemClassObject** GetEnumeratorAddress(ATL.cd* e)
	{
		return (IEnumWbemClassObject**)e;
	}

	internal unsafe static ATL.OpaqueRecordD* InitServicesRecord(ATL.OpaqueRecordD* e)
	{
		InitServicesHolder((ATL.bv*)e);
		return e;
	}

	/// <summary>
	/// Inverts the result of va for the stored services pointer against pT.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ServicesPointerNotEqual(ATL.OpaqueRecordA* e, IWbemServices* pT)
	{
		int num;
		if (!va(e, pT))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static ATL.OpaqueRecordH* GetServicesRecord(ATL.OpaqueRecordA* e)
	{
		return *(ATL.OpaqueRecordH**)e;
	}

	internal unsafe static IWbemServices** GetServicesAddress(ATL.OpaqueRecordA* e)
	{
		return (IWbemServices**)e;
	}

	internal unsafe static ATL.OpaqueRecordC* InitLocatorRecord(ATL.OpaqueRecordC* e)
	{
		InitLocatorHolder((ATL.bu*)e);
		return e;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LocatorPointerNotEqual(ATL.ci* e, IWbemLocator* pT)
	{
		int num;
		if (!vi(e, pT))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static ATL.OpaqueRecordG* GetLocatorRecord(ATL.ci* e)
	{
		return *(ATL.OpaqueRecordG**)e;
	}

	/// <summary>
	/// The character count from vw and the buffer pointer are read from the same string record,
	/// then copied into a new BSTR. A null result is reported through ThrowOutOfMemory.
	/// </summary>
	internal unsafe static char* AllocSysString(ATL.bw* e)
	{
		int length = vw((ATL.OpaqueRecordE*)e);
		char* ptr = AllocBstrFromChars(GetStringBuffer((ATL.OpaqueRecordE*)e), length);
		if (ptr == null)
		{
			ThrowOutOfMemory();
		}
		return ptr;
	}

	/// <summary>
	/// Obtains a writable buffer of the current length, reverses it in place, then restores the
	/// same length. The call order matters because GetBuffer may replace the buffer pointer.
	/// </summary>
	internal unsafe static ATL.bw* MakeReverse(ATL.bw* e)
	{
		int nMinBufferLength = vw((ATL.OpaqueRecordE*)e);
		char* pszBuffer = GetBuffer((ATL.OpaqueRecordE*)e, nMinBufferLength);
		ReverseWideString(pszBuffer);
		SetStringLength((ATL.OpaqueRecordE*)e, nMinBufferLength);
		return e;
	}

	/// <summary>
	/// When psz is null, ps receives an error code first. The case-insensitive comparison that
	/// follows runs only if ps returns.
	/// </summary>
	internal unsafe static int CompareNoCase(ATL.bw* e, char* psz)
	{
		int num;
		if (IsNonNullString(psz, 2147483647uL) != 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		int num2 = num;
		int result;
		if (num2 == 0)
		{
			ps(-2147467259);
			result = CompareWideStringIgnoreCase(GetStringBuffer((ATL.OpaqueRecordE*)e), psz);
		}
		else
		{
			result = CompareWideStringIgnoreCase(GetStringBuffer((ATL.OpaqueRecordE*)e), psz);
		}
		return result;
	}

	internal unsafe static ATL.bw* Append(ATL.bw* e, sbyte ch)
	{
		AppendTo((ATL.OpaqueRecordE*)e, ch);
		return e;
	}

	internal unsafe static ATL.bw* Append(ATL.bw* e, char* pszSrc)
	{
		AppendTo((ATL.OpaqueRecordE*)e, pszSrc);
		return e;
	}

	internal unsafe static ATL.bw* Append(ATL.bw* e, ATL.OpaqueRecordE* str)
	{
		AppendTo((ATL.OpaqueRecordE*)e, str);
		return e;
	}

	internal unsafe static ATL.bw* Assign(ATL.bw* e, char* pszSrc)
	{
		AssignTo((ATL.OpaqueRecordE*)e, pszSrc);
		return e;
	}

	internal unsafe static ATL.bw* Assign(ATL.bw* e, ATL.bw* strSrc)
	{
		AssignTo((ATL.OpaqueRecordE*)e, (ATL.OpaqueRecordE*)strSrc);
		return e;
	}

	internal unsafe static void ReleaseString(ATL.bw* e)
	{
		ReleaseStringBuffer((ATL.OpaqueRecordE*)e);
	}

	[SpecialName]
	internal unsafe static ATL.bw* ConstructString(ATL.bw* e, ATL.bw* strSrc)
	{
		ConstructStringData((ATL.OpaqueRecordE*)e, (ATL.OpaqueRecordE*)strSrc);
		return e;
	}

	/// <summary>
	/// Constructs an empty string bound to the manager that GetDefaultStringManager returns. The
	/// overload taking pStringMgr binds to the caller's manager instead.
	/// </summary>
	internal unsafe static ATL.bw* ConstructString(ATL.bw* e)
	{
		wt((ATL.OpaqueRecordE*)e, GetDefaultStringManager());
		return e;
	}

	/// <summary>
	/// A string is empty when vw reports length 0; the buffer itself is not inspected.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStringEmpty(ATL.OpaqueRecordE* e)
	{
		int num;
		if (vw(e) == 0)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	internal unsafe static char* GetBuffer(ATL.OpaqueRecordE* e, int nMinBufferLength)
	{
		return wi(e, nMinBufferLength);
	}

	internal unsafe static char* GetStringPointer(ATL.OpaqueRecordE* e)
	{
		return *(char**)e;
	}

	internal unsafe static ATL.cb* ClearClassObjectPointer(ATL.cb* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal unsafe static ATL.ca* InitEnumeratorHolder(ATL.ca* e)
	{
		ClearEnumeratorPointer((ATL.cd*)e);
		return e;
	}

	internal unsafe static ATL.IAtlStringMgr* GetDefaultStringManager()
	{
		return qm();
	}

	internal unsafe static ATL.bv* InitServicesHolder(ATL.bv* e)
	{
		ClearServicesPointer((ATL.OpaqueRecordA*)e);
		return e;
	}

	internal unsafe static ATL.bu* InitLocatorHolder(ATL.bu* e)
	{
		ClearLocatorPointer((ATL.ci*)e);
		return e;
	}

	/// <summary>
	/// Converts a narrow string into this wide string by measuring it first with
	/// GetMultiByteLength, then converting into a buffer of exactly that many characters, then
	/// setting the length. For example, "abc" measures 3, reserves 3 and sets length 3.
	/// </summary>
	internal unsafe static ATL.bw* Assign(ATL.bw* e, sbyte* pszSrc)
	{
		int num;
		if (pszSrc != null)
		{
			num = GetMultiByteLength(pszSrc);
		}
		else
		{
			num = 0;
		}
		int num2 = num;
		// A null source, an empty source, or a failed measurement (−1) all lead to xe instead of a
		// conversion.
		if (num2 > 0)
		{
			char* pszBuffer = GetBuffer((ATL.OpaqueRecordE*)e, num2);
			ConvertMultiByteToWide(pszBuffer, num2, pszSrc, -1);
			SetStringLength((ATL.OpaqueRecordE*)e, num2);
		}
		else
		{
			xe((ATL.OpaqueRecordE*)e);
		}
		return e;
	}

	internal unsafe static ATL.bw* ConstructString(ATL.bw* e, ATL.IAtlStringMgr* pStringMgr)
	{
		wt((ATL.OpaqueRecordE*)e, pStringMgr);
		return e;
	}

	/// <summary>
	/// The string header sits 24 bytes before the character buffer that the record points to. For
	/// example, a buffer at 0x1018 has its header at 0x1000.
	/// </summary>
	internal unsafe static ATL.CStringData* GetStringData(ATL.OpaqueRecordE* e)
	{
		return (ATL.CStringData*)((byte*)GetStringPointer(e) - 24);
	}

	internal static void ThrowOutOfMemory()
	{
		ps(-2147024882);
	}

	/// <summary>
	/// Counts characters up to sizeInXChar at most, so an unterminated buffer is not read past that
	/// bound. A null pointer counts as 0.
	/// </summary>
	internal unsafe static int GetBoundedWideLength(char* psz, ulong sizeInXChar)
	{
		int result;
		if (psz == null)
		{
			result = 0;
		}
		else
		{
			result = (int)wcsnlen(psz, sizeInXChar);
		}
		return result;
	}

	internal unsafe static int GetWideLength(char* psz)
	{
		int result;
		if (psz == null)
		{
			result = 0;
		}
		else
		{
			result = (int)wcslen(psz);
		}
		return result;
	}

	internal unsafe static void SetStringLength(ATL.OpaqueRecordE* e, int nNewLength)
	{
		wh(e, nNewLength);
	}

	internal unsafe static char* GetStringBuffer(ATL.OpaqueRecordE* e)
	{
		return *(char**)e;
	}

	internal unsafe static ATL.OpaqueRecordE* AppendTo(ATL.OpaqueRecordE* e, sbyte ch)
	{
		xg(e, (char)ch);
		return e;
	}

	internal unsafe static ATL.OpaqueRecordE* AppendTo(ATL.OpaqueRecordE* e, char* pszSrc)
	{
		AppendChars(e, pszSrc);
		return e;
	}

	internal unsafe static ATL.OpaqueRecordE* AppendTo(ATL.OpaqueRecordE* e, ATL.OpaqueRecordE* strSrc)
	{
		AppendChars(e, strSrc);
		return e;
	}

	internal unsafe static ATL.OpaqueRecordE* AssignTo(ATL.OpaqueRecordE* e, char* pszSrc)
	{
		SetString(e, pszSrc);
		return e;
	}

	/// <summary>
	/// Assigning a string to itself does nothing, because both records then point at the same
	/// header.
	/// </summary>
	internal unsafe static ATL.OpaqueRecordE* AssignTo(ATL.OpaqueRecordE* e, ATL.OpaqueRecordE* strSrc)
	{
		ATL.CStringData* ptr = GetStringData(strSrc);
		ATL.CStringData* ptr2 = GetStringData(e);
		if (ptr != ptr2)
		{
			// When sx approves the destination header or the two headers differ in their first
			// field, the characters are copied with xc. Otherwise the source header is shared: wy
			// is applied to it, the old header goes to sz, and the result of wy is attached.
			if (sx(ptr2) || *(long*)ptr != *(long*)ptr2)
			{
				int length = vw(strSrc);
				char* pszSrc = GetStringBuffer(strSrc);
				xc(e, pszSrc, length);
			}
			else
			{
				ATL.CStringData* data = wy(ptr);
				sz(ptr2);
				AttachStringData(e, data);
			}
		}
		return e;
	}

	/// <summary>
	/// Hands the header to sz; the record's pointer field is left as it was.
	/// </summary>
	internal unsafe static void ReleaseStringBuffer(ATL.OpaqueRecordE* e)
	{
		ATL.CStringData* ptr = GetStringData(e);
		sz(ptr);
	}

	/// <summary>
	/// The copy constructor always shares the source header through wy rather than copying
	/// characters, so no buffer is allocated here.
	/// </summary>
	[SpecialName]
	internal unsafe static ATL.OpaqueRecordE* ConstructStringData(ATL.OpaqueRecordE* e, ATL.OpaqueRecordE* strSrc)
	{
		ATL.CStringData* ptr = GetStringData(strSrc);
		ATL.CStringData* data = wy(ptr);
		AttachStringData(e, data);
		return e;
	}

	internal unsafe static ATL.cd* ClearEnumeratorPointer(ATL.cd* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal unsafe static ATL.OpaqueRecordA* ClearServicesPointer(ATL.OpaqueRecordA* e)
	{
		*(long*)e = 0L;
		return e;
	}

	internal unsafe static ATL.ci* ClearLocatorPointer(ATL.ci* e)
	{
		*(long*)e = 0L;
		return e;
	}

	/// <summary>
	/// If GetStringResourceModule finds no module for nID, 0 is returned and the string is left
	/// unchanged.
	/// </summary>
	internal unsafe static int LoadStringResource(ATL.bw* e, uint nID)
	{
		int result;
		HINSTANCE__* ptr = GetStringResourceModule(nID);
		if (ptr == null)
		{
			result = 0;
		}
		else
		{
			result = wx(e, ptr, nID);
		}
		return result;
	}

	/// <summary>
	/// Stores whatever sw returns for the header into the record's first field, replacing the
	/// previous buffer pointer without releasing it.
	/// </summary>
	internal unsafe static void AttachStringData(ATL.OpaqueRecordE* e, ATL.CStringData* pData)
	{
		*(long*)e = (long)sw(pData);
	}

	/// <summary>
	/// Converts character counts to byte counts before the bounded copy. For example, 10 characters
	/// become 20 bytes. The error code from SafeMemoryCopy is discarded.
	/// </summary>
	internal unsafe static void CopyWideCharsBytes(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
	{
		SafeMemoryCopy(pchDest, nDestLen * 2, pchSrc, (ulong)nChars * 2uL);
	}

	internal unsafe static void SetString(ATL.OpaqueRecordE* e, char* pszSrc)
	{
		xc(e, pszSrc, GetWideLength(pszSrc));
	}

	internal unsafe static void AppendChars(ATL.OpaqueRecordE* e, ATL.OpaqueRecordE* strSrc)
	{
		int length = vw(strSrc);
		char* pszSrc = GetStringBuffer(strSrc);
		xf(e, pszSrc, length);
	}

	internal unsafe static void AppendChars(ATL.OpaqueRecordE* e, char* pszSrc)
	{
		xf(e, pszSrc, GetWideLength(pszSrc));
	}

	internal unsafe static HINSTANCE__* GetStringResourceModule(uint nID)
	{
		return sr(nID, 0);
	}

	/// <summary>
	/// Moves with the same character-to-byte scaling as CopyWideCharsBytes but tolerates
	/// overlapping ranges, and it likewise discards the returned code.
	/// </summary>
	internal unsafe static void MoveWideCharsBytes(char* pchDest, ulong nDestLen, char* pchSrc, int nChars)
	{
		SafeMemoryMove(pchDest, nDestLen * 2, pchSrc, (ulong)nChars * 2uL);
	}

	/// <summary>
	/// Formats in two passes: the first measures the text, the second writes it. For example, "%d"
	/// with 123 measures 3, reserves a 3-character buffer, formats with room for 4 so the
	/// terminator fits, then sets the length to 3.
	/// </summary>
	internal unsafe static void FormatV(ATL.bw* e, char* pszFormat, sbyte* args)
	{
		// A null format or a failed measurement goes to ps. Execution continues only if ps
		// returns.
		if (pszFormat == null)
		{
			ps(-2147024809);
		}
		int num = FormatWideStringLength(pszFormat, args);
		if (num < 0)
		{
			ps(-2147467259);
		}
		char* pszBuffer = GetBuffer((ATL.OpaqueRecordE*)e, num);
		FormatWideStringSafe(pszBuffer, (ulong)(num + 1), pszFormat, args);
		SetStringLength((ATL.OpaqueRecordE*)e, num);
	}

	/// <summary>
	/// The placement form of delete is empty, because placement allocation allocated nothing that
	/// could be released.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* AllocatePlacement(ulong __unnamed000, void* _Where, d.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static CustomerdataHandler* InitCustomerdataHandler(CustomerdataHandler* e)
	{
		return e;
	}

	internal unsafe static void ReleaseCustomerdataHandler(CustomerdataHandler* e)
	{
	}

	/// <summary>
	/// Frees the element's BSTR when one is present but leaves the slot pointing at freed memory.
	/// ClearBstrElement is the step that nulls it.
	/// </summary>
	internal unsafe static void ReleaseBstrElement(ISoapManager.CSimpleArrayBSTR* e, char** rObj)
	{
	    if (*rObj != null)
	    {
	        SysFreeString(*rObj);
	    }
	}

	internal unsafe static void ClearBstrElement(ISoapManager.CSimpleArrayBSTR* e, char** rObj)
	{
	    *rObj = null;
	}

	/// <summary>
	/// Reports a failure during cleanup from an earlier load failure, carrying both the original
	/// and the later exception so neither is lost.
	/// </summary>
	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
	    throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowLoadFailure(string errorMessage)
	{
	    throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowLoadFailureWithCause(string errorMessage, Exception innerException)
	{
	    throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
	    CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Returns false when __scrt_native_dllmain_reason is 0 or 1 and true for any other value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		switch (__scrt_native_dllmain_reason)
		{
		case 0:
		case 1:
			return false;
		}
		return true;
	}

	/// <summary>
	/// Ignores cookie, keeps a boxed int.MaxValue alive through GC.KeepAlive and always returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
	    GC.KeepAlive(int.MaxValue);
	    return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ShouldRunExitCallbacks()
	{
		// True when yy() holds and oq is clear, or when yz() holds, ox is clear and native startup
		// is still uninitialized.
		return (yy() && !oq) || (yz() && !ox && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsShutdownComplete()
	{
	    return oo;
	}

	internal static void ResetUnloadEnabled()
	{
	    UnloadEnabled = 0;
	}

	internal static void ResetUnloadGuard()
	{
	    UnloadInProgress = 0;
	}

	internal static void ResetExitCallbackPending()
	{
	    ExitCallbackPending = false;
	}

	internal static void ResetExitProgress()
	{
	    ExitProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetInitializeProgress()
	{
	    InitializeProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetThreadProgress()
	{
	    ThreadProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetRegisterProgress()
	{
	    RegisterProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	[SecuritySafeCritical]
	internal unsafe static void ReportDefaultDomainLoadFailure(CrtImplementationDetails.LanguageSupport* e)
	{
	    SetHandleMessage((ManagedHandle*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
	    zc();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void ReportUnloadRegistrationFailure(CrtImplementationDetails.LanguageSupport* e)
	{
	    SetHandleMessage((ManagedHandle*)e, "The C++ module failed to load during registration for the unload events.\n");
	    RegisterUninitializeHandler(new EventHandler(OnModuleUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
	    _app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback and clears oq. If ou is set, it also runs _cexit, returns native startup
	/// to uninitialized and clears ou, then clears ox. The cookie is unused and 0 is always
	/// returned.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int RunExitCallbacks(void* cookie)
	{
	    _exit_callback();
	    oq = false;
	    if (ou)
	    {
	        _cexit();
	        __scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
	        ou = false;
	    }
	    ox = false;
	    return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void OnModuleUnload(object A_0, EventArgs A_1)
	{
	    // Both conditions must hold: unload is enabled, and this caller is the first to swap
	    // UnloadInProgress from 0 to 1. Repeated or concurrent unload events therefore fall
	    // through without doing anything.
	    if (UnloadEnabled != 0 && Interlocked.Exchange(ref UnloadInProgress, 1) == 0)
	    {
	        // The decrement result is captured before the callback runs, so zt is reached only by
	        // the caller that took os to 0, whatever the callback does.
	        bool flag = Interlocked.Decrement(ref os) == 0;
	        RunAppExitCallback();
	        if (flag)
	        {
	            zt();
	        }
	    }
	}

	/// <summary>
	/// Undoes the os increment from LoadManagedModule and runs the exit callback. Any exception
	/// during this cleanup is wrapped with the original load failure instead of replacing it.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void ReleaseAfterFailure(CrtImplementationDetails.LanguageSupport* e, Exception innerException)
	{
	    try
	    {
	        bool flag = Interlocked.Decrement(ref os) == 0;
	        RunAppExitCallback();
	        if (flag)
	        {
	            zt();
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

	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* CreateManagedHandle(CrtImplementationDetails.LanguageSupport* e)
	{
	    AllocHandle((ManagedHandle*)e);
	    return e;
	}

	[SecurityCritical]
	internal unsafe static void FreeManagedHandle(CrtImplementationDetails.LanguageSupport* e)
	{
	    FreeHandle((ManagedHandle*)e);
	}

	/// <summary>
	/// Loads the module under a constrained execution region. The message is set first, so a
	/// failure has text to report, then os is incremented, then zq runs.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	internal unsafe static void LoadManagedModule(CrtImplementationDetails.LanguageSupport* e)
	{
	    bool flag = false;
	    RuntimeHelpers.PrepareConstrainedRegions();
	    try
	    {
	        SetHandleMessage((ManagedHandle*)e, "The C++ module failed to load.\n");
	        RuntimeHelpers.PrepareConstrainedRegions();
	        // The increment and the flag update sit in the finally of an empty try, so they either
	        // both happen or neither does, even on asynchronous aborts. The catch blocks rely on
	        // that flag to decide whether cleanup is owed.
	        try
	        {
	        }
	        finally
	        {
	            Interlocked.Increment(ref os);
	            flag = true;
	        }
	        zq(e);
	    }
	    catch (Exception innerException)
	    {
	        // Cleanup runs only if the increment happened. The exception that follows carries the
	        // handle's current message and always propagates, so the module never appears loaded
	        // after a failure.
	        if (flag)
	        {
	            ReleaseAfterFailure(e, innerException);
	        }
	        ThrowLoadFailureWithCause(GetHandleMessage((ManagedHandle*)e), innerException);
	    }
	    catch
	    {
	        if (flag)
	        {
	            ReleaseAfterFailure(e, null);
	        }
	        ThrowLoadFailureWithCause(GetHandleMessage((ManagedHandle*)e), null);
	    }
	}

	/// <summary>
	/// The record's first field holds the IntPtr of a GCHandle. AllocHandle must have run first,
	/// and the target must be a string, or the cast fails.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static string GetHandleMessage(ManagedHandle* e)
	{
	    GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)e);
	    return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ManagedHandle* SetHandleMessage(ManagedHandle* e, string t)
	{
	    GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)e);
	    gCHandle.Target = t;
	    return e;
	}

	/// <summary>
	/// Frees the GCHandle and zeros the field, so later reads see 0 rather than a stale handle
	/// value.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHandle(ManagedHandle* e)
	{
	    GCHandle gCHandle = (GCHandle)new IntPtr(*(long*)e);
	    gCHandle.Free();
	    *(long*)e = 0L;
	}

	/// <summary>
	/// Allocates a handle with a null target, which SetHandleMessage later fills in. The raw handle
	/// value is stored as the record's first field.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ManagedHandle* AllocHandle(ManagedHandle* e)
	{
	    IntPtr value = (IntPtr)GCHandle.Alloc(null);
	    *(long*)e = (long)value.ToPointer();
	    return e;
	}

	/// <summary>
	/// Rebuilds the GCHandle from the stored value and returns the handle itself boxed as a
	/// ValueType, not its target. With nothing stored, null is returned.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetPendingValue()
	{
	    if (PendingValueHandle != null)
	    {
	        IntPtr value = new IntPtr(PendingValueHandle);
	        return (ValueType)GCHandle.FromIntPtr(value);
	    }
	    return null;
	}

	/// <summary>
	/// Clears the stored handle, then passes the new value to aag.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetPendingValue(object value)
	{
	    PendingValueHandle = null;
	    aag(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPendingValue()
	{
	    int num;
	    if (aah() == null)
	    {
	        num = 0;
	    }
	    else
	    {
	        num = 1;
	    }
	    return num != 0;
	}

	/// <summary>
	/// The first acquire creates a fresh object as the pending value and starts counting from 0, so
	/// after one call the count is 1, and after a matching release it returns to 0.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void IncrementReferenceCount()
	{
	    if (!HasPendingValue())
	    {
	        SetPendingValue(new object());
	        ReferenceCount = 0;
	    }
	    ReferenceCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void DecrementReferenceCount()
	{
	    ReferenceCount--;
	    if (ReferenceCount == 0)
	    {
	        aai();
	    }
	}

	/// <summary>
	/// Locks on the object returned by aah(). EnterPendingLock and ExitPendingLock must be paired
	/// on the same thread, and the Try forms skip both when no pending value exists.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterPendingLock()
	{
	    Monitor.Enter(aah());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitPendingLock()
	{
	    Monitor.Exit(aah());
	}

	/// <summary>
	/// Returns whether the lock was actually taken, so the caller knows whether a matching exit is
	/// owed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterPendingLock()
	{
	    bool result = false;
	    if (HasPendingValue())
	    {
	        EnterPendingLock();
	        result = true;
	    }
	    return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitPendingLock()
	{
	    bool result = false;
	    if (HasPendingValue())
	    {
	        ExitPendingLock();
	        result = true;
	    }
	    return result;
	}

	/// <summary>
	/// Increments the reference count, which creates the pending value on first use, then reports
	/// whether a pending value is present.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AcquirePendingState()
	{
	    IncrementReferenceCount();
	    return HasPendingValue();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleasePendingState()
	{
	    DecrementReferenceCount();
	}

	/// <summary>
	/// Sets up an exit-callback list of 256 bytes, which holds 32 entries of 8 bytes. Begin and end
	/// are stored as the same encoded pointer, meaning the list is empty. The method returns 1 only
	/// when AcquirePendingState succeeded.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
	    int result = 0;
	    if (AcquirePendingState())
	    {
	        IntPtr intPtr = Marshal.AllocHGlobal(256);
	        pj = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
	        pn = pj;
	        pk = 32uL;
	        result = 1;
	    }
	    return result;
	}

	/// <summary>
	/// Builds the per-domain exit list the same way as _initatexit_m, but it returns 1 even when
	/// AcquirePendingState fails and nothing is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
	    if (AcquirePendingState())
	    {
	        IntPtr intPtr = Marshal.AllocHGlobal(256);
	        __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
	        __onexitend_app_domain = __onexitbegin_app_domain;
	        __exit_list_size_app_domain = 32uL;
	    }
	    return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
	    return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the value of methodToken as a metadata token for a method in this module, resolves it
	/// through the module handle, and returns the native entry point for that method. Passing an
	/// ordinary function pointer here would resolve the wrong token.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken)
	{
	    RuntimeMethodHandle runtimeMethodHandle = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken);
	    IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
	    return (delegate*<void*>)functionPointer.ToPointer();
	}
}

internal partial class Module1 {
    /// <summary>
    /// Holds the end of the app-domain exit list. _initatexit_app_domain sets it equal to
    /// __onexitbegin_app_domain, so right after setup begin and end match and the list has no
    /// entries. FixedAddressValueType keeps the static at one fixed address, so native code can
    /// reach it through a pointer.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    /// <summary>
    /// Raw GCHandle pointer read by GetAppDomainValue. When it is null that method returns null,
    /// and SetAppDomainValue sets it to null before it does anything else.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* AppDomainValueHandle;
    /// <summary>
    /// Counter raised by AcquireLockCount and lowered by ReleaseLockCount. AcquireLockCount resets
    /// it to 0 whenever it finds no app-domain value, and a release that brings it to 0 triggers
    /// bhu().
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int LockCount;
    /// <summary>
    /// Capacity of the app-domain exit list in entries. _initatexit_app_domain sets it to 32, which
    /// is how many 8-byte function pointers fit in the 256-byte block it allocates.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain;
    /// <summary>
    /// Start of the app-domain exit list. It is stored in the scrambled form EncodePointer returns,
    /// not as a plain address, so it has to pass through DecodePointer before any dereference.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    /// <summary>
    /// OnProcessUnload sets this to 1 atomically with Interlocked.Exchange, and only the call that
    /// sees the old value 0 runs the unload work. ResetUnloadStarted puts it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int UnloadStarted;
    /// <summary>
    /// Startup progress marker. In this file its only writer is ResetManagedStartupProgress, which
    /// stores the zero value of Progress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ManagedStartupProgress;
    /// <summary>
    /// Thread-initialization progress marker. Here it is only written by ResetThreadInitProgress,
    /// which sets it to the zero value of Progress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ThreadInitProgress;
    /// <summary>
    /// Gate for OnProcessUnload: while this is 0 that handler returns without doing anything.
    /// ResetUnloadRegistered sets it back to 0.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int IsUnloadRegistered;
    /// <summary>
    /// Boolean flag whose only writer here is ResetLoaderFlag, which clears it to false.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool LoaderFlag;
    /// <summary>
    /// Exit progress marker. ResetExitProgress returns it to the zero value of Progress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress ExitProgress;
    /// <summary>
    /// Domain-unload progress marker. ResetDomainUnloadProgress returns it to the zero value of
    /// Progress.
    /// </summary>
    [System.Runtime.CompilerServices.FixedAddressValueType]
    internal static CrtImplementationDetails.Progress DomainUnloadProgress;
    /// <summary>
    /// Windows API that reverses EncodePointer within the same process, so a value stored by
    /// _initatexit_m or _initatexit_app_domain has to go through it before it can be used as an
    /// address. The reliability contract declares that the call does not corrupt state and succeeds
    /// inside constrained execution regions.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
    [System.Security.SecurityCritical]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);
    /// <summary>
    /// Windows API that scrambles a pointer with a per-process secret. _initatexit_m and
    /// _initatexit_app_domain store only its result, so the raw block address is never kept in the
    /// exit-list fields.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* EncodePointer(void* _Ptr);
    /// <summary>
    /// Declared with MethodImplOptions.Unmanaged and no DllImport, so the runtime calls a native
    /// body rather than looking up a DLL export. PreserveSig keeps the signature exactly as
    /// declared, and the native int result comes back unchanged. Every declaration below that has
    /// no DllImport follows this pattern.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CAtlComModule* ConstructAtlComModule(ATL.CAtlComModule* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyAtlComModule(ATL.CAtlComModule* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermAtlComModule(ATL.CAtlComModule* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEP_PathData* CopyPathData(CEP_PathData* p0, CEP_PathData* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPathData(CEP_PathData* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyPropertyTypeDescriptors(CXEP_PropertyTypeDescriptors* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyDynamicPropertyObject(CEP_DynamicPropertyObject* p0);
    /// <summary>
    /// The Destroy overloads differ only in the pointer type of their single argument, so the cast
    /// at a call site picks which native routine runs. Casting to the wrong type would run a
    /// different teardown on the same bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(bh* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(bi* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(bj* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(bb* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(std.ax* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.ax* CopyConstruct(std.ax* p0, std.ax* p1);
    /// <summary>
    /// Declared with DllImport, Cdecl and SetLastError. The caller cleans up the stack, and the
    /// runtime saves the thread's last Win32 error right after the call so
    /// Marshal.GetLastWin32Error can read it later. SuppressUnmanagedCodeSecurity skips the
    /// security stack walk on each call. StringEquals treats a zero result from this overload as
    /// equality.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareString(ATL.av* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* AssignString(ATL.av* p0, ATL.av* p1);
    /// <summary>
    /// DestroyCombination reaches this overload by casting an EsaCombination pointer to ATL.av*.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyString(ATL.av* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* ConstructString(ATL.av* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* ConstructString(ATL.av* p0, ATL.av* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* ConstructString(ATL.av* p0);
    /// <summary>
    /// Returns the raw character pointer that StringEquals, SetMessageText and SetHistoryText pass
    /// on to CompareString and SetWindowText. Callers reach it by casting ATL.av pointers to
    /// ATL.bg*.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetStringPointer(ATL.bg* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyString(ATL.az* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.az* ConstructString(ATL.az* p0, ATL.az* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.az* ConstructString(ATL.az* p0);
    /// <summary>
    /// Narrow-character counterpart: it returns sbyte* rather than char*, which matches the sbyte*
    /// argument of the ATL.az CompareString overload used by the third StringEquals.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sbyte* GetStringPointer(ATL.bo* p0);
    /// <summary>
    /// A zero result means equal, which is how the ATL.az StringEquals overload reads it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareString(ATL.az* p0, sbyte* p1);
    /// <summary>
    /// CRT memset: writes the low byte of p1 into p2 bytes starting at p0 and returns p0. The copy
    /// helpers below call it with 0 to wipe the whole destination when a copy cannot be done.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memset(void* p0, int p1, ulong p2);
    /// <summary>
    /// Returns the handle of the calling process's default heap. HeapAlloc, HeapReAlloc and
    /// HeapFree take this kind of handle as their first argument.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* GetProcessHeap();
    /// <summary>
    /// CRT time function that returns the current time as a 64-bit count of seconds. When p0 is
    /// non-null it also stores the value there. ConstructCurrentTime passes null and uses only the
    /// return value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long _time64(long* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* AllocateMemory(ulong p0);
    /// <summary>
    /// Frees a BSTR made by SysAllocString. Passing null is allowed and does nothing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* p0);
    /// <summary>
    /// Allocates p2 bytes from heap p0 using flags p1. Unless the flags ask for exceptions it
    /// returns null on failure, so the result has to be checked before use.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapAlloc(void* p0, uint p1, ulong p2);
    /// <summary>
    /// CLSIDFromString wraps this one-to-one and returns its result unchanged.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CLSIDFromStringESA(char* p0, _GUID* p1);
    /// <summary>
    /// MFC helper that throws a CArchiveException built from cause code p0 and file name p1. It
    /// does not return normally.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AfxThrowArchiveException(int p0, char* p1);
    /// <summary>
    /// Throws an MFC memory exception. ThrowIfFailed and SafeMemoryMove call it, so code after
    /// those calls on that path does not run.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();
    /// <summary>
    /// Resizes block p2 on heap p0 to p3 bytes. On failure it returns null, and the original block
    /// stays valid and allocated.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* HeapReAlloc(void* p0, uint p1, void* p2, ulong p3);
    /// <summary>
    /// Returns the address of the calling thread's errno, which is why the copy helpers can assign
    /// through it with *_errno() = value.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int* _errno();
    /// <summary>
    /// Throws an MFC OLE exception that carries the HRESULT p0. ThrowIfFailed uses it for every
    /// value except the one it sends to the memory exception.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);
    /// <summary>
    /// Throws an MFC invalid-argument exception. CompareElements calls it before it would
    /// dereference a null pointer, and SafeMemoryMove calls it for error codes 22, 34 and any value
    /// it does not list.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowInvalidArgException();
    /// <summary>
    /// CRT division that returns quotient and remainder together. The arguments are int because a C
    /// long is 32 bits on Windows. For 7 and 2 it yields quotient 3 and remainder 1.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern _ldiv_t ldiv(int p0, int p1);
    /// <summary>
    /// Copies a null-terminated wide string into a new BSTR. It returns null when allocation fails
    /// or when the input is null, and ConstructComBstr checks for that null result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocString(char* p0);
    /// <summary>
    /// Sized delete, where p1 is the size of the block being freed. DeleteDynamicPropertyObject
    /// calls it with 64.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);
    /// <summary>
    /// Unsized delete, called by FreeMemory.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);
    /// <summary>
    /// Calls the CRT's invalid-parameter handler. The default handler ends the process, so in the
    /// copy helpers the error returns after this call are reached only when an installed handler
    /// returns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _invalid_parameter_noinfo();
    /// <summary>
    /// ClearArray calls this with size 0 and grow-by -1. In MFC's SetSize, a grow-by of -1 keeps
    /// the current growth setting, so only the element count changes.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetArraySize(CStringArray* p0, long p1, long p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetArrayAt(CStringArray* p0, long p1, ATL.av* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetArrayAt(CStringArray* p0, long p1, char* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint ReadArchive(CArchive* p0, void* p1, uint p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchive(CArchive* p0, void* p1, uint p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ulong ReadArchiveCount(CArchive* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void WriteArchiveCount(CArchive* p0, ulong p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlex* CreatePlex(CPlex** p0, ulong p1, ulong p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreePlexChain(CPlex* p0);
    /// <summary>
    /// CRT memcpy: copies p2 bytes from p1 to p0 and returns p0. Overlapping ranges give undefined
    /// results, which is why the move helpers below use memmove instead.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memcpy(void* p0, void* p1, ulong p2);
    /// <summary>
    /// Frees block p2 from heap p0 and returns nonzero on success. The pointer must not be used
    /// afterwards.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int HeapFree(void* p0, uint p1, void* p2);
    /// <summary>
    /// StringFromCLSID wraps this and returns its result unchanged. p1 receives the address of the
    /// text it produces.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int StringFromCLSIDESA(_GUID* p0, char** p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteBlock(void* p0, ulong p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DeleteBlock(void* p0);
    /// <summary>
    /// Sets the text of window p0 from the null-terminated string p1. SetMessageText and
    /// SetHistoryText call it only after GetDlgItem has returned a non-null control.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetWindowText(CWnd* p0, char* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SetProgressPos(CProgressCtrl* p0, int p1);
    /// <summary>
    /// Win32 SendMessageW: calls the target window's procedure and waits for it to finish. WPARAM
    /// and LPARAM appear here as a 64-bit ulong and long, and the result is whatever the window
    /// procedure returns.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long SendMessageW(HWND__* p0, uint p1, ulong p2, long p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetProgressRange(CProgressCtrl* p0, short p1, short p2);
    /// <summary>
    /// Returns the child control with ID p1, or null when the dialog has no such control. The text
    /// setters check for that null before using the result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CWnd* GetDlgItem(CWnd* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ShowWindow(CWnd* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OnInitDialog(CDialog* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyWindow(CWnd* p0);
    /// <summary>
    /// Centers window p0. With a null p1, which is what OnLoopDialogCreate passes, MFC centers it
    /// relative to its parent or owner.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CenterWindow(CWnd* p0, CWnd* p1);
    /// <summary>
    /// Runs the default handling for the message currently being processed. OnLoopDialogCreate
    /// treats a result of -1 as failed creation.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long DefaultWindowProc(CWnd* p0);
    /// <summary>
    /// MFC data exchange between the control with ID p1 and string p2. Which way the data moves
    /// depends on the state of the CDataExchange object.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DDX_Text(CDataExchange* p0, int p1, ATL.av* p2);
    /// <summary>
    /// Takes the template as a pointer. The uint overload of CreateDialog further down turns a
    /// numeric resource ID into this form.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CreateDialog(CDialog* p0, char* p1, CWnd* p2);
    /// <summary>
    /// ConstructMaintainState and DestroyMaintainState take the same AFX_MAINTAIN_STATE2 object.
    /// The constructor also takes a module state, such as the one AfxGetStaticModuleState returns,
    /// and the two calls are used as a pair around a scope.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyMaintainState(AFX_MAINTAIN_STATE2* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetStaticModuleState();
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MAINTAIN_STATE2* ConstructMaintainState(AFX_MAINTAIN_STATE2* p0, AFX_MODULE_STATE* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseStringData(ATL.bg* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyProgressCtrl(CProgressCtrl* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EnableWindow(HWND__* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructWindow(CWnd* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CProgressCtrl* ConstructProgressCtrl(CProgressCtrl* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyDialog(CDialog* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe eb* ConstructSmartPointer(eb* p0, bc* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int CheckResult(long p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.ev* p0);
    /// <summary>
    /// The result crosses as a single byte (UnmanagedType.U1), where 0 reads as false and any other
    /// value as true. The same one-byte marshalling applies to every bool result and parameter
    /// below that carries this attribute.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(NativeLayouts.ev* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_CodeManager* GetCodeManager(NativeLayouts.ev* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.ev* Construct(NativeLayouts.ev* p0, _GUID* p1, int p2, IEP_DsHandler* p3, short p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.ew* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(NativeLayouts.ew* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_BaseDataProjectHeader* GetProjectHeader(NativeLayouts.ew* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.ew* Construct(NativeLayouts.ew* p0, _GUID* p1, int p2, IEP_DsHandler* p3, short p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(eb* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_ProjectData* GetProjectData(eb* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(eb* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe eb* CopyConstruct(eb* p0, eb* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IESA_Check* GetCheck(ey* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IPicture** GetPictureAddress(bf* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bc* ConstructSmartPointer(bc* p0, bc* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int IsDlgButtonChecked(CWnd* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* AppendString(ATL.av* p0, char* p1);
    /// <summary>
    /// CRT conversion of the 64-bit time at p1 into local broken-down time in p0. It returns 0 on
    /// success or an error code on failure, and on failure the fields of the tm hold invalid
    /// values.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int _localtime64_s(tm* p0, long* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void CopyString(ATL.av* p0, ATL.av* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe std.exception* CopyConstruct(std.exception* p0, std.exception* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* MoveString(ATL.av* p0, ATL.av* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* GetProfileString(CEP_RootAppBase* p0, ATL.av* p1, char* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CloseAnalysisModel(CEsaModelBase* p0, CMember1D* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OpenAnalysisModel(CEsaModelBase* p0, CMember1D* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReadMember(CMember1D* p0, int p1, IEP_DsHandler* p2, IESA_Check* p3, CEsaModelBase* p4);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMember1D* ConstructMember(CMember1D* p0, int p1, IEP_DsHandler* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMember1D* ConstructMember(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMember1D* AssignMember(CMember1D* p0, CMember1D* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberId(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ClearMember(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CMember1D* ConstructMember(CMember1D* p0, CMember1D* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* RootApp_RSC_CStr(ATL.av* p0, uint p1, sbyte* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int EP_MessageBox(char* p0, uint p1, uint p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CEP_SetResource* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEP_SetResource* Construct(CEP_SetResource* p0, uint p1, CWinApp* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetSetupPath(CEasySetupAdaptor* p0, _GUID* p1, char** p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CEasySetupAdaptor* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEasySetupAdaptor* Construct(CEasySetupAdaptor* p0, IEP_DsHandler* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsHandler* GetDsHandler(ay* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool PrepareModelData(CEsaModelBase* p0, CLongArray* p1);
    /// <summary>
    /// Both bool parameters and the bool result are marshalled as one-byte values, so the native
    /// side sees 0 or 1 rather than a 4-byte BOOL.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool PrepareModelResults(CEsaModelBase* p0, CLongArray* p1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CEsaModelBase* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CEsaModelBase* Construct(CEsaModelBase* p0, IEP_DsHandler* p1, IESA_Check* p2, eTypeCheck p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(std.exception* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsStringEmpty(ATL.bg* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(BSTR_CString* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe BSTR_CString* Construct(BSTR_CString* p0, ATL.av* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char** GetBstrAddress(BSTR_CString* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(bf* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IUnknown** GetInterfaceAddress(bc* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(bc* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe bc* ConstructSmartPointer(bc* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoCreateInstanceESA(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.dz* GetElementKey(NativeLayouts.HeaderBlock* p0, ATL.dz* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fj* GetBeamProperties(NativeLayouts.ef* p0, fj* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fn* ConstructSmartPointer(fn* p0, bc* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.StateBlock* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(NativeLayouts.StateBlock* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ep* GetUserInfo(NativeLayouts.StateBlock* p0, ep* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.StateBlock* Construct(NativeLayouts.StateBlock* p0, _GUID* p1, int p2, IEP_DsHandler* p3, short p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sEP_DsElementID* GetNextBeam(NativeLayouts.fq* p0, sEP_DsElementID* p1, sEP_DsElementID* p2, IEP_Beam** p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sEP_DsElementID* GetFirstBeam(NativeLayouts.fq* p0, sEP_DsElementID* p1, IEP_Beam** p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsList** GetListAddress(NativeLayouts.fq* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.fq* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.fq* Construct(NativeLayouts.fq* p0, IEP_DsHandler* p1, IEP_DsList* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.HeaderBlock* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.HeaderBlock* Construct(NativeLayouts.HeaderBlock* p0, _GUID* p1, int p2, IEP_DsHandler* p3, short p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(fn* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPlaneDefinitionImpl* GetPlaneDefinition(fn* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(fn* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.ef* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(NativeLayouts.ef* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_Beam* GetBeam(NativeLayouts.ef* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.ef* Construct(NativeLayouts.ef* p0, _GUID* p1, int p2, IEP_DsHandler* p3, short p4);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_Slab** GetSlabAddress(ep* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(ep* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_Slab* GetSlab(ep* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(ep* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ep* CopyConstruct(ep* p0, ep* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(fj* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_BeamProperties* GetBeamPropertiesInterface(fj* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(fj* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe fj* CopyConstruct(fj* p0, fj* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(fi* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_Beam** GetBeamAddress(fi* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(fi* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ep* Assign(ep* p0, ep* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCrossSection* AssignCrossSection(CCrossSection* p0, CCrossSection* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCrossSection* ConstructCrossSection(CCrossSection* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void AtlComQIPtrAssign2(IUnknown** p0, IUnknown* p1, _GUID* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsLcsDefined(CPlaneLCSDefinition* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetMemberRange(CMember1D* p0, double p1, double p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetMemberId(CMember1D* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetDimension(CCrossSection* p0, int p1, CrossSectionDimension* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReadDimension(CCrossSection* p0, int p1, CrossSectionDimension* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetCrossSectionId(CCrossSection* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberCount(CEsaModelBase* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCrossSection* ConstructCrossSection(CCrossSection* p0, IEP_DsHandler* p1, sEP_DsElementID p2);
    /// <summary>
    /// Returns sEP_DsElementID by value, not through a pointer argument as most declarations here
    /// do.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sEP_DsElementID GetElementId(int p0, IEP_DsHandler* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(ay* p0);
    /// <summary>
    /// The model getters come in pairs: a count function and an indexed function that writes one
    /// item into caller storage. Examples are GetNode and GetNodeCount, GetMaterial and
    /// GetMaterialCount, GetCrossSection and GetCrossSectionCount, GetSupport and GetSupportCount,
    /// and GetCombination and GetCombinationCount.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetNode(CEsaModelBase* p0, int p1, Node* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetNodeCount(CEsaModelBase* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReadCrossSectionData(int p0, IEP_DsHandler* p1, int* p2, double* p3, ff* p4);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CCrossSection* ConstructCrossSection(CCrossSection* p0, CCrossSection* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCrossSectionType(CCrossSection* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsParametric(CCrossSection* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCrossSectionId(CCrossSection* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CCrossSection* p0);
    /// <summary>
    /// CRT absolute value of a double.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern double fabs(double p0);
    /// <summary>
    /// CRT memmove: copies p2 bytes from p1 to p0 as if through a temporary buffer, so overlapping
    /// ranges are handled. SafeMemoryMove and SafeMemoryMoveChecked rely on this.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.dz* GetElementKey(NativeLayouts.ValueBlock* p0, ATL.dz* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.dz* GetElementKey(NativeLayouts.fw* p0, ATL.dz* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sEP_DsElementID* GetFirstSupportPoint(NativeLayouts.fx* p0, sEP_DsElementID* p1, IEP_PointSupportPoint** p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsList** GetListAddress(NativeLayouts.fx* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.fx* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.fx* Construct(NativeLayouts.fx* p0, IEP_DsHandler* p1, IEP_DsList* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.HeaderBlock* Construct(NativeLayouts.HeaderBlock* p0, sEP_DsElementID* p1, IEP_DsHandler* p2, short p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.fw* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.fw* Construct(NativeLayouts.fw* p0, sEP_DsElementID* p1, IEP_DsHandler* p2, short p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe sEP_DsElementID* GetFirstNode(NativeLayouts.fy* p0, sEP_DsElementID* p1, IEP_StructNode** p2);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_DsList** GetListAddress(NativeLayouts.fy* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.fy* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.fy* Construct(NativeLayouts.fy* p0, IEP_DsHandler* p1, IEP_DsList* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(NativeLayouts.ValueBlock* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe NativeLayouts.ValueBlock* Construct(NativeLayouts.ValueBlock* p0, sEP_DsElementID* p1, IEP_DsHandler* p2, short p3);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(_coll.fz* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe _coll.fz* Construct(_coll.fz* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsValid(ey* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IESA_Check* GetCheckInterface(ey* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_VectorDsElementID* GetVector(ga* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe IEP_VectorDsElementID** GetVectorAddress(ga* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReadCombination(CEsaModelBase* p0, int p1, short p2, int p3, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p4, eCombiType p5);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetLoadInfo(CSupport* p0, int p1, LoadInfoForSup* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetLoadInfoCount(CSupport* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetSupportAt(fc* p0, long p1, CSupport* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int ReadSupport(CSupport* p0, IEP_DsHandler* p1, IESA_Check* p2, CEsaModelBase* p3, short p4);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FindSupport(CSupportArray* p0, sEP_DsElementID p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetBeamSupports(CEsaModelBase* p0, int p1, CSupportArray* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetMemberSupports(CEsaModelBase* p0, int p1, CSupportArray* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSupport* ConstructSupport(CSupport* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSupport* ConstructSupport(CSupport* p0, CSupport* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CSupport* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CSupport* GetSupportAt(fc* p0, long p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* FormatNumber(ATL.av* p0, int p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int Succeeded(long p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe EP_POINT3D* GetSupportPosition(CSupport* p0, EP_POINT3D* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetSupportResults(CSupport* p0, int p1, short p2, int p3, ej* p4);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* GetSupportName(CSupport* p0, ATL.av* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMaterial(CEsaModelBase* p0, int p1, ESAMaterial* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMaterialCount(CEsaModelBase* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* GetMaterialName(CCrossSection* p0, ATL.av* p1, eMaterialIndex p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMaterialId(CCrossSection* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CrossSectionProperties* GetCrossSectionProperties(CCrossSection* p0, CrossSectionProperties* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCrossSection(CEsaModelBase* p0, int p1, CCrossSection* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCrossSectionCount(CEsaModelBase* p0);
    /// <summary>
    /// CreateProfileSegment reads this integer and turns it into the section names of the segment
    /// it builds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberCrossSectionId(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double GetMemberLength(CMember1D* p0);
    /// <summary>
    /// CreateLineGeometry calls this and builds a Line only for results 0 through 3.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe eLineType GetLineType(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe double GetMemberRotation(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberStartNode(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberEndNode(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberIndex(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetMemberExtremes(CMember1D* p0, double* p1, double* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe eMemberProfile GetMemberProfile(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe eMemberType GetMemberType(CMember1D* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetMemberNames(CMember1D* p0, CStringArray* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetMemberResults(CMember1D* p0, int p1, int p2, short p3, int p4, eg* p5);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* GetMemberName(CMember1D* p0, ATL.av* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetMemberMessages(CMember1D* p0, CStringArray* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetTranslationTypes(CSupport* p0, eSupportType* p1, eSupportType* p2, eSupportType* p3);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GetRotationTypes(CSupport* p0, eSupportType* p1, eSupportType* p2, eSupportType* p3);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool GetSupportParent(CSupport* p0, int* p1, eSupportParentType* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetSupport(CEsaModelBase* p0, int p1, CSupport* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetSupportCount(CEsaModelBase* p0);
    /// <summary>
    /// C++ runtime helper behind dynamic_cast. With p4 set to zero it returns null when the object
    /// is not of the target type, rather than throwing.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCombination(CEsaModelBase* p0, int p1, EsaCombination* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCombinationCount(CEsaModelBase* p0);
    /// <summary>
    /// Makes p0 the active window of the calling thread and returns the window that was active
    /// before, or null.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HWND__* SetActiveWindow(HWND__* p0);
    /// <summary>
    /// Passes a message taken from the queue to its window procedure and returns that procedure's
    /// result.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long DispatchMessageW(tagMSG* p0);
    /// <summary>
    /// Turns key-press messages into character messages posted to the queue, and returns nonzero
    /// when it translated one.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int TranslateMessage(tagMSG* p0);
    /// <summary>
    /// Looks for a message without blocking. p1 to p3 filter by window and message range, p4
    /// chooses whether the message is removed, and a nonzero result means one was found. With
    /// TranslateMessage and DispatchMessageW this makes up a message pump that does not block.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int PeekMessageW(tagMSG* p0, HWND__* p1, uint p2, uint p3, uint p4);
    /// <summary>
    /// Writes the exit code of process p0 to p1, or a still-active value while the process is
    /// running. It returns zero on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetExitCodeProcess(void* p0, uint* p1);
    /// <summary>
    /// CRT spawn taking mode p0, program path p1 and a null-terminated argument array p2. In wait
    /// mode it returns the child's exit code, in no-wait mode a process handle, and -1 on error.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe long _wspawnv(int p0, char* p1, char** p2);
    /// <summary>
    /// Converts path p0 to its short form in buffer p1 of p2 characters. It returns the length
    /// copied, or the required size including the terminator if the buffer is too small, or 0 on
    /// failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetShortPathNameW(char* p0, char* p1, uint p2);
    /// <summary>
    /// Closes a key opened by RegOpenKeyExW and returns 0 on success.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegCloseKey(HKEY__* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ReleaseBuffer(ATL.bg* p0, int p1);
    /// <summary>
    /// Reads value p1 of key p0. p3 receives the type and p4 the data, and p5 holds the buffer size
    /// in bytes on input and the size written on output. It returns 0 on success or an error code,
    /// including a distinct one when the buffer is too small.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegQueryValueExW(HKEY__* p0, char* p1, uint* p2, uint* p3, byte* p4, uint* p5);
    /// <summary>
    /// Opens subkey p1 under p0 with options p2 and access mask p3 and writes the new handle to p4.
    /// It returns 0 on success, and the handle then has to be closed with RegCloseKey.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RegOpenKeyExW(HKEY__* p0, char* p1, uint p2, uint p3, HKEY__** p4);
    /// <summary>
    /// The __Cxx helpers register, query, filter and unregister C++ exception objects while those
    /// exceptions pass through managed frames. Register and unregister calls are made in pairs.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CStringArray* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CStringArray* ConstructStringArray(CStringArray* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetString(ATL.bg* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int LoadString(ATL.av* p0, uint p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* LeftString(ATL.av* p0, ATL.av* p1, int p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* ConstructString(ATL.av* p0, ATL.IAtlStringMgr* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ConcatenateStrings(ATL.bg* p0, char* p1, int p2, char* p3, int p4);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* MidString(ATL.av* p0, ATL.av* p1, int p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int FindString(ATL.av* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* GetStringManager(ATL.av* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetString(ATL.bg* p0, ATL.bg* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetStringLength(char* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* AssignString(ATL.av* p0, char* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetBuffer(ATL.bg* p0, int p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetStringLength(ATL.bg* p0);
    /// <summary>
    /// ToManagedString reads characters through the pointer returned here. The text itself stays in
    /// native memory.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetString(ATL.bg* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.bg* ConstructSimpleString(ATL.bg* p0, ATL.IAtlStringMgr* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.IAtlStringMgr* AfxGetStringManager();
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EmptyString(ATL.bg* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.dz* GetElementKey(NativeLayouts.ef* p0, ATL.dz* p1);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(CPrintESAModel* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PrintHeader(CPrintESAModel* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PrintNodes(CPrintESAModel* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PrintMembers(CPrintESAModel* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void PrintResults(CPrintESAModel* p0);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CPrintESAModel* Construct(CPrintESAModel* p0, CEsaModelByBucklingSystem* p1, IEP_DsHandler* p2, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p3);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.av* AppendString(ATL.av* p0, ATL.bg* p1);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern uint GetResultCode(long p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Destroy(ATL.aw* p0);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.aw* Construct(ATL.aw* p0);
    /// <summary>
    /// Releases one lock taken by SafeArrayLock. Every lock needs a matching unlock before the
    /// array can be destroyed.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SafeArrayUnlock(tagSAFEARRAY* p0);
    /// <summary>
    /// Increments the array's lock count and keeps its data pointer fixed in place until the
    /// matching unlock.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int SafeArrayLock(tagSAFEARRAY* p0);
    /// <summary>
    /// Creates a SAFEARRAY of element type p0 with p1 dimensions, described by the bounds array p2.
    /// It returns null on failure.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe tagSAFEARRAY* SafeArrayCreate(ushort p0, uint p1, tagSAFEARRAYBOUND* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(HINSTANCE__* p0, uint p1, void* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe HINSTANCE__* AfxGetInstanceHandleHelper();
    /// <summary>
    /// CallRawDllMainAttach and CallRawDllMainDetach call this with a null module handle and
    /// reasons 1 and 0, which are the Win32 attach and detach values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(HINSTANCE__* p0, uint p1, void* p2);
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    /// <summary>
    /// The four _Init_thread_* routines are MSVC's helpers for thread-safe initialization of
    /// function-local statics. Lock and unlock guard the state check, wait_v2 blocks until another
    /// thread finishes initializing, and notify wakes the waiting threads.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_wait_v2();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_notify();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_unlock();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _Init_thread_lock();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();
    /// <summary>
    /// Runs the CRT's exit-time work, such as atexit handlers and static destructors, without
    /// ending the process. RunExitCallback calls it.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();
    /// <summary>
    /// Suspends the calling thread for p0 milliseconds.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);
    /// <summary>
    /// Ends the process abnormally without running atexit handlers.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();
    /// <summary>
    /// Initializes the buffer-overrun security cookie. It has to run before any function that
    /// checks the cookie is entered.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
    [System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();
    /// <summary>
    /// Has an empty body, so a call with any pointers and tag value has no effect and releases no
    /// memory.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, c.__clr_placement_new_t A_2) {
    }
    /// <summary>
    /// Bounded copy that returns 0 on success, 22 when a pointer is null and 34 when the
    /// destination is smaller than the source. On any failure with a non-null destination it first
    /// zeroes all _DestinationSize bytes. Example: sizes 8 and 16 with both pointers set wipe 8
    /// bytes, set errno to 34 and return 34. Sizes 16 and 8 copy 8 bytes and return 0.
    /// </summary>
    internal static unsafe int SafeMemoryCopy(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        // A zero-length request succeeds before any pointer is checked, so null pointers with
        // _SourceSize 0 are accepted and nothing is touched.
        if (_SourceSize == 0ul) {
            return 0;
        }
        // A null destination cannot be cleared, so only errno and the return value report this
        // case.
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // This is the only success path: a source is present and the destination holds at least
        // _SourceSize bytes. Equal sizes count as a fit.
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        // From here on the copy has failed. The whole destination is wiped using its own size, so
        // a caller never reads a partly filled or stale buffer.
        memset(_Destination, 0, _DestinationSize);
        // A null source is reported only after the wipe, unlike a null destination, because in
        // this case there is a buffer to clear.
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        // Remaining case: the source exists but is longer than the destination, and errno has just
        // been set to 34.
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Pass-through with no extra handling: the result of StringFromCLSIDESA, and whatever it
    /// writes through lplpsz, reach the caller unchanged.
    /// </summary>
    internal static unsafe int StringFromCLSID(_GUID* rclsid, char** lplpsz) {
        int result = StringFromCLSIDESA(rclsid, lplpsz);
        return result;
    }
    /// <summary>
    /// Pass-through: CLSIDFromStringESA parses lpsz into *pclsid, and its result is returned as is.
    /// </summary>
    internal static unsafe int CLSIDFromString(char* lpsz, _GUID* pclsid) {
        int result = CLSIDFromStringESA(lpsz, pclsid);
        return result;
    }
    /// <summary>
    /// Turns a failed HRESULT into an MFC exception and never returns normally, because both
    /// branches throw. -2147024882 is the only value sent to the memory exception, and every other
    /// value becomes an OLE exception carrying the code. Callers therefore call it only once they
    /// know hr is a failure.
    /// </summary>
    internal static void ThrowIfFailed(int hr) {
        // Only an exact match of this value takes the memory-exception path; nearby codes go to
        // AfxThrowOleException.
        if (hr == -2147024882) {
            AfxThrowMemoryException();
        } else {
            AfxThrowOleException(hr);
        }
    }
    /// <summary>
    /// Constant result: returns false and does no work.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool AfxInitPackage() {
        bool result = false;
        return result;
    }
    /// <summary>
    /// Constant false. No state is read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool _AfxIsDTCOMInited() {
        bool result = false;
        return result;
    }
    /// <summary>
    /// Default construction: writes 0 into the first 8 bytes, so the object holds a null string
    /// pointer and owns nothing.
    /// </summary>
    internal static unsafe ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* bstr) {
        *(long*)bstr = 0L;
        return bstr;
    }
    /// <summary>
    /// Construction from a wide C string. Null input gives a null string pointer with no
    /// allocation. Otherwise SysAllocString makes a copy owned by the object, and its address is
    /// stored in the first 8 bytes.
    /// </summary>
    internal static unsafe ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* bstr, char* pSrc) {
        if (pSrc == null) {
            *(long*)bstr = 0L;
        } else {
            *(long*)bstr = (long)SysAllocString(pSrc);
            // A zero result means SysAllocString could not allocate, so ThrowIfFailed gets the
            // value it turns into a memory exception. The object is left holding null.
            if (*(long*)bstr == 0L) {
                ThrowIfFailed(-2147024882);
            }
        }
        return bstr;
    }
    /// <summary>
    /// Reads the stored string pointer without copying. The returned pointer stays owned by the
    /// object and becomes invalid once the object frees its string.
    /// </summary>
    internal static unsafe char* ComBstrToPointer(ATL.CComBSTR* bstr) {
        char* value = (char*)*(long*)bstr;
        return value;
    }
    /// <summary>
    /// Returns the address of the stored pointer itself, so a callee can write a new string pointer
    /// straight into the object. Anything stored there before is overwritten and not freed.
    /// </summary>
    internal static unsafe char** ComBstrAddress(ATL.CComBSTR* bstr) {
        char** address = (char**)bstr;
        return address;
    }
    /// <summary>
    /// Empties the array by calling SetArraySize with a new size of 0.
    /// </summary>
    internal static unsafe void ClearArray(CStringArray* array) {
        SetArraySize(array, 0L, -1L);
    }
    /// <summary>
    /// Constant 0 with no side effects.
    /// </summary>
    internal static int _AfxInitManaged() {
        int result = 0;
        return result;
    }
    /// <summary>
    /// Empty body: the object pointer is ignored and nothing is destroyed or freed.
    /// </summary>
    internal static unsafe void DestroyObject(CObject* obj) {
    }
    /// <summary>
    /// Frees p with the unsized delete. p must come from a matching allocation and must not be used
    /// afterwards.
    /// </summary>
    internal static unsafe void FreeMemory(void* p) {
        delete(p);
    }
    /// <summary>
    /// Passes the address of atn as a plain function pointer to _atexit_m.
    /// </summary>
    internal static unsafe void RegisterAtExit() {
        _atexit_m((delegate*<void>)(&atn));
    }
    /// <summary>
    /// Same clearing pattern as the CStringArray overload: auz is called with a new size of 0 and a
    /// grow-by of -1.
    /// </summary>
    internal static unsafe void ClearArray(bk* array) {
        auz(array, 0L, -1L);
    }
    /// <summary>
    /// Stores newValue as an 8-byte pointer in the slot whose address avb returns for key. Any
    /// entry already there is replaced, and the old pointer is not released.
    /// </summary>
    internal static unsafe void SetPropertyEntry(bl* map, eTypeOfProperty key, _XEP_PROPERTYTYPE_ENTRY* newValue) {
        *(long*)avb(map, key) = (long)newValue;
    }
    /// <summary>
    /// Clears bm arrays through aud, using the same 0 and -1 arguments as the other ClearArray
    /// overloads.
    /// </summary>
    internal static unsafe void ClearArray(bm* array) {
        aud(array, 0L, -1L);
    }
    /// <summary>
    /// Tests equality only. CompareString gives 0 for equal strings, and any other value, whatever
    /// its sign, becomes false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringEquals(ATL.av* str1, char* psz2) {
        return CompareString(str1, psz2) == 0;
    }
    /// <summary>
    /// The second string is reduced to its raw character pointer through the ATL.bg cast, so the
    /// comparison runs against its text.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringEquals(ATL.av* str1, ATL.av* str2) {
        return CompareString(str1, GetStringPointer((ATL.bg*)str2)) == 0;
    }
    /// <summary>
    /// Narrow-character version: GetStringPointer on the ATL.bo cast gives the sbyte* that the
    /// ATL.az overload of CompareString takes.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringEquals(ATL.az* str1, ATL.az* str2) {
        return CompareString(str1, GetStringPointer((ATL.bo*)str2)) == 0;
    }
    /// <summary>
    /// Deleting destructor. The object is always destroyed in place, and its 64-byte block is freed
    /// only when bit 0 of A_0 is set. A_0 = 0 destroys only, while A_0 = 1 or 3 destroys and frees.
    /// The same pointer is returned either way, so after a freeing call it must not be
    /// dereferenced.
    /// </summary>
    internal static unsafe void* DeleteDynamicPropertyObject(CEP_DynamicPropertyObject* obj, uint A_0) {
        DestroyDynamicPropertyObject(obj);
        if ((A_0 & 1u) != 0u) {
            delete((void*)obj, 64ul);
        }
        return (void*)obj;
    }
    /// <summary>
    /// Equality test for matching elements: returns 1 when both values are equal and 0 otherwise.
    /// This is the reverse of CompareString, where zero means equal.
    /// </summary>
    internal static unsafe int CompareElements(eTypeOfProperty* pElement1, eTypeOfProperty* pElement2) {
        // Null pointers are rejected before either one is dereferenced.
        // AfxThrowInvalidArgException throws, so the comparison below is not reached.
        if (pElement1 == null || pElement2 == null) {
            AfxThrowInvalidArgException();
        }
        // Reading through int* compares the enum values as plain integers.
        return *(int*)pElement1 == *(int*)pElement2 ? 1 : 0;
    }
    /// <summary>
    /// Returns its argument unchanged, with no copy or conversion.
    /// </summary>
    internal static unsafe std.BufferDescriptor* PassBufferDescriptor(std.BufferDescriptor* _Val) {
        return _Val;
    }
    /// <summary>
    /// Returns the allocator pointer it was given.
    /// </summary>
    internal static unsafe std.be* ReturnAllocator(std.be* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe char** ReturnStringPointer(char** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns the same pointer; no allocator state is copied.
    /// </summary>
    internal static unsafe std.be* CopyAllocator(std.be* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns _Val unchanged, and no memory is allocated.
    /// </summary>
    internal static unsafe char** AllocateStringPointer(char** _Val) {
        return _Val;
    }
    /// <summary>
    /// Returns _Arg unchanged, and nothing is freed.
    /// </summary>
    internal static unsafe char** DeallocateStringPointer(char** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// The dialog argument is ignored: every dialog gets the same map returned by avp().
    /// </summary>
    internal static unsafe AFX_MSGMAP* GetLoopDialogMessageMap(CLoopDlg* dialog) {
        AFX_MSGMAP* messageMap = avp();
        return messageMap;
    }
    /// <summary>
    /// Create handler. Default processing runs first, and if it fails the handler reports -1, which
    /// makes Windows abandon the window. The window is centered only after it exists, and returning
    /// 0 then lets creation continue.
    /// </summary>
    internal static unsafe int OnLoopDialogCreate(CLoopDlg* dialog, tagCREATESTRUCTW* lpCreateStruct) {
        // Casting the long result to int keeps the low 32 bits, so a returned -1 still compares
        // equal here.
        if ((int)DefaultWindowProc((CWnd*)dialog) == -1) {
            return -1;
        }
        CenterWindow((CWnd*)dialog, null);
        return 0;
    }
    /// <summary>
    /// Shows tx in child control 202 of the dialog. If no control has that ID, the text is dropped
    /// without any error.
    /// </summary>
    internal static unsafe void SetMessageText(CLoopDlg* dialog, ATL.av* tx) {
        CWnd* item = GetDlgItem((CWnd*)dialog, 202);
        if (item != null) {
            SetWindowText(item, GetStringPointer((ATL.bg*)tx));
        }
    }
    /// <summary>
    /// Same as SetMessageText but aimed at control 203. A missing control again makes the call do
    /// nothing.
    /// </summary>
    internal static unsafe void SetHistoryText(CLoopDlg* dialog, ATL.av* tx) {
        CWnd* item = GetDlgItem((CWnd*)dialog, 203);
        if (item != null) {
            SetWindowText(item, GetStringPointer((ATL.bg*)tx));
        }
    }
    /// <summary>
    /// Thin wrapper: forwards all four arguments to SendMessageW and returns its result unchanged.
    /// </summary>
    internal static unsafe long SendMessage(HWND__* hWnd, uint Msg, ulong wParam, long lParam) {
        long result = SendMessageW(hWnd, Msg, wParam, lParam);
        return result;
    }
    /// <summary>
    /// Converts a numeric template ID into the pointer form the native CreateDialog takes. The ID
    /// is cut to 16 bits and the pointer value equals that number. For example, 70000 becomes 70000
    /// - 65536 = 4464, so IDs must stay below 65536.
    /// </summary>
    internal static unsafe int CreateDialog(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd) {
        int result = CreateDialog(dialog, (char*)(ushort)nIDTemplate, pParentWnd);
        return result;
    }
    /// <summary>
    /// Empty body: no controls are exchanged with member data.
    /// </summary>
    internal static unsafe void DoDataExchange(CWnd* window, CDataExchange* pDX) {
    }
    /// <summary>
    /// Always reports no data: writes a null pointer through ppMemDataBase and returns 0. The
    /// model, beam ID and handler are not read.
    /// </summary>
    internal static unsafe int GetGroupApps(CEsaModelForRC* model, int nBeamId, CMemberDataBase** ppMemDataBase, IEP_DsHandler* pDs) {
        *(long*)ppMemDataBase = 0L;
        return 0;
    }
    /// <summary>
    /// Empty body; calling it changes nothing.
    /// </summary>
    internal static void ResetStaticViewData() {
    }
    /// <summary>
    /// True only for beam type value 2. The model argument plays no part, so every model gives the
    /// same answer for the same type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRcBeam(CEsaModelForRC* model, tagTEP_BeamType tBeamType) {
        return tBeamType == (tagTEP_BeamType)2;
    }
    /// <summary>
    /// Returns 0 without reading the model or the member list.
    /// </summary>
    internal static unsafe int ExecuteLoads(CEsaModelForRC* model, CLongArray* aMembrs) {
        return 0;
    }
    /// <summary>
    /// Returns 0 without reading any of its arguments.
    /// </summary>
    internal static unsafe int ReadMultipleNormLoads(CEsaModelForRC* model, int nBeamId, IEP_DsHandler* pDs, sEP_CatLibraryID CssCatLibID) {
        return 0;
    }
    /// <summary>
    /// Empty body: the member is left as it was passed in.
    /// </summary>
    internal static unsafe void SetupMemberData(CEsaModelForRC* model, CMember1D* mem1D) {
    }
    /// <summary>
    /// Casts to the base model, forwards to CloseAnalysisModel and discards its int result, so a
    /// failure there is not reported to the caller.
    /// </summary>
    internal static unsafe void CloseAnalysisMember(CEsaModelForRC* model, CMember1D* mem1D) {
        CloseAnalysisModel((CEsaModelBase*)model, mem1D);
    }
    /// <summary>
    /// Same equality contract as the eTypeOfProperty overload: 1 for equal values, 0 otherwise, and
    /// an invalid-argument exception when either pointer is null.
    /// </summary>
    internal static unsafe int CompareElements(int* pElement1, int* pElement2) {
        if (pElement1 == null || pElement2 == null) {
            AfxThrowInvalidArgException();
        }
        return *pElement1 == *pElement2 ? 1 : 0;
    }
    /// <summary>
    /// Fills the first 8 bytes of time with the current 64-bit time. Passing null to _time64 means
    /// the value is only returned and not stored anywhere else.
    /// </summary>
    internal static unsafe ATL.CTime* ConstructCurrentTime(ATL.CTime* time) {
        long now = _time64(null);
        *(long*)time = now;
        return time;
    }
    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe std.ax* ReturnStringAllocator(std.ax* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns the allocator pointer it was given, unchanged.
    /// </summary>
    internal static unsafe std.be* RebindAllocator(std.be* _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Returns _Arg unchanged, with no conversion performed.
    /// </summary>
    internal static unsafe char** ConvertStringPointer(char** _Arg) {
        return _Arg;
    }
    /// <summary>
    /// Empty body: the call has no effect and frees nothing.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, e.__clr_placement_new_t A_2) {
    }
    /// <summary>
    /// Runs the same checks in the same order as SafeMemoryCopy. Example: a 4-byte destination and
    /// a 4-byte source, both non-null, have equal sizes, so all 4 bytes are copied and 0 is
    /// returned.
    /// </summary>
    internal static unsafe int SafeCopyMemoryF(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        // A failed copy leaves the destination all zeros. With a 32-byte destination and a null
        // 16-byte source, all 32 bytes are cleared before 22 is returned.
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Destroys the array by passing it, cast to el*, to baq.
    /// </summary>
    internal static unsafe void DestroyArray(CLinearGroupArray* array) {
        baq((el*)array);
    }
    /// <summary>
    /// CLongArray, fe and ff all reach bal through a cast to eh*, so these three arrays share one
    /// teardown routine and must all have the layout bal reads.
    /// </summary>
    internal static unsafe void DestroyArray(CLongArray* array) {
        bal((eh*)array);
    }
    /// <summary>
    /// Uses bal through the eh* cast, like the CLongArray overload.
    /// </summary>
    internal static unsafe void DestroyArray(fe* array) {
        bal((eh*)array);
    }
    /// <summary>
    /// Uses bal through the eh* cast, like the CLongArray and fe overloads.
    /// </summary>
    internal static unsafe void DestroyArray(ff* array) {
        bal((eh*)array);
    }
    /// <summary>
    /// fg arrays are torn down by bay after a cast to en*.
    /// </summary>
    internal static unsafe void DestroyArray(fg* array) {
        bay((en*)array);
    }
    /// <summary>
    /// fh arrays are torn down by bbd after a cast to eo*.
    /// </summary>
    internal static unsafe void DestroyArray(fh* array) {
        bbd((eo*)array);
    }
    /// <summary>
    /// True for beam type values 1 and 12 only. As in the CEsaModelForRC overload the model is
    /// ignored, but the two overloads accept different values, so which overload runs decides the
    /// answer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IsRcBeam(CEsaModelForRCBD* model, tagTEP_BeamType tBeamType) {
        return tBeamType == (tagTEP_BeamType)1 || tBeamType == (tagTEP_BeamType)12;
    }
    /// <summary>
    /// Tears down the beam-pair array through bat after a cast to em*.
    /// </summary>
    internal static unsafe void DestroyArray(CBeamPairsArray* array) {
        bat((em*)array);
    }
    /// <summary>
    /// Zeroes the first 8 bytes of info and returns the same pointer.
    /// </summary>
    internal static unsafe ep* ConstructUserInfo(ep* info) {
        *(long*)info = 0L;
        return info;
    }
    /// <summary>
    /// Move that tolerates overlap and reports failure by exception, not by return value. The
    /// checks run in this order: zero length, null destination, null source, destination too small.
    /// Unlike the copy helpers it never clears the destination. Example: _S1max 10 and _N 12 give
    /// 34 and an invalid-argument exception, with the destination untouched; _N 10 moves all 10
    /// bytes.
    /// </summary>
    internal static unsafe void SafeMemoryMove(void* _S1, ulong _S1max, void* _S2, ulong _N) {
        int result;
        // A zero count succeeds even when the pointers are null.
        if (_N == 0ul) {
            result = 0;
        } else if (_S1 == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            result = 22;
        } else if (_S2 == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            result = 22;
        } else if (_S1max < _N) {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            result = 34;
        } else {
            // memmove lets _S1 and _S2 overlap, for instance when elements are shifted within one
            // array.
            memmove(_S1, _S2, _N);
            result = 0;
        }
        // Maps the code to an outcome: 0 and 80 return quietly, 12 throws a memory exception, and
        // 22, 34 or any other value throws an invalid-argument exception.
        switch (result) {
        case 0:
        case 80:
            break;
        case 12:
            AfxThrowMemoryException();
            break;
        case 22:
        case 34:
            AfxThrowInvalidArgException();
            break;
        default:
            AfxThrowInvalidArgException();
            break;
        }
    }
    /// <summary>
    /// Empty body, so the call leaves both pointers and any memory behind them untouched.
    /// </summary>
    internal static unsafe void delete(void* A_0, void* A_1, d.__clr_placement_new_t A_2) {
    }
    /// <summary>
    /// Returns the error code instead of throwing, and leaves the destination untouched on failure.
    /// Each pointer is checked before the size, so a null source with a too-small destination
    /// reports 22, not 34.
    /// </summary>
    internal static unsafe int SafeMemoryMoveChecked(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        // Equal sizes pass: a 16-byte destination takes a 16-byte source, while a 15-byte
        // destination would fail with 34.
        if (_DestinationSize < _SourceSize) {
            *_errno() = 34;
            _invalid_parameter_noinfo();
            return 34;
        }
        // memmove keeps the result correct when the two ranges overlap.
        memmove(_Destination, _Source, _SourceSize);
        return 0;
    }
    /// <summary>
    /// Copy that fills with zeros on failure; its checks and return codes match SafeMemoryCopy.
    /// Example: a non-null 12-byte source into a 10-byte destination clears the 10 bytes and
    /// returns 34, rather than copying the first 10.
    /// </summary>
    internal static unsafe int SafeCopyMemoryWithFill(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        // The wipe uses the destination's size: a 10-byte destination is fully zeroed even though
        // the source asked for 12.
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Frees the array through bdc after casting it to eq*.
    /// </summary>
    internal static unsafe void DestroyArray(CSelectedSupportArray* array) {
        bdc((eq*)array);
    }
    /// <summary>
    /// Maps the model's designer setting to a short: value 2 gives 0, and every other value,
    /// including 3, gives 1, because 1 is also the starting value.
    /// </summary>
    internal static unsafe short GetRcDesignerType(CEsaModelForRCPB* model) {
        short designerType = 1;
        // awt is called a second time only when the first result is not 2, so it is queried once
        // or twice.
        if (awt((CEsaModelForRC*)model) == (eRCDesigner)2) {
            designerType = 0;
        } else if (awt((CEsaModelForRC*)model) == (eRCDesigner)3) {
            designerType = 1;
        }
        return designerType;
    }
    /// <summary>
    /// Same contract as SafeMemoryCopy. Example: _SourceSize 0 returns 0 at once, even with a null
    /// destination, and leaves errno unchanged.
    /// </summary>
    internal static unsafe int SafeCopyMemoryB(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Copies only the first 8 bytes of second into target and returns target. Data past those 8
    /// bytes is not copied, and afterwards both objects hold the same value in that field.
    /// </summary>
    internal static unsafe CEsaRcDataXchanger* AssignDataExchanger(CEsaRcDataXchanger* target, CEsaRcDataXchanger* second) {
        *(long*)target = *(long*)second;
        return target;
    }
    /// <summary>
    /// Runs DestroyString on the combination's own address, treating the start of the
    /// EsaCombination as the string to destroy. No other part of it is touched.
    /// </summary>
    internal static unsafe void DestroyCombination(EsaCombination* combination) {
        DestroyString((ATL.av*)combination);
    }
    /// <summary>
    /// Straight-line distance between two points: the differences on each axis are squared and
    /// summed before the square root. From (0,0,0) to (3,4,12) it gives sqrt(9 + 16 + 144) = 13.
    /// Taking Math.Abs first does not change the result, since squares are never negative. The
    /// exchanger argument is not read.
    /// </summary>
    internal static unsafe double ComputeDistance(CEsaRcDataXchanger* exchanger, CADS.RcDesignersLink.StructuralModel.Coordinate start, CADS.RcDesignersLink.StructuralModel.Coordinate end) {
        double dx = System.Math.Abs(start.X - end.X);
        double dy = System.Math.Abs(start.Y - end.Y);
        double dz = System.Math.Abs(start.Z - end.Z);
        return System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
    }
    /// <summary>
    /// Builds a Line geometry for line types 0 through 3 and returns null for any other type, so
    /// callers have to handle a null result.
    /// </summary>
    internal static unsafe CADS.RcDesignersLink.StructuralModel.Input.Geometry CreateLineGeometry(CEsaRcDataXchanger* exchanger, CMember1D* EsaAnalysisMember) {
        CADS.RcDesignersLink.StructuralModel.Input.Geometry geometry = null;
        eLineType lineType = GetLineType(EsaAnalysisMember);
        if ((int)lineType == 0 || lineType == (eLineType)1 || lineType == (eLineType)2 || lineType == (eLineType)3) {
            CADS.RcDesignersLink.StructuralModel.Input.Line line = new CADS.RcDesignersLink.StructuralModel.Input.Line();
            // Every supported line type gets the same GeometryType value 0.
            line.GeometryType = (CADS.RcDesignersLink.StructuralModel.GeometryType)0;
            geometry = line;
        }
        return geometry;
    }
    /// <summary>
    /// Builds one segment that covers the whole member: RelativeLength 1, with the same section
    /// name at both ends, describes a uniform member.
    /// </summary>
    internal static unsafe CADS.RcDesignersLink.StructuralModel.Input.ProfileSegment CreateProfileSegment(CEsaRcDataXchanger* exchanger, CMember1D* EsaAnalysisMember) {
        CADS.RcDesignersLink.StructuralModel.Input.ProfileSegment segment = new CADS.RcDesignersLink.StructuralModel.Input.ProfileSegment();
        double length = GetMemberLength(EsaAnalysisMember);
        // The integer ID is widened to double before it becomes text. An ID of 7 becomes 7.0,
        // whose ToString() is "7", so the name has no decimal part.
        double sectionId = GetMemberCrossSectionId(EsaAnalysisMember);
        segment.RelativeLength = 1d;
        segment.SegmentType = (CADS.RcDesignersLink.StructuralModel.ProfileSegmentType)0;
        segment.SectionInfoEndName = sectionId.ToString();
        // The start name is copied from the end name, so the two ends always match.
        segment.SectionInfoStartName = segment.SectionInfoEndName;
        segment.Alignment = (CADS.RcDesignersLink.StructuralModel.ProfileAlignment)0;
        return segment;
    }
    /// <summary>
    /// Creates a new link object on every call and returns it as the interface type. Nothing is
    /// cached, and the exchanger is not read.
    /// </summary>
    internal static unsafe CADS.RcDesignersLink.IRCDesignersLink CreateRcDesignersLink(CEsaRcDataXchanger* exchanger) {
        CADS.RcDesignersLink.IRCDesignersLink link = new CADS.RcDesignersLink.CADSRCDesignersLink();
        return link;
    }
    /// <summary>
    /// Copies the characters up to the first null into a new managed string, so the result does not
    /// depend on the native text afterwards. A null pointer gives an empty string.
    /// </summary>
    internal static unsafe string ToManagedString(CEsaRcDataXchanger* exchanger, ATL.av* s) {
        string result = new string(GetString((ATL.bg*)s));
        return result;
    }
    /// <summary>
    /// Reads the first 8 bytes of holder as a GCHandle value and returns the handle's target cast
    /// to Model. If the holder was zeroed by FreeHandle, the conversion throws
    /// InvalidOperationException. A null target returns null, and a target of another type throws
    /// InvalidCastException.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe CADS.RcDesignersLink.StructuralModel.Input.Model GetModelFromHandle(ModelHandleHolder* holder) {
        // These first 8 bytes of the holder are the raw GCHandle value that AllocHandle wrote.
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (CADS.RcDesignersLink.StructuralModel.Input.Model)handle.Target;
    }
    /// <summary>
    /// Same steps as GetModelFromHandle and returns the same object; no copy of the model is made.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe CADS.RcDesignersLink.StructuralModel.Input.Model GetModelFromHandleCopy(ModelHandleHolder* holder) {
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (CADS.RcDesignersLink.StructuralModel.Input.Model)handle.Target;
    }
    /// <summary>
    /// Replaces the object the stored handle refers to. The handle is a normal, strong one, so the
    /// new model stays alive until the handle is given another target or freed.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe ModelHandleHolder* SetModelInHandle(ModelHandleHolder* holder, CADS.RcDesignersLink.StructuralModel.Input.Model t) {
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        // Setting Target on this local copy still changes the shared handle, because a GCHandle
        // value only identifies a slot in the runtime's handle table.
        handle.Target = (object)t;
        return holder;
    }
    /// <summary>
    /// Frees the handle and zeroes the holder. A second call then reads a zero value and the
    /// conversion throws, so each handle can be freed only once.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(ModelHandleHolder* holder) {
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)holder = 0L;
    }
    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores it in the first 8 bytes of holder.
    /// The handle lasts until FreeHandle runs, so every AllocHandle needs exactly one FreeHandle.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe ModelHandleHolder* AllocHandle(ModelHandleHolder* holder) {
        // A null target is allowed; a model is attached later with SetModelInHandle.
        System.IntPtr handlePointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)holder = (long)handlePointer.ToPointer();
        return holder;
    }
    /// <summary>
    /// Same contract as SafeMemoryCopy. Example: a null destination returns 22 at once and writes
    /// nothing, even when the source is null as well.
    /// </summary>
    internal static unsafe int SafeCopyMemoryC(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Same contract as SafeMemoryCopy. Example: a 64-byte destination and a 64-byte source whose
    /// pointer is null pass the size test but fail the null test, so 64 bytes are zeroed and 22 is
    /// returned.
    /// </summary>
    internal static unsafe int SafeCopyMemoryD(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Casts to the base RC model and lets awi clear it.
    /// </summary>
    internal static unsafe void ClearResults(CEsaModelForRC_UT* model) {
        awi((CEsaModelForRC*)model);
    }
    /// <summary>
    /// Returns 0 and ignores flags.
    /// </summary>
    internal static unsafe int ExecuteLoads(CEsaModelForRC_UT* model, int flags) {
        return 0;
    }
    /// <summary>
    /// Constant false: neither aIDBeams nor bPrepareResults is read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PrepareMultipleResults(CEsaModelForRC_UT* model, CLongArray* aIDBeams, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bPrepareResults) {
        return false;
    }
    /// <summary>
    /// Casts to CEsaModelForRCBD and clears the model through azg.
    /// </summary>
    internal static unsafe void ClearResults(CEsaModelForRCBD_UT* model) {
        azg((CEsaModelForRCBD*)model);
    }
    /// <summary>
    /// Returns 0; flags is ignored.
    /// </summary>
    internal static unsafe int ExecuteLoads(CEsaModelForRCBD_UT* model, int flags) {
        return 0;
    }
    /// <summary>
    /// Always false, whatever beams are listed.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PrepareMultipleResults(CEsaModelForRCBD_UT* model, CLongArray* aIDBeams, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bPrepareResults) {
        return false;
    }
    /// <summary>
    /// Casts to CEsaModelForRCPB and clears the model through bco.
    /// </summary>
    internal static unsafe void ClearResults(CEsaModelForRCPB_UT* model) {
        bco((CEsaModelForRCPB*)model);
    }
    /// <summary>
    /// Always false; the arguments are not read.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool PrepareMultipleResults(CEsaModelForRCPB_UT* model, CLongArray* aIDBeams, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bPrepareResults) {
        return false;
    }
    /// <summary>
    /// Returns 0 without touching the model.
    /// </summary>
    internal static unsafe int ExecuteLoads(CEP_EsaModelForRC_UT* model) {
        return 0;
    }
    /// <summary>
    /// Same contract as SafeMemoryCopy. Example: a 100-byte destination and a non-null 40-byte
    /// source copy 40 bytes, leave the other 60 unchanged and return 0.
    /// </summary>
    internal static unsafe int SafeCopyMemoryE(void* _Destination, ulong _DestinationSize, void* _Source, ulong _SourceSize) {
        if (_SourceSize == 0ul) {
            return 0;
        }
        if (_Destination == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        if (_Source != null && _DestinationSize >= _SourceSize) {
            memcpy(_Destination, _Source, _SourceSize);
            return 0;
        }
        memset(_Destination, 0, _DestinationSize);
        if (_Source == null) {
            *_errno() = 22;
            _invalid_parameter_noinfo();
            return 22;
        }
        *_errno() = 34;
        _invalid_parameter_noinfo();
        return 34;
    }
    /// <summary>
    /// Calls RawDllMain with a null module handle, reason 1 and a null reserved pointer, then
    /// returns instance unchanged so the method can be used like a constructor.
    /// </summary>
    internal static unsafe PostRawDllMain* CallRawDllMainAttach(PostRawDllMain* instance) {
        RawDllMain(null, 1u, null);
        return instance;
    }
    /// <summary>
    /// Counterpart of CallRawDllMainAttach: calls RawDllMain with reason 0 and null arguments.
    /// </summary>
    internal static unsafe void CallRawDllMainDetach() {
        RawDllMain(null, 0u, null);
    }
    /// <summary>
    /// For the stored handle pointer, returns the GCHandle struct itself boxed as ValueType, not
    /// the object that handle refers to. With no stored pointer it returns null.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetAppDomainValue() {
        if (AppDomainValueHandle != null) {
            nint handlePointer = new System.IntPtr(AppDomainValueHandle);
            return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(handlePointer);
        }
        return null;
    }
    /// <summary>
    /// Clears the stored handle pointer first, so GetAppDomainValue returns null unless that field
    /// is filled again, and then passes value to SetAppDomainValueInternal.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void SetAppDomainValue(object value) {
        AppDomainValueHandle = null;
        SetAppDomainValueInternal(value);
    }
    /// <summary>
    /// True when bht() returns a non-null object. AcquireLockCount and the Try monitor methods
    /// branch on this.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool HasAppDomainValue() {
        return bht() != null;
    }
    /// <summary>
    /// Reference count for the app-domain value. When no value exists, the first acquire creates a
    /// new object and restarts the count at 0, so that call leaves LockCount at 1 and each further
    /// call adds one.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void AcquireLockCount() {
        if (!HasAppDomainValue()) {
            // new object() supplies a fresh object with its own identity as the app-domain value.
            SetAppDomainValue(new object());
            LockCount = 0;
        }
        LockCount = LockCount + 1;
    }
    /// <summary>
    /// Lowers LockCount by one and calls bhu() when it reaches 0: from 2 it drops to 1 with nothing
    /// else happening, from 1 to 0 with bhu(). Calls must balance AcquireLockCount, or the count
    /// passes below 0 and never equals 0 again.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ReleaseLockCount() {
        LockCount = LockCount - 1;
        if (LockCount == 0) {
            bhu();
        }
    }
    /// <summary>
    /// Locks on the object bht() returns. Monitor.Enter throws ArgumentNullException when that
    /// object is null, which is why TryEnterMonitor checks first.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void EnterMonitor() {
        System.Threading.Monitor.Enter(bht());
    }
    /// <summary>
    /// Releases the lock on bht()'s object. Monitor.Exit throws SynchronizationLockException if the
    /// calling thread does not hold the lock, so only the thread that entered may call it.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void ExitMonitor() {
        System.Threading.Monitor.Exit(bht());
    }
    /// <summary>
    /// Enters the monitor only when an app-domain value exists, and reports whether it entered. A
    /// true result must be matched by one exit on the same thread.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterMonitor() {
        bool entered = false;
        if (HasAppDomainValue()) {
            EnterMonitor();
            entered = true;
        }
        return entered;
    }
    /// <summary>
    /// Exits only when an app-domain value exists, and reports whether it exited.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitMonitor() {
        bool exited = false;
        if (HasAppDomainValue()) {
            ExitMonitor();
            exited = true;
        }
        return exited;
    }
    /// <summary>
    /// Always raises the lock count, then reports whether the value exists. The count goes up even
    /// when the result is false, so a balancing ReleaseLock is needed either way.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IncrementAndCheck() {
        AcquireLockCount();
        return HasAppDomainValue();
    }
    /// <summary>
    /// Wrapper around ReleaseLockCount; it is the partner of IncrementAndCheck.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static void ReleaseLock() {
        ReleaseLockCount();
    }
    /// <summary>
    /// Sets up the exit list held in arm, arq and arn: a 256-byte unmanaged block is allocated, its
    /// encoded address is stored in arm and copied to arq, and arn is set to 32. Returns 1 when
    /// this setup ran and 0 otherwise.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m() {
        int result = 0;
        // Setup happens only when IncrementAndCheck reports a value, but the lock count is raised
        // in both cases.
        if (IncrementAndCheck()) {
            // AllocHGlobal throws OutOfMemoryException rather than returning zero, so the block is
            // non-null whenever the next line runs.
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            arm = (delegate*<void>*)EncodePointer(block.ToPointer());
            arq = arm;
            // 32 entries = 256 bytes / 8 bytes per function pointer.
            arn = 32ul;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Same setup, but for the app-domain exit-list fields, and it returns 1 whether or not the
    /// allocation happened.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe int _initatexit_app_domain() {
        if (IncrementAndCheck()) {
            System.IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(256);
            // Begin and end start equal, which marks the list as empty.
            __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(block.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32ul;
        }
        return 1;
    }
    /// <summary>
    /// Reports a second failure that happened while cleaning up after the first one.
    /// nestedException is null when that second failure was not a System.Exception.
    /// </summary>
    internal static void ThrowNestedLoadFailure(System.Exception innerException, System.Exception nestedException) {
        throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
    }
    /// <summary>
    /// Throws a ModuleLoadException that carries only the message.
    /// </summary>
    internal static void ThrowModuleLoadFailure(string errorMessage) {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
    }
    /// <summary>
    /// Throws a ModuleLoadException with the message and the exception that caused it;
    /// innerException may be null.
    /// </summary>
    internal static void ThrowModuleLoadFailureWithInner(string errorMessage, System.Exception innerException) {
        throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
    }
    /// <summary>
    /// Adds handler to the ModuleUninitializer's handler list. RegisterUnloadEvents uses this for
    /// OnProcessUnload.
    /// </summary>
    internal static void RegisterUnloadHandler(System.EventHandler handler) {
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
    }
    /// <summary>
    /// Returns false while the stored reason is 0 or 1 and true for any other value. These are the
    /// same values CallRawDllMainDetach and CallRawDllMainAttach pass to RawDllMain.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool __scrt_is_safe_for_managed_code() {
        uint reason = __scrt_native_dllmain_reason;
        switch (reason) {
        case 0:
        case 1:
            return false;
        }
        return true;
    }
    /// <summary>
    /// Ignores cookie, keeps a boxed int.MaxValue reachable up to this point with GC.KeepAlive, and
    /// returns 0.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe int KeepAliveCookie(void* cookie) {
        System.GC.KeepAlive((object)int.MaxValue);
        return 0;
    }
    /// <summary>
    /// Parsed as (bil() &amp;&amp; !ary) || (bim() &amp;&amp; !ase &amp;&amp; state == 0), because
    /// &amp;&amp; binds tighter than ||. If bil() is true and ary is false, the result is true and
    /// bim() is never called; otherwise all three right-hand conditions must hold.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool CanUseManagedCode() {
        return bil() && !ary || bim() && !ase && (int)__scrt_current_native_startup_state == 0;
    }
    /// <summary>
    /// Returns the arw flag as is.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsNativeInitialized() {
        return arw;
    }
    /// <summary>
    /// After this call OnProcessUnload does nothing until the field is set to a nonzero value
    /// again.
    /// </summary>
    internal static void ResetUnloadRegistered() {
        IsUnloadRegistered = 0;
    }
    /// <summary>
    /// Lets a later OnProcessUnload win the Interlocked.Exchange again and repeat the unload work.
    /// </summary>
    internal static void ResetUnloadStarted() {
        UnloadStarted = 0;
    }
    internal static void ResetLoaderFlag() {
        LoaderFlag = false;
    }
    internal static void ResetExitProgress() {
        ExitProgress = (CrtImplementationDetails.Progress)0;
    }
    internal static void ResetManagedStartupProgress() {
        ManagedStartupProgress = (CrtImplementationDetails.Progress)0;
    }
    internal static void ResetDomainUnloadProgress() {
        DomainUnloadProgress = (CrtImplementationDetails.Progress)0;
    }
    internal static void ResetThreadInitProgress() {
        ThreadInitProgress = (CrtImplementationDetails.Progress)0;
    }
    /// <summary>
    /// The load-error text is set before bip() runs, so if bip() fails, a later GetLoadErrorMessage
    /// on this support names the default-appdomain stage.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* support) {
        SetLoadErrorMessage((LoadErrorHolder*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        bip();
    }
    /// <summary>
    /// Stores the stage message and then registers OnProcessUnload, so if registration throws, this
    /// message is the one left in place.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterUnloadEvents(CrtImplementationDetails.LanguageSupport* support) {
        SetLoadErrorMessage((LoadErrorHolder*)support, "The C++ module failed to load during registration for the unload events.\n");
        RegisterUnloadHandler(new System.EventHandler(OnProcessUnload));
    }
    /// <summary>
    /// Runs _app_exit_callback. OnProcessUnload and ReleaseOnLoadFailure both go through here.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static void RunAppExitCallback() {
        _app_exit_callback();
    }
    /// <summary>
    /// Runs _exit_callback and clears ary. If asb is set, _cexit runs the CRT exit work, then the
    /// startup state is reset to 0 and asb cleared, so that work runs once each time asb is set.
    /// ase is cleared in every case, the cookie is ignored, and the result is always 0.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe int RunExitCallback(void* cookie) {
        _exit_callback();
        ary = false;
        if (asb) {
            _cexit();
            // The startup state returns to its zero value only after _cexit has run.
            __scrt_current_native_startup_state = (__scrt_native_startup_state)0;
            asb = false;
        }
        ase = false;
        return 0;
    }
    /// <summary>
    /// Runs the unload work at most once, and only when unload was registered and this call is the
    /// first to swap UnloadStarted from 0 to 1. arz is decremented before the callback, and if that
    /// made it 0, bjg() runs after the callback. With arz at 2 only the callback runs; with arz at
    /// 1 the callback runs and then bjg().
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    [System.Security.SecurityCritical]
    internal static void OnProcessUnload(object A_0, System.EventArgs A_1) {
        if (IsUnloadRegistered != 0 && System.Threading.Interlocked.Exchange(ref UnloadStarted, 1) == 0) {
            // The decrement happens before the callback, so whether bjg() runs depends on the
            // count as it was on entry.
            bool lastReference = System.Threading.Interlocked.Decrement(ref arz) == 0;
            RunAppExitCallback();
            if (lastReference) {
                bjg();
            }
        }
    }
    /// <summary>
    /// Drops the reference taken by InitializeNativeModule after a failed load, using the same
    /// decrement, callback and bjg() steps as OnProcessUnload but without the registration check.
    /// Any failure during this cleanup is thrown as a nested-load exception that keeps the original
    /// innerException.
    /// </summary>
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void ReleaseOnLoadFailure(CrtImplementationDetails.LanguageSupport* support, System.Exception innerException) {
        try {
            bool lastReference = System.Threading.Interlocked.Decrement(ref arz) == 0;
            RunAppExitCallback();
            if (lastReference) {
                bjg();
            }
        } catch (System.Exception nestedException) {
            ThrowNestedLoadFailure(innerException, nestedException);
        } catch {
            // A throw of a non-Exception object gives nothing to pass on, so null is passed as the
            // nested exception.
            ThrowNestedLoadFailure(innerException, null);
        }
    }
    /// <summary>
    /// Allocates the GCHandle that holds the load-error message; pair it with
    /// ReleaseLanguageSupport.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe CrtImplementationDetails.LanguageSupport* AllocLanguageSupport(CrtImplementationDetails.LanguageSupport* support) {
        AllocLoadErrorMessage((LoadErrorHolder*)support);
        return support;
    }
    /// <summary>
    /// Frees that handle and zeroes the holder. A second call on the same support throws when it
    /// converts the zero value.
    /// </summary>
    [System.Security.SecurityCritical]
    internal static unsafe void ReleaseLanguageSupport(CrtImplementationDetails.LanguageSupport* support) {
        FreeLoadErrorMessage((LoadErrorHolder*)support);
    }
    /// <summary>
    /// Loads the native side under a reference count: arz is raised, then bjd(support) runs. On any
    /// failure the reference is dropped again, but only if it was actually taken, and a
    /// ModuleLoadException carrying the current stage message is thrown.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, System.Runtime.ConstrainedExecution.Cer.Success)]
    internal static unsafe void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* support) {
        bool referenceTaken = false;
        // Prepares the constrained region so that its finally block is compiled ahead of time and
        // cannot fail for lack of preparation.
        System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
        try {
            SetLoadErrorMessage((LoadErrorHolder*)support, "The C++ module failed to load.\n");
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            // The increment sits in a finally block because the runtime does not interrupt finally
            // blocks with thread aborts, so arz and referenceTaken always change together.
            try {
            } finally {
                System.Threading.Interlocked.Increment(ref arz);
                referenceTaken = true;
            }
            // If this throws, the catch below reads the stage message stored last, so a stage that
            // set its own text is the one named in the error.
            bjd(support);
        } catch (System.Exception exception) {
            // Without this flag, a failure before the increment would lower a count this call
            // never raised.
            if (referenceTaken) {
                ReleaseOnLoadFailure(support, exception);
            }
            // The message is read after cleanup, so it reports the last stage message stored.
            ThrowModuleLoadFailureWithInner(GetLoadErrorMessage((LoadErrorHolder*)support), exception);
        } catch {
            if (referenceTaken) {
                ReleaseOnLoadFailure(support, null);
            }
            ThrowModuleLoadFailureWithInner(GetLoadErrorMessage((LoadErrorHolder*)support), (System.Exception)null);
        }
    }
    /// <summary>
    /// Reads the holder's GCHandle and returns its target as a string, which is null until a
    /// message has been set.
    /// </summary>
    [System.Security.SecuritySafeCritical]
    internal static unsafe string GetLoadErrorMessage(LoadErrorHolder* holder) {
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        return (string)handle.Target;
    }
    /// <summary>
    /// Replaces the message held by the handle and returns the holder. The handle must already
    /// exist from AllocLoadErrorMessage.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe LoadErrorHolder* SetLoadErrorMessage(LoadErrorHolder* holder, string t) {
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Target = (object)t;
        return holder;
    }
    /// <summary>
    /// Frees the handle and zeroes the holder, so a later Get or Set on it throws
    /// InvalidOperationException.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeLoadErrorMessage(LoadErrorHolder* holder) {
        nint handlePointer = new System.IntPtr(*(long*)holder);
        System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePointer;
        handle.Free();
        *(long*)holder = 0L;
    }
    /// <summary>
    /// Allocates a normal GCHandle with a null target and stores it in the holder's first 8 bytes.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe LoadErrorHolder* AllocLoadErrorMessage(LoadErrorHolder* holder) {
        System.IntPtr handlePointer = (nint)System.Runtime.InteropServices.GCHandle.Alloc((object)null);
        *(long*)holder = (long)handlePointer.ToPointer();
        return holder;
    }
    /// <summary>
    /// Returns the handle of the module that defines the ThisModule type; ResolveMethodPointer
    /// resolves tokens against it.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle() {
        return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
    }
    /// <summary>
    /// Treats the pointer value as a metadata token of that module, resolves it to a method and
    /// returns the method's native entry point. Only the low 32 bits count, so a value of
    /// 0x1_0600_0001 resolves the same as 0x0600_0001. A token that does not name a method there
    /// makes ResolveMethodHandle throw.
    /// </summary>
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(delegate*<void*> methodToken) {
        System.ModuleHandle module = GetThisModuleHandle();
        // Narrowing to int keeps only the low 32 bits of the pointer value.
        System.RuntimeMethodHandle method = module.ResolveMethodHandle((int)(nint)methodToken);
        System.IntPtr functionPointer = method.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }
}

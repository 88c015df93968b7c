using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly:global::System.Runtime.CompilerServices.CompilationRelaxations(8)]
[assembly:global::System.Security.Permissions.UIPermission(global::System.Security.Permissions.SecurityAction.RequestMinimum, Unrestricted = true)]
[assembly:global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.RequestMinimum, UnmanagedCode = true)]
[assembly:global::System.Runtime.CompilerServices.RuntimeCompatibility(WrapNonExceptionThrows = true)]
[assembly:global::System.Diagnostics.Debuggable(global::System.Diagnostics.DebuggableAttribute.DebuggingModes.Default | global::System.Diagnostics.DebuggableAttribute.DebuggingModes.DisableOptimizations | global::System.Diagnostics.DebuggableAttribute.DebuggingModes.IgnoreSymbolStoreSequencePoints | global::System.Diagnostics.DebuggableAttribute.DebuggingModes.EnableEditAndContinue)]
[assembly:global::System.Security.SecurityTransparent]
[assembly:global::System.Runtime.InteropServices.TypeLibVersion(1, 0)]
[assembly:global::System.Reflection.AssemblyVersion("0.0.0.0")]
[assembly:global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.RequestMinimum, SkipVerification = true)]
[assembly:global::System.Security.Permissions.SecurityPermission(global::System.Security.Permissions.SecurityAction.RequestMinimum, Execution = true)]
[assembly:global::System.Reflection.AssemblyFileVersion("0.0.0.0")]
[assembly:global::System.Reflection.AssemblyTitle("DesignFormsLink")]

internal partial class Module1
{
    /// <summary>
    /// HRESULT 0x80004003 written as a signed 32-bit value. The checked GetInterface overloads pass
    /// it to _com_issue_error when the wrapped slot holds zero.
    /// </summary>
    private const int E_POINTER = -2147467261;
    /// <summary>
    /// HRESULT 0x80004002 written as a signed 32-bit value. The ConstructComPtr overloads and
    /// ConstructVectorLongPtr let this one failure code return normally instead of raising it, so
    /// after them the caller must test the slot itself.
    /// </summary>
    private const int E_NOINTERFACE = -2147467262;

    /// <summary>
    /// FixedAddressValueType makes the runtime keep each of these statics at a single address for
    /// the life of the application domain. Native code can therefore hold a pointer to one of them
    /// across garbage collections.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int hv = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress hx = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress hz = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ie = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static bool ih = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress ii = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static global::CrtImplementationDetails.Progress ik = default;

    /// <summary>
    /// Points into an array of parameterless unmanaged function pointers. The field has the same
    /// fixed-address attribute as its neighbours.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe void* iz = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static int ja = default;

    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static ulong __exit_list_size_app_domain = default;

    /// <summary>
    /// Same pointer type as __onexitend_app_domain, and it also keeps one address for the whole
    /// application domain.
    /// </summary>
    [global::System.Runtime.CompilerServices.FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain = default;

    /// <summary>
    /// Bound by name to the KERNEL32 export. The reliability contract declares that the call
    /// succeeds and does not corrupt state, which lets it be called inside constrained execution
    /// regions.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint="DecodePointer")]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [global::System.Security.SecurityCritical]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    public static extern unsafe void* DecodePointer(void* _Ptr);

    /// <summary>
    /// Counterpart of DecodePointer, with the same contract and binding. A value produced here is
    /// meant to be decoded with DecodePointer in the same process before it is used as a pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("KERNEL32.dll", EntryPoint="EncodePointer")]
    [global::System.Runtime.ConstrainedExecution.ReliabilityContract(global::System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState, global::System.Runtime.ConstrainedExecution.Cer.Success)]
    [global::System.Security.SecurityCritical]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* EncodePointer(void* _Ptr);

    /// <summary>
    /// Two-pointer string constructor. ConstructAt, ConstructCopyAt, ConstructMoveAt and
    /// ConstructValue below all pass it the placement address as p0 and the source string as p1,
    /// then return what it returns.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* ConstructString(global::ATL.CStringW* p0, global::ATL.CStringW* p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* @new(ulong p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeBlock(void* p0, ulong p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_destroy(global::__std_exception_data* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __std_exception_copy(global::__std_exception_data* p0, global::__std_exception_data* p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _CxxThrowException(void* p0, global::_s__ThrowInfo* p1);

    /// <summary>
    /// Sized release. The DeletingDestructor overloads call it with the element's byte size (80,
    /// 24, 64 or 8) only when bit 0 of their flags argument is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0, ulong p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void _invoke_watson(char* p0, char* p1, char* p2, uint p3, ulong p4);

    /// <summary>
    /// Unsized release overload, kept apart from the sized one above that the DeletingDestructor
    /// overloads use.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ThrowLengthError(sbyte* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* AssignString(global::ATL.CStringW* p0, char* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GroupFillIds(global::CGroup* p0, global::std.IntVector* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GroupSetState(global::CGroup* p0, [MarshalAs(UnmanagedType.U1)] bool p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GroupFillItems(global::CGroup* p0, global::std.GroupItemVector* p1);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void GroupSetTexts(global::CGroup* p0, global::ATL.CStringW* p1, global::ATL.CStringW* p2);

    /// <summary>
    /// First step of DeletingDestructor for group items; the memory, if released at all, is
    /// released after this returns.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGroupItem(global::CGroupItem* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::CGroupItem* ConstructGroupItem(global::CGroupItem* p0, global::ATL.CStringW* p1, global::ATL.CStringW* p2, int p3, [MarshalAs(UnmanagedType.U1)] bool p4);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* CopyString(global::ATL.CStringW* p0, global::ATL.CStringW* p1);

    /// <summary>
    /// Two-argument group constructor. ConstructAt(CGroup*, CGroup*) passes it the placement
    /// address and the source group; the one-argument overload further down takes only the target.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::CGroup* ConstructGroup(global::CGroup* p0, global::CGroup* p1);

    /// <summary>
    /// DeletingDestructor(CGroup*) runs this before it looks at its flags, so the group is torn
    /// down whether or not its 80 bytes are then released.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyGroup(global::CGroup* p0);

    /// <summary>
    /// One-argument group constructor, taking only the target address, unlike the copying form
    /// above.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::CGroup* ConstructGroup(global::CGroup* p0);

    /// <summary>
    /// String teardown used both by DeletingDestructor(CStringW*) and by DestroyValue, so a value
    /// is torn down exactly as a string is.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyString(global::ATL.CStringW* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CSimpleStringW* ConstructSimpleString(global::ATL.CSimpleStringW* p0, global::ATL.IAtlStringMgr* p1);

    /// <summary>
    /// GetDefaultStringManager returns this pointer as it is, without checking it.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.IAtlStringMgr* AfxGetStringManager();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroySimpleString(global::ATL.CSimpleStringW* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InitCriticalSection(global::_RTL_CRITICAL_SECTION* p0, uint p1, uint p2);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CAtlComModule* ConstructComModule(global::ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void TermComModule(global::ATL.CAtlComModule* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyComModule(global::ATL.CAtlComModule* p0);

    /// <summary>
    /// Assignment between two strings. AssignValue uses it with both value pointers viewed as
    /// strings, which is valid because a value holds one string at offset zero.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* AssignString(global::ATL.CStringW* p0, global::ATL.CStringW* p1);

    /// <summary>
    /// Overload taking a wide character pointer as its source instead of another string object.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* ConstructString(global::ATL.CStringW* p0, char* p1);

    /// <summary>
    /// Default form with only the target address. The overloads above add a source string, a
    /// character pointer or a string manager.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* ConstructString(global::ATL.CStringW* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memset(void* p0, int p1, ulong p2);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* LocalFree(void* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowMemoryException();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void AfxThrowOleException(int p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _com_issue_error(int p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U2)]
    internal static extern unsafe char GetCharAt(global::ATL.CSimpleStringW* p0, int p1);

    /// <summary>
    /// LoadXmlDocument calls this first; when it returns true no XmlDocument is created and null is
    /// returned at once.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static extern unsafe bool IsStringEmpty(global::ATL.CSimpleStringW* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetCharsLength(char* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* ConstructString(global::ATL.CStringW* p0, global::ATL.IAtlStringMgr* p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.IAtlStringMgr* GetStringManager(global::ATL.CStringW* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void ConcatenateStrings(global::ATL.CSimpleStringW* p0, char* p1, int p2, char* p3, int p4);

    /// <summary>
    /// Returns a string's character buffer. The XML helpers, CompareStrings, FileExists and
    /// ConstructBstr all read text through it, and ConstructBstr keeps the returned pointer.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetChars(global::ATL.CSimpleStringW* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void EmptyString(global::ATL.CSimpleStringW* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int GetStringLength(global::ATL.CSimpleStringW* p0);

    /// <summary>
    /// Called by InvokeAppendString and AppendValueTo, each passing the string being built as p0
    /// and the piece to add as p1.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* AppendString(global::ATL.CStringW* p0, global::ATL.CSimpleStringW* p1);

    /// <summary>
    /// Only the sign of the result is used: CompareStrings maps it to one of three orderings and
    /// StringEquals tests it for zero.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CompareString(global::ATL.CStringW* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int __CxxQueryExceptionSize();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxDetectRethrow(void* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int OleRun(IUnknown* p0);

    /// <summary>
    /// CoCreateInstance below forwards its five arguments here unchanged and returns this HRESULT
    /// as it is.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CoCreateInstanceESA(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

    /// <summary>
    /// FileExists reads a return value of 0xFFFFFFFF as failure and any other value as success.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint GetFileAttributesW(char* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* SysAllocString(char* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* memcpy(void* p0, void* p1, ulong p2);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void FreeBlock(void* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SysFreeString(char* p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int iswalnum(ushort p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* MidString(global::ATL.CStringW* p0, global::ATL.CStringW* p1, int p2, int p3);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* LeftString(global::ATL.CStringW* p0, global::ATL.CStringW* p1, int p2);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* RightString(global::ATL.CStringW* p0, global::ATL.CStringW* p1, int p2);

    /// <summary>
    /// Overload that appends a zero-terminated wide character buffer instead of another string
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::ATL.CStringW* AppendString(global::ATL.CStringW* p0, char* p1);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern int AfxIsModuleDll();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int InternalDllMain(global::HINSTANCE__* p0, uint p1, void* p2);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe global::HINSTANCE__* AfxGetInstanceHandleHelper();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int RawDllMain(global::HINSTANCE__* p0, uint p1, void* p2);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int __FrameUnwindFilter(global::_EXCEPTION_POINTERS* p0);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void* _getFiberPtrId();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void _cexit();

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void Sleep(uint p0);

    [global::System.Runtime.InteropServices.DllImport("", EntryPoint="", SetLastError=true, CallingConvention=CallingConvention.Cdecl)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void abort();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static extern void __security_init_cookie();

    /// <summary>
    /// Stores langs as the reader's first 64-bit field and returns the reader. Only the pointer is
    /// stored, so the vector must outlive the reader; DestroyGroupReader leaves the vector alone.
    /// </summary>
    internal static unsafe global::CGroupReader* ConstructGroupReader(global::CGroupReader* reader, global::std.SLangVector* langs)
    {
        *(global::std.SLangVector**)reader = langs;
        return reader;
    }

    /// <summary>
    /// Empty because the reader only keeps the borrowed langs pointer set by ConstructGroupReader,
    /// so there is nothing to release.
    /// </summary>
    internal static unsafe void DestroyGroupReader(global::CGroupReader* reader)
    {
    }

    /// <summary>
    /// Returns its argument unchanged. Marking the vector as something to move from changes no
    /// memory; the caller decides what happens to it.
    /// </summary>
    internal static unsafe global::std.GroupItemVector* Move(global::std.GroupItemVector* _Arg)
    {
        global::std.GroupItemVector* result = _Arg;
        return result;
    }

    /// <summary>
    /// VerifyCompatible does nothing, so two iterators are equal exactly when they hold the same
    /// element address, whatever vector they came from.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(global::std.SLangConstIterator* iterator, global::std.SLangConstIterator* _Right)
    {
        VerifyCompatible(iterator, _Right);
        int num;
        // Each iterator keeps its current element address as its first 64-bit word; the two words
        // are compared as signed integers.
        if (*(long*)iterator == *(long*)_Right)
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        bool result = ((byte)num != 0);
        return result;
    }

    /// <summary>
    /// Steps forward by 24 bytes, one SLang record, which matches the 24 bytes per element used by
    /// Deallocate and DeletingDestructor for SLang. For example, an iterator at offset 0 of the
    /// array moves to offset 24. There is no end check, so callers stop by comparing against End
    /// with IteratorEquals.
    /// </summary>
    internal static unsafe global::std.SLangConstIterator* IteratorIncrement(global::std.SLangConstIterator* iterator)
    {
        *(long*)iterator = *(long*)iterator + 24L;
        global::std.SLangConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Returns the element address kept in the iterator's first word. No test against the end
    /// position is made, so calling this on an end iterator yields the address one past the last
    /// record.
    /// </summary>
    internal static unsafe global::CTraslations.SLang* IteratorDereference(global::std.SLangConstIterator* iterator)
    {
        global::CTraslations.SLang* result = *(global::CTraslations.SLang**)iterator;
        return result;
    }

    /// <summary>
    /// Forward returns the group pointer unchanged, so kd receives the vector and the caller's
    /// pointer as they are.
    /// </summary>
    internal static unsafe void PushBack(global::std.GroupVector* vector, global::CGroup* _Val)
    {
        kd(vector, Forward(_Val));
    }

    /// <summary>
    /// All work is done by ku; MoveAssign calls ku on its target too, before it takes over the
    /// source's storage.
    /// </summary>
    internal static unsafe void DestroyVector(global::std.GroupVector* vector)
    {
        ku(vector);
    }

    /// <summary>
    /// Same shape as the group overload: kj receives the vector and the int pointer unchanged.
    /// </summary>
    internal static unsafe void PushBack(global::std.IntVector* vector, int* _Val)
    {
        kj(vector, Forward(_Val));
    }

    internal static unsafe void DestroyVector(global::std.IntVector* vector)
    {
        kz(vector);
    }

    /// <summary>
    /// Same shape again for group items: ko receives the vector and the unchanged item pointer.
    /// </summary>
    internal static unsafe void PushBack(global::std.GroupItemVector* vector, global::CGroupItem* _Val)
    {
        ko(vector, Forward(_Val));
    }

    internal static unsafe void DestroyVector(global::std.GroupItemVector* vector)
    {
        le(vector);
    }

    /// <summary>
    /// lh fills the iterator that the caller supplies, and that same pointer is returned, so the
    /// result lives in the caller's storage and not on this method's stack.
    /// </summary>
    internal static unsafe global::std.SLangConstIterator* End(global::std.SLangVector* vector, global::std.SLangConstIterator* iterator)
    {
        lh(vector, iterator);
        global::std.SLangConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Fills the caller's iterator through BeginIterator. A walk pairs this with End, steps with
    /// IteratorIncrement and stops when IteratorEquals returns true.
    /// </summary>
    internal static unsafe global::std.SLangConstIterator* Begin(global::std.SLangVector* vector, global::std.SLangConstIterator* iterator)
    {
        BeginIterator(vector, iterator);
        global::std.SLangConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Returns its argument. This and the other Forward, ForwardToConstruct, ForwardMove,
    /// ForwardCopy, ForwardPush, Unfancy and AddressOf overloads only pass a pointer through; the
    /// GetUnwrapped variants that take a pointer to a pointer read one level through it.
    /// </summary>
    internal static unsafe global::CGroup* Forward(global::CGroup* _Arg)
    {
        global::CGroup* result = _Arg;
        return result;
    }

    /// <summary>
    /// PropagateAllocator is the caller and throws the result away, so this call has no effect on
    /// either allocator.
    /// </summary>
    internal static unsafe global::std.GroupAllocator* Move(global::std.GroupAllocator* _Arg)
    {
        global::std.GroupAllocator* result = _Arg;
        return result;
    }

    /// <summary>
    /// ConstructAllocator returns its argument and writes nothing, so the only work is mk on the
    /// same address viewed as the vector's value part. The allocator and the value part share the
    /// pair's starting address, which is also why GetFirst is a plain cast.
    /// </summary>
    internal static unsafe global::std.GroupVectorPair* ConstructPair(global::std.GroupVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.GroupAllocator*)pair);
        mk((global::std.GroupVectorVal*)pair);
        return pair;
    }

    internal static unsafe int* Forward(int* _Arg)
    {
        int* result = _Arg;
        return result;
    }

    /// <summary>
    /// Int counterpart of the group pair: the allocator step does nothing, and ms receives the
    /// pair's address as the value part.
    /// </summary>
    internal static unsafe global::std.IntVectorPair* ConstructPair(global::std.IntVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.IntAllocator*)pair);
        ms((global::std.IntVectorVal*)pair);
        return pair;
    }

    internal static unsafe global::CGroupItem* Forward(global::CGroupItem* _Arg)
    {
        global::CGroupItem* result = _Arg;
        return result;
    }

    /// <summary>
    /// Group item counterpart: nothing is done for the allocator, and mw receives the pair's
    /// address viewed as the value part.
    /// </summary>
    internal static unsafe global::std.GroupItemVectorPair* ConstructPair(global::std.GroupItemVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.GroupItemAllocator*)pair);
        mw((global::std.GroupItemVectorVal*)pair);
        return pair;
    }

    /// <summary>
    /// Empty, so every pair of iterators passes and IteratorEquals compares raw addresses only.
    /// </summary>
    internal static unsafe void VerifyCompatible(global::std.SLangConstIterator* _Left, global::std.SLangConstIterator* _Right)
    {
    }

    /// <summary>
    /// The allocator is at offset zero of the vector, so GetFirst just casts the vector's address;
    /// the same holds for every GetAllocator overload here.
    /// </summary>
    internal static unsafe global::std.GroupAllocator* GetAllocator(global::std.GroupVector* vector)
    {
        global::std.GroupAllocator* result = GetFirst((global::std.GroupVectorPair*)vector);
        return result;
    }

    internal static unsafe global::std.IntAllocator* GetAllocator(global::std.IntVector* vector)
    {
        global::std.IntAllocator* result = GetFirst((global::std.IntVectorPair*)vector);
        return result;
    }

    internal static unsafe global::std.GroupItemAllocator* GetAllocator(global::std.GroupItemVector* vector)
    {
        global::std.GroupItemAllocator* result = GetFirst((global::std.GroupItemVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// Builds a begin iterator from the first 64-bit word of the vector's value part, read as the
    /// address of the first SLang. AddressOf returns the same pointer, and ConstructIterator passes
    /// it to AdoptContainer, which ignores it.
    /// </summary>
    internal static unsafe global::std.SLangConstIterator* BeginIterator(global::std.SLangVector* vector, global::std.SLangConstIterator* iterator)
    {
        global::std.SLangVectorVal* ptr = (global::std.SLangVectorVal*)vector;
        global::std.SLangVectorVal* v = AddressOf(ptr);
        // The first word of the value part holds the start of the element array, and this becomes
        // the iterator's position.
        global::CTraslations.SLang* v2 = *(global::CTraslations.SLang**)ptr;
        ConstructIterator(iterator, v2, (global::std._Container_base0*)v);
        global::std.SLangConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// The count is read through a long view and turned back into ulong, so its bits are unchanged.
    /// It is never raised, so exactly the requested number of groups is allocated.
    /// </summary>
    internal static unsafe global::CGroup* AllocateAtLeast(global::std.GroupAllocator* _Al, ulong* _Count)
    {
        global::CGroup* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    /// <summary>
    /// Reads one level through _It and returns the group address stored there.
    /// </summary>
    internal static unsafe global::CGroup* GetUnwrapped(global::CGroup** _It)
    {
        global::CGroup* result = *_It;
        return result;
    }

    internal static unsafe global::CGroup* ForwardToConstruct(global::CGroup* _Arg)
    {
        global::CGroup* result = _Arg;
        return result;
    }

    internal static unsafe int* AllocateAtLeast(global::std.IntAllocator* _Al, ulong* _Count)
    {
        int* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    internal static unsafe int* GetUnwrapped(int** _It)
    {
        int* result = *_It;
        return result;
    }

    internal static unsafe int* ForwardToConstruct(int* _Arg)
    {
        int* result = _Arg;
        return result;
    }

    internal static unsafe global::CGroupItem* AllocateAtLeast(global::std.GroupItemAllocator* _Al, ulong* _Count)
    {
        global::CGroupItem* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    internal static unsafe global::CGroupItem* GetUnwrapped(global::CGroupItem** _It)
    {
        global::CGroupItem* result = *_It;
        return result;
    }

    internal static unsafe global::CGroupItem* GetUnwrappedSentinel(global::CGroupItem** _Se)
    {
        global::CGroupItem* result = *_Se;
        return result;
    }

    internal static unsafe global::CGroupItem* ForwardToConstruct(global::CGroupItem* _Arg)
    {
        global::CGroupItem* result = _Arg;
        return result;
    }

    /// <summary>
    /// Largest signed 64-bit value, 9223372036854775807, which serves as the bound on a distance
    /// between two positions.
    /// </summary>
    internal static long MaxDifference()
    {
        long result;
        result = long.MaxValue;
        return result;
    }

    /// <summary>
    /// Returns a pointer to the smaller value and prefers _Left on a tie. With left 8 and right 3
    /// the result is _Right; with both 5 it is _Left.
    /// </summary>
    internal static unsafe ulong* MinSize(ulong* _Left, ulong* _Right)
    {
        ulong* result;
        // Strict comparison, so only a right value that is really smaller is chosen.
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
    /// Empty because ints need no teardown; their memory goes back through Deallocate in one block.
    /// </summary>
    internal static unsafe void DestroyRange(int* _First, int* _Last, global::std.IntAllocator* _Al)
    {
    }

    internal static unsafe global::std.SLangVectorVal* AddressOf(global::std.SLangVectorVal* _Val)
    {
        global::std.SLangVectorVal* result = _Val;
        return result;
    }

    internal static unsafe global::std.GroupAllocator* GetFirst(global::std.GroupVectorPair* pair)
    {
        global::std.GroupAllocator* result = (global::std.GroupAllocator*)pair;
        return result;
    }

    /// <summary>
    /// 230584300921369395 is the largest count whose product with 80, the byte size used for a
    /// CGroup here, fits in an unsigned 64-bit value. BytesForGroups and the group CalculateGrowth
    /// check against the same number.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.GroupAllocator* allocator)
    {
        ulong result = 230584300921369395ul;
        return result;
    }

    /// <summary>
    /// Stores the element address in the iterator's first word and passes the container to
    /// AdoptContainer, which is empty, so the iterator amounts to one pointer.
    /// </summary>
    internal static unsafe global::std.SLangConstIterator* ConstructIterator(global::std.SLangConstIterator* iterator, global::CTraslations.SLang* _Parg, global::std._Container_base0* _Pvector)
    {
        *(global::CTraslations.SLang**)iterator = _Parg;
        AdoptContainer((global::std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe global::std.GroupAllocator* GetAllocatorConst(global::std.GroupVector* vector)
    {
        global::std.GroupAllocator* result = GetFirstConst((global::std.GroupVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// nv receives the block and its byte size, count times 80, matching what BytesForGroups
    /// computed at allocation. For example, 3 groups give 240 bytes.
    /// </summary>
    internal static unsafe void Deallocate(global::std.GroupAllocator* allocator, global::CGroup* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, (ulong)(_Count * 80uL));
    }

    internal static unsafe global::std.GroupAllocator* ConstructAllocator(global::std.GroupAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.IntAllocator* GetFirst(global::std.IntVectorPair* pair)
    {
        global::std.IntAllocator* result = (global::std.IntAllocator*)pair;
        return result;
    }

    /// <summary>
    /// 4611686018427387903, which is 2^62 - 1, is the largest count whose product with 4, the byte
    /// size of an int, fits in 64 bits.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.IntAllocator* allocator)
    {
        ulong result = 4611686018427387903ul;
        return result;
    }

    internal static unsafe global::std.GroupItemAllocator* GetFirst(global::std.GroupItemVectorPair* pair)
    {
        global::std.GroupItemAllocator* result = (global::std.GroupItemAllocator*)pair;
        return result;
    }

    /// <summary>
    /// 768614336404564650 is the largest count whose product with 24, the byte size used for a
    /// CGroupItem, fits in 64 bits.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.GroupItemAllocator* allocator)
    {
        ulong result = 768614336404564650ul;
        return result;
    }

    internal static unsafe global::std.IntAllocator* GetAllocatorConst(global::std.IntVector* vector)
    {
        global::std.IntAllocator* result = GetFirstConst((global::std.IntVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// Byte size is count times 4; 100 ints give 400 bytes, as BytesForInts produced when the block
    /// was allocated.
    /// </summary>
    internal static unsafe void Deallocate(global::std.IntAllocator* allocator, int* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, _Count * 4ul);
    }

    internal static unsafe global::std.IntAllocator* ConstructAllocator(global::std.IntAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.GroupItemAllocator* GetAllocatorConst(global::std.GroupItemVector* vector)
    {
        global::std.GroupItemAllocator* result = GetFirstConst((global::std.GroupItemVectorPair*)vector);
        return result;
    }

    internal static unsafe void Deallocate(global::std.GroupItemAllocator* allocator, global::CGroupItem* _Ptr, ulong _Count)
    {
        // Byte size is count times 24; 10 items give 240 bytes, matching BytesForGroupItems.
        nv((void*)_Ptr, _Count * 24ul);
    }

    internal static unsafe global::std.GroupItemAllocator* ConstructAllocator(global::std.GroupItemAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe global::CGroup* Unfancy(global::CGroup* _Ptr)
    {
        global::CGroup* result = _Ptr;
        return result;
    }

    /// <summary>
    /// The allocator is not read; the group is built directly at _Ptr by ConstructAt from source.
    /// </summary>
    internal static unsafe void Construct(global::std.GroupAllocator* allocator, global::CGroup* _Ptr, global::CGroup* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe int* Unfancy(int* _Ptr)
    {
        int* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Reads the int pointer stored at _Val and passes it on through ForwardCopy unchanged.
    /// </summary>
    internal static unsafe int* ForwardValue(int** _Val)
    {
        int* result = ForwardCopy(*_Val);
        return result;
    }

    internal static unsafe void ConstructInPlace(int* _Obj, int* source)
    {
        // Fixed to false by IsConstantEvaluated, so ConstructAt is not reached through this
        // branch.
        if (IsConstantEvaluated())
        {
            int* value = ForwardToConstruct(source);
            ConstructAt(AddressOf(_Obj), value);
        }
        else
        {
            *(int*)@new(4ul, (void*)AddressOf(_Obj)) = *ForwardToConstruct(source);
        }
    }

    /// <summary>
    /// Ignores the allocator and copies the int at source into _Ptr through ConstructAt.
    /// </summary>
    internal static unsafe void Construct(global::std.IntAllocator* allocator, int* _Ptr, int* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe global::CGroupItem** Forward(global::CGroupItem** _Arg)
    {
        global::CGroupItem** result = _Arg;
        return result;
    }

    internal static unsafe global::CGroupItem* Unfancy(global::CGroupItem* _Ptr)
    {
        global::CGroupItem* result = _Ptr;
        return result;
    }

    internal static unsafe void Construct(global::std.GroupItemAllocator* allocator, global::CGroupItem* _Ptr, global::CGroupItem* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe global::CGroupItem* GetUnwrappedMove(global::CGroupItem** _It)
    {
        global::CGroupItem* result = *_It;
        return result;
    }

    internal static unsafe void Destroy(global::std.GroupAllocator* allocator, global::CGroup* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    internal static unsafe void Destroy(global::std.GroupItemAllocator* allocator, global::CGroupItem* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    internal static unsafe global::std.GroupAllocator* GetFirstConst(global::std.GroupVectorPair* pair)
    {
        global::std.GroupAllocator* result = (global::std.GroupAllocator*)pair;
        return result;
    }

    /// <summary>
    /// Empty: no iterator keeps a link to the vector, so there is nothing to invalidate when a
    /// range of groups goes away.
    /// </summary>
    internal static unsafe void OrphanRange(global::std.GroupVector* vector, global::CGroup* first, global::CGroup* last)
    {
    }

    /// <summary>
    /// Picks the next capacity as one and a half times the current one, unless the request is
    /// larger or the limit would be passed. oldCapacity is the value kv returns. For example,
    /// capacity 10 gives 15; a request for 12 gets 15 and a request for 20 gets 20.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.GroupVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = kv(vector);
        kw(vector);
        // Written as oldCapacity > limit - oldCapacity / 2 so the sum is never formed when it
        // could overflow; when the test holds, growth stops at the MaxSize limit.
        if (oldCapacity > 230584300921369395ul - oldCapacity / 2ul)
        {
            result = 230584300921369395ul;
        }
        else
        {
            // Integer halving rounds down: capacity 7 grows to 7 + 3 = 10, capacity 1 stays at 1
            // and capacity 0 stays at 0, so the request decides in those small cases.
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            // A request above the geometric step wins. Capacity 4, whose step is 6, with a request
            // for 9 yields 9.
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// BytesForGroups turns the count into bytes and calls py when the count is over the limit;
    /// AllocateBytes then supplies the block. A zero count yields null.
    /// </summary>
    internal static unsafe global::CGroup* Allocate(global::std.GroupAllocator* allocator, ulong _Count)
    {
        global::CGroup* result = (global::CGroup*)AllocateBytes(BytesForGroups(_Count));
        return result;
    }

    internal static unsafe global::std.IntAllocator* GetFirstConst(global::std.IntVectorPair* pair)
    {
        global::std.IntAllocator* result = (global::std.IntAllocator*)pair;
        return result;
    }

    internal static unsafe global::std.GroupItemAllocator* GetFirstConst(global::std.GroupItemVectorPair* pair)
    {
        global::std.GroupItemAllocator* result = (global::std.GroupItemAllocator*)pair;
        return result;
    }

    internal static unsafe void OrphanRange(global::std.IntVector* vector, int* first, int* last)
    {
    }

    /// <summary>
    /// Same rule as the group version, with the int limit 4611686018427387903 and la supplying
    /// oldCapacity. For example, capacity 100 grows to 150, unless more than 150 is requested.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.IntVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = la(vector);
        lb(vector);
        // Guard against overflow of oldCapacity + oldCapacity / 2; when it holds, the result is
        // the int limit itself.
        if (oldCapacity > 4611686018427387903ul - oldCapacity / 2ul)
        {
            result = 4611686018427387903ul;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    internal static unsafe int* Allocate(global::std.IntAllocator* allocator, ulong _Count)
    {
        int* result = (int*)AllocateBytes(BytesForInts(_Count));
        return result;
    }

    internal static unsafe void OrphanRange(global::std.GroupItemVector* vector, global::CGroupItem* first, global::CGroupItem* last)
    {
    }

    /// <summary>
    /// Same rule with the group item limit 768614336404564650, oldCapacity coming from lf. For
    /// example, capacity 6 grows to 9, and a request for 13 is taken as it is.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.GroupItemVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = lf(vector);
        lg(vector);
        // Overflow guard as in the other overloads; when true, the capacity becomes the item
        // limit.
        if (oldCapacity > 768614336404564650ul - oldCapacity / 2ul)
        {
            result = 768614336404564650ul;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    internal static unsafe global::CGroupItem* Allocate(global::std.GroupItemAllocator* allocator, ulong _Count)
    {
        global::CGroupItem* result = (global::CGroupItem*)AllocateBytes(BytesForGroupItems(_Count));
        return result;
    }

    internal static unsafe global::CGroup* ConstructAt(global::CGroup* _Location, global::CGroup* source)
    {
        global::CGroup* result = ConstructGroup((global::CGroup*)@new(80ul, (void*)_Location), ForwardToConstruct(source));
        return result;
    }

    internal static unsafe int* ForwardCopy(int* _Val)
    {
        int* result = _Val;
        return result;
    }

    internal static unsafe int** Forward(int** _Arg)
    {
        int** result = _Arg;
        return result;
    }

    internal static unsafe int* AddressOf(int* _Val)
    {
        int* result = _Val;
        return result;
    }

    internal static unsafe int* ConstructAt(int* _Location, int* source)
    {
        int* result = (int*)@new(4ul, (void*)_Location);
        *result = *ForwardToConstruct(source);
        return result;
    }

    internal static unsafe global::CGroupItem* ForwardMove(global::CGroupItem* _Arg)
    {
        global::CGroupItem* result = _Arg;
        return result;
    }

    /// <summary>
    /// Move construction of an item goes through ForwardMove and ConstructMoveAt. Like copy
    /// construction, it ends in pj with the source pointer.
    /// </summary>
    internal static unsafe void ConstructMove(global::std.GroupItemAllocator* allocator, global::CGroupItem* _Ptr, global::CGroupItem* source)
    {
        ConstructMoveAt(_Ptr, ForwardMove(source));
    }

    /// <summary>
    /// pj builds the item at the placement address from source. ConstructMoveAt calls pj in the
    /// same way, so copy and move construction of an item reach one routine.
    /// </summary>
    internal static unsafe global::CGroupItem* ConstructAt(global::CGroupItem* _Location, global::CGroupItem* source)
    {
        global::CGroupItem* result = pj((global::CGroupItem*)@new(24ul, (void*)_Location), ForwardToConstruct(source));
        return result;
    }

    /// <summary>
    /// Flag 0 leaves bit 0 clear, so DeletingDestructor tears the group down without releasing its
    /// 80 bytes; the array memory is returned later as one block by Deallocate.
    /// </summary>
    internal static unsafe void DestroyAt(global::CGroup* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    internal static unsafe void DestroyAt(global::CGroupItem* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    /// <summary>
    /// Guards the multiplication by 80. For example, 5 groups give 400 bytes, and
    /// 230584300921369395 is the largest count accepted without calling py.
    /// </summary>
    internal static ulong BytesForGroups(ulong _Count)
    {
        // Above this count the product with 80 would no longer fit in 64 bits.
        if (_Count > 230584300921369395ul)
        {
            py();
        }
        ulong result = _Count * 80ul;
        return result;
    }

    /// <summary>
    /// Chooses where the memory comes from by size. Zero bytes give null without calling any
    /// allocator, requests of 4096 bytes or more go to pn and smaller ones go to NewBytes. For
    /// example, 400 bytes (5 groups) go to NewBytes and 4800 bytes (60 groups) go to pn.
    /// </summary>
    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        void* result;
        // An empty request is answered with null, so Deallocate later receives null with a count
        // of 0.
        if (_Bytes == 0ul)
        {
            result = null;
        }
        else if (IsConstantEvaluated())
        {
            // IsConstantEvaluated returns false, so this branch is not taken at run time.
            result = NewBytes(_Bytes);
        }
        else if (_Bytes >= 4096ul)
        {
            // The boundary is inclusive: exactly 4096 bytes, for example 1024 ints, already takes
            // this branch.
            result = pn(_Bytes);
        }
        else
        {
            // Every request from 1 to 4095 bytes ends up in the one-argument @new through
            // NewBytes.
            result = NewBytes(_Bytes);
        }
        return result;
    }

    /// <summary>
    /// Multiplies by 4 after checking the int limit. For example, 1000 ints give 4000 bytes and go
    /// to NewBytes; 1024 ints give 4096 bytes and go to pn.
    /// </summary>
    internal static ulong BytesForInts(ulong _Count)
    {
        if (_Count > 4611686018427387903ul)
        {
            py();
        }
        ulong result = _Count * 4ul;
        return result;
    }

    /// <summary>
    /// Multiplies by 24 after checking the item limit. For example, 170 items give 4080 bytes
    /// (NewBytes) and 171 items give 4104 bytes (pn).
    /// </summary>
    internal static ulong BytesForGroupItems(ulong _Count)
    {
        if (_Count > 768614336404564650ul)
        {
            py();
        }
        ulong result = _Count * 24ul;
        return result;
    }

    /// <summary>
    /// Tears down the group first, then releases its 80 bytes only when bit 0 of flags is set.
    /// DestroyAt passes 0, so a group inside an array is never released on its own.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::CGroup* group, uint flags)
    {
        DestroyGroup(group);
        // Only the lowest bit is tested, so flags 1 and 3 both release the memory, while 0 and 2
        // do not.
        if ((flags & 1u) != 0u)
        {
            delete((void*)group, 80ul);
        }
        // The same address is returned whether or not it was released; after a releasing call the
        // caller must not read through it.
        void* result = (void*)group;
        return result;
    }

    /// <summary>
    /// Same pattern for an item: DestroyGroupItem always runs, and the 24-byte release happens only
    /// when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::CGroupItem* item, uint flags)
    {
        DestroyGroupItem(item);
        if ((flags & 1u) != 0u)
        {
            delete((void*)item, 24ul);
        }
        void* result = (void*)item;
        return result;
    }

    /// <summary>
    /// The item is built at the placement address by pj from the source passed through ForwardMove.
    /// </summary>
    internal static unsafe global::CGroupItem* ConstructMoveAt(global::CGroupItem* _Location, global::CGroupItem* source)
    {
        global::CGroupItem* result = pj((global::CGroupItem*)@new(24ul, (void*)_Location), ForwardMove(source));
        return result;
    }

    internal static unsafe void* NewBytes(ulong _Bytes)
    {
        void* result = @new(_Bytes);
        return result;
    }

    /// <summary>
    /// Tears down only the bad_alloc part; DestroyBadAlloc then passes the object, viewed as its
    /// exception base, to pw.
    /// </summary>
    internal static unsafe void DestroyBadArrayNewLength(global::std.bad_array_new_length* exception)
    {
        DestroyBadAlloc((global::std.bad_alloc*)exception);
    }

    internal static unsafe void DestroyBadAlloc(global::std.bad_alloc* exception)
    {
        pw((global::std.exception*)exception);
    }

    /// <summary>
    /// Placement form: ignores the size and returns _Where unchanged, so every ConstructAt,
    /// ConstructCopyAt and ConstructMoveAt builds in memory the caller already holds.
    /// </summary>
    internal static unsafe void* @new(ulong _Size, void* _Where)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// Empty, so iterators keep no record of their vector, and OrphanRange and OrphanAll have
    /// nothing to update.
    /// </summary>
    internal static unsafe void AdoptContainer(global::std._Iterator_base0* iterator, void* container)
    {
    }

    /// <summary>
    /// Always false, which fixes the branch taken in AllocateBytes and in both ConstructInPlace
    /// overloads.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsConstantEvaluated()
    {
        bool result = false;
        return result;
    }

    /// <summary>
    /// Empty, as are SwapProxy and AllocateProxy: containers here carry no proxy object, so there
    /// is nothing to orphan, swap or allocate.
    /// </summary>
    internal static unsafe void OrphanAll(global::std._Container_base0* container)
    {
    }

    internal static unsafe void SwapProxy(global::std._Container_base0* container, global::std._Container_base0* other)
    {
    }

    internal static unsafe void AllocateProxy(global::std._Container_base0* container, global::std._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Returns AfxGetStringManager's pointer as it is, without any null check.
    /// </summary>
    internal static unsafe global::ATL.IAtlStringMgr* GetDefaultStringManager()
    {
        global::ATL.IAtlStringMgr* result = AfxGetStringManager();
        return result;
    }

    /// <summary>
    /// Returns the object without writing to it; it has no state that needs setting up.
    /// </summary>
    internal static unsafe global::ATL.CAtlReleaseManagedClassFactories* ConstructReleaseFactories(global::ATL.CAtlReleaseManagedClassFactories* factories)
    {
        return factories;
    }

    /// <summary>
    /// Parses a native wide string into an XmlDocument. Null is returned for empty text and for
    /// text that parses but has no child nodes; malformed text raises XmlException.
    /// </summary>
    internal static unsafe System.Xml.XmlDocument LoadXmlDocument(global::ATL.CStringW* xml)
    {
        // Empty text returns null before any XML object is made, the same result a caller sees for
        // a document with no children.
        if (IsStringEmpty((global::ATL.CSimpleStringW*)xml))
        {
            return null;
        }
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        // With XmlResolver set to null, DTDs and external entities referenced in the text are not
        // fetched while the text is parsed.
        document.XmlResolver = null;
        // The handle wraps the document for the whole try block, and its Dispose in finally runs
        // on every exit path, a parse exception included.
        global::msclr.XmlDocumentHandle handle = new global::msclr.XmlDocumentHandle(document);
        try
        {
            // The char* string constructor reads up to the first zero character, so the native
            // buffer must be zero-terminated.
            string text = new string(GetChars((global::ATL.CSimpleStringW*)xml));
            // LoadXml throws XmlException on malformed text; the exception leaves this method
            // after finally has disposed the handle.
            handle.op_MemberSelection().LoadXml(text);
            // Child nodes of the document include the declaration and comments, so a document
            // holding only an XML declaration still counts as present.
            if (handle.op_MemberSelection().HasChildNodes)
            {
                // The document leaves through release() only on this path; on the null path it
                // stays with the handle when finally disposes it.
                return handle.release();
            }
            // A parsed document without child nodes is not returned; the handle still holds it
            // when finally runs.
            return null;
        }
        finally
        {
            ((System.IDisposable)handle).Dispose();
        }
    }

    /// <summary>
    /// Finds the document's first child element named Root, then the first child element of Root
    /// whose name equals rootNode. For example, with &lt;Root&gt;&lt;Langs/&gt;&lt;/Root&gt; and
    /// rootNode Langs the Langs element is returned; a null document or a missing level gives null.
    /// </summary>
    internal static unsafe System.Xml.XmlElement GetRootChild(System.Xml.XmlDocument doc, global::ATL.CStringW* rootNode)
    {
        System.Xml.XmlElement result;
        if (doc != null)
        {
            string name = new string(GetChars((global::ATL.CSimpleStringW*)rootNode));
            // The XmlNode indexer returns the first child element with exactly that name, so case
            // matters and only the first Root counts.
            System.Xml.XmlElement root = doc["Root"];
            // The second lookup happens only when Root exists, since indexing a null element would
            // throw.
            result = root != null ? root[name] : null;
        }
        else
        {
            result = null;
        }
        return result;
    }

    /// <summary>
    /// Text and comment children count as well, so &lt;A&gt;x&lt;/A&gt; gives true. A null element
    /// gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasChildElements(System.Xml.XmlElement rootNode)
    {
        bool result;
        if (rootNode != null && rootNode.HasChildNodes)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Fills retVal from the child of Root named nodeName. Parse errors from LoadXmlDocument
    /// propagate, and a missing or childless node leaves retVal as ra left it.
    /// </summary>
    internal static unsafe void ReadNodeValues(global::ATL.CStringW* xml, global::ATL.CStringW* nodeName, global::std.StringVector* retVal)
    {
        // ra runs on retVal before the XML is read, so it happens even when the method returns
        // early below.
        ra(retVal);
        // LoadXmlDocument may return null; the handle then wraps null, and GetRootChild returns
        // null for it.
        global::msclr.XmlDocumentHandle handle = new global::msclr.XmlDocumentHandle(LoadXmlDocument(xml));
        try
        {
            System.Xml.XmlElement node = GetRootChild(handle.get(), nodeName);
            // No Root, no such child, or a child without nodes all end the method here, with
            // finally disposing the handle.
            if (!HasChildElements(node))
            {
                return;
            }
            // These run in a fixed order on retVal: rc with the value 100, then qo together with
            // the node, then rb.
            rc(retVal, 100ul);
            qo(node, retVal);
            rb(retVal);
        }
        finally
        {
            ((System.IDisposable)handle).Dispose();
        }
    }

    /// <summary>
    /// Teardown of a tag vector is done entirely by rq; DestroyTidyGuard calls rq the same way when
    /// it still holds a vector.
    /// </summary>
    internal static unsafe void DestroyVector(global::std.TagVector* vector)
    {
        rq(vector);
    }

    internal static unsafe void DestroyVector(global::std.ValueVector* vector)
    {
        rs(vector);
    }

    /// <summary>
    /// The string is passed to rm unchanged, with the vector as the first argument.
    /// </summary>
    internal static unsafe void PushBack(global::std.StringVector* vector, global::ATL.CStringW* _Val)
    {
        rm(vector, _Val);
    }

    /// <summary>
    /// The forwarded allocator is not stored anywhere; only tb on the pair's address, viewed as the
    /// value part, changes memory.
    /// </summary>
    internal static unsafe global::std.TagVectorPair* ConstructPair(global::std.TagVectorPair* pair, global::std._One_then_variadic_args_t tag, global::std.TagAllocator* _Val1)
    {
        Forward(_Val1);
        tb((global::std.TagVectorVal*)pair);
        return pair;
    }

    internal static unsafe global::std.ValueVectorPair* ConstructPair(global::std.ValueVectorPair* pair, global::std._One_then_variadic_args_t tag, global::std.ValueAllocator* _Val1)
    {
        Forward(_Val1);
        te((global::std.ValueVectorVal*)pair);
        return pair;
    }

    /// <summary>
    /// Reads nothing from _Al and returns the target unchanged; the ValueAllocator overload does
    /// the same.
    /// </summary>
    internal static unsafe global::std.TagAllocator* CopyAllocator(global::std.TagAllocator* allocator, global::std.TagAllocator* _Al)
    {
        global::std.TagAllocator* result = allocator;
        return result;
    }

    internal static unsafe global::std.ValueAllocator* CopyAllocator(global::std.ValueAllocator* allocator, global::std.ValueAllocator* _Al)
    {
        global::std.ValueAllocator* result = allocator;
        return result;
    }

    /// <summary>
    /// The tag allocator is at offset zero of the vector, so this is a cast of the vector's
    /// address.
    /// </summary>
    internal static unsafe global::std.TagAllocator* GetAllocator(global::std.TagVector* vector)
    {
        global::std.TagAllocator* result = GetFirst((global::std.TagVectorPair*)vector);
        return result;
    }

    internal static unsafe global::std.ValueAllocator* GetAllocator(global::std.ValueVector* vector)
    {
        global::std.ValueAllocator* result = GetFirst((global::std.ValueVectorPair*)vector);
        return result;
    }

    internal static unsafe global::std.StringAllocator* GetAllocator(global::std.StringVector* vector)
    {
        global::std.StringAllocator* result = GetFirst((global::std.StringVectorPair*)vector);
        return result;
    }

    internal static unsafe global::std.TagAllocator* Forward(global::std.TagAllocator* _Arg)
    {
        global::std.TagAllocator* result = _Arg;
        return result;
    }

    internal static unsafe global::CDorrezoTag** Forward(global::CDorrezoTag** _Arg)
    {
        global::CDorrezoTag** result = _Arg;
        return result;
    }

    /// <summary>
    /// Reads one level through _It and returns the tag address it holds; GetUnwrappedSentinel does
    /// the same for an end position.
    /// </summary>
    internal static unsafe global::CDorrezoTag* GetUnwrapped(global::CDorrezoTag** _It)
    {
        global::CDorrezoTag* result = *_It;
        return result;
    }

    internal static unsafe global::CDorrezoTag* GetUnwrappedSentinel(global::CDorrezoTag** _Se)
    {
        global::CDorrezoTag* result = *_Se;
        return result;
    }

    internal static unsafe global::std.ValueAllocator* Forward(global::std.ValueAllocator* _Arg)
    {
        global::std.ValueAllocator* result = _Arg;
        return result;
    }

    internal static unsafe global::CDorrezoValue** Forward(global::CDorrezoValue** _Arg)
    {
        global::CDorrezoValue** result = _Arg;
        return result;
    }

    internal static unsafe global::CDorrezoValue* GetUnwrapped(global::CDorrezoValue** _It)
    {
        global::CDorrezoValue* result = *_It;
        return result;
    }

    internal static unsafe global::CDorrezoValue* GetUnwrappedSentinel(global::CDorrezoValue** _Se)
    {
        global::CDorrezoValue* result = *_Se;
        return result;
    }

    internal static unsafe global::ATL.CStringW* Unfancy(global::ATL.CStringW* _Ptr)
    {
        global::ATL.CStringW* result = _Ptr;
        return result;
    }

    /// <summary>
    /// Ignores the allocator and tears down the string in place through DestroyAt, leaving its 8
    /// bytes for Deallocate.
    /// </summary>
    internal static unsafe void Destroy(global::std.StringAllocator* allocator, global::ATL.CStringW* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    internal static unsafe global::ATL.CStringW* GetUnwrapped(global::ATL.CStringW** _It)
    {
        global::ATL.CStringW* result = *_It;
        return result;
    }

    internal static unsafe global::ATL.CStringW* GetUnwrappedSentinel(global::ATL.CStringW** _Se)
    {
        global::ATL.CStringW* result = *_Se;
        return result;
    }

    /// <summary>
    /// The count passes through a long view unchanged; Allocate then sizes the block at 8 bytes per
    /// string.
    /// </summary>
    internal static unsafe global::ATL.CStringW* AllocateAtLeast(global::std.StringAllocator* _Al, ulong* _Count)
    {
        global::ATL.CStringW* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    internal static unsafe global::ATL.CStringW* ForwardToConstruct(global::ATL.CStringW* _Arg)
    {
        global::ATL.CStringW* result = _Arg;
        return result;
    }

    internal static unsafe global::std.StringAllocator* GetFirst(global::std.StringVectorPair* pair)
    {
        global::std.StringAllocator* result = (global::std.StringAllocator*)pair;
        return result;
    }

    /// <summary>
    /// 2305843009213693951 is the largest count whose product with 8, the byte size of one string
    /// element here, fits in 64 bits.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.StringAllocator* allocator)
    {
        ulong result = 2305843009213693951ul;
        return result;
    }

    internal static unsafe global::std.TagAllocator* GetFirst(global::std.TagVectorPair* pair)
    {
        global::std.TagAllocator* result = (global::std.TagAllocator*)pair;
        return result;
    }

    /// <summary>
    /// The guard's first word is a tag vector pointer. Zero means no vector is held and nothing
    /// happens; otherwise rq runs on that vector.
    /// </summary>
    internal static unsafe void DestroyTidyGuard(global::std.TagVectorTidyGuard* guard)
    {
        // Tested as a 64-bit integer, so only an exactly zero pointer skips the call.
        if (*(long*)guard != 0L)
        {
            rq(*(global::std.TagVector**)guard);
        }
    }

    internal static unsafe global::std.ValueAllocator* GetFirst(global::std.ValueVectorPair* pair)
    {
        global::std.ValueAllocator* result = (global::std.ValueAllocator*)pair;
        return result;
    }

    /// <summary>
    /// Same rule for values: a non-zero first word is read as a value vector and passed to rs.
    /// </summary>
    internal static unsafe void DestroyTidyGuard(global::std.ValueVectorTidyGuard* guard)
    {
        if (*(long*)guard != 0L)
        {
            rs(*(global::std.ValueVector**)guard);
        }
    }

    internal static unsafe global::std.TagAllocator* GetAllocatorConst(global::std.TagVector* vector)
    {
        global::std.TagAllocator* result = GetFirstConst((global::std.TagVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// When the requested capacity exceeds what up reports for the vector, um is called first;
    /// afterwards un receives the vector and the request.
    /// </summary>
    internal static unsafe void Reserve(global::std.TagVector* vector, ulong _Newcapacity)
    {
        // Strictly greater, so a request equal to up's result goes straight to un.
        if (_Newcapacity > up(vector))
        {
            um();
        }
        // Reached for every request for which um returns.
        un(vector, _Newcapacity);
    }

    /// <summary>
    /// A tag is 64 bytes here, so 5 tags give 320 bytes, matching BytesForTags.
    /// </summary>
    internal static unsafe void Deallocate(global::std.TagAllocator* allocator, global::CDorrezoTag* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, _Count * 64ul);
    }

    internal static unsafe global::std.ValueAllocator* GetAllocatorConst(global::std.ValueVector* vector)
    {
        global::std.ValueAllocator* result = GetFirstConst((global::std.ValueVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// Same check for values, with ut as the bound and uq called above it, before ur receives the
    /// request.
    /// </summary>
    internal static unsafe void Reserve(global::std.ValueVector* vector, ulong _Newcapacity)
    {
        if (_Newcapacity > ut(vector))
        {
            uq();
        }
        ur(vector, _Newcapacity);
    }

    /// <summary>
    /// Values are 8 bytes each; 16 values give 128 bytes, as BytesForPointers computed.
    /// </summary>
    internal static unsafe void Deallocate(global::std.ValueAllocator* allocator, global::CDorrezoValue* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe global::std.StringAllocator* GetAllocatorConst(global::std.StringVector* vector)
    {
        global::std.StringAllocator* result = GetFirstConst((global::std.StringVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// Strings are sized by BytesForPointers at 8 bytes each, the same helper used for values and
    /// interface pointers.
    /// </summary>
    internal static unsafe global::ATL.CStringW* Allocate(global::std.StringAllocator* allocator, ulong _Count)
    {
        global::ATL.CStringW* result = (global::ATL.CStringW*)AllocateBytes(BytesForPointers(_Count));
        return result;
    }

    /// <summary>
    /// 8 bytes per string, so 3 strings release 24 bytes, the size computed when they were
    /// allocated.
    /// </summary>
    internal static unsafe void Deallocate(global::std.StringAllocator* allocator, global::ATL.CStringW* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe global::CDorrezoTag** ForwardSecond(global::CDorrezoTag** _Arg)
    {
        global::CDorrezoTag** result = _Arg;
        return result;
    }

    internal static unsafe global::CDorrezoValue** ForwardSecond(global::CDorrezoValue** _Arg)
    {
        global::CDorrezoValue** result = _Arg;
        return result;
    }

    internal static unsafe void DestroyAt(global::ATL.CStringW* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    internal static unsafe global::ATL.CStringW** Forward(global::ATL.CStringW** _Arg)
    {
        global::ATL.CStringW** result = _Arg;
        return result;
    }

    internal static unsafe void Construct(global::std.StringAllocator* allocator, global::ATL.CStringW* _Ptr, global::ATL.CStringW* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe global::ATL.CStringW* GetUnwrappedMove(global::ATL.CStringW** _It)
    {
        global::ATL.CStringW* result = *_It;
        return result;
    }

    internal static unsafe global::CDorrezoTag* Unfancy(global::CDorrezoTag* _Ptr)
    {
        global::CDorrezoTag* result = _Ptr;
        return result;
    }

    internal static unsafe void Destroy(global::std.TagAllocator* allocator, global::CDorrezoTag* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    internal static unsafe global::CDorrezoValue* Unfancy(global::CDorrezoValue* _Ptr)
    {
        global::CDorrezoValue* result = _Ptr;
        return result;
    }

    internal static unsafe void Destroy(global::std.ValueAllocator* allocator, global::CDorrezoValue* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    /// <summary>
    /// Shared by strings, values and interface pointers, which are all 8 bytes per element here.
    /// 512 elements make 4096 bytes, the first size AllocateBytes sends to pn.
    /// </summary>
    internal static ulong BytesForPointers(ulong _Count)
    {
        if (_Count > 2305843009213693951ul)
        {
            py();
        }
        ulong result = _Count * 8ul;
        return result;
    }

    internal static unsafe global::std.StringAllocator* GetFirstConst(global::std.StringVectorPair* pair)
    {
        global::std.StringAllocator* result = (global::std.StringAllocator*)pair;
        return result;
    }

    internal static unsafe global::std.TagAllocator* GetFirstConst(global::std.TagVectorPair* pair)
    {
        global::std.TagAllocator* result = (global::std.TagAllocator*)pair;
        return result;
    }

    internal static unsafe global::std.ValueAllocator* GetFirstConst(global::std.ValueVectorPair* pair)
    {
        global::std.ValueAllocator* result = (global::std.ValueAllocator*)pair;
        return result;
    }

    internal static unsafe global::CDorrezoTag* AllocateAtLeast(global::std.TagAllocator* _Al, ulong* _Count)
    {
        global::CDorrezoTag* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    internal static unsafe global::CDorrezoValue* AllocateAtLeast(global::std.ValueAllocator* _Al, ulong* _Count)
    {
        global::CDorrezoValue* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    internal static unsafe void OrphanRange(global::std.StringVector* vector, global::ATL.CStringW* first, global::ATL.CStringW* last)
    {
    }

    /// <summary>
    /// Same growth rule for string vectors with limit 2305843009213693951, oldCapacity coming from
    /// rw. For example, capacity 2 grows to 3, and a request for 5 gets 5.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.StringVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = rw(vector);
        rx(vector);
        if (oldCapacity > 2305843009213693951ul - oldCapacity / 2ul)
        {
            result = 2305843009213693951ul;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    /// <summary>
    /// DestroyString always runs; the 8 bytes are released only when bit 0 of flags is set, and
    /// DestroyAt passes 0.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::ATL.CStringW* text, uint flags)
    {
        DestroyString(text);
        if ((flags & 1u) != 0u)
        {
            // 8 bytes is the size used for a string object throughout this class, so the size
            // passed here matches the placement size used in ConstructAt.
            delete((void*)text, 8ul);
        }
        void* result = (void*)text;
        return result;
    }

    internal static unsafe global::CDorrezoTag* ForwardCopy(global::CDorrezoTag* _Arg)
    {
        global::CDorrezoTag* result = _Arg;
        return result;
    }

    /// <summary>
    /// The tag at source is copied into the memory at _Ptr by ConstructCopyAt; the allocator is not
    /// read.
    /// </summary>
    internal static unsafe void ConstructCopy(global::std.TagAllocator* allocator, global::CDorrezoTag* _Ptr, global::CDorrezoTag* source)
    {
        ConstructCopyAt(_Ptr, ForwardCopy(source));
    }

    internal static unsafe global::CDorrezoValue* ForwardCopy(global::CDorrezoValue* _Arg)
    {
        global::CDorrezoValue* result = _Arg;
        return result;
    }

    internal static unsafe void ConstructCopy(global::std.ValueAllocator* allocator, global::CDorrezoValue* _Ptr, global::CDorrezoValue* source)
    {
        ConstructCopyAt(_Ptr, ForwardCopy(source));
    }

    internal static unsafe global::ATL.CStringW* ForwardCopy(global::ATL.CStringW* _Arg)
    {
        global::ATL.CStringW* result = _Arg;
        return result;
    }

    internal static unsafe void ConstructCopy(global::std.StringAllocator* allocator, global::ATL.CStringW* _Ptr, global::ATL.CStringW* source)
    {
        ConstructCopyAt(_Ptr, ForwardCopy(source));
    }

    internal static unsafe global::ATL.CStringW* ConstructAt(global::ATL.CStringW* _Location, global::ATL.CStringW* source)
    {
        global::ATL.CStringW* result = ConstructString((global::ATL.CStringW*)@new(8ul, (void*)_Location), ForwardToConstruct(source));
        return result;
    }

    internal static unsafe global::ATL.CStringW* ForwardPush(global::ATL.CStringW* _Arg)
    {
        global::ATL.CStringW* result = _Arg;
        return result;
    }

    /// <summary>
    /// Tag teardown without release: flag 0 keeps DeletingDestructor from freeing the 64 bytes.
    /// </summary>
    internal static unsafe void DestroyAt(global::CDorrezoTag* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    internal static unsafe void DestroyAt(global::CDorrezoValue* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    /// <summary>
    /// 288230376151711743 is the largest count whose product with 64, the byte size of a tag here,
    /// fits in 64 bits.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.TagAllocator* allocator)
    {
        ulong result = 288230376151711743ul;
        return result;
    }

    /// <summary>
    /// Values use the same 8-byte limit as strings and interface pointers.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.ValueAllocator* allocator)
    {
        ulong result = 2305843009213693951ul;
        return result;
    }

    /// <summary>
    /// BytesForTags sizes the block at 64 bytes per tag before AllocateBytes picks the source.
    /// </summary>
    internal static unsafe global::CDorrezoTag* Allocate(global::std.TagAllocator* allocator, ulong _Count)
    {
        global::CDorrezoTag* result = (global::CDorrezoTag*)AllocateBytes(BytesForTags(_Count));
        return result;
    }

    /// <summary>
    /// Values are sized with BytesForPointers because each one is 8 bytes, like a string.
    /// </summary>
    internal static unsafe global::CDorrezoValue* Allocate(global::std.ValueAllocator* allocator, ulong _Count)
    {
        global::CDorrezoValue* result = (global::CDorrezoValue*)AllocateBytes(BytesForPointers(_Count));
        return result;
    }

    /// <summary>
    /// agc tears down the tag; the 64-byte release follows only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::CDorrezoTag* tag, uint flags)
    {
        agc(tag);
        if ((flags & 1u) != 0u)
        {
            delete((void*)tag, 64ul);
        }
        void* result = (void*)tag;
        return result;
    }

    /// <summary>
    /// DestroyValue does the teardown, which is a string teardown; the 8-byte release happens only
    /// when bit 0 is set.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::CDorrezoValue* value, uint flags)
    {
        DestroyValue(value);
        if ((flags & 1u) != 0u)
        {
            delete((void*)value, 8ul);
        }
        void* result = (void*)value;
        return result;
    }

    /// <summary>
    /// qq builds the tag at the placement address from source. ConstructAt and ConstructMoveAt for
    /// tags call qq the same way.
    /// </summary>
    internal static unsafe global::CDorrezoTag* ConstructCopyAt(global::CDorrezoTag* _Location, global::CDorrezoTag* source)
    {
        global::CDorrezoTag* result = qq((global::CDorrezoTag*)@new(64ul, (void*)_Location), ForwardCopy(source));
        return result;
    }

    internal static unsafe global::CDorrezoValue* ConstructCopyAt(global::CDorrezoValue* _Location, global::CDorrezoValue* source)
    {
        // Copy construction of a value is a string copy construction, through ConstructValue.
        global::CDorrezoValue* result = ConstructValue((global::CDorrezoValue*)@new(8ul, (void*)_Location), ForwardCopy(source));
        return result;
    }

    internal static unsafe global::ATL.CStringW* ConstructCopyAt(global::ATL.CStringW* _Location, global::ATL.CStringW* source)
    {
        global::ATL.CStringW* result = ConstructString((global::ATL.CStringW*)@new(8ul, (void*)_Location), ForwardCopy(source));
        return result;
    }

    internal static unsafe global::ATL.CStringW* ForwardMove(global::ATL.CStringW* _Arg)
    {
        global::ATL.CStringW* result = _Arg;
        return result;
    }

    internal static unsafe void ConstructMove(global::std.StringAllocator* allocator, global::ATL.CStringW* _Ptr, global::ATL.CStringW* source)
    {
        ConstructMoveAt(_Ptr, ForwardMove(source));
    }

    /// <summary>
    /// Guards the multiplication by 64. 63 tags give 4032 bytes and go to NewBytes; 64 tags give
    /// 4096 bytes and go to pn.
    /// </summary>
    internal static ulong BytesForTags(ulong _Count)
    {
        if (_Count > 288230376151711743ul)
        {
            py();
        }
        ulong result = _Count * 64ul;
        return result;
    }

    /// <summary>
    /// A value holds one string at offset zero, so building it means copying a string between the
    /// two addresses. DestroyValue, AssignValue, GetValueString and AppendValueTo rely on the same
    /// layout.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::CDorrezoValue* ConstructValue(global::CDorrezoValue* value, global::CDorrezoValue* source)
    {
        ConstructString((global::ATL.CStringW*)value, (global::ATL.CStringW*)source);
        return value;
    }

    /// <summary>
    /// Uses the same two-pointer ConstructString overload as ConstructAt and ConstructCopyAt; only
    /// the forwarding helper differs.
    /// </summary>
    internal static unsafe global::ATL.CStringW* ConstructMoveAt(global::ATL.CStringW* _Location, global::ATL.CStringW* source)
    {
        global::ATL.CStringW* result = ConstructString((global::ATL.CStringW*)@new(8ul, (void*)_Location), ForwardMove(source));
        return result;
    }

    /// <summary>
    /// Empty, as ConstructProxy returns its argument without writing; the proxy carries nothing to
    /// set up or release.
    /// </summary>
    internal static unsafe void ReleaseProxy(global::std._Fake_proxy_ptr_impl* proxy)
    {
    }

    internal static unsafe global::std._Fake_proxy_ptr_impl* ConstructProxy(global::std._Fake_proxy_ptr_impl* proxy, global::std._Fake_allocator* allocator, global::std._Container_base0* container)
    {
        return proxy;
    }

    /// <summary>
    /// Always produces a handle in result on normal return, even for empty text, unlike
    /// LoadXmlDocument, which returns null in that case. Malformed text raises XmlException through
    /// LoadXml.
    /// </summary>
    internal static unsafe void CreateXmlDocument(ref global::msclr.XmlDocumentHandle result, global::ATL.CStringW* data)
    {
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        // External resolution is turned off here as well, so DTDs and entities named in the text
        // are not fetched.
        document.XmlResolver = null;
        global::msclr.XmlDocumentHandle handle = new global::msclr.XmlDocumentHandle(document);
        try
        {
            string text = new string(GetChars((global::ATL.CSimpleStringW*)data));
            // Null or empty text leaves the new document with no nodes instead of failing in
            // LoadXml.
            if (!string.IsNullOrEmpty(text))
            {
                handle.op_MemberSelection().LoadXml(text);
            }
            // result gets a new handle built from the local one before finally disposes the local
            // handle.
            result = new global::msclr.XmlDocumentHandle(handle);
        }
        finally
        {
            ((System.IDisposable)handle).Dispose();
        }
    }

    /// <summary>
    /// Writes 0 to retType before testing, so the output is defined when false is returned. Inputs
    /// 1 and 2 map to the same numbers and give true; 0, 3 or any other value gives false with
    /// retType 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ToDialogType(global::CDesignFormsDialogs.eDialogType dialogType, global::ControlsLibrary.eDialog* retType)
    {
        *(int*)retType = 0;
        // Each accepted case writes its number and returns at once, so later tests never overwrite
        // it.
        if (dialogType == (global::CDesignFormsDialogs.eDialogType)1)
        {
            *(int*)retType = 1;
            return true;
        }
        if (dialogType == (global::CDesignFormsDialogs.eDialogType)2)
        {
            *(int*)retType = 2;
            return true;
        }
        // Reached for every value other than 1 and 2, with retType still holding the 0 written at
        // the start.
        return false;
    }

    /// <summary>
    /// The closure's first word holds the address of the target string; AppendString receives that
    /// target and text.
    /// </summary>
    internal static unsafe void InvokeAppendString(global::Lambdas.AppendStringClosure* closure, global::ATL.CStringW* text)
    {
        AppendString(*(global::ATL.CStringW**)closure, (global::ATL.CSimpleStringW*)text);
    }

    /// <summary>
    /// Stores the target string's address only, so the string must outlive every call made through
    /// the closure.
    /// </summary>
    internal static unsafe global::Lambdas.AppendStringClosure* ConstructAppendStringClosure(global::Lambdas.AppendStringClosure* closure, global::ATL.CStringW* __data)
    {
        *(global::ATL.CStringW**)closure = __data;
        return closure;
    }

    internal static unsafe global::ATL.CStringW* GetUnwrapped(global::std.StringConstIterator* _It)
    {
        global::ATL.CStringW* result = IteratorDereference(_It);
        return result;
    }

    /// <summary>
    /// Reads the element address from the iterator's first word and passes it through
    /// IteratorTarget, which returns it unchanged.
    /// </summary>
    internal static unsafe global::ATL.CStringW* IteratorDereference(global::std.StringConstIterator* iterator)
    {
        global::ATL.CStringW* result = IteratorTarget(*(global::ATL.CStringW**)iterator);
        return result;
    }

    /// <summary>
    /// wp fills the caller's iterator, and that same pointer is returned.
    /// </summary>
    internal static unsafe global::std.StringConstIterator* End(global::std.StringVector* vector, global::std.StringConstIterator* iterator)
    {
        wp(vector, iterator);
        global::std.StringConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.StringConstIterator* Begin(global::std.StringVector* vector, global::std.StringConstIterator* iterator)
    {
        BeginIterator(vector, iterator);
        global::std.StringConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.StringIterator* ConstructIterator(global::std.StringIterator* iterator, global::ATL.CStringW* _Parg, global::std._Container_base0* _Pvector)
    {
        ConstructIterator((global::std.StringConstIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// The mutable form uses AddressOf where the const form uses AddressOfConst. Both return the
    /// pointer unchanged, so either iterator starts at the first word of the value part.
    /// </summary>
    internal static unsafe global::std.StringIterator* BeginIterator(global::std.StringVector* vector, global::std.StringIterator* iterator)
    {
        global::std.StringVectorVal* data = (global::std.StringVectorVal*)vector;
        global::std.StringVectorVal* proxy = AddressOf(data);
        global::ATL.CStringW* first = *(global::ATL.CStringW**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.StringIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// All string vector teardown happens in rv.
    /// </summary>
    internal static unsafe void DestroyVector(global::std.StringVector* vector)
    {
        rv(vector);
    }

    internal static unsafe global::ATL.CStringW* GetUnwrapped(global::std.StringIterator* _It)
    {
        global::ATL.CStringW* result = IteratorDereference(_It);
        return result;
    }

    internal static unsafe global::ATL.CStringW* IteratorDereference(global::std.StringIterator* iterator)
    {
        global::ATL.CStringW* result = IteratorTarget(*(global::ATL.CStringW**)iterator);
        return result;
    }

    /// <summary>
    /// Empty, like every VerifyRange overload, so no range is checked before use.
    /// </summary>
    internal static unsafe void VerifyRange(global::std.StringConstIterator* _First, global::std.StringConstIterator* _Last)
    {
    }

    internal static unsafe global::ATL.CStringW* IteratorTarget(global::ATL.CStringW* _Ptr)
    {
        global::ATL.CStringW* result = _Ptr;
        return result;
    }

    internal static unsafe global::std.StringVectorVal* AddressOf(global::std.StringVectorVal* _Val)
    {
        global::std.StringVectorVal* result = _Val;
        return result;
    }

    /// <summary>
    /// No allocator work is done; xh receives the pair's address viewed as the string vector's
    /// value part.
    /// </summary>
    internal static unsafe global::std.StringVectorPair* ConstructPair(global::std.StringVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.StringAllocator*)pair);
        xh((global::std.StringVectorVal*)pair);
        return pair;
    }

    /// <summary>
    /// Stores the string address in the first word; AdoptContainer ignores the container pointer.
    /// </summary>
    internal static unsafe global::std.StringConstIterator* ConstructIterator(global::std.StringConstIterator* iterator, global::ATL.CStringW* _Parg, global::std._Container_base0* _Pvector)
    {
        *(global::ATL.CStringW**)iterator = _Parg;
        AdoptContainer((global::std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe global::std.StringConstIterator* BeginIterator(global::std.StringVector* vector, global::std.StringConstIterator* iterator)
    {
        global::std.StringVectorVal* data = (global::std.StringVectorVal*)vector;
        global::std.StringVectorVal* proxy = AddressOfConst(data);
        global::ATL.CStringW* first = *(global::ATL.CStringW**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.StringConstIterator* result = iterator;
        return result;
    }

    internal static unsafe void VerifyRange(global::std.StringIterator* _First, global::std.StringIterator* _Last)
    {
    }

    internal static unsafe global::std.StringVectorVal* AddressOfConst(global::std.StringVectorVal* _Val)
    {
        global::std.StringVectorVal* result = _Val;
        return result;
    }

    internal static unsafe global::std.StringAllocator* ConstructAllocator(global::std.StringAllocator* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Maps the sign of CompareString between str1 and str2's characters to one of three orderings:
    /// zero gives ge, negative gives gd and positive gives gc.
    /// </summary>
    internal static unsafe global::std.strong_ordering CompareStrings(global::ATL.CStringW* str1, global::ATL.CStringW* str2)
    {
        global::std.strong_ordering result;
        // Only the sign is used, so results of -7 and -1 both map to gd.
        int comparison = CompareString(str1, GetChars((global::ATL.CSimpleStringW*)str2));
        if (comparison == 0)
        {
            result = ge;
        }
        else if (comparison < 0)
        {
            result = gd;
        }
        else
        {
            result = gc;
        }
        return result;
    }

    internal static unsafe global::ATL.CStringW** ForwardSecond(global::ATL.CStringW** _Arg)
    {
        global::ATL.CStringW** result = _Arg;
        return result;
    }

    /// <summary>
    /// GetFileAttributesW reports any failure as 0xFFFFFFFF. A missing path or a refused query
    /// therefore both give false, and any other result, including a directory's attributes, gives
    /// true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool FileExists(global::ATL.CStringW* path)
    {
        bool result;
        // Compared with uint.MaxValue, which is 0xFFFFFFFF.
        if (GetFileAttributesW(GetChars((global::ATL.CSimpleStringW*)path)) == uint.MaxValue)
        {
            result = false;
        }
        else
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Only zeroes the stored pointer and releases nothing. ConstructBstr stored the pointer
    /// GetChars returned, so nothing was allocated for this object.
    /// </summary>
    internal static unsafe void ClearBstr(global::CString_BSTR* bstr)
    {
        // The slot ends up zero whether or not the test holds.
        if (*(long*)bstr != 0L)
        {
            *(long*)bstr = 0L;
        }
    }

    /// <summary>
    /// No characters are copied; the pointer GetChars returned for sc is stored as it is in the
    /// first word.
    /// </summary>
    internal static unsafe global::CString_BSTR* ConstructBstr(global::CString_BSTR* bstr, global::ATL.CStringW* sc)
    {
        *(char**)bstr = GetChars((global::ATL.CSimpleStringW*)sc);
        return bstr;
    }

    internal static unsafe void DestroyBstr(global::CString_BSTR* bstr)
    {
        ClearBstr(bstr);
    }

    /// <summary>
    /// Returns the stored character pointer, which is zero after ClearBstr or DestroyBstr.
    /// </summary>
    internal static unsafe char* GetBstr(global::CString_BSTR* bstr)
    {
        char* result = *(char**)bstr;
        return result;
    }

    /// <summary>
    /// Does nothing and returns.
    /// </summary>
    internal static void NoOperation()
    {
    }

    /// <summary>
    /// The unit's numeric value is passed through as it is, so unit 3 gives 3.
    /// </summary>
    internal static int ToUnitId(global::Equations4.eESAUnit unit)
    {
        int result = (int)unit;
        return result;
    }

    /// <summary>
    /// Reverses the first three values: 0 gives 3, 1 gives 2 and 2 gives 1. Any other input,
    /// negatives included, gives 0.
    /// </summary>
    internal static global::eEP_CheckDrawStyle ToCheckDrawStyle(global::Equations4.eESADrawStyle eds)
    {
        global::eEP_CheckDrawStyle result;
        switch ((int)eds)
        {
            case 0:
                result = (global::eEP_CheckDrawStyle)3;
                break;
            case 1:
                result = (global::eEP_CheckDrawStyle)2;
                break;
            case 2:
                result = (global::eEP_CheckDrawStyle)1;
                break;
            default:
                result = (global::eEP_CheckDrawStyle)0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Keeps 1 and 2 as they are; 0 and every other value give 0.
    /// </summary>
    internal static global::eEP_CheckColourPattern ToCheckColourPattern(global::Equations4.eESAColorSchema schema)
    {
        global::eEP_CheckColourPattern result;
        switch ((int)schema)
        {
            case 1:
                result = (global::eEP_CheckColourPattern)1;
                break;
            case 2:
                result = (global::eEP_CheckColourPattern)2;
                break;
            default:
                result = (global::eEP_CheckColourPattern)0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Keeps 0 and 1; any other orientation, such as 2, falls back to 0.
    /// </summary>
    internal static global::eEP_CheckLabelOrientation ToCheckLabelOrientation(global::Equations4.eLabelOrientation labelOrientation)
    {
        global::eEP_CheckLabelOrientation result;
        switch ((int)labelOrientation)
        {
            case 0:
                result = (global::eEP_CheckLabelOrientation)0;
                break;
            case 1:
                result = (global::eEP_CheckLabelOrientation)1;
                break;
            default:
                result = (global::eEP_CheckLabelOrientation)0;
                break;
        }
        return result;
    }

    /// <summary>
    /// Tries the numeric type first and the string type second. An explicit cast throws
    /// InvalidCastException when the type does not match, the exception is swallowed and the next
    /// type is tried. Input of neither type returns false without touching ppRetVal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CreateResultValue(global::Equations4.TResultProperties p, IUnknown** ppRetVal)
    {
        try
        {
            // Casting through object makes this a checked runtime cast rather than a conversion.
            global::Equations4.TResultProperties_Numeric numeric = (global::Equations4.TResultProperties_Numeric)(object)p;
            return yr(numeric, ppRetVal);
        }
        catch (System.InvalidCastException)
        {
        }
        // Reached when the numeric cast failed or when yr itself threw InvalidCastException, since
        // the catch covers the whole try block.
        try
        {
            global::Equations4.TResultProperties_String text = (global::Equations4.TResultProperties_String)(object)p;
            return yq(text, ppRetVal);
        }
        catch (System.InvalidCastException)
        {
        }
        // Neither cast matched, so ppRetVal is left as the caller passed it.
        return false;
    }

    /// <summary>
    /// Keeps only bits 1, 2, 4, 8, 16 and 32 and drops every higher bit. For example, 67 (64 + 2 +
    /// 1) gives 3, 63 passes unchanged and 64 gives 0.
    /// </summary>
    internal static int ToSubCombiFlags(global::Equations4.eSubCombi subCombi)
    {
        int result;
        // Zero is answered at once; the bit tests below would also give 0.
        if (subCombi == 0)
        {
            result = 0;
        }
        else
        {
            int flags = 0;
            if (((int)subCombi & 1) != 0)
            {
                flags = flags | 1;
            }
            if (((int)subCombi & 2) != 0)
            {
                flags = flags | 2;
            }
            if (((int)subCombi & 4) != 0)
            {
                flags = flags | 4;
            }
            if (((int)subCombi & 8) != 0)
            {
                flags = flags | 8;
            }
            if (((int)subCombi & 16) != 0)
            {
                flags = flags | 16;
            }
            if (((int)subCombi & 32) != 0)
            {
                flags = flags | 32;
            }
            result = flags;
        }
        return result;
    }

    /// <summary>
    /// An empty wrapper is one zeroed 64-bit slot, the state that the GetInterface and IsNull
    /// helpers test for.
    /// </summary>
    internal static unsafe global::VectorLongPtr* ConstructVectorLongPtr(global::VectorLongPtr* pointer)
    {
        *(long*)pointer = 0L;
        return pointer;
    }

    /// <summary>
    /// Starts the interface slot at zero, the value that the destroy and GetAddressOf paths treat
    /// as empty.
    /// </summary>
    internal static unsafe global::UnknownPtr* ConstructUnknownPtr(global::UnknownPtr* pointer)
    {
        *(long*)pointer = 0L;
        return pointer;
    }

    /// <summary>
    /// Reads the wrapper's first 32-bit field and compares it with 51000 inclusively: 51000 gives
    /// true and 50999 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasMinimumVersion(global::CDesignFormsWrapper* wrapper)
    {
        bool result = *(int*)wrapper >= 51000;
        return result;
    }

    /// <summary>
    /// Stores the address of the levels wrapper only; the titles and descriptions closures below do
    /// the same with their own wrappers.
    /// </summary>
    internal static unsafe global::Lambdas.LevelsClosure* ConstructLevelsClosure(global::Lambdas.LevelsClosure* closure, global::VectorStringPtr* __pLevels)
    {
        *(global::VectorStringPtr**)closure = __pLevels;
        return closure;
    }

    internal static unsafe global::Lambdas.TitlesClosure* ConstructTitlesClosure(global::Lambdas.TitlesClosure* closure, global::VectorStringPtr* __pTitles)
    {
        *(global::VectorStringPtr**)closure = __pTitles;
        return closure;
    }

    internal static unsafe global::Lambdas.DescriptionsClosure* ConstructDescriptionsClosure(global::Lambdas.DescriptionsClosure* closure, global::VectorStringPtr* __pDescriptions)
    {
        *(global::VectorStringPtr**)closure = __pDescriptions;
        return closure;
    }

    /// <summary>
    /// Forces an immediate blocking collection of all generations; it does not wait for finalizers
    /// to run.
    /// </summary>
    internal static void CollectGarbage()
    {
        System.GC.Collect();
    }

    internal static unsafe global::CTraslations.SLang* IteratorArrow(global::std.SLangConstIterator* iterator)
    {
        global::CTraslations.SLang* result = *(global::CTraslations.SLang**)iterator;
        return result;
    }

    /// <summary>
    /// Reuses the const increment, so the mutable iterator also moves by 24 bytes per SLang.
    /// </summary>
    internal static unsafe global::std.SLangIterator* IteratorIncrement(global::std.SLangIterator* iterator)
    {
        IteratorIncrement((global::std.SLangConstIterator*)iterator);
        global::std.SLangIterator* result = iterator;
        return result;
    }

    internal static unsafe global::CTraslations.SLang* IteratorDereference(global::std.SLangIterator* iterator)
    {
        global::CTraslations.SLang* result = *(global::CTraslations.SLang**)iterator;
        return result;
    }

    /// <summary>
    /// Address of element _Pos: the array start from the first word of the value part plus 8 bytes
    /// per position, so position 3 lies 24 bytes past the start. _Pos is not checked, so callers
    /// must keep it below the element count.
    /// </summary>
    internal static unsafe global::UnknownPtr* ElementAt(global::std.UnknownPtrVector* vector, ulong _Pos)
    {
        global::std.UnknownPtrVectorVal* data = (global::std.UnknownPtrVectorVal*)vector;
        // The start address is read as a signed 64-bit value, and the offset is added to it as a
        // number.
        global::UnknownPtr* result = (global::UnknownPtr*)(*(long*)data + (long)(_Pos * 8ul));
        return result;
    }

    /// <summary>
    /// acc receives the vector and the wrapper pointer unchanged.
    /// </summary>
    internal static unsafe void PushBack(global::std.UnknownPtrVector* vector, global::UnknownPtr* _Val)
    {
        acc(vector, _Val);
    }

    internal static unsafe void DestroyVector(global::std.UnknownPtrVector* vector)
    {
        ack(vector);
    }

    /// <summary>
    /// Replaces the target's contents with the source's. Assigning a vector to itself is detected
    /// by address and leaves it untouched.
    /// </summary>
    internal static unsafe global::std.GroupVector* MoveAssign(global::std.GroupVector* vector, global::std.GroupVector* _Right)
    {
        global::std.GroupVector* result;
        // Without this test, ku would tear down the storage that aci is then given as its source.
        if (vector == AddressOf(_Right))
        {
            result = vector;
        }
        else
        {
            global::std.GroupAllocator* allocator = GetAllocator(vector);
            global::std.GroupAllocator* rightAllocator = GetAllocator(_Right);
            // The target's current contents go to ku before anything is taken from _Right.
            ku(vector);
            // Only calls Move on the right allocator, so no allocator state changes.
            PropagateAllocator(allocator, rightAllocator);
            // aci receives both value parts, the target first and the source second.
            aci((global::std.GroupVectorVal*)vector, (global::std.GroupVectorVal*)_Right);
            result = vector;
        }
        return result;
    }

    internal static unsafe global::std.GroupVector* AddressOf(global::std.GroupVector* _Val)
    {
        global::std.GroupVector* result = _Val;
        return result;
    }

    /// <summary>
    /// ForwardPush returns the string pointer unchanged, so acg receives the caller's string.
    /// </summary>
    internal static unsafe void PushBackMove(global::std.StringVector* vector, global::ATL.CStringW* _Val)
    {
        acg(vector, ForwardPush(_Val));
    }

    /// <summary>
    /// Builds the mutable iterator through the const form, so it holds only the SLang address.
    /// </summary>
    internal static unsafe global::std.SLangIterator* ConstructIterator(global::std.SLangIterator* iterator, global::CTraslations.SLang* _Parg, global::std._Container_base0* _Pvector)
    {
        ConstructIterator((global::std.SLangConstIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    internal static unsafe global::std.SLangIterator* BeginIterator(global::std.SLangVector* vector, global::std.SLangIterator* iterator)
    {
        global::std.SLangVectorVal* data = (global::std.SLangVectorVal*)vector;
        global::std.SLangVectorVal* proxy = AddressOfConst(data);
        global::CTraslations.SLang* first = *(global::CTraslations.SLang**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.SLangIterator* result = iterator;
        return result;
    }

    internal static unsafe void DestroyVector(global::std.SLangVector* vector)
    {
        acl(vector);
    }

    /// <summary>
    /// Returns the interface when the slot is non-zero. On an empty slot _com_issue_error receives
    /// E_POINTER, and if control comes back, null is returned.
    /// </summary>
    internal static unsafe global::IEP_ResultValueDefinition_String* GetInterface(global::ResultStringPtr* pointer)
    {
        global::IEP_ResultValueDefinition_String* result = null;
        if (*(long*)pointer != 0L)
        {
            result = *(global::IEP_ResultValueDefinition_String**)pointer;
        }
        else
        {
            // The method does not return an error value itself; the failure is reported through
            // _com_issue_error.
            _com_issue_error(E_POINTER);
        }
        return result;
    }

    internal static unsafe void DestroyComPtr(global::ResultStringPtr* pointer)
    {
        acm(pointer);
    }

    /// <summary>
    /// Same check for the numeric result interface: a zero slot sends E_POINTER to
    /// _com_issue_error.
    /// </summary>
    internal static unsafe global::IEP_ResultValueDefinition_Numeric* GetInterface(global::ResultNumericPtr* pointer)
    {
        global::IEP_ResultValueDefinition_Numeric* result = null;
        if (*(long*)pointer != 0L)
        {
            result = *(global::IEP_ResultValueDefinition_Numeric**)pointer;
        }
        else
        {
            _com_issue_error(E_POINTER);
        }
        return result;
    }

    internal static unsafe void DestroyComPtr(global::ResultNumericPtr* pointer)
    {
        acn(pointer);
    }

    /// <summary>
    /// other is never read; only a zero slot gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNull(global::ResultValuePtr* pointer, void* other)
    {
        bool result = *(long*)pointer == 0L;
        return result;
    }

    /// <summary>
    /// Checked access like the string and numeric versions; an empty slot sends E_POINTER to
    /// _com_issue_error.
    /// </summary>
    internal static unsafe global::IEP_ResultValueDefinition* GetInterface(global::ResultValuePtr* pointer)
    {
        global::IEP_ResultValueDefinition* result = null;
        if (*(long*)pointer != 0L)
        {
            result = *(global::IEP_ResultValueDefinition**)pointer;
        }
        else
        {
            _com_issue_error(E_POINTER);
        }
        return result;
    }

    /// <summary>
    /// Returns the raw interface and zeroes the slot, so a later DestroyComPtr finds it empty and
    /// the caller takes over whatever the slot held.
    /// </summary>
    internal static unsafe global::IEP_ResultValueDefinition* Detach(global::ResultValuePtr* pointer)
    {
        global::IEP_ResultValueDefinition* result = *(global::IEP_ResultValueDefinition**)pointer;
        *(long*)pointer = 0L;
        return result;
    }

    internal static unsafe void DestroyComPtr(global::ResultValuePtr* pointer)
    {
        aco(pointer);
    }

    /// <summary>
    /// Creates an object into an empty slot through acp. Any failing HRESULT except E_NOINTERFACE
    /// goes to _com_issue_error; E_NOINTERFACE returns normally, so the caller should check
    /// IsNotNull.
    /// </summary>
    internal static unsafe global::ResultValuePtr* ConstructComPtr(global::ResultValuePtr* pointer, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)pointer = 0L;
        int hr = acp(pointer, clsid, pOuter, dwClsContext);
        // Negative HRESULTs are failures. Success codes such as S_FALSE, which is 1, pass without
        // comment.
        if (hr < 0 && hr != E_NOINTERFACE)
        {
            _com_issue_error(hr);
        }
        return pointer;
    }

    internal static unsafe global::IEP_VectorIUnknown* GetInterface(global::VectorUnknownPtr* pointer)
    {
        global::IEP_VectorIUnknown* result = null;
        if (*(long*)pointer != 0L)
        {
            result = *(global::IEP_VectorIUnknown**)pointer;
        }
        else
        {
            _com_issue_error(E_POINTER);
        }
        return result;
    }

    /// <summary>
    /// Hands the vector interface to the caller and zeroes the slot, so acq in DestroyComPtr later
    /// sees zero.
    /// </summary>
    internal static unsafe global::IEP_VectorIUnknown* Detach(global::VectorUnknownPtr* pointer)
    {
        global::IEP_VectorIUnknown* result = *(global::IEP_VectorIUnknown**)pointer;
        *(long*)pointer = 0L;
        return result;
    }

    internal static unsafe void DestroyComPtr(global::VectorUnknownPtr* pointer)
    {
        acq(pointer);
    }

    /// <summary>
    /// Same creation rule through acr: the slot is zeroed first, and every failure except
    /// E_NOINTERFACE is raised.
    /// </summary>
    internal static unsafe global::VectorUnknownPtr* ConstructComPtr(global::VectorUnknownPtr* pointer, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)pointer = 0L;
        int hr = acr(pointer, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != E_NOINTERFACE)
        {
            _com_issue_error(hr);
        }
        return pointer;
    }

    /// <summary>
    /// Checked access for the string vector interface; a zero slot sends E_POINTER to
    /// _com_issue_error.
    /// </summary>
    internal static unsafe global::IEP_VectorString* GetInterface(global::VectorStringPtr* pointer)
    {
        global::IEP_VectorString* result = null;
        if (*(long*)pointer != 0L)
        {
            result = *(global::IEP_VectorString**)pointer;
        }
        else
        {
            _com_issue_error(E_POINTER);
        }
        return result;
    }

    /// <summary>
    /// Returns the string vector interface and zeroes the slot; the pointer now belongs to the
    /// caller.
    /// </summary>
    internal static unsafe global::IEP_VectorString* Detach(global::VectorStringPtr* pointer)
    {
        global::IEP_VectorString* result = *(global::IEP_VectorString**)pointer;
        *(long*)pointer = 0L;
        return result;
    }

    internal static unsafe void DestroyComPtr(global::VectorStringPtr* pointer)
    {
        acs(pointer);
    }

    /// <summary>
    /// Creation through act with the same zero-first and failure rules as the other ConstructComPtr
    /// overloads.
    /// </summary>
    internal static unsafe global::VectorStringPtr* ConstructComPtr(global::VectorStringPtr* pointer, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)pointer = 0L;
        int hr = act(pointer, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != E_NOINTERFACE)
        {
            _com_issue_error(hr);
        }
        return pointer;
    }

    /// <summary>
    /// acu runs on the slot's current contents before the slot is zeroed. The returned address can
    /// then be filled by a call that writes an interface pointer out.
    /// </summary>
    internal static unsafe global::IEP_VectorLong** GetAddressOf(global::VectorLongPtr* pointer)
    {
        acu(pointer);
        *(long*)pointer = 0L;
        global::IEP_VectorLong** result = (global::IEP_VectorLong**)pointer;
        return result;
    }

    /// <summary>
    /// Unlike the checked overloads, returns the slot as it is, zero included, without raising
    /// E_POINTER.
    /// </summary>
    internal static unsafe global::IEP_VectorLong* GetInterface(global::VectorLongPtr* pointer)
    {
        global::IEP_VectorLong* result = *(global::IEP_VectorLong**)pointer;
        return result;
    }

    internal static unsafe global::IEP_VectorLong* Detach(global::VectorLongPtr* pointer)
    {
        global::IEP_VectorLong* result = *(global::IEP_VectorLong**)pointer;
        *(long*)pointer = 0L;
        return result;
    }

    /// <summary>
    /// Uses acu, the same routine that GetAddressOf runs before clearing the slot.
    /// </summary>
    internal static unsafe void DestroyComPtr(global::VectorLongPtr* pointer)
    {
        acu(pointer);
    }

    /// <summary>
    /// Creation through acv with the same rules: zero first, then raise every failure except
    /// E_NOINTERFACE.
    /// </summary>
    internal static unsafe global::VectorLongPtr* ConstructVectorLongPtr(global::VectorLongPtr* pointer, _GUID* clsid, IUnknown* pOuter, uint dwClsContext)
    {
        *(long*)pointer = 0L;
        int hr = acv(pointer, clsid, pOuter, dwClsContext);
        if (hr < 0 && hr != E_NOINTERFACE)
        {
            _com_issue_error(hr);
        }
        return pointer;
    }

    /// <summary>
    /// Same order as the vector-long version: acw on the old contents, then the slot is zeroed and
    /// its address returned.
    /// </summary>
    internal static unsafe IUnknown** GetAddressOf(global::UnknownPtr* pointer)
    {
        acw(pointer);
        *(long*)pointer = 0L;
        IUnknown** result = (IUnknown**)pointer;
        return result;
    }

    /// <summary>
    /// No zero check: an empty wrapper yields null here.
    /// </summary>
    internal static unsafe IUnknown* GetInterface(global::UnknownPtr* pointer)
    {
        IUnknown* result = *(IUnknown**)pointer;
        return result;
    }

    /// <summary>
    /// acw is also the routine GetAddressOf uses on the old contents.
    /// </summary>
    internal static unsafe void DestroyComPtr(global::UnknownPtr* pointer)
    {
        acw(pointer);
    }

    /// <summary>
    /// No allocator work; adi receives the pair's address as the interface-pointer vector's value
    /// part.
    /// </summary>
    internal static unsafe global::std.UnknownPtrVectorPair* ConstructPair(global::std.UnknownPtrVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.UnknownPtrAllocator*)pair);
        adi((global::std.UnknownPtrVectorVal*)pair);
        return pair;
    }

    /// <summary>
    /// Move only returns _Right and its result is discarded, so nothing is written into _Left.
    /// </summary>
    internal static unsafe void PropagateAllocator(global::std.GroupAllocator* _Left, global::std.GroupAllocator* _Right)
    {
        Move(_Right);
    }

    internal static unsafe global::std.SLangVectorVal* AddressOfConst(global::std.SLangVectorVal* _Val)
    {
        global::std.SLangVectorVal* result = _Val;
        return result;
    }

    internal static unsafe global::std.UnknownPtrAllocator* GetAllocator(global::std.UnknownPtrVector* vector)
    {
        global::std.UnknownPtrAllocator* result = GetFirst((global::std.UnknownPtrVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// Copies the slot and zeroes the source, so exactly one wrapper holds the pointer afterwards,
    /// and no call is made on it. The copying ConstructComPtr below instead calls adv.
    /// </summary>
    internal static unsafe global::ResultValuePtr* MoveConstructComPtr(global::ResultValuePtr* pointer, global::ResultValuePtr* source)
    {
        *(long*)pointer = *(long*)source;
        *(long*)source = 0L;
        return pointer;
    }

    /// <summary>
    /// After the copy both wrappers hold the same pointer; adv then runs on the new wrapper.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::ResultValuePtr* ConstructComPtr(global::ResultValuePtr* pointer, global::ResultValuePtr* source)
    {
        *(long*)pointer = *(long*)source;
        adv(pointer);
        return pointer;
    }

    /// <summary>
    /// Returns the wrapper pointer unchanged.
    /// </summary>
    internal static unsafe global::UnknownPtr* Unfancy(global::UnknownPtr* _Ptr)
    {
        global::UnknownPtr* result = _Ptr;
        return result;
    }

    internal static unsafe void Destroy(global::std.UnknownPtrAllocator* allocator, global::UnknownPtr* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    internal static unsafe global::UnknownPtr* ForwardToConstruct(global::UnknownPtr* _Arg)
    {
        global::UnknownPtr* result = _Arg;
        return result;
    }

    /// <summary>
    /// The count is read through a long view and passed to Allocate unchanged, at 8 bytes per
    /// wrapper.
    /// </summary>
    internal static unsafe global::UnknownPtr* AllocateAtLeast(global::std.UnknownPtrAllocator* _Al, ulong* _Count)
    {
        global::UnknownPtr* result = Allocate(_Al, (ulong)(*(long*)_Count));
        return result;
    }

    internal static unsafe global::std.UnknownPtrAllocator* GetFirst(global::std.UnknownPtrVectorPair* pair)
    {
        global::std.UnknownPtrAllocator* result = (global::std.UnknownPtrAllocator*)pair;
        return result;
    }

    /// <summary>
    /// Each wrapper is one 8-byte slot, so 4 wrappers release 32 bytes.
    /// </summary>
    internal static unsafe void Deallocate(global::std.UnknownPtrAllocator* allocator, global::UnknownPtr* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, _Count * 8ul);
    }

    internal static unsafe global::std.UnknownPtrAllocator* ConstructAllocator(global::std.UnknownPtrAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.SLangAllocator* GetAllocator(global::std.SLangVector* vector)
    {
        global::std.SLangAllocator* result = GetFirst((global::std.SLangVectorPair*)vector);
        return result;
    }

    /// <summary>
    /// SLang records are 24 bytes here, so 10 records release 240 bytes, the same per-element size
    /// IteratorIncrement steps by.
    /// </summary>
    internal static unsafe void Deallocate(global::std.SLangAllocator* allocator, global::CTraslations.SLang* _Ptr, ulong _Count)
    {
        nv((void*)_Ptr, _Count * 24ul);
    }

    /// <summary>
    /// acm runs on the old contents, then the new interface is stored as given. No call is made on
    /// the new pointer, unlike ConstructComPtr, which follows the store with aes.
    /// </summary>
    internal static unsafe void Attach(global::ResultStringPtr* pointer, global::IEP_ResultValueDefinition_String* pInterface)
    {
        acm(pointer);
        *(global::IEP_ResultValueDefinition_String**)pointer = pInterface;
    }

    /// <summary>
    /// Stores the interface, then aes runs on the wrapper; Attach skips that second step.
    /// </summary>
    internal static unsafe global::ResultStringPtr* ConstructComPtr(global::ResultStringPtr* pointer, global::IEP_ResultValueDefinition_String* pInterface)
    {
        *(global::IEP_ResultValueDefinition_String**)pointer = pInterface;
        aes(pointer);
        return pointer;
    }

    /// <summary>
    /// Returns aet's GUID pointer unchanged; each Get...Iid helper below follows the same pattern
    /// with its own routine.
    /// </summary>
    internal static unsafe _GUID* GetResultStringIid()
    {
        _GUID* result = aet();
        return result;
    }

    internal static unsafe void Attach(global::ResultNumericPtr* pointer, global::IEP_ResultValueDefinition_Numeric* pInterface)
    {
        acn(pointer);
        *(global::IEP_ResultValueDefinition_Numeric**)pointer = pInterface;
    }

    /// <summary>
    /// Numeric counterpart of the string constructor: store first, then aeu runs on the wrapper.
    /// </summary>
    internal static unsafe global::ResultNumericPtr* ConstructComPtr(global::ResultNumericPtr* pointer, global::IEP_ResultValueDefinition_Numeric* pInterface)
    {
        *(global::IEP_ResultValueDefinition_Numeric**)pointer = pInterface;
        aeu(pointer);
        return pointer;
    }

    internal static unsafe _GUID* GetResultNumericIid()
    {
        _GUID* result = aev();
        return result;
    }

    /// <summary>
    /// Exact inverse of IsNull, minus the unused second argument.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNotNull(global::ResultValuePtr* pointer)
    {
        bool result = *(long*)pointer != 0L;
        return result;
    }

    internal static unsafe _GUID* GetResultValueIid()
    {
        _GUID* result = aew();
        return result;
    }

    internal static unsafe _GUID* GetVectorUnknownIid()
    {
        _GUID* result = aex();
        return result;
    }

    internal static unsafe _GUID* GetVectorStringIid()
    {
        _GUID* result = aey();
        return result;
    }

    internal static unsafe _GUID* GetVectorLongIid()
    {
        _GUID* result = aez();
        return result;
    }

    /// <summary>
    /// Flag 0, so DeletingDestructor runs DestroyComPtr on the slot without releasing its 8 bytes.
    /// </summary>
    internal static unsafe void DestroyAt(global::UnknownPtr* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    /// <summary>
    /// Copy-constructs a wrapper at _Obj through ConstructUnknownPtr. Both wrappers then hold the
    /// same pointer and afn runs on the new one.
    /// </summary>
    internal static unsafe void ConstructInPlace(global::UnknownPtr* _Obj, global::UnknownPtr* source)
    {
        // IsConstantEvaluated returns false, so the else branch is the one taken.
        if (IsConstantEvaluated())
        {
            global::UnknownPtr* value = ForwardToConstruct(source);
            ConstructAt(AddressOf(_Obj), value);
        }
        else
        {
            // The placement @new returns _Obj's own address, so the wrapper is built exactly where
            // the caller points.
            ConstructUnknownPtr((global::UnknownPtr*)@new(8ul, (void*)AddressOf(_Obj)), ForwardToConstruct(source));
        }
    }

    internal static unsafe void Construct(global::std.UnknownPtrAllocator* allocator, global::UnknownPtr* _Ptr, global::UnknownPtr* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe global::UnknownPtr* GetUnwrapped(global::UnknownPtr** _It)
    {
        global::UnknownPtr* result = *_It;
        return result;
    }

    internal static unsafe global::CTraslations.SLang* Unfancy(global::CTraslations.SLang* _Ptr)
    {
        global::CTraslations.SLang* result = _Ptr;
        return result;
    }

    internal static unsafe void Destroy(global::std.SLangAllocator* allocator, global::CTraslations.SLang* _Ptr)
    {
        DestroyAt(_Ptr);
    }

    internal static unsafe global::std.SLangAllocator* GetFirst(global::std.SLangVectorPair* pair)
    {
        global::std.SLangAllocator* result = (global::std.SLangAllocator*)pair;
        return result;
    }

    internal static unsafe void OrphanRange(global::std.UnknownPtrVector* vector, global::UnknownPtr* first, global::UnknownPtr* last)
    {
    }

    /// <summary>
    /// Growth for interface-pointer vectors with limit 2305843009213693951, oldCapacity coming from
    /// aeo. For example, capacity 8 grows to 12, and a request for 20 gets 20.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.UnknownPtrVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = aeo(vector);
        aep(vector);
        if (oldCapacity > 2305843009213693951ul - oldCapacity / 2ul)
        {
            result = 2305843009213693951ul;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    internal static unsafe global::std.UnknownPtrAllocator* GetAllocatorConst(global::std.UnknownPtrVector* vector)
    {
        global::std.UnknownPtrAllocator* result = GetFirstConst((global::std.UnknownPtrVectorPair*)vector);
        return result;
    }

    internal static unsafe global::std.UnknownPtrAllocator* GetFirstConst(global::std.UnknownPtrVectorPair* pair)
    {
        global::std.UnknownPtrAllocator* result = (global::std.UnknownPtrAllocator*)pair;
        return result;
    }

    /// <summary>
    /// Same 8-byte limit as strings and values, since each wrapper is one pointer-sized slot.
    /// </summary>
    internal static unsafe ulong MaxSize(global::std.UnknownPtrAllocator* allocator)
    {
        ulong result = 2305843009213693951ul;
        return result;
    }

    /// <summary>
    /// BytesForPointers sizes the block at 8 bytes per wrapper.
    /// </summary>
    internal static unsafe global::UnknownPtr* Allocate(global::std.UnknownPtrAllocator* allocator, ulong _Count)
    {
        global::UnknownPtr* result = (global::UnknownPtr*)AllocateBytes(BytesForPointers(_Count));
        return result;
    }

    /// <summary>
    /// DestroyComPtr always runs on the slot; the 8-byte release depends on bit 0 of flags, and
    /// DestroyAt passes 0.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::UnknownPtr* pointer, uint flags)
    {
        DestroyComPtr(pointer);
        if ((flags & 1u) != 0u)
        {
            delete((void*)pointer, 8ul);
        }
        void* result = (void*)pointer;
        return result;
    }

    internal static unsafe global::UnknownPtr* AddressOf(global::UnknownPtr* _Val)
    {
        global::UnknownPtr* result = _Val;
        return result;
    }

    /// <summary>
    /// Copy construction at the placement address; ConstructUnknownPtr copies the slot and runs afn
    /// on the new wrapper.
    /// </summary>
    internal static unsafe global::UnknownPtr* ConstructAt(global::UnknownPtr* _Location, global::UnknownPtr* source)
    {
        global::UnknownPtr* result = ConstructUnknownPtr((global::UnknownPtr*)@new(8ul, (void*)_Location), ForwardToConstruct(source));
        return result;
    }

    internal static unsafe global::UnknownPtr* ForwardPush(global::UnknownPtr* _Arg)
    {
        global::UnknownPtr* result = _Arg;
        return result;
    }

    internal static unsafe void DestroyAt(global::CTraslations.SLang* _Location)
    {
        DeletingDestructor(_Location, 0u);
    }

    /// <summary>
    /// Copies the source's slot and then calls afn on the new wrapper; the source keeps its value.
    /// MoveConstructUnknownPtr below zeroes the source instead.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::UnknownPtr* ConstructUnknownPtr(global::UnknownPtr* pointer, global::UnknownPtr* source)
    {
        *(long*)pointer = *(long*)source;
        afn(pointer);
        return pointer;
    }

    /// <summary>
    /// afg tears down the SLang record; its 24 bytes are released only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::CTraslations.SLang* language, uint flags)
    {
        afg(language);
        if ((flags & 1u) != 0u)
        {
            delete((void*)language, 24ul);
        }
        void* result = (void*)language;
        return result;
    }

    internal static unsafe global::UnknownPtr* ForwardMove(global::UnknownPtr* _Arg)
    {
        global::UnknownPtr* result = _Arg;
        return result;
    }

    internal static unsafe void ConstructMove(global::std.UnknownPtrAllocator* allocator, global::UnknownPtr* _Ptr, global::UnknownPtr* source)
    {
        ConstructMoveAt(_Ptr, ForwardMove(source));
    }

    /// <summary>
    /// Move construction at the placement address; the source slot is zeroed by
    /// MoveConstructUnknownPtr.
    /// </summary>
    internal static unsafe global::UnknownPtr* ConstructMoveAt(global::UnknownPtr* _Location, global::UnknownPtr* source)
    {
        global::UnknownPtr* result = MoveConstructUnknownPtr((global::UnknownPtr*)@new(8ul, (void*)_Location), ForwardMove(source));
        return result;
    }

    /// <summary>
    /// Transfers the slot and zeroes the source without any further call, so the total number of
    /// holders stays one.
    /// </summary>
    internal static unsafe global::UnknownPtr* MoveConstructUnknownPtr(global::UnknownPtr* pointer, global::UnknownPtr* source)
    {
        *(long*)pointer = *(long*)source;
        *(long*)source = 0L;
        return pointer;
    }

    /// <summary>
    /// Forwards all five arguments to CoCreateInstanceESA and returns its HRESULT unchanged.
    /// </summary>
    internal static unsafe int CoCreateInstance(_GUID* rclsid, IUnknown* pUnkOuter, uint dwClsContext, _GUID* riid, void** ppv)
    {
        int result = CoCreateInstanceESA(rclsid, pUnkOuter, dwClsContext, riid, ppv);
        return result;
    }

    /// <summary>
    /// Bitwise OR of the two context flags; in-process server (1) combined with local server (4)
    /// gives 5.
    /// </summary>
    internal static global::tagCLSCTX CombineContext(global::tagCLSCTX first, global::tagCLSCTX second)
    {
        global::tagCLSCTX result = first | second;
        return result;
    }

    /// <summary>
    /// All teardown of the data block is done by afq.
    /// </summary>
    internal static unsafe void DestroyBstrData(global::_bstr_t.Data_t* data)
    {
        afq(data);
    }

    /// <summary>
    /// Teardown first, then release of the 24-byte block only when bit 0 of flags is set.
    /// </summary>
    internal static unsafe void* DeletingDestructor(global::_bstr_t.Data_t* data, uint flags)
    {
        DestroyBstrData(data);
        if ((flags & 1u) != 0u)
        {
            delete((void*)data, 24ul);
        }
        void* result = (void*)data;
        return result;
    }

    /// <summary>
    /// A zero slot is left alone. Otherwise aft runs on the data block and the slot is zeroed, so a
    /// second call does nothing.
    /// </summary>
    internal static unsafe void ReleaseBstr(global::_bstr_t* bstr)
    {
        if (*(long*)bstr != 0L)
        {
            aft(*(global::_bstr_t.Data_t**)bstr);
            *(long*)bstr = 0L;
        }
    }

    internal static unsafe void DestroyBstr(global::_bstr_t* bstr)
    {
        ReleaseBstr(bstr);
    }

    internal static unsafe void* AllocateRaw(ulong sz)
    {
        void* result = @new(sz);
        return result;
    }

    /// <summary>
    /// The wide character pointer is at offset zero of the data block, so the block's address
    /// serves as the char** result.
    /// </summary>
    internal static unsafe char** GetWideString(global::_bstr_t.Data_t* data)
    {
        char** result = (char**)data;
        return result;
    }

    /// <summary>
    /// Returns null for an empty wrapper; otherwise reads the character pointer at the start of its
    /// data block.
    /// </summary>
    internal static unsafe char* GetWideString(global::_bstr_t* bstr)
    {
        char* result;
        if (*(long*)bstr != 0L)
        {
            result = *GetWideString(*(global::_bstr_t.Data_t**)bstr);
        }
        else
        {
            result = null;
        }
        return result;
    }

    internal static unsafe void delete(void* pointer, void* place, global::PlacementNew.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* @new(ulong size, void* _Where, global::PlacementNew.__clr_placement_new_t tag)
    {
        void* result = _Where;
        return result;
    }

    /// <summary>
    /// The closure's first word is the target string; AppendValueTo receives the value and that
    /// target.
    /// </summary>
    internal static unsafe void InvokeAppendValue(global::Lambdas.AppendValueClosure* closure, global::CDorrezoValue* value)
    {
        AppendValueTo(value, *(global::ATL.CStringW**)closure);
    }

    /// <summary>
    /// Stores the target's address only, so the string must outlive the closure's calls.
    /// </summary>
    internal static unsafe global::Lambdas.AppendValueClosure* ConstructAppendValueClosure(global::Lambdas.AppendValueClosure* closure, global::ATL.CStringW* __data)
    {
        *(global::ATL.CStringW**)closure = __data;
        return closure;
    }

    /// <summary>
    /// True only for a node that has an attribute collection (elements do, text nodes do not), has
    /// child nodes and has no Val attribute. For example, in &lt;Group&gt;&lt;Item
    /// Val='1'/&gt;&lt;/Group&gt; Group is a container and Item is not.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsContainerNode(System.Xml.XmlNode node)
    {
        bool result = false;
        if (node != null && node.Attributes != null && node.HasChildNodes)
        {
            // The attribute indexer returns null when Val is absent, and that absence is what
            // marks a container.
            if (node.Attributes["Val"] == null)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// A tag keeps its name string at offset zero, so the tag's address is the string's address.
    /// </summary>
    internal static unsafe global::ATL.CStringW* GetTagName(global::CDorrezoTag* tag)
    {
        global::ATL.CStringW* result = (global::ATL.CStringW*)tag;
        return result;
    }

    /// <summary>
    /// ahw receives the vector and the value pointer unchanged, and its result is returned as the
    /// new element.
    /// </summary>
    internal static unsafe global::CDorrezoValue* EmplaceBack(global::std.ValueVector* vector, global::CDorrezoValue* value)
    {
        global::CDorrezoValue* result = ahw(vector, ForwardToConstruct(value));
        return result;
    }

    /// <summary>
    /// Passes through IteratorDereference, which reads the tag address from the iterator's first
    /// word.
    /// </summary>
    internal static unsafe global::CDorrezoTag* GetUnwrapped(global::std.TagConstIterator* _It)
    {
        global::CDorrezoTag* result = IteratorDereference(_It);
        return result;
    }

    internal static unsafe global::CDorrezoTag* IteratorDereference(global::std.TagConstIterator* iterator)
    {
        global::CDorrezoTag* result = IteratorTarget(*(global::CDorrezoTag**)iterator);
        return result;
    }

    internal static unsafe global::CDorrezoValue* GetUnwrapped(global::std.ValueConstIterator* _It)
    {
        global::CDorrezoValue* result = IteratorDereference(_It);
        return result;
    }

    internal static unsafe global::CDorrezoValue* IteratorDereference(global::std.ValueConstIterator* iterator)
    {
        global::CDorrezoValue* result = IteratorTarget(*(global::CDorrezoValue**)iterator);
        return result;
    }

    internal static unsafe global::CDorrezoTag* GetUnwrapped(global::std.TagIterator* _It)
    {
        global::CDorrezoTag* result = IteratorDereference(_It);
        return result;
    }

    internal static unsafe global::CDorrezoTag* IteratorDereference(global::std.TagIterator* iterator)
    {
        global::CDorrezoTag* result = IteratorTarget(*(global::CDorrezoTag**)iterator);
        return result;
    }

    /// <summary>
    /// Reads nothing from _Func and returns the target as it is; the value closure overload does
    /// the same.
    /// </summary>
    internal static unsafe global::Lambdas.TagClosure* CopyClosure(global::Lambdas.TagClosure* closure, global::Lambdas.TagClosure* _Func)
    {
        global::Lambdas.TagClosure* result = closure;
        return result;
    }

    internal static unsafe global::CDorrezoValue* GetUnwrapped(global::std.ValueIterator* _It)
    {
        global::CDorrezoValue* result = IteratorDereference(_It);
        return result;
    }

    internal static unsafe global::CDorrezoValue* IteratorDereference(global::std.ValueIterator* iterator)
    {
        global::CDorrezoValue* result = IteratorTarget(*(global::CDorrezoValue**)iterator);
        return result;
    }

    internal static unsafe global::Lambdas.ValueClosure* CopyClosure(global::Lambdas.ValueClosure* closure, global::Lambdas.ValueClosure* _Func)
    {
        global::Lambdas.ValueClosure* result = closure;
        return result;
    }

    /// <summary>
    /// ahl fills the caller's iterator, and that same pointer is returned.
    /// </summary>
    internal static unsafe global::std.TagConstIterator* End(global::std.TagVector* vector, global::std.TagConstIterator* iterator)
    {
        ahl(vector, iterator);
        global::std.TagConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.TagConstIterator* Begin(global::std.TagVector* vector, global::std.TagConstIterator* iterator)
    {
        BeginIterator(vector, iterator);
        global::std.TagConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.TagIterator* ConstructIterator(global::std.TagIterator* iterator, global::CDorrezoTag* _Parg, global::std._Container_base0* _Pvector)
    {
        ConstructIterator((global::std.TagConstIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    /// <summary>
    /// Reads the first tag's address from the first word of the value part and builds the mutable
    /// iterator from it.
    /// </summary>
    internal static unsafe global::std.TagIterator* BeginIterator(global::std.TagVector* vector, global::std.TagIterator* iterator)
    {
        global::std.TagVectorVal* data = (global::std.TagVectorVal*)vector;
        global::std.TagVectorVal* proxy = AddressOf(data);
        global::CDorrezoTag* first = *(global::CDorrezoTag**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.TagIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// aig receives the vector and the tag pointer as given.
    /// </summary>
    internal static unsafe void PushBack(global::std.TagVector* vector, global::CDorrezoTag* _Val)
    {
        aig(vector, _Val);
    }

    /// <summary>
    /// ahs fills the caller's value iterator, and that same pointer is returned.
    /// </summary>
    internal static unsafe global::std.ValueConstIterator* End(global::std.ValueVector* vector, global::std.ValueConstIterator* iterator)
    {
        ahs(vector, iterator);
        global::std.ValueConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.ValueConstIterator* Begin(global::std.ValueVector* vector, global::std.ValueConstIterator* iterator)
    {
        BeginIterator(vector, iterator);
        global::std.ValueConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.ValueIterator* ConstructIterator(global::std.ValueIterator* iterator, global::CDorrezoValue* _Parg, global::std._Container_base0* _Pvector)
    {
        ConstructIterator((global::std.ValueConstIterator*)iterator, _Parg, _Pvector);
        return iterator;
    }

    internal static unsafe global::std.ValueIterator* BeginIterator(global::std.ValueVector* vector, global::std.ValueIterator* iterator)
    {
        global::std.ValueVectorVal* data = (global::std.ValueVectorVal*)vector;
        global::std.ValueVectorVal* proxy = AddressOf(data);
        global::CDorrezoValue* first = *(global::CDorrezoValue**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.ValueIterator* result = iterator;
        return result;
    }

    internal static unsafe global::CDorrezoValue* ForwardToConstruct(global::CDorrezoValue* _Arg)
    {
        global::CDorrezoValue* result = _Arg;
        return result;
    }

    /// <summary>
    /// Empty, like the other tag and value VerifyRange overloads, so ranges are never checked.
    /// </summary>
    internal static unsafe void VerifyRange(global::std.TagConstIterator* _First, global::std.TagConstIterator* _Last)
    {
    }

    internal static unsafe global::CDorrezoTag* IteratorTarget(global::CDorrezoTag* _Ptr)
    {
        global::CDorrezoTag* result = _Ptr;
        return result;
    }

    internal static unsafe void VerifyRange(global::std.ValueConstIterator* _First, global::std.ValueConstIterator* _Last)
    {
    }

    internal static unsafe global::CDorrezoValue* IteratorTarget(global::CDorrezoValue* _Ptr)
    {
        global::CDorrezoValue* result = _Ptr;
        return result;
    }

    internal static unsafe void VerifyRange(global::std.TagIterator* _First, global::std.TagIterator* _Last)
    {
    }

    internal static unsafe void VerifyRange(global::std.ValueIterator* _First, global::std.ValueIterator* _Last)
    {
    }

    internal static unsafe global::std.TagVectorVal* AddressOf(global::std.TagVectorVal* _Val)
    {
        global::std.TagVectorVal* result = _Val;
        return result;
    }

    /// <summary>
    /// No allocator work; tb receives the pair's address viewed as the tag vector's value part. The
    /// allocator-taking overload above ends with the same call.
    /// </summary>
    internal static unsafe global::std.TagVectorPair* ConstructPair(global::std.TagVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.TagAllocator*)pair);
        tb((global::std.TagVectorVal*)pair);
        return pair;
    }

    internal static unsafe global::std.ValueVectorVal* AddressOf(global::std.ValueVectorVal* _Val)
    {
        global::std.ValueVectorVal* result = _Val;
        return result;
    }

    internal static unsafe global::std.ValueVectorPair* ConstructPair(global::std.ValueVectorPair* pair, global::std._Zero_then_variadic_args_t tzArg)
    {
        ConstructAllocator((global::std.ValueAllocator*)pair);
        te((global::std.ValueVectorVal*)pair);
        return pair;
    }

    /// <summary>
    /// Stores the tag address in the first word; AdoptContainer ignores the container pointer.
    /// </summary>
    internal static unsafe global::std.TagConstIterator* ConstructIterator(global::std.TagConstIterator* iterator, global::CDorrezoTag* _Parg, global::std._Container_base0* _Pvector)
    {
        *(global::CDorrezoTag**)iterator = _Parg;
        AdoptContainer((global::std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe global::std.ValueConstIterator* ConstructIterator(global::std.ValueConstIterator* iterator, global::CDorrezoValue* _Parg, global::std._Container_base0* _Pvector)
    {
        *(global::CDorrezoValue**)iterator = _Parg;
        AdoptContainer((global::std._Iterator_base0*)iterator, (void*)_Pvector);
        return iterator;
    }

    internal static unsafe global::std.TagConstIterator* BeginIterator(global::std.TagVector* vector, global::std.TagConstIterator* iterator)
    {
        global::std.TagVectorVal* data = (global::std.TagVectorVal*)vector;
        global::std.TagVectorVal* proxy = AddressOfConst(data);
        global::CDorrezoTag* first = *(global::CDorrezoTag**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.TagConstIterator* result = iterator;
        return result;
    }

    internal static unsafe global::std.ValueConstIterator* BeginIterator(global::std.ValueVector* vector, global::std.ValueConstIterator* iterator)
    {
        global::std.ValueVectorVal* data = (global::std.ValueVectorVal*)vector;
        global::std.ValueVectorVal* proxy = AddressOfConst(data);
        global::CDorrezoValue* first = *(global::CDorrezoValue**)data;
        ConstructIterator(iterator, first, (global::std._Container_base0*)proxy);
        global::std.ValueConstIterator* result = iterator;
        return result;
    }

    /// <summary>
    /// Assignment of one value to another is string assignment on the offset-zero string, and the
    /// target is returned so calls can be chained.
    /// </summary>
    internal static unsafe global::CDorrezoValue* AssignValue(global::CDorrezoValue* target, global::CDorrezoValue* source)
    {
        AssignString((global::ATL.CStringW*)target, (global::ATL.CStringW*)source);
        global::CDorrezoValue* result = target;
        return result;
    }

    internal static unsafe global::CDorrezoTag* ForwardToConstruct(global::CDorrezoTag* _Arg)
    {
        global::CDorrezoTag* result = _Arg;
        return result;
    }

    internal static unsafe global::std.TagVectorVal* AddressOfConst(global::std.TagVectorVal* _Val)
    {
        global::std.TagVectorVal* result = _Val;
        return result;
    }

    internal static unsafe global::std.ValueVectorVal* AddressOfConst(global::std.ValueVectorVal* _Val)
    {
        global::std.ValueVectorVal* result = _Val;
        return result;
    }

    internal static unsafe global::std.TagAllocator* ConstructAllocator(global::std.TagAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe global::std.ValueAllocator* ConstructAllocator(global::std.ValueAllocator* allocator)
    {
        return allocator;
    }

    internal static unsafe void Construct(global::std.ValueAllocator* allocator, global::CDorrezoValue* _Ptr, global::CDorrezoValue* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe global::CDorrezoValue* GetUnwrappedMove(global::CDorrezoValue** _It)
    {
        global::CDorrezoValue* result = *_It;
        return result;
    }

    internal static unsafe global::CDorrezoTag* ForwardPush(global::CDorrezoTag* _Arg)
    {
        global::CDorrezoTag* result = _Arg;
        return result;
    }

    internal static unsafe global::CDorrezoValue* ForwardPush(global::CDorrezoValue* _Arg)
    {
        global::CDorrezoValue* result = _Arg;
        return result;
    }

    internal static unsafe void Construct(global::std.TagAllocator* allocator, global::CDorrezoTag* _Ptr, global::CDorrezoTag* source)
    {
        ConstructAt(_Ptr, ForwardToConstruct(source));
    }

    internal static unsafe global::CDorrezoTag* GetUnwrappedMove(global::CDorrezoTag** _It)
    {
        global::CDorrezoTag* result = *_It;
        return result;
    }

    internal static unsafe void OrphanRange(global::std.TagVector* vector, global::CDorrezoTag* first, global::CDorrezoTag* last)
    {
    }

    /// <summary>
    /// Growth for tag vectors with limit 288230376151711743, oldCapacity coming from ake. For
    /// example, capacity 16 grows to 24, and a request for 30 gets 30.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.TagVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = ake(vector);
        // up is the same routine that Reserve compares requests against.
        up(vector);
        if (oldCapacity > 288230376151711743ul - oldCapacity / 2ul)
        {
            result = 288230376151711743ul;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    internal static unsafe global::std.TagVector* AddressOf(global::std.TagVector* _Val)
    {
        global::std.TagVector* result = _Val;
        return result;
    }

    internal static unsafe void OrphanRange(global::std.ValueVector* vector, global::CDorrezoValue* first, global::CDorrezoValue* last)
    {
    }

    /// <summary>
    /// Growth for value vectors with limit 2305843009213693951, oldCapacity from akk, followed by a
    /// call to ut, the bound used by Reserve for values.
    /// </summary>
    internal static unsafe ulong CalculateGrowth(global::std.ValueVector* vector, ulong _Newsize)
    {
        ulong result;
        ulong oldCapacity = akk(vector);
        ut(vector);
        if (oldCapacity > 2305843009213693951ul - oldCapacity / 2ul)
        {
            result = 2305843009213693951ul;
        }
        else
        {
            ulong geometric = oldCapacity + oldCapacity / 2ul;
            if (geometric < _Newsize)
            {
                result = _Newsize;
            }
            else
            {
                result = geometric;
            }
        }
        return result;
    }

    internal static unsafe global::std.ValueVector* AddressOf(global::std.ValueVector* _Val)
    {
        global::std.ValueVector* result = _Val;
        return result;
    }

    /// <summary>
    /// Copy construction of a value at the placement address is done by ConstructValue, which
    /// copies the offset-zero string.
    /// </summary>
    internal static unsafe global::CDorrezoValue* ConstructAt(global::CDorrezoValue* _Location, global::CDorrezoValue* source)
    {
        global::CDorrezoValue* result = ConstructValue((global::CDorrezoValue*)@new(8ul, (void*)_Location), ForwardToConstruct(source));
        return result;
    }

    internal static unsafe global::CDorrezoTag* ForwardMove(global::CDorrezoTag* _Arg)
    {
        global::CDorrezoTag* result = _Arg;
        return result;
    }

    /// <summary>
    /// qq builds the 64-byte tag at the placement address from source.
    /// </summary>
    internal static unsafe global::CDorrezoTag* ConstructAt(global::CDorrezoTag* _Location, global::CDorrezoTag* source)
    {
        global::CDorrezoTag* result = qq((global::CDorrezoTag*)@new(64ul, (void*)_Location), ForwardToConstruct(source));
        return result;
    }

    /// <summary>
    /// Empty, as is the value overload, so swapping two vectors exchanges no allocator state.
    /// </summary>
    internal static unsafe void SwapAllocators(global::std.TagAllocator* _Left, global::std.TagAllocator* _Right)
    {
    }

    internal static unsafe void SwapAllocators(global::std.ValueAllocator* _Left, global::std.ValueAllocator* _Right)
    {
    }

    internal static unsafe global::CDorrezoTag** ForwardThird(global::CDorrezoTag** _Arg)
    {
        global::CDorrezoTag** result = _Arg;
        return result;
    }

    internal static unsafe global::CDorrezoValue** ForwardThird(global::CDorrezoValue** _Arg)
    {
        global::CDorrezoValue** result = _Arg;
        return result;
    }

    /// <summary>
    /// Ignores the allocator; ConstructMoveAt builds the tag in place through qq.
    /// </summary>
    internal static unsafe void ConstructMove(global::std.TagAllocator* allocator, global::CDorrezoTag* _Ptr, global::CDorrezoTag* source)
    {
        ConstructMoveAt(_Ptr, ForwardMove(source));
    }

    internal static unsafe global::CDorrezoTag* GetUnwrappedCopy(global::CDorrezoTag** _It)
    {
        global::CDorrezoTag* result = *_It;
        return result;
    }

    internal static unsafe global::CDorrezoValue* GetUnwrappedCopy(global::CDorrezoValue** _It)
    {
        global::CDorrezoValue* result = *_It;
        return result;
    }

    /// <summary>
    /// Uses the same qq call as the copying path, with the source passed through ForwardMove.
    /// </summary>
    internal static unsafe global::CDorrezoTag* ConstructMoveAt(global::CDorrezoTag* _Location, global::CDorrezoTag* source)
    {
        global::CDorrezoTag* result = qq((global::CDorrezoTag*)@new(64ul, (void*)_Location), ForwardMove(source));
        return result;
    }

    /// <summary>
    /// True exactly when CompareString returns zero; whether case matters is decided by
    /// CompareString.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool StringEquals(global::ATL.CStringW* str1, char* psz2)
    {
        bool result = CompareString(str1, psz2) == 0;
        return result;
    }

    /// <summary>
    /// A value is torn down as the string it holds at offset zero.
    /// </summary>
    internal static unsafe void DestroyValue(global::CDorrezoValue* value)
    {
        DestroyString((global::ATL.CStringW*)value);
    }

    /// <summary>
    /// Returns the value's own address, viewed as its string.
    /// </summary>
    internal static unsafe global::ATL.CStringW* GetValueString(global::CDorrezoValue* value)
    {
        global::ATL.CStringW* result = (global::ATL.CStringW*)value;
        return result;
    }

    /// <summary>
    /// data is the string being built and receives the value's text through AppendString.
    /// </summary>
    internal static unsafe void AppendValueTo(global::CDorrezoValue* value, global::ATL.CStringW* data)
    {
        AppendString(data, (global::ATL.CSimpleStringW*)value);
    }

    /// <summary>
    /// True when a Val attribute exists and its Value is not null. Val='' therefore counts, since
    /// its value is an empty string. A null node or one without attributes gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasValueAttribute(System.Xml.XmlNode node)
    {
        bool result;
        if (node != null && node.Attributes != null)
        {
            // The attribute is looked up twice; the second lookup is reached only when the first
            // found it.
            result = node.Attributes["Val"] != null && node.Attributes["Val"].Value != null;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The node must not be null and must have an attribute collection: a null node or a text node
    /// throws NullReferenceException here. Without a Type attribute the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStringType(System.Xml.XmlNode node)
    {
        System.Xml.XmlAttributeCollection attributes = node.Attributes;
        bool result;
        // A missing Type attribute gives false instead of an error.
        if (attributes["Type"] != null)
        {
            // string.Compare is case-sensitive by default, so Type='S' gives true and Type='s'
            // gives false.
            result = string.Compare(node.Attributes["Type"].Value, "S") == 0;
        }
        else
        {
            result = false;
        }
        return result;
    }
}

/*
 * Runtime glue for a module that mixes managed and native code. Many declarations bind C and C++
 * runtime routines: locale, iostream buffers, codecvt, memory, files, filesystem and exception
 * support. Thin managed wrappers forward to them, sized allocators send blocks of 4096 bytes or
 * more to AllocateLargeBlock, and GCHandle helpers keep managed objects reachable from native
 * structs. Start-up runs through InitializeLanguageSupport, which raises LoadedDomainCount, stores
 * a stage message in a handle slot and throws ModuleLoadException carrying that message if a step
 * fails. OnAppDomainUnload runs its body at most once per ExitCallbackFlag latch, and exit lists
 * are 256-byte unmanaged blocks of 32 pointer slots whose heads are stored through EncodePointer.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using f;

internal partial class Module1 {
   /// <summary>
   /// FixedAddressValueType pins each of these static fields at one address for its whole lifetime,
   /// so native code can keep a pointer to it. ExitCallbackFlag is the latch for OnAppDomainUnload:
   /// Interlocked.Exchange writes 1 into it, and only the caller that saw 0 runs the exit
   /// callbacks. ResetExitCallbackFlag writes 0 back, which re-arms the latch.
   /// </summary>
   [FixedAddressValueType]
   internal static int ExitCallbackFlag;
   /// <summary>
   /// The Progress fields are only ever cleared to the value 0 by the matching Reset methods below;
   /// nothing here reads them.
   /// </summary>
   [FixedAddressValueType]
   internal static Progress FirstProgress;
   [FixedAddressValueType]
   internal static Progress SecondProgress;
   /// <summary>
   /// OnAppDomainUnload does nothing while this count is 0, even when the latch is still open.
   /// ResetExitCallbackCount writes 0 into it.
   /// </summary>
   [FixedAddressValueType]
   internal static int ExitCallbackCount;
   /// <summary>
   /// Only ResetShutdownRequested touches this flag here, setting it to false.
   /// </summary>
   [FixedAddressValueType]
   internal static bool IsShutdownRequested;
   [FixedAddressValueType]
   internal static Progress ThirdProgress;
   [FixedAddressValueType]
   internal static Progress FourthProgress;
   /// <summary>
   /// Next free slot of the app-domain exit list. _initatexit_app_domain gives it the same encoded
   /// value as __onexitbegin_app_domain, so a freshly built list has end equal to begin and
   /// therefore holds no entries.
   /// </summary>
   [FixedAddressValueType]
   internal static unsafe delegate*<void>* __onexitend_app_domain;
   /// <summary>
   /// GetNativeValue treats a null here as "no value" and returns null. SetNativeValue clears this
   /// field before it hands the new value to cgz.
   /// </summary>
   [FixedAddressValueType]
   internal static unsafe void* NativeValueHandle;
   /// <summary>
   /// Nesting count for the lock object returned by cha(). IncrementLockDepth restarts it at 0 when
   /// no lock object exists and then adds 1; DecrementLockDepth subtracts 1 and calls chb on
   /// reaching 0. Example: two increments and two decrements step through 1, 2, 1, 0 and call chb
   /// once, at the end.
   /// </summary>
   [FixedAddressValueType]
   internal static int LockDepth;
   /// <summary>
   /// Capacity of the app-domain exit list in slots, not bytes. The 256 bytes from AllocHGlobal
   /// divided by 8 bytes per function pointer give the 32 stored by _initatexit_app_domain.
   /// </summary>
   [FixedAddressValueType]
   internal static ulong __exit_list_size_app_domain;
   /// <summary>
   /// Start of the app-domain exit list, held in EncodePointer form. It must go through
   /// DecodePointer in the same process before it can be used as an address.
   /// </summary>
   [FixedAddressValueType]
   internal static unsafe delegate*<void>* __onexitbegin_app_domain;

   /// <summary>
   /// Windows API that reverses EncodePointer for the current process. The ReliabilityContract
   /// allows the call inside constrained execution regions. SuppressUnmanagedCodeSecurity skips the
   /// security stack walk that would otherwise happen on each call.
   /// </summary>
   [DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
   [SuppressUnmanagedCodeSecurity]
   [SecurityCritical]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   public static extern unsafe void* DecodePointer(void* _Ptr);
   /// <summary>
   /// Mixes a pointer with a per-process value. _initatexit_m and _initatexit_app_domain store
   /// their exit-list heads through it, so the raw numbers held in those fields are not usable
   /// addresses until decoded.
   /// </summary>
   [DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
   [SecurityCritical]
   [SuppressUnmanagedCodeSecurity]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   public static extern unsafe void* EncodePointer(void* _Ptr);
   /// <summary>
   /// Imports in this DllImport form use the cdecl calling convention. SetLastError = true makes
   /// the marshaller save the thread's last Win32 error right after the call, where
   /// Marshal.GetLastWin32Error can read it.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std._Locinfo* LocinfoConstruct(std._Locinfo* p0, sbyte* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void LocinfoDestroy(std._Locinfo* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe _Cvtvec* LocinfoGetCvt(std._Locinfo* p0, _Cvtvec* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe lconv* LocinfoGetLconv(std._Locinfo* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* LocinfoGetDays(std._Locinfo* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* LocinfoGetMonths(std._Locinfo* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale.facet* FacetConstruct(std.locale.facet* p0, ulong p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void FacetDestroy(std.locale.facet* p0);
   /// <summary>
   /// MarshalAs U1 reads the native return as a single byte, so only that byte decides whether the
   /// result is true or false.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool IosBaseGood(std.ios_base* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int IosBaseFlags(std.ios_base* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long IosBaseWidth(std.ios_base* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long IosBaseWidth(std.ios_base* p0, long p1);
   /// <summary>
   /// Entries in this group carry no DllImport. MethodImplOptions.Unmanaged marks their bodies as
   /// native code, and PreserveSig keeps the declared return value as is, so no HRESULT is turned
   /// into an exception.
   /// </summary>
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong Multiply128(ulong p0, ulong p1, ulong* p2);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern ulong ShiftRight128(ulong p0, ulong p1, uint p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* ErrorWhat(std.ed* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long WideBufGetN(std.ej* p0, char* p1, long p2);
   /// <summary>
   /// MarshalAs U2 passes the char as an unsigned 16-bit value, the width of a native wchar_t on
   /// Windows.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort WideBufPutChar(std.ej* p0, [MarshalAs(UnmanagedType.U2)] char p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U2)]
   internal static extern unsafe char WideIosFill(std.en* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.ej* WideIosRdbuf(std.en* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideIosSetState(std.en* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dq* FormatFloatingDecimal(std.dq* p0, sbyte* p1, sbyte* p2, std.__floating_decimal_32 p3, std.chars_format p4, uint p5, uint p6);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dq* FormatFloatingDecimal(std.dq* p0, sbyte* p1, sbyte* p2, std.__floating_decimal_64 p3, std.chars_format p4, double p5);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dz* WideOstreamFlush(std.dz* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideOstreamDestroy(std.dz* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dz* WideIosTie(std.en* p0);
   /// <summary>
   /// Overloaded by the two-argument delete further down, which takes the block size as well;
   /// DeleteSimpleWrapper uses that sized form with 32 bytes.
   /// </summary>
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void delete(void* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void ThrowLengthError(sbyte* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int memcmp(void* p0, void* p1, ulong p2);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* __std_find_trivial_1(void* p0, void* p1, byte p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern int UncaughtExceptionCount();
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern int __CxxQueryExceptionSize();
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int __CxxDetectRethrow(void* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* __std_find_trivial_2(void* p0, void* p1, ushort p2);
   /// <summary>
   /// Counts 16-bit chars up to the terminating zero and returns that count, not a byte count.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong wcslen(char* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern void ThrowBadAlloc();
   /// <summary>
   /// Returns p0 * p1 bytes set to zero, or null on failure. Blocks from calloc and malloc are
   /// released through free, which FreeMemory wraps.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* calloc(ulong p0, ulong p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong strlen(sbyte* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int _Mbrtowc(char* p0, sbyte* p1, ulong p2, _Mbstatet* p3, _Cvtvec* p4);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale._Locimp* LocaleGetGlobal();
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale._Locimp* LocaleInit([MarshalAs(UnmanagedType.U1)] bool p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void ThrowOutOfRange(sbyte* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void LockitDestroy(std._Lockit* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std._Lockit* LockitConstruct(std._Lockit* p0, int p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void _invoke_watson(char* p0, char* p1, char* p2, uint p3, ulong p4);
   /// <summary>
   /// The @ prefix lets the C# keyword new serve as a method name. Every sized allocator in this
   /// class calls it for non-empty blocks below 4096 bytes.
   /// </summary>
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* @new(ulong p0);
   /// <summary>
   /// memmove copies correctly when source and destination overlap; memcpy, declared next, gives no
   /// such guarantee.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* memmove(void* p0, void* p1, ulong p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* memcpy(void* p0, void* p1, ulong p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* memset(void* p0, int p1, ulong p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void FreeSized(void* p0, ulong p1);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void delete(void* p0, ulong p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void __std_exception_destroy(__std_exception_data* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void free(void* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern double fabs(double p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern int _ldsign(double p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern int _dsign(double p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern int _fdsign(float p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe short _ldtest(double* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe short _dtest(double* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe short _fdtest(float* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void LocimpAddFacet(std.locale._Locimp* p0, std.locale.facet* p1, ulong p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool CodecvtAlwaysNoconv(std.codecvt_base* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int WideCodecvtIn(std.dp* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, char* p5, char* p6, char** p7);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int WideCodecvtOut(std.dp* p0, _Mbstatet* p1, char* p2, char* p3, char** p4, sbyte* p5, sbyte* p6, sbyte** p7);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int WideCodecvtUnshift(std.dp* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dp* WideCodecvtConstruct(std.dp* p0, ulong p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong WideCodecvtGetCategory(std.locale.facet** p0, std.locale* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideCodecvtDestroy(std.dp* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool IosBaseFail(std.ios_base* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool IosBaseBad(std.ios_base* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.ed* ErrorConstruct(std.ed* p0, sbyte* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideIostreamDestroy(std.el* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dz* WideOstreamWrite(std.dz* p0, char* p1, long p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideOstreamFinish(std.dz* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.em* WideIstreamExtract(std.em* p0, std.ek p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.em* WideIstreamRead(std.em* p0, char* p1, long p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.em* WideIstreamExtractInt(std.em* p0, int* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideIstreamDestroy(std.em* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long WideBufReadN(std.ej* p0, char* p1, long p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long WideBufWriteN(std.ej* p0, char* p1, long p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufDestroy(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale* WideIosImbue(std.en* p0, std.locale* p1, std.locale* p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideIosDestroy(std.en* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void IstreamDestroy(std.eo* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long NarrowBufReadN(std.ep* p0, sbyte* p1, long p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long NarrowBufWriteN(std.ep* p0, sbyte* p1, long p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufDestroy(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowIosDestroy(std.eq* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int CodecvtIn(std.ec* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int CodecvtOut(std.ec* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.el* WideIostreamConstruct(std.el* p0, std.ej* p1, int p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.em* WideIstreamConstruct(std.em* p0, std.ej* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer1(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufSetPut(std.ej* p0, char* p1, char* p2, char* p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer2(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer3(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer4(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufSetGet(std.ej* p0, char* p1, char* p2, char* p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufBump(std.ej* p0, int p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer5(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer6(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer7(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe char* WideBufPointer8(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.en* WideIosConstruct(std.en* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U2)]
   internal static extern unsafe char WideIosWiden(std.en* p0, sbyte p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideIosClear(std.en* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.eo* IstreamConstruct(std.eo* p0, std.ep* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long NarrowBufAvailable(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer1(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufSetPut(std.ep* p0, sbyte* p1, sbyte* p2, sbyte* p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufBump1(std.ep* p0, int p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe long NarrowBufCount(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer2(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer3(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer4(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufSetGet(std.ep* p0, sbyte* p1, sbyte* p2, sbyte* p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufBump2(std.ep* p0, int p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer5(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer6(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer7(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* NarrowBufPointer8(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.eq* NarrowIosConstruct(std.eq* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte NarrowIosWiden(std.eq* p0, sbyte p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong CodecvtGetCategory(std.locale.facet** p0, std.locale* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int CodecvtUnshift(std.ec* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.dz* WideOstreamConstruct(std.dz* p0, std.ej* p1, [MarshalAs(UnmanagedType.U1)] bool p2, int p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool WideIstreamPrefix(std.em* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufInit(std.ej* p0, char** p1, char** p2, int* p3, char** p4, char** p5, int* p6);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufInit(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void WideBufSetPut(std.ej* p0, char* p1, char* p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort WideBufCharOp1(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort WideBufCharOp2(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort WideBufCharOp3(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.ej* WideBufConstruct(std.ej* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufInit(std.ep* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufInit(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowBufSetPut(std.ep* p0, sbyte* p1, sbyte* p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int NarrowBufCharOp1(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int NarrowBufCharOp2(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int NarrowBufCharOp3(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.ep* NarrowBufConstruct(std.ep* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.ep* NarrowIosRdbuf(std.eq* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void NarrowIosClear(std.eq* p0, int p1, [MarshalAs(UnmanagedType.U1)] bool p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale* WideBufGetLocale(std.ej* p0, std.locale* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   [return: MarshalAs(UnmanagedType.U1)]
   internal static extern unsafe bool IstreamPrefix(std.eo* p0, [MarshalAs(UnmanagedType.U1)] bool p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale* NarrowBufGetLocale(std.ep* p0, std.locale* p1);
   /// <summary>
   /// Two overloads take the path either as a narrow sbyte string or as a wide char string; both
   /// pass the same two int arguments through.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe _iobuf* OpenFile(sbyte* p0, int p1, int p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe _iobuf* OpenFile(char* p0, int p1, int p2);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* __std_search_2(void* p0, void* p1, void* p2, ulong p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int fclose(_iobuf* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* __std_remove_1(void* p0, void* p1, byte p2);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong __std_find_last_not_of_trivial_pos_1(void* p0, ulong p1, void* p2, ulong p3);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong __std_find_first_not_of_trivial_pos_1(void* p0, ulong p1, void* p2, ulong p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);
   /// <summary>
   /// Locks the stream for the calling thread; every call has to be matched by _unlock_file on the
   /// same stream, or other threads using it will block.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void _lock_file(_iobuf* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void _unlock_file(_iobuf* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int fgetpos(_iobuf* p0, long* p1);
   /// <summary>
   /// Takes a 64-bit offset so positions beyond the 2 GB reach of a 32-bit offset can be set; p2 is
   /// the seek origin.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int _fseeki64(_iobuf* p0, long p1, int p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int fsetpos(_iobuf* p0, long* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int setvbuf(_iobuf* p0, sbyte* p1, int p2, ulong p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int fflush(_iobuf* p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe __std_fs_convert_result __std_fs_convert_wide_to_narrow_replace_chars(__std_code_page p0, char* p1, int p2, sbyte* p3, int p4);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe __std_fs_convert_result __std_fs_convert_wide_to_narrow(__std_code_page p0, char* p1, int p2, sbyte* p3, int p4);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.bm* HtmlConvertWithTemplate(HtmlToIp.HtmlToIpConverter* p0, std.bm* p1, std.bm* p2, std.bm* p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.bm* HtmlConvert(HtmlToIp.HtmlToIpConverter* p0, std.bm* p1, std.bm* p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void HtmlConverterCollect(HtmlToIp.HtmlToIpConverter* p0, std.lr* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void HtmlConverterDestroy(HtmlToIp.HtmlToIpConverter* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe HtmlToIp.HtmlToIpConverter* HtmlConverterConstruct(HtmlToIp.HtmlToIpConverter* p0, std.bm* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.lp* SupportDataConstruct(std.lp* p0, double p1, DCE.ESupportDof p2);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.lq* CamberDataConstruct(std.lq* p0, double p1, double p2, DCE.ECamberGeomType p3);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.my* DataConstruct1(std.my* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.mx* DataConstruct2(std.mx* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.mz* DataConstruct3(std.mz* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.jt* DataConstruct4(std.jt* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.mi* DataConstruct5(std.mi* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.mh* DataConstruct6(std.mh* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.mg* DataConstruct7(std.mg* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.mf* DataConstruct8(std.mf* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.js* DataConstruct9(std.js* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.jn* DataConstruct10(std.jn* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.jo* DataConstruct11(std.jo* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort ungetwc(ushort p0, _iobuf* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int ungetc(int p0, _iobuf* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort fputwc([MarshalAs(UnmanagedType.U2)] char p0, _iobuf* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int fputc(int p0, _iobuf* p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ushort fgetwc(_iobuf* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int fgetc(_iobuf* p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe __std_fs_copy_file_result __std_fs_copy_file(char* p0, char* p1, __std_fs_copy_options p2);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe __std_fs_create_directory_result __std_fs_create_directory(char* p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe __std_fs_remove_result __std_fs_remove(char* p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern __std_code_page __std_fs_code_page();
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe __std_fs_convert_result __std_fs_convert_narrow_to_wide(__std_code_page p0, sbyte* p1, int p2, char* p3, int p4);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void ThrowRuntimeError(sbyte* p0);
   /// <summary>
   /// Standard C conversion: p1 receives a pointer to the first character that was not consumed, so
   /// a caller can see how much of the text formed the number.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe double strtod(sbyte* p0, sbyte** p1);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale* LocaleClassic();
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.locale._Locimp* LocimpConstruct(std.locale._Locimp* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern int MapErrorCode(int p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe sbyte* ErrorCodeMessage(int p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void __std_system_error_deallocate_message(sbyte* p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe ulong __std_system_error_allocate_message(uint p0, sbyte** p1);
   /// <summary>
   /// Returns the address of the calling thread's own errno, so writes through it affect only that
   /// thread.
   /// </summary>
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int* _errno();
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern double atan(double p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.sw* DataConstruct12(std.sw* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.sv* DataConstruct13(std.sv* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.su* DataConstruct14(std.su* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.ly* DataConstruct15(std.ly* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe std.lx* DataConstruct16(std.lx* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
   [DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
   [MethodImpl(MethodImplOptions.Unmanaged)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* malloc(ulong p0);
   [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
   [SuppressUnmanagedCodeSecurity]
   internal static extern unsafe void* _getFiberPtrId();
   /// <summary>
   /// Runs the C runtime's exit-time cleanup without ending the process; FinishNativeExit calls it
   /// only while avc is set.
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
   /// <summary>
   /// Forwards to the C fabs: -2.5 gives 2.5, and a NaN input stays NaN. CompareByAbsoluteTime
   /// builds its ordering on this.
   /// </summary>
   internal static double abs(double _Xx) {
      double num2 = Module1.fabs(_Xx);
      return num2;
   }

   /// <summary>
   /// Treats the first 8 bytes at _This as one 64-bit word. The first mask keeps only the top four
   /// bits, and the second mask clears exactly those four bits. Whatever the word held, it
   /// therefore ends as 0. Example: 0xF00000000000002A becomes 0xF000000000000000 after the first
   /// step and 0 after the second.
   /// </summary>
   internal static unsafe std._Format_arg_index* ClearArgIndexBits(std._Format_arg_index* _This) {
      *(ulong*)_This &= 0xF000000000000000uL;
      *(ulong*)_This &= 0xFFFFFFFFFFFFFFFuL;
      return _This;
   }

   /// <summary>
   /// Counts decimal digits by testing thresholds from 10^8 downward, so a call makes at most eight
   /// comparisons. Example: 4096 fails every test above 1000, passes that one and returns 4; 0
   /// fails every test and returns 1. Any input of 100000000 or more returns 9, so the result
   /// equals the digit count only for inputs below 1000000000.
   /// </summary>
   internal static uint DecimalDigitCount32(uint __v) {
      if (__v >= 100000000) {
         return 9u;
      }
      if (__v >= 10000000) {
         return 8u;
      }
      if (__v >= 1000000) {
         return 7u;
      }
      if (__v >= 100000) {
         return 6u;
      }
      if (__v >= 10000) {
         return 5u;
      }
      if (__v >= 1000) {
         return 4u;
      }
      if (__v >= 100) {
         return 3u;
      }
      if (__v >= 10) {
         return 2u;
      }

      return 1u;
   }

   /// <summary>
   /// Integer division that drops the low eight decimal digits. Example: 1234567890123 gives 12345,
   /// and anything below 100000000 gives 0.
   /// </summary>
   internal static ulong DivideBy100000000(ulong __x) {
      ulong result = __x / 100000000;
      return result;
   }

   /// <summary>
   /// Uses the same threshold ladder as DecimalDigitCount32, running from 10^16 down to 10.
   /// Example: 5000000000 first passes the 10^9 test and returns 10. Every input of 10^16 or more
   /// returns 17, so the result equals the digit count only below 10^17.
   /// </summary>
   internal static uint DecimalDigitCount64(ulong __v) {
      if (__v >= 10000000000000000L) {
         return 17u;
      }
      if (__v >= 1000000000000000L) {
         return 16u;
      }
      if (__v >= 100000000000000L) {
         return 15u;
      }
      if (__v >= 10000000000000L) {
         return 14u;
      }
      if (__v >= 1000000000000L) {
         return 13u;
      }
      if (__v >= 100000000000L) {
         return 12u;
      }
      if (__v >= 10000000000L) {
         return 11u;
      }
      if (__v >= 1000000000L) {
         return 10u;
      }
      if (__v >= 100000000L) {
         return 9u;
      }
      if (__v >= 10000000L) {
         return 8u;
      }
      if (__v >= 1000000L) {
         return 7u;
      }
      if (__v >= 100000L) {
         return 6u;
      }
      if (__v >= 10000L) {
         return 5u;
      }
      if (__v >= 1000L) {
         return 4u;
      }
      if (__v >= 100L) {
         return 3u;
      }
      if (__v >= 10L) {
         return 2u;
      }

      return 1u;
   }

   /// <summary>
   /// Hands all three pointers to BuildStringCore and returns _String itself, so the caller can
   /// keep working on the same object.
   /// </summary>
   internal static unsafe std.dx* BuildString(std.dx* _String, std.bm* _Accumulator, std.bm* _Position) {
      BuildStringCore(_String, _Accumulator, _Position);
      var result = _String;
      return result;
   }

   /// <summary>
   /// The work is done by bai; this layer only returns _String.
   /// </summary>
   internal static unsafe std.dx* BuildStringCore(std.dx* _String, std.bm* _Accumulator, std.bm* _Position) {
      bai(_String, _Accumulator, _Position);
      var result = _String;
      return result;
   }

   /// <summary>
   /// Passes _Val as its 16-bit code to __std_find_trivial_2 and returns that routine's pointer
   /// unchanged.
   /// </summary>
   internal static unsafe char* FindWideChar(char* _First, char* _Last, char _Val) {
      char* result = (char*)__std_find_trivial_2(_First, _Last, (ushort)_Val);
      return result;
   }

   /// <summary>
   /// These four methods have empty bodies, so calling them changes nothing in the object passed.
   /// </summary>
   internal static unsafe void InitializeLocaleState(std.ee* _This) {
   }

   internal static unsafe void InitializeStringBuffer(std.eg* _This) {
   }

   internal static unsafe void DestroyStringBuffer(std.ef._Bxty* _This) {
   }

   internal static unsafe void DestroyWideStringBuffer(std.ea._Bxty* _This) {
   }

   /// <summary>
   /// Writes _Count copies of one byte starting at _Dest. The cast to byte keeps the bit pattern,
   /// so a _Val of -1 fills with 0xFF.
   /// </summary>
   internal static unsafe void FillChars(sbyte* _Dest, sbyte _Val, ulong _Count) {
      memset(_Dest, (byte)_Val, _Count);
   }

   /// <summary>
   /// Each char takes 2 bytes, so memset receives _Count * 2 bytes. Example: 5 chars clear 10
   /// bytes.
   /// </summary>
   internal static unsafe void ZeroWideChars(char* _Dest, ulong _Count) {
      memset(_Dest, 0, _Count * 2);
   }

   /// <summary>
   /// The count limit keeps _Count * 2 from overflowing 64 bits; a larger count goes to ThrowBadArrayNewLength before
   /// the multiply.
   /// </summary>
   internal static unsafe char* AllocateWideChars(std.ew* _This, ulong _Count) {
      if (_Count > 9223372036854775807L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 2;
      void* ptr;
      // A request for zero chars returns null without calling any allocator, so callers must
      // accept null as the result for an empty buffer.
      if (num2 == 0) {
         ptr = null;
      } else if (num2 >= 4096) {
         // This path starts at 4096 bytes: 2048 chars make 4096 bytes and land here, while 2047
         // chars make 4094 bytes and go to @new.
         ptr = AllocateLargeBlock(num2);
      } else {
         ptr = @new(num2);
      }

      var result = (char*)ptr;
      return result;
   }

   /// <summary>
   /// The sbyte is reinterpreted as a byte for the search. Example: -1 matches bytes holding 0xFF.
   /// </summary>
   internal static unsafe sbyte* FindChar(sbyte* _First, sbyte* _Last, sbyte _Val) {
      var result = (sbyte*)__std_find_trivial_1(_First, _Last, (byte)_Val);
      return result;
   }

   /// <summary>
   /// The struct's first 8 bytes hold the message pointer. It goes to
   /// __std_system_error_deallocate_message, the counterpart of
   /// __std_system_error_allocate_message.
   /// </summary>
   internal static unsafe void FreeSystemErrorMessage(std._System_error_message* _This) {
      __std_system_error_deallocate_message(*(sbyte**)_This);
   }

   internal static unsafe void DisposeGenericErrorCategory(std._Generic_error_category* _This) {
   }

   internal static unsafe void DisposeSystemErrorCategory(std._System_error_category* _This) {
   }

   internal static int main(string[] args) {
      var result = 0;
      result = 0;
      return result;
   }

   /// <summary>
   /// Orders two load-case entries by the magnitude of Time, ignoring sign. It returns -1 when the
   /// left magnitude is smaller.
   /// </summary>
   internal static unsafe int CompareByAbsoluteTime(JalteRex.EmdData.Interface.IXEP_EmdListOfLoadCasesData _Left, JalteRex.EmdData.Interface.IXEP_EmdListOfLoadCasesData _Right) {
      double abs = Module1.abs(_Left.Time);
      var d = abs;
      var abs2 = Module1.abs(_Right.Time);
      if (d < abs2) {
         return -1;
      }

      // Reached when the left magnitude is not smaller. It returns 1 when the left is strictly
      // larger and 0 otherwise, which covers equal magnitudes and any NaN, since every comparison
      // with NaN is false. Example: times -3 and 2 give 3 > 2 and return 1; times -2 and 2 return
      // 0.
      return Module1.abs(_Left.Time) > Module1.abs(_Right.Time) ? 1 : 0;
   }

   /// <summary>
   /// Reinterprets _This as std.mt and passes it on to bku; the address is not changed.
   /// </summary>
   internal static unsafe void DestroyContainer1(std.ju* _This) {
      bku((std.mt*)_This);
   }

   internal static unsafe void DestroyContainer2(std.lg* _This) {
      bks((std.ms*)_This);
   }

   internal static unsafe void DestroyContainer3(std.lh* _This) {
      // The same address goes to bpy twice, typed once as std.oo and once as std.op.
      std.op* ptr = (std.op*)_This;
      bpy((std.oo*)_This, ptr);
   }

   internal static unsafe void DestroyContainer4(std.lm* _This) {
      std.oi* ptr = (std.oi*)_This;
      bpu((std.nf*)_This, ptr);
   }

   internal static unsafe void DestroyContainer5(std.lr* _This) {
      std.oh* ptr = (std.oh*)_This;
      bpt((std.og*)_This, ptr);
   }

   internal static unsafe std.eo* ReadLine(std.eo* _Istr, std.dn* _Str, sbyte _Delim) {
      var result = ded(_Istr, _Str, _Delim);
      return result;
   }

   /// <summary>
   /// brb's answer is turned into 1 or 0 and back into a bool, so the result is exactly brb's.
   /// </summary>
   internal static unsafe bool StringEquals(std.bm* _Left, char* _Right) {
      int result = (brb(_Left, _Right) ? 1 : 0);
      return (byte)result != 0;
   }

   internal static unsafe void DestroyContainer6(std.mo* _This) {
      bqq(_This);
   }

   /// <summary>
   /// An encoding() value of 0 tells codecvt users that the number of bytes per character varies.
   /// </summary>
   internal static unsafe int GetEncoding(std.ml* _This) {
      return 0;
   }

   /// <summary>
   /// Reports that converting one character can consume up to 12 bytes of external input.
   /// </summary>
   internal static unsafe int GetMaxLength(std.ml* _This) {
      return 12;
   }

   /// <summary>
   /// Returning false means stream code must run the in and out conversions instead of copying
   /// bytes straight through.
   /// </summary>
   internal static unsafe bool IsAlwaysNoconv(std.ml* _This) {
      return false;
   }

   /// <summary>
   /// Forwards every argument to bon and returns its count unchanged.
   /// </summary>
   internal static unsafe int GetLength(std.ml* _This, _Mbstatet* _State, sbyte* _First1, sbyte* _Last1, ulong _Count) {
      var result = bon(_This, _State, _First1, _Last1, _Count);
      return result;
   }

   /// <summary>
   /// Writes _First2 into *_Mid2, so no bytes are reported as produced. It returns 3, the
   /// codecvt_base noconv result, which tells callers that no closing shift sequence is needed.
   /// </summary>
   internal static unsafe int Unshift(std.ml* _This, _Mbstatet* __unnamed000, sbyte* _First2, sbyte* __unnamed002, sbyte** _Mid2) {
      *(long*)_Mid2 = (long)_First2;
      return 3;
   }

   /// <summary>
   /// _This holds a node pointer in its first 8 bytes, and the string value lies 32 bytes into that
   /// node. Example: a node at 0x1000 gives a value at 0x1020.
   /// </summary>
   internal static unsafe std.bm* GetNodeValue(std.mq* _This) {
      std.bm* result = (std.bm*)(*(long*)_This + 32);
      return result;
   }

   internal static unsafe void DestroyContainer7(std.mr* _This) {
      std.op* ptr = (std.op*)_This;
      bpy((std.oo*)_This, ptr);
   }

   /// <summary>
   /// The mv struct keeps a GCHandle as a 64-bit integer in its first 8 bytes. The handle is
   /// rebuilt from that integer and its Target cast to EmdConverterCore. A null target gives null,
   /// and a target of any other type makes the cast throw InvalidCastException.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe EmdConverterCore GetManagedObject(mv* _This) {
      GCHandle gCHandle = (GCHandle)(IntPtr)((nint)(*(ulong*)_This));
      var result = (EmdConverterCore)gCHandle.Target;
      return result;
   }

   /// <summary>
   /// Replaces the target of the handle already stored instead of allocating a new one, so
   /// AllocManagedHandle must have run first. While stored, the handle keeps t reachable for the
   /// garbage collector until it is replaced or freed.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe mv* SetManagedObject(mv* _This, EmdConverterCore t) {
      GCHandle gCHandle = (GCHandle)(IntPtr)((nint)(*(ulong*)_This));
      gCHandle.Target = t;
      var result = _This;
      return result;
   }

   /// <summary>
   /// Frees the handle and writes 0 into the slot. A later Get, Set or second Free rebuilds a
   /// handle from 0, and GCHandle rejects that with InvalidOperationException.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void FreeManagedHandle(mv* _This) {
      GCHandle gCHandle = (GCHandle)(IntPtr)((nint)(*(ulong*)_This));
      gCHandle.Free();
      *(long*)_This = 0L;
   }

   /// <summary>
   /// GCHandle.Alloc with one argument creates a normal (strong) handle, here with no target yet.
   /// Its integer form goes into the first 8 bytes, where SetManagedObject and GetManagedObject
   /// find it.
   /// </summary>
   [SecuritySafeCritical]
   [DebuggerStepThrough]
   internal static unsafe mv* AllocManagedHandle(mv* _This) {
      *(long*)_This = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
      var result = _This;
      return result;
   }

   internal static unsafe void DestroyContainer8(std.jv* _This) {
      bqv(_This);
   }

   internal static unsafe void DestroyMaterialVector(MaterialVector* _This) {
      bqy(_This);
   }

   /// <summary>
   /// Returns at once when both pointers are the same, skipping baq and bbo entirely. Otherwise baq
   /// runs on _This before bbo is given _Right, and that order is kept.
   /// </summary>
   internal static unsafe std.bm* AssignString(std.bm* _This, std.bm* _Right) {
      std.bm* result;
      if (_This == _Right) {
         result = _This;
      } else {
         baq(_This);
         bbo(_This, _Right);
         result = _This;
      }

      return result;
   }

   /// <summary>
   /// Casts the std.ei pointer to std.ej without moving it and forwards to WideBufReadN;
   /// WriteWideChars below does the same for writes.
   /// </summary>
   internal static unsafe long ReadWideChars(std.ei* _This, char* _Ptr, long _Count) {
      long result = WideBufReadN((std.ej*)_This, _Ptr, _Count);
      return result;
   }

   internal static unsafe long WriteWideChars(std.ei* _This, char* _Ptr, long _Count) {
      long result = WideBufWriteN((std.ej*)_This, _Ptr, _Count);
      return result;
   }

   internal static unsafe ulong FindFirstNotOf(sbyte* _Haystack, ulong _Haystack_length, sbyte* _Needle, ulong _Needle_length) {
      ulong result = __std_find_first_not_of_trivial_pos_1(_Haystack, _Haystack_length, _Needle, _Needle_length);
      return result;
   }

   internal static unsafe ulong FindLastNotOf(sbyte* _Haystack, ulong _Haystack_length, sbyte* _Needle, ulong _Needle_length) {
      ulong result = __std_find_last_not_of_trivial_pos_1(_Haystack, _Haystack_length, _Needle, _Needle_length);
      return result;
   }

   /// <summary>
   /// Only the low byte of _Val reaches __std_remove_1. Example: a char of 0x0141 removes bytes of
   /// 0x41. The returned pointer comes back from that routine unchanged.
   /// </summary>
   internal static unsafe sbyte* RemoveChar(sbyte* _First, sbyte* _Last, char _Val) {
      var result = (sbyte*)__std_remove_1(_First, _Last, (byte)_Val);
      return result;
   }

   /// <summary>
   /// Copies the 8-byte pointer stored at _Vals into the first 8 bytes of _This. The tag argument
   /// and _Val1 are not read; InitModelHolder does the same for the other model type.
   /// </summary>
   internal static unsafe std.nx* InitSimpleModelHolder(std.nx* _This, std._One_then_variadic_args_t __unnamed000, std.np* _Val1, DCE.ISectionalDataModelSimple** _Vals) {
      DCE.ISectionalDataModelSimple** ptr2 = _Vals;
      *(long*)_This = *(long*)ptr2;
      return _This;
   }

   internal static unsafe std.nz* InitModelHolder(std.nz* _This, std._One_then_variadic_args_t __unnamed000, std.no* _Val1, DCE.ISectionalDataModel** _Vals) {
      DCE.ISectionalDataModel** ptr2 = _Vals;
      *(long*)_This = *(long*)ptr2;
      return _This;
   }

   /// <summary>
   /// Each Init...Iterator method stores the element pointer in the iterator's first 8 bytes and
   /// returns _This. The container or list pointer is not recorded.
   /// </summary>
   internal static unsafe std.pg* InitResultLineIterator(std.pg* _This, SResultLine* _Parg, std._Container_base0* _Pvector) {
      *(long*)_This = (long)_Parg;
      return _This;
   }

   internal static unsafe std.mq* InitListIterator(std.mq* _This, std.ne* _Pnode, std.nf* _Plist) {
      *(long*)_This = (long)_Pnode;
      return _This;
   }

   internal static unsafe std.pl* InitDoubleIterator(std.pl* _This, double* _Parg, std._Container_base0* _Pvector) {
      *(long*)_This = (long)_Parg;
      return _This;
   }

   internal static unsafe std.cv* InitCharIterator(std.cv* _This, sbyte* _Parg, std._Container_base0* _Pstring) {
      *(long*)_This = (long)_Parg;
      return _This;
   }

   /// <summary>
   /// Like FindChar, but the char is cut to its low byte. Example: 0x0141 searches for 0x41.
   /// </summary>
   internal static unsafe sbyte* FindCharByWide(sbyte* _First, sbyte* _Last, char _Val) {
      var result = (sbyte*)__std_find_trivial_1(_First, _Last, (byte)_Val);
      return result;
   }

   internal static unsafe char* SearchWide(char* _First1, char* _Last1, char* _First2, ulong _Count2) {
      char* result = (char*)__std_search_2(_First1, _Last1, _First2, _Count2);
      return result;
   }

   internal static unsafe sbyte* FindCharInRange(sbyte* _First, sbyte* _Last, sbyte _Val) {
      var result = (sbyte*)__std_find_trivial_1(_First, _Last, (byte)_Val);
      return result;
   }

   /// <summary>
   /// Acts only when the first 8 bytes are non-zero, passing that pointer to baq; a zero pointer
   /// leaves everything untouched.
   /// </summary>
   internal static unsafe void ReleaseOwned(std.qx* _This) {
      if (*(nint*)_This != 0L) {
         baq((std.bm*)*(nint*)_This);
      }
   }

   internal static unsafe void NoOpDestroy1(std.rh* _This) {
   }

   internal static unsafe SResultLine* AllocateResultLines(std.of* _This, ulong _Count) {
      // 461168601842738790 is 18446744073709551615 / 40 rounded down, the largest count whose
      // product with 40 still fits in 64 bits.
      if (_Count > 461168601842738790L) {
         ThrowBadArrayNewLength();
      }

      // Each SResultLine takes 40 bytes. Example: 100 lines need 4000 bytes, which is below 4096
      // and goes to @new; 103 lines need 4120 bytes and go to AllocateLargeBlock.
      var num2 = _Count * 40;
      void* ptr;
      if (num2 == 0) {
         ptr = null;
      } else if (num2 >= 4096) {
         ptr = AllocateLargeBlock(num2);
      } else {
         ptr = @new(num2);
      }

      var result = (SResultLine*)ptr;
      return result;
   }

   /// <summary>
   /// The byte size passed to DeallocateBytes is _Count * 112, so _Count must be the same element count used
   /// when the block was allocated.
   /// </summary>
   internal static unsafe void DeallocateBlocks(std.oh* _Al, std.px* _Ptr, ulong _Count) {
      // Example: a _Count of 3 hands 336 bytes to DeallocateBytes.
      DeallocateBytes(_Ptr, _Count * 112);
   }

   internal static unsafe double* AllocateDoubles(std.ok* _This, ulong _Count) {
      if (_Count > 2305843009213693951L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 8;
      void* ptr;
      if (num2 == 0) {
         ptr = null;
      } else if (num2 >= 4096) {
         ptr = AllocateLargeBlock(num2);
      } else {
         ptr = @new(num2);
      }

      var result = (double*)ptr;
      return result;
   }

   internal static unsafe std.mb* AllocateNodePairs(std.pc* _This, ulong _Count) {
      if (_Count > 1152921504606846975L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 16;
      void* ptr;
      if (num2 == 0) {
         ptr = null;
      } else if (num2 >= 4096) {
         ptr = AllocateLargeBlock(num2);
      } else {
         ptr = @new(num2);
      }

      var result = (std.mb*)ptr;
      return result;
   }

   /// <summary>
   /// Copies both pointers to locals and returns whatever ddz returns for them.
   /// </summary>
   internal static unsafe std.bm* ConstructAt(std.bm* _Location, std.bm* _Elem) {
      std.bm* location = _Location;
      std.bm* elem = _Elem;
      var result = ddz(location, elem);
      return result;
   }

   internal static unsafe void NoOpDestroy2(std.rl* _This) {
   }

   internal static unsafe void NoOpDestroy3(std.rk* _This) {
   }

   internal static unsafe std.jp* AllocateTriples(std.qm* _This, ulong _Count) {
      // The bound is (2^63-1)/24, matching the 24-byte element size. Example: 171 elements need
      // 4104 bytes and take the AllocateLargeBlock path.
      if (_Count > 768614336404564650L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 24;
      void* ptr;
      if (num2 == 0) {
         ptr = null;
      } else if (num2 >= 4096) {
         ptr = AllocateLargeBlock(num2);
      } else {
         ptr = @new(num2);
      }

      var result = (std.jp*)ptr;
      return result;
   }

   /// <summary>
   /// Same 16-byte sizing, limit and 4096-byte split as AllocateNodePairs, returning std.mc
   /// elements.
   /// </summary>
   internal static unsafe std.mc* AllocateNodeEntries(std.pd* _This, ulong _Count) {
      if (_Count > 1152921504606846975L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 16;
      void* ptr;
      if (num2 == 0) {
         ptr = null;
      } else if (num2 >= 4096) {
         ptr = AllocateLargeBlock(num2);
      } else {
         ptr = @new(num2);
      }

      var result = (std.mc*)ptr;
      return result;
   }

   /// <summary>
   /// Each Init...Attributes pair works alike: the outer method calls its Core twin, the Core calls
   /// one helper with the same arguments, and both return _This.
   /// </summary>
   internal static unsafe std.sb* InitUlongAttribute(std.sb* _This, ulong* _This_attributes) {
      InitUlongAttributeCore(_This, _This_attributes);
      var result = _This;
      return result;
   }

   internal static unsafe std.sb* InitUlongAttributeCore(std.sb* _This, ulong* _This_attributes) {
      bzw(_This, _This_attributes);
      var result = _This;
      return result;
   }

   internal static unsafe std.sc* InitDoubleAttribute(std.sc* _This, double* _This_attributes) {
      InitDoubleAttributeCore(_This, _This_attributes);
      var result = _This;
      return result;
   }

   internal static unsafe std.sc* InitDoubleAttributeCore(std.sc* _This, double* _This_attributes) {
      bzv(_This, _This_attributes);
      var result = _This;
      return result;
   }

   internal static unsafe std.sd* InitStringAttribute(std.sd* _This, std.bm* _This_attributes) {
      InitStringAttributeCore(_This, _This_attributes);
      var result = _This;
      return result;
   }

   internal static unsafe std.sd* InitStringAttributeCore(std.sd* _This, std.bm* _This_attributes) {
      bzu(_This, _This_attributes);
      var result = _This;
      return result;
   }

   /// <summary>
   /// Returns bzt's value by value, so the caller receives its own copy of the struct.
   /// </summary>
   internal static std.se CreateDefaultAttribute() {
      var result = bzt();
      return result;
   }

   internal static unsafe std.sh* InitSpaceAttributes(std.sh* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Space) {
      InitSpaceAttributesCore(_This, _This_attributes, _Attributes, _Space);
      var result = _This;
      return result;
   }

   internal static unsafe std.sh* InitSpaceAttributesCore(std.sh* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Space) {
      cad(_This, _This_attributes, _Attributes, _Space);
      var result = _This;
      return result;
   }

   internal static unsafe std.sk* InitSpecialAttributes(std.sk* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Special, std.bm* _Space) {
      InitSpecialAttributesCore(_This, _This_attributes, _Attributes, _Special, _Space);
      var result = _This;
      return result;
   }

   internal static unsafe std.sk* InitSpecialAttributesCore(std.sk* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Special, std.bm* _Space) {
      cai(_This, _This_attributes, _Attributes, _Special, _Space);
      var result = _This;
      return result;
   }

   /// <summary>
   /// Arguments pass to cao in the same order they arrive. Reordering them here changes which
   /// string ends up in which slot.
   /// </summary>
   internal static unsafe std.so* InitSpeakAttributes(std.so* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Special, std.bm* _Space, std.bm* _Render, std.bm* _Voice, std.bm* _Speak, std.bm* _Speak_header, std.bm* _Speak_numeral, std.bm* _Speak_punctuation, std.bm* _Speak_number) {
      InitSpeakAttributesCore(_This, _This_attributes, _Attributes, _Special, _Space, _Render, _Voice, _Speak, _Speak_header, _Speak_numeral, _Speak_punctuation, _Speak_number);
      var result = _This;
      return result;
   }

   internal static unsafe std.so* InitSpeakAttributesCore(std.so* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Special, std.bm* _Space, std.bm* _Render, std.bm* _Voice, std.bm* _Speak, std.bm* _Speak_header, std.bm* _Speak_numeral, std.bm* _Speak_punctuation, std.bm* _Speak_number) {
      cao(_This, _This_attributes, _Attributes, _Special, _Space, _Render, _Voice, _Speak, _Speak_header, _Speak_numeral, _Speak_punctuation, _Speak_number);
      var result = _This;
      return result;
   }

   internal static unsafe std.st* InitVoiceAttributes(std.st* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Special, std.bm* _Space, std.bm* _Render, std.bm* _Voice) {
      InitVoiceAttributesCore(_This, _This_attributes, _Attributes, _Special, _Space, _Render, _Voice);
      var result = _This;
      return result;
   }

   internal static unsafe std.st* InitVoiceAttributesCore(std.st* _This, std.bm* _This_attributes, std.bm* _Attributes, std.bm* _Special, std.bm* _Space, std.bm* _Render, std.bm* _Voice) {
      cau(_This, _This_attributes, _Attributes, _Special, _Space, _Render, _Voice);
      var result = _This;
      return result;
   }

   /// <summary>
   /// None of the six SDMFullWrapper methods reads its arguments. The two setters, SetIndices and
   /// Run return false, GetCssType returns 0 and IsValid returns true.
   /// </summary>
   internal static unsafe bool FullWrapperSetPair(SDMFullWrapper* _This, double A_0, double A_1, ulong A_2) {
      return false;
   }

   internal static unsafe bool FullWrapperSetValue(SDMFullWrapper* _This, double A_0, ulong A_1) {
      return false;
   }

   internal static unsafe bool FullWrapperRun(SDMFullWrapper* _This) {
      return false;
   }

   internal static unsafe bool FullWrapperSetIndices(SDMFullWrapper* _This, int A_0, int A_1, int A_2, int A_3) {
      return false;
   }

   internal static unsafe ESimpleCssType FullWrapperGetCssType(SDMFullWrapper* _This) {
      return (ESimpleCssType)0;
   }

   internal static unsafe bool FullWrapperIsValid(SDMFullWrapper* _This) {
      return true;
   }

   internal static unsafe void DisposeUnifiedSdm(ISDMUnified* _This) {
   }

   /// <summary>
   /// Every SDMSimpleWrapper method from here to SimpleWrapperRun returns false without reading its
   /// arguments, and ReportSdmError has an empty body.
   /// </summary>
   internal static unsafe bool SimpleWrapperSetCode(SDMSimpleWrapper* _This, DesignCheckEC.ENationalAnnex A_0, DesignCheckEC.EEurocode A_1, DesignCheckBase.ECoordinateSystem A_2) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddConcrete(SDMSimpleWrapper* _This, double A_0, double A_1, double A_2, double A_3, Welteza.Solver.MaterialCalc.EC.EAggregateType A_4, Welteza.Solver.MaterialCalc.EC.ECementClass A_5, double A_6, ulong* A_7) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddReinforcement(SDMSimpleWrapper* _This, double A_0, double A_1, Welteza.Solver.MaterialCalc.EC.EReinforcementClass A_2, Welteza.Solver.MaterialCalc.EC.EReinforcementSurface A_3, ulong* A_4) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddPrestressA(SDMSimpleWrapper* _This, double A_0, double A_1, double A_2, double A_3, double A_4, double A_5, double A_6, ulong A_7, Welteza.Solver.MaterialCalc.EPrestressProductType A_8, ulong* A_9) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddPrestressB(SDMSimpleWrapper* _This, double A_0, double A_1, double A_2, double A_3, double A_4, double A_5, double A_6, ulong A_7, Welteza.Solver.MaterialCalc.EPrestressProductType A_8, ulong* A_9) {
      return false;
   }

   internal static unsafe bool SimpleWrapperSetCrossSection(SDMSimpleWrapper* _This, DCE.ICrossSectionData* A_0) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddPolygon(SDMSimpleWrapper* _This, DCE.IPolygonData* A_0, double A_1, double A_2, ulong A_3, ulong A_4, ulong A_5, bool A_6) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddPostTendonA(SDMSimpleWrapper* _This, DCE.TendonGeomDataSDM* A_0, DCE.TendonMaterialDataSDM* A_1, DCE.TendonDuctDataSDM* A_2, DCE.PostTendonCheckDataSDM* A_3, ulong A_4, char* A_5, ulong* A_6) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddPostTendonB(SDMSimpleWrapper* _This, DCE.TendonGeomDataSDM* A_0, DCE.TendonMaterialDataSDM* A_1, DCE.TendonDuctDataSDM* A_2, DCE.PostTendonCheckDataSDM* A_3, ulong A_4, char* A_5, ulong* A_6) {
      return false;
   }

   internal static unsafe bool SimpleWrapperAddPreTendon(SDMSimpleWrapper* _This, DCE.TendonGeomDataSDM* A_0, DCE.TendonMaterialDataSDM* A_1, DCE.PreTendonCheckDataSDM* A_2, ulong A_3, char* A_4, ulong* A_5) {
      return false;
   }

   internal static unsafe bool SimpleWrapperSetInternalForces(SDMSimpleWrapper* _This, DCE.IInternalForcesData* A_0) {
      return false;
   }

   internal static unsafe bool SimpleWrapperSetMember(SDMSimpleWrapper* _This, DCE.IMemberData* A_0) {
      return false;
   }

   internal static unsafe bool SimpleWrapperSetJoint(SDMSimpleWrapper* _This, ulong A_0, DesignCheckEC23.EJointType A_1) {
      return false;
   }

   internal static unsafe bool SimpleWrapperRun(SDMSimpleWrapper* _This) {
      return false;
   }

   internal static unsafe void ReportSdmError(SDMSimpleWrapper* _This, ulong errorId) {
   }

   /// <summary>
   /// The owned pointer sits in the first 8 bytes. When it is set, cea runs on the object first and
   /// then the 32-byte block is released with the sized delete. That order lets cea work on memory
   /// that is still allocated.
   /// </summary>
   internal static unsafe void DeleteSimpleWrapper(std.ma* _This) {
      if (*(long*)_This != 0L) {
         SDMSimpleWrapper* ptr2 = *(SDMSimpleWrapper**)_This;
         if (ptr2 != null) {
            cea(ptr2);
            delete(ptr2, 32uL);
         }
      }
   }

   /// <summary>
   /// Reads the head value from the first 8 bytes and passes it to ceq only when it is non-zero.
   /// </summary>
   internal static unsafe void ReleaseNodes(std.lz* _This) {
      if (*(nint*)_This != 0L) {
         std.lz* arg = _This;
         long head = *(long*)_This;
         ceq((std.nq*)arg, head);
      }
   }

   internal static unsafe void NoOpDestroy4(std.ri* _This) {
   }

   internal static unsafe std.lf* AllocateRecords(std.pf* _This, ulong _Count) {
      if (_Count > 461168601842738790L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 40;
      std.lf* result;
      if (num2 == 0) {
         result = null;
      } else if (num2 >= 4096) {
         result = (std.lf*)AllocateLargeBlock(num2);
      } else {
         result = (std.lf*)@new(num2);
      }

      return result;
   }

   /// <summary>
   /// Indices are 8 bytes each, with the same limit as AllocateDoubles. Example: 600 indices make
   /// 4800 bytes and take the AllocateLargeBlock path.
   /// </summary>
   internal static unsafe ulong* AllocateIndices(std.mw* _This, ulong _Count) {
      if (_Count > 2305843009213693951L) {
         ThrowBadArrayNewLength();
      }

      var num2 = _Count * 8;
      ulong* result;
      if (num2 == 0) {
         result = null;
      } else if (num2 >= 4096) {
         result = (ulong*)AllocateLargeBlock(num2);
      } else {
         result = (ulong*)@new(num2);
      }

      return result;
   }

   internal static unsafe void FreeMemory(void* _Ptr) {
      free(_Ptr);
   }

   /// <summary>
   /// Gives _atexit_m the address of cfj so that cfj runs from the managed exit list later. Taking
   /// an address with &amp; requires cfj to be a static method.
   /// </summary>
   internal static unsafe void RegisterExitHandler() {
      _atexit_m((delegate*<void>)(&cfj));
   }

   /// <summary>
   /// Keeps both failures: innerException is the error that stopped the load, and nestedException
   /// is the one raised while cleaning up after it.
   /// </summary>
   internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException) {
      throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
   }

   internal static void ThrowModuleLoadException(string errorMessage) {
      throw new ModuleLoadException(errorMessage);
   }

   internal static void ThrowModuleLoadException(string errorMessage, Exception innerException) {
      throw new ModuleLoadException(errorMessage, innerException);
   }

   internal static void RegisterUninitializeHandler(System.EventHandler handler) {
      ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
   }

   /// <summary>
   /// Reasons 0 and 1 are the DllMain process-detach and process-attach codes. While native code is
   /// inside either one, this returns false; any other value counts as safe.
   /// </summary>
   internal static bool __scrt_is_safe_for_managed_code() {
      switch (__scrt_native_dllmain_reason) {
      case 0u:
      case 1u:
         return false;
      default:
         return true;
      }
   }

   [SecuritySafeCritical]
   internal static unsafe int KeepAliveCookie(void* cookie) {
      GC.KeepAlive(int.MaxValue);
      return 0;
   }

   /// <summary>
   /// True when cfs() holds and auz is false, or when cft() holds, avf is false and the native
   /// start-up state is 0. FinishNativeExit clears auz and avf and can reset that state, which
   /// changes later answers.
   /// </summary>
   [SecuritySafeCritical]
   internal static bool ShouldRunNativeShutdown() {
      int result;
      if ((cfs() && !auz) || (cft() && !avf && (int)__scrt_current_native_startup_state == 0)) {
         result = 1;
      } else {
         result = 0;
      }

      return (byte)result != 0;
   }

   /// <summary>
   /// Reports the aux flag as is.
   /// </summary>
   internal static bool IsNativeStartupComplete() {
      return aux;
   }

   /// <summary>
   /// Each Reset method writes the zero value into one static field, with no lock or Interlocked
   /// call.
   /// </summary>
   internal static void ResetExitCallbackCount() {
      ExitCallbackCount = 0;
   }

   internal static void ResetExitCallbackFlag() {
      ExitCallbackFlag = 0;
   }

   internal static void ResetShutdownRequested() {
      IsShutdownRequested = false;
   }

   internal static void ResetThirdProgress() {
      ThirdProgress = (Progress)0;
   }

   internal static void ResetFirstProgress() {
      FirstProgress = (Progress)0;
   }

   internal static void ResetFourthProgress() {
      FourthProgress = (Progress)0;
   }

   internal static void ResetSecondProgress() {
      SecondProgress = (Progress)0;
   }

   /// <summary>
   /// Stores its stage message before calling cfw. If cfw throws, this text is left as the stored
   /// message.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* _This) {
      SetErrorMessage((tb*)_This, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
      cfw();
   }

   /// <summary>
   /// Stores its stage message first, then subscribes OnAppDomainUnload through ModuleUninitializer
   /// so it runs when the domain is torn down.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void RegisterUnloadEvents(LanguageSupport* _This) {
      SetErrorMessage((tb*)_This, "The C++ module failed to load during registration for the unload events.\n");
      RegisterUninitializeHandler(new System.EventHandler(OnAppDomainUnload));
   }

   [SecurityCritical]
   internal static void RunAppExitCallback() {
      _app_exit_callback();
   }

   /// <summary>
   /// Runs the exit callback, then clears auz. When avc is set it also calls _cexit, resets the
   /// native start-up state to 0 and clears avc, so a second call skips _cexit. avf is cleared on
   /// both paths, and cookie is never read.
   /// </summary>
   [SecurityCritical]
   internal static unsafe int FinishNativeExit(void* cookie) {
      _exit_callback();
      auz = false;
      if (avc) {
         _cexit();
         __scrt_current_native_startup_state = (__scrt_native_startup_state)0;
         avc = false;
      }

      avf = false;
      return 0;
   }

   [SecurityCritical]
   [PrePrepareMethod]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   internal static void OnAppDomainUnload(object sender, EventArgs e) {
      // Exchange returns the flag's old value, so when unload events race, only the call that saw
      // 0 goes on. A call that stops here leaves LoadedDomainCount unchanged.
      if (ExitCallbackCount != 0 && Interlocked.Exchange(ref Module1.ExitCallbackFlag, 1) == 0) {
         // The decrement of LoadedDomainCount is taken before the callbacks run, so that only the last domain
         // reaching zero calls cgn.
         bool isLast = Interlocked.Decrement(ref Module1.LoadedDomainCount) == 0;
         RunAppExitCallback();
         if (isLast) {
            cgn();
         }
      }
   }

   /// <summary>
   /// Reverses the LoadedDomainCount increment made during start-up and runs the exit callback. If
   /// either step throws, ThrowNestedModuleLoadException wraps that exception together with
   /// innerException, so the first failure is not lost.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   internal static unsafe void CleanupAfterFailure(LanguageSupport* _This, Exception innerException) {
      try {
         bool isLast = Interlocked.Decrement(ref Module1.LoadedDomainCount) == 0;
         RunAppExitCallback();
         if (isLast) {
            cgn();
         }
      } catch (Exception ex) {
         ThrowNestedModuleLoadException(innerException, ex);
      }
   }

   /// <summary>
   /// Allocates the error-message handle slot. DestroyLanguageSupport frees it, and the pair must
   /// bracket every use of the stored message.
   /// </summary>
   [SecurityCritical]
   internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* _This) {
      AllocErrorHandle((tb*)_This);
      var result = _This;
      return result;
   }

   [SecurityCritical]
   internal static unsafe void DestroyLanguageSupport(LanguageSupport* _This) {
      FreeErrorHandle((tb*)_This);
   }

   /// <summary>
   /// Flow: store the generic failure message, raise LoadedDomainCount, then call cgk. On any
   /// exception the counter is lowered again if it was raised, and a ModuleLoadException is thrown
   /// with the stored message and the original exception.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
   internal static unsafe void InitializeLanguageSupport(LanguageSupport* _This) {
      var flag = false;
      // The increment of LoadedDomainCount sits in a finally block inside a constrained region, so it cannot be
      // cut off part way through; flag records whether it happened.
      RuntimeHelpers.PrepareConstrainedRegions();
      try {
         SetErrorMessage((tb*)_This, "The C++ module failed to load.\n");
         RuntimeHelpers.PrepareConstrainedRegions();
         try {
         } finally {
            Interlocked.Increment(ref Module1.LoadedDomainCount);
            flag = true;
         }

         cgk(_This);
      } catch (Exception ex) {
         // Cleanup runs only when the counter was raised, which keeps the increments and
         // decrements of LoadedDomainCount balanced.
         if (flag) {
            CleanupAfterFailure(_This, ex);
         }

         // GetErrorMessage returns the text stored most recently. A stage that called
         // SetErrorMessage before failing therefore replaces the generic "failed to load" line in
         // the thrown exception.
         ThrowModuleLoadException(GetErrorMessage((tb*)_This), ex);
      }
   }

   /// <summary>
   /// Rebuilds the GCHandle from the first 8 bytes and casts its target to string; a handle that
   /// never received a message gives null.
   /// </summary>
   [SecuritySafeCritical]
   internal static unsafe string GetErrorMessage(tb* _This) {
      GCHandle gCHandle = (GCHandle)(IntPtr)((nint)(*(ulong*)_This));
      return (string)gCHandle.Target;
   }

   /// <summary>
   /// Swaps the target of the existing handle, so AllocErrorHandle must have run first; returns
   /// _This for chaining.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe tb* SetErrorMessage(tb* _This, string t) {
      GCHandle gCHandle = (GCHandle)(IntPtr)((nint)(*(ulong*)_This));
      gCHandle.Target = t;
      var result = _This;
      return result;
   }

   /// <summary>
   /// Frees the handle and zeroes the slot. Any later use rebuilds a handle from 0 and throws
   /// InvalidOperationException.
   /// </summary>
   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void FreeErrorHandle(tb* _This) {
      GCHandle gCHandle = (GCHandle)(IntPtr)((nint)(*(ulong*)_This));
      gCHandle.Free();
      *(long*)_This = 0L;
   }

   /// <summary>
   /// Creates a normal handle with no target and stores its integer form in the first 8 bytes for
   /// SetErrorMessage and GetErrorMessage.
   /// </summary>
   [DebuggerStepThrough]
   [SecuritySafeCritical]
   internal static unsafe tb* AllocErrorHandle(tb* _This) {
      *(long*)_This = ((IntPtr)GCHandle.Alloc(null)).ToInt64();
      var result = _This;
      return result;
   }

   /// <summary>
   /// Returns null while NativeValueHandle is null; otherwise it rebuilds a GCHandle from that
   /// address.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe ValueType GetNativeValue() {
      if (NativeValueHandle == null) {
         return null;
      }

      return (ValueType)GCHandle.FromIntPtr(new IntPtr(NativeValueHandle));
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static unsafe void SetNativeValue(object value) {
      NativeValueHandle = null;
      cgz(value);
   }

   /// <summary>
   /// True exactly when cha() returns a non-null object; that object is the one Monitor locks in
   /// EnterNativeLock and ExitNativeLock.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static bool HasNativeHandle() {
      int result;
      if (cha() == null) {
         result = 0;
      } else {
         result = 1;
      }

      return (byte)result != 0;
   }

   /// <summary>
   /// When cha() has no object yet, a new object is installed through SetNativeValue and the depth
   /// restarts at 0 before the increment, so the first call leaves LockDepth at 1.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static void IncrementLockDepth() {
      if (!HasNativeHandle()) {
         SetNativeValue(new object());
         LockDepth = 0;
      }

      LockDepth++;
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static void DecrementLockDepth() {
      LockDepth += -1;
      if (LockDepth == 0) {
         chb();
      }
   }

   /// <summary>
   /// Monitor.Enter throws ArgumentNullException when cha() returns null; TryEnterNativeLock checks
   /// for that case first. Each Enter must be matched by ExitNativeLock on the same thread.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static void EnterNativeLock() {
      Monitor.Enter(cha());
   }

   [DebuggerStepThrough]
   [SecurityCritical]
   internal static void ExitNativeLock() {
      Monitor.Exit(cha());
   }

   /// <summary>
   /// Takes the lock only when HasNativeHandle is true. The result says whether the lock was taken,
   /// and a true result must later be matched by an exit on the same thread.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static bool TryEnterNativeLock() {
      var result = false;
      if (HasNativeHandle()) {
         EnterNativeLock();
         result = true;
      }

      return result;
   }

   /// <summary>
   /// Releases only when a lock object exists. Monitor.Exit throws SynchronizationLockException if
   /// the calling thread does not hold the lock.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static bool TryExitNativeLock() {
      var result = false;
      if (HasNativeHandle()) {
         ExitNativeLock();
         result = true;
      }

      return result;
   }

   /// <summary>
   /// Raises the depth, which creates the lock object when it is missing, then reports whether
   /// cha() now returns one. Both exit-list builders go ahead only when this is true.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static bool EnsureLockDepth() {
      IncrementLockDepth();
      return HasNativeHandle();
   }

   [SecurityCritical]
   [DebuggerStepThrough]
   internal static void ReleaseLockDepth() {
      DecrementLockDepth();
   }

   /// <summary>
   /// Builds the managed exit list: 256 bytes hold 32 function pointers of 8 bytes each. The start
   /// is stored in encoded form and the end is set equal to it, so the list starts empty. Returns 1
   /// when the list was built and 0 when EnsureLockDepth reported no lock object, in which case
   /// nothing is allocated.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe int _initatexit_m() {
      var flag = true;
      if (EnsureLockDepth() == flag) {
         // AllocHGlobal memory lies outside the garbage-collected heap, is not zeroed, and stays
         // allocated until Marshal.FreeHGlobal releases it.
         var intPtr = Marshal.AllocHGlobal(256);
         __onexitbegin_m = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
         __onexitend_m = __onexitbegin_m;
         const ulong num2 = 32uL;
         __exit_list_size = num2;
         return 1;
      }

      return 0;
   }

   /// <summary>
   /// Builds the app-domain list the same way, 256 bytes and 32 slots, with begin and end both
   /// holding the encoded start. It returns 1 on both paths, whether or not the list was built.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe int _initatexit_app_domain() {
      var flag = true;
      if (EnsureLockDepth() == flag) {
         var intPtr = Marshal.AllocHGlobal(256);
         __onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
         __onexitend_app_domain = __onexitbegin_app_domain;
         const ulong num = 32uL;
         __exit_list_size_app_domain = num;
      }

      return 1;
   }

   /// <summary>
   /// The ThisModule type locates the module this code is compiled into, and that module's handle
   /// is returned.
   /// </summary>
   [DebuggerStepThrough]
   internal static ModuleHandle GetThisModuleHandle() {
      Type typeFromHandle = typeof(ThisModule);
      return typeFromHandle.Module.ModuleHandle;
   }

   /// <summary>
   /// The incoming pointer value is read as a metadata method token. It is cut to its low 32 bits,
   /// resolved against this module's handle, and the method's native entry point is returned.
   /// Example: the value 0x06000012 resolves the method whose token is 0x06000012.
   /// </summary>
   [SecurityCritical]
   [DebuggerStepThrough]
   internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken) {
      var functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
      return (delegate*<void*>)functionPointer.ToPointer();
   }
}

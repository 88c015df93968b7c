/*
 * Wraps a creatable COM class with an event source whose methods open and quit the application
 * using a show state or save choice, answer two bool queries, and close. The runtime forwards each
 * call, and only the open, quit and close methods return a TEnvESAApp_Errors code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvESA80
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("B4CCD2B9-CD03-4A68-B3AF-4E93437AFC8C")]
	[ComSourceInterfaces("EnvESA80._IEnvESAEvents\0\0")]
	public partial class EnvESAClass : IEnvESA, EnvESA, _IEnvESAEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743808)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ESAAppOpen([In] [ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow ShowState);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743809)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ESAAppQuit([In] [ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges);

		/// <summary>
		/// Both bool queries return their answer directly with no error code, so a failure shows up
		/// only as a COMException.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743810)]
		public virtual extern bool IsESAApp();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743811)]
		public virtual extern bool IsESAAppOpenedFromThis();

		/// <summary>
		/// Takes no arguments, and its result is only the error code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743812)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors Close();
	}
}

/*
 * Wraps a third creatable COM coclass, exposing events through _IEnvESAEvents_Event. Its calls
 * open and quit the application with a show or save choice and report a TEnvESAApp_Errors status.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvESA80
{

// Typelib CoClass
[ComImport, ClassInterface(ClassInterfaceType.None), Guid("B4CCD2B9-CD03-4A68-B3AF-4E93437AFC8C"), ComSourceInterfaces("EnvESA80._IEnvESAEvents\0\0"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
public class EnvESAClass : IEnvESA, EnvESA, _IEnvESAEvents_Event
{
	// Methods
	[DispId(1610743808)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors ESAAppOpen([In][ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow ShowState);
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743809)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors ESAAppQuit([In][ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges);
	/// <summary>
	/// The COM boolean result is converted to a managed bool by the interop marshaler.
	/// </summary>
	[DispId(1610743810)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual bool IsESAApp();
	[DispId(1610743811)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual bool IsESAAppOpenedFromThis();
	/// <summary>
	/// Takes no arguments and returns only a status value.
	/// </summary>
	[DispId(1610743812)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors Close();
}
}

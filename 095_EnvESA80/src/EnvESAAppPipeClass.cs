/*
 * Wraps a second creatable COM coclass with no event source, whose calls all return a
 * TEnvESAApp_Errors status. Its project calls come in pairs: the plain form returns a Guid through
 * an out parameter, while the Post form takes only the path or type and returns just the status.
 * State queries report through out int values rather than bool, and failing HRESULTs surface as
 * exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvESA80
{

// Typelib CoClass
[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("DE5C9FE6-D801-4871-90D5-F798BD058914"), ClassInterface(ClassInterfaceType.None)]
public class EnvESAAppPipeClass : IEnvESAAppPipe, EnvESAAppPipe
{
	// Methods
	[DispId(1610743809)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors IsResponding(out int pIsResponding);
	/// <summary>
	/// Each of the three results is an int filled by the server, so callers compare values rather
	/// than receiving bools.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743810)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors IsJalvaVexOpen(out int pIsOpen, out int pIsVisible, out int pIsMyEsaInstance);
	/// <summary>
	/// State is the show mode, and pProcessID returns the process number as an int.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743811)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors OpenJalvaVex([In][ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State, out int pProcessID);
	/// <summary>
	/// Takes no arguments and reports only the status.
	/// </summary>
	[DispId(1610743812)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors CloseJalvaVex();
	/// <summary>
	/// Same shape as the OpenProject call on EnvESAAppClass, with a BSTR path in and a Guid out.
	/// </summary>
	[DispId(1610743813)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors OpenProject([MarshalAs(UnmanagedType.BStr)][In] string bsProjectPath, out Guid pProjectID);
	/// <summary>
	/// Takes only the path and returns no Guid.
	/// </summary>
	[DispId(1610743814)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors PostOpenProject([MarshalAs(UnmanagedType.BStr)][In] string bsProjectPath);
	/// <summary>
	/// A BSTR template path goes in, and the new project's Guid comes out.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743815)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors NewProjectFromTemplate([MarshalAs(UnmanagedType.BStr)][In] string bsTemplatePath, out Guid pProjectID);
	/// <summary>
	/// The Post form of the template call, which returns only the status.
	/// </summary>
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743816)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors PostNewProjectFromTemplate([MarshalAs(UnmanagedType.BStr)][In] string bsTemplatePath);
	/// <summary>
	/// A BSTR path goes in, and a Guid comes out through pProjectID.
	/// </summary>
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743817)]
	public extern virtual TEnvESAApp_Errors ImportProjectFromFile([MarshalAs(UnmanagedType.BStr)][In] string bsProjectPath, out Guid pProjectID);
	/// <summary>
	/// The Post form of the import call, with no out Guid.
	/// </summary>
	[DispId(1610743818)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors PostImportProjectFromFile([MarshalAs(UnmanagedType.BStr)][In] string bsProjectPath);
	/// <summary>
	/// The project type is passed as a Guid, and the new project's Guid is returned.
	/// </summary>
	[DispId(1610743819)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors CreateProject([In] Guid projectTypeID, out Guid pProjectID);
	/// <summary>
	/// Same signature as CreateProject under its own DispId.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743820)]
	public extern virtual TEnvESAApp_Errors CreateProjectNoUI([In] Guid projectTypeID, out Guid pProjectID);
	/// <summary>
	/// Receives only the type Guid, so no new project Guid is returned here.
	/// </summary>
	[DispId(1610743821)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors PostCreateProject([In] Guid projectTypeID);
	/// <summary>
	/// The returned interface is a runtime callable wrapper that the caller holds until it is
	/// released or collected.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743822)]
	public extern virtual TEnvESAApp_Errors GetAllowedProjectTypes([MarshalAs(UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);
	/// <summary>
	/// Unlike the void Visible on EnvESAAppClass, this call returns a status value.
	/// </summary>
	[DispId(1610743823)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors Visible([In][ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);
}
}

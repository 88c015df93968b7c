/*
 * Declares a creatable COM coclass wrapper: constructing it makes COM create the object registered
 * under the class Guid, and each extern InternalCall member is routed by the runtime through the
 * declared interfaces to that object. Strings cross as BSTRs and Guids by value, and out
 * parameters are filled by the COM server. Most calls report their outcome as a TEnvESAApp_Errors
 * value, while a failing HRESULT surfaces as an exception instead. Open, import and create calls
 * hand back a Guid through an out parameter, and other calls take a Guid to pick a project. Events
 * named in ComSourceInterfaces are exposed as .NET events through _IEnvESAAppEvents_Event.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvESA80
{

// Typelib CoClass
[ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ComSourceInterfaces("EnvESA80._IEnvESAAppEvents\0\0"), Guid("EA18DACE-1DF0-42E4-801F-6DFEF0B4FDAB"), ClassInterface(ClassInterfaceType.None)]
public class EnvESAAppClass : IEnvESAApp, EnvESAApp, _IEnvESAAppEvents_Event
{
	// Methods
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743814)]
	public extern virtual TEnvESAApp_Errors OpenProject([In][MarshalAs(UnmanagedType.BStr)] string bsProjectPath, out Guid pProjectID);
	/// <summary>
	/// UpdateType is a Guid rather than an enum, so the caller must pass an identifier the server
	/// accepts. All three arguments are inputs, so only the status value comes back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743815)]
	public extern virtual TEnvESAApp_Errors UpdateProject([In] Guid UpdateType, [In][MarshalAs(UnmanagedType.BStr)] string bsUpdateFilePath, [In] Guid ProjectIDToUpdate);
	/// <summary>
	/// PlugInType crosses as the enum's integer value. A null bsFilePath is marshaled as a null
	/// BSTR, not an empty one.
	/// </summary>
	[DispId(1610743816)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors RunPlugIn([In][ComAliasName("EnvESA80.TEnvESAApp_RunFilterType")] TEnvESAApp_RunFilterType PlugInType, [In] Guid PlugInId, [In][MarshalAs(UnmanagedType.BStr)] string bsFilePath);
	/// <summary>
	/// SaveChanges decides whether pending edits are kept. ProjectID selects which open project to
	/// close.
	/// </summary>
	[DispId(1610743820)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors CloseProject([In][ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges, [In] Guid ProjectID);
	/// <summary>
	/// Takes no project Guid and applies the same SaveChanges choice to every open project.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743821)]
	public extern virtual TEnvESAApp_Errors CloseAllProjects([In][ComAliasName("EnvESA80.TEnvESAApp_SaveChanges")] TEnvESAApp_SaveChanges SaveChanges);
	/// <summary>
	/// Quit returns void, so it has no status value and a failure shows up only as an exception.
	/// </summary>
	[DispId(1610743822)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual void Quit();
	/// <summary>
	/// Declared as a method rather than a property, and it returns no status, unlike the Visible
	/// call on the pipe class.
	/// </summary>
	[DispId(1610743823)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual void Visible([In][ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);
	/// <summary>
	/// The command is chosen by Guid. pbsRetrieves is a BSTR allocated by the server, which the
	/// marshaler turns into a managed string and frees.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743824)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors ExecuteCommandClsid([In] Guid CommandId, [In][MarshalAs(UnmanagedType.BStr)] string bsParameters, [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);
	/// <summary>
	/// Same parameters and result shape as ExecuteCommandClsid, but the command is named by a
	/// string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743825)]
	public extern virtual TEnvESAApp_Errors ExecuteCommandString([In][MarshalAs(UnmanagedType.BStr)] string bsCommandId, [In][MarshalAs(UnmanagedType.BStr)] string bsParameters, [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);
	/// <summary>
	/// SpecialName marks this as the getter of an indexed property, so C# calls it as a method with
	/// bsDirType as the index.
	/// </summary>
	[SpecialName]
	[DispId(1610743826)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	public extern virtual string get_AppDirTypePath([In][MarshalAs(UnmanagedType.BStr)] string bsDirType);
	/// <summary>
	/// The index crosses as a 32-bit int, and the path returns as a converted BSTR.
	/// </summary>
	[DispId(1610743830)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: MarshalAs(UnmanagedType.BStr)]
	[SpecialName]
	public extern virtual string get_RecentProjectPath([In] int lIdx);
	/// <summary>
	/// Returns the Guid directly rather than through a status value, so errors here appear only as
	/// exceptions.
	/// </summary>
	[DispId(1610743832)]
	[SpecialName]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual Guid get_NextProjectID([In] Guid PrevProjectID);
	/// <summary>
	/// Takes only a project Guid and reports the outcome through the returned status.
	/// </summary>
	[DispId(1610743833)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors DisconnectProjectID([In] Guid ProjectID);
	/// <summary>
	/// Has no status return, and the result comes back only through pPluginID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743834)]
	public extern virtual void LoadPluginID([In] Guid guidAppID, out Guid pPluginID);
	/// <summary>
	/// Same shape as OpenProject: a BSTR path goes in and a Guid comes out through pProjectID.
	/// </summary>
	[DispId(1610743835)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors NewProjectFromTemplate([In][MarshalAs(UnmanagedType.BStr)] string bsTemplatePath, out Guid pProjectID);
	[DispId(1610743836)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors ImportProjectFromFile([In][MarshalAs(UnmanagedType.BStr)] string bsProjectPath, out Guid pProjectID);
	/// <summary>
	/// The project type is chosen by Guid, and the new project's Guid is returned through
	/// pProjectID.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743837)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors CreateProject([In] Guid projectTypeID, out Guid pProjectID);
	/// <summary>
	/// Two Guids go in, and a third Guid comes out through pProjectID alongside the status.
	/// </summary>
	[DispId(1610743838)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors OpenProjectFromStorage([In] Guid storage_Id, [In] Guid ProjectID, out Guid pProjectID);
	/// <summary>
	/// The out interface arrives wrapped in a runtime callable wrapper. The caller holds a COM
	/// reference to it until collection or Marshal.ReleaseComObject.
	/// </summary>
	[DispId(1610743840)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors GetAllowedProjectTypes([MarshalAs(UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);
	/// <summary>
	/// Same signature as CreateProject under its own DispId, so callers must pick the right member
	/// name.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743842)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors CreateProjectNoUI([In] Guid projectTypeID, out Guid pProjectID);
	/// <summary>
	/// serviceMode goes in, and the server fills two BSTR outputs that the marshaler converts to
	/// strings.
	/// </summary>
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743843)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual TEnvESAApp_Errors CreateAnalyticalDataModelService([In][ComAliasName("EnvESA80.TEnvESA_ADMServiceMode")] TEnvESA_ADMServiceMode serviceMode, [MarshalAs(UnmanagedType.BStr)] out string bsFullStartURL, [MarshalAs(UnmanagedType.BStr)] out string bsHubName);
	/// <summary>
	/// closeMode selects how the service started by CreateAnalyticalDataModelService is stopped.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(1610743844)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	public extern virtual TEnvESAApp_Errors StopAnalyticalDataModelService([In][ComAliasName("EnvESA80.TEnvESA_ADMServiceCloseMode")] TEnvESA_ADMServiceCloseMode closeMode);
	/// <summary>
	/// Takes two strings and returns nothing.
	/// </summary>
	[DispId(1610743845)]
	[MethodImpl(MethodImplOptions.InternalCall)]
	public extern virtual void TbEventTrack([In][MarshalAs(UnmanagedType.BStr)] string group, [In][MarshalAs(UnmanagedType.BStr)] string customText);
	/// <summary>
	/// Same signature as ExecuteCommandString but a distinct DispId, so late-bound callers reach a
	/// separate server member.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
	[DispId(1610743846)]
	public extern virtual TEnvESAApp_Errors ExecuteCommandString_Hide([In][MarshalAs(UnmanagedType.BStr)] string bsCommandId, [In][MarshalAs(UnmanagedType.BStr)] string bsParameters, [MarshalAs(UnmanagedType.BStr)] out string pbsRetrieves);
}
}

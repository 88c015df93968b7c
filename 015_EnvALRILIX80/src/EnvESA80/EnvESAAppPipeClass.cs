/*
 * Wraps a second creatable COM class whose methods all report their outcome as a TEnvESAApp_Errors
 * code, and whose calls the runtime forwards to the COM object. Besides status checks, it opens
 * and closes something whose process ID OpenJalvaVex returns. OpenProject, NewProjectFromTemplate,
 * ImportProjectFromFile and CreateProject each return a project Guid, and each has a Post
 * counterpart that takes the same path or type ID but hands back no ID. The class names no event
 * source interface, so unlike the other two classes it exposes no .NET events.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EnvESA80
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("DE5C9FE6-D801-4871-90D5-F798BD058914")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	public partial class EnvESAAppPipeClass : IEnvESAAppPipe, EnvESAAppPipe
	{
		/// <summary>
		/// The result comes back as an int rather than a bool, so callers read the raw value. It is
		/// only assigned when the call does not throw.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743809)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors IsResponding(out int pIsResponding);

		/// <summary>
		/// All three results are ints filled by a single call, and none of them is assigned if the
		/// call throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743810)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors IsJalvaVexOpen(out int pIsOpen, out int pIsVisible, out int pIsMyEsaInstance);

		/// <summary>
		/// pProcessID is set only on a call that does not throw; State uses the same show-window
		/// enum as Visible.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743811)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors OpenJalvaVex([In] [ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State, out int pProcessID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743812)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CloseJalvaVex();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743813)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors OpenProject([MarshalAs(UnmanagedType.BStr)] [In] string bsProjectPath, out Guid pProjectID);

		/// <summary>
		/// Takes the same path as OpenProject but has no out Guid, so a caller that needs the
		/// project ID must use OpenProject.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743814)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors PostOpenProject([MarshalAs(UnmanagedType.BStr)] [In] string bsProjectPath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743815)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors NewProjectFromTemplate([MarshalAs(UnmanagedType.BStr)] [In] string bsTemplatePath, out Guid pProjectID);

		/// <summary>
		/// As with PostOpenProject, no project ID comes back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743816)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors PostNewProjectFromTemplate([MarshalAs(UnmanagedType.BStr)] [In] string bsTemplatePath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743817)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors ImportProjectFromFile([MarshalAs(UnmanagedType.BStr)] [In] string bsProjectPath, out Guid pProjectID);

		/// <summary>
		/// Mirrors ImportProjectFromFile without the out Guid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743818)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors PostImportProjectFromFile([MarshalAs(UnmanagedType.BStr)] [In] string bsProjectPath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743819)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CreateProject([In] Guid projectTypeID, out Guid pProjectID);

		/// <summary>
		/// CreateProjectNoUI has no Post counterpart in this class.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743820)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors CreateProjectNoUI([In] Guid projectTypeID, out Guid pProjectID);

		/// <summary>
		/// Takes only the type ID and returns no project Guid.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743821)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors PostCreateProject([In] Guid projectTypeID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743822)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors GetAllowedProjectTypes([MarshalAs(UnmanagedType.Interface)] out IEP_GUIDArray ppProjectTypesIDs);

		/// <summary>
		/// Unlike the void Visible on EnvESAAppClass, this version returns an error code.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743823)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors Visible([In] [ComAliasName("EnvESA80.TEnvESAApp_ShowWindow")] TEnvESAApp_ShowWindow State);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(1610743827)]
		[return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
		public virtual extern TEnvESAApp_Errors RunLicenceSettings();
	}
}

#pragma warning disable 1591

namespace EnvESA80
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    // The coclass interfaces of the type library: each joins the default interface of a creatable
    // class with its event source, and carries the default interface's Guid.

    [ComImport, Guid("39D45A5F-37DF-4835-8545-75C31A2B7941"), CoClass(typeof(EnvESAClass))]
    public interface EnvESA : IEnvESA, _IEnvESAEvents_Event
    {
    }

    [ComImport, Guid("E108D3FE-49B9-46D9-8FB1-16902AEB6C95"), CoClass(typeof(EnvESAAppClass))]
    public interface EnvESAApp : IEnvESAApp, _IEnvESAAppEvents_Event
    {
    }

    [ComImport, Guid("5DB55A2D-33A6-444D-A311-24453F8C835F"), CoClass(typeof(EnvESAAppPipeClass))]
    public interface EnvESAAppPipe : IEnvESAAppPipe
    {
    }

    [ComImport, Guid("88B44BEA-7829-4884-BC77-EF89598A532C"), CoClass(typeof(EnvESAProjectClass))]
    public interface EnvESAProject : IEnvESAProject, _IEnvESAProjectEvents_Event
    {
    }

    [ComImport, Guid("711F7CA1-75B6-4236-B6C3-5F7C8E5117AB"), CoClass(typeof(EnvESADataServerClass))]
    public interface EnvESADataServer : IEnvESADataServer, _IEnvESADataServerEvents_Event
    {
    }

    [ComImport, Guid("5F257C8F-E82A-42AB-AF2C-98AC1DE564B1"), CoClass(typeof(EnvMainAppClass))]
    public interface EnvMainApp : IEnvMainApp
    {
    }

    // The event interfaces: a handler added to one of these events is advised on the source
    // interface's connection point by the matching event provider.

    [ComEventInterface(typeof(_IEnvESAEvents), typeof(_IEnvESAEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IEnvESAEvents_Event
    {
        event _IEnvESAEvents_OnESAAppOpenEventHandler OnESAAppOpen;
        event _IEnvESAEvents_OnESAAppQuitEventHandler OnESAAppQuit;
    }

    [ComEventInterface(typeof(_IEnvESAAppEvents), typeof(_IEnvESAAppEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IEnvESAAppEvents_Event
    {
        event _IEnvESAAppEvents_OnOpenProjectEventHandler OnOpenProject;
        event _IEnvESAAppEvents_OnCloseProjectEventHandler OnCloseProject;
        event _IEnvESAAppEvents_OnProjectViewOpenEventHandler OnProjectViewOpen;
        event _IEnvESAAppEvents_OnProjectViewCloseEventHandler OnProjectViewClose;
        event _IEnvESAAppEvents_OnChangeAppSkinEventHandler OnChangeAppSkin;
    }

    [ComEventInterface(typeof(_IEnvESAProjectEvents), typeof(_IEnvESAProjectEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IEnvESAProjectEvents_Event
    {
        event _IEnvESAProjectEvents_OnProcessorNotifyEventHandler OnProcessorNotify;
    }

    [ComEventInterface(typeof(_IEnvESADataServerEvents), typeof(_IEnvESADataServerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _IEnvESADataServerEvents_Event
    {
        event _IEnvESADataServerEvents_OnChangedDsEventHandler OnChangedDs;
    }

    // The providers implement the events through their add_ and remove_ methods.

    sealed partial class _IEnvESAEvents_EventProvider
    {
        event _IEnvESAEvents_OnESAAppOpenEventHandler _IEnvESAEvents_Event.OnESAAppOpen { add => add_OnESAAppOpen(value); remove => remove_OnESAAppOpen(value); }
        event _IEnvESAEvents_OnESAAppQuitEventHandler _IEnvESAEvents_Event.OnESAAppQuit { add => add_OnESAAppQuit(value); remove => remove_OnESAAppQuit(value); }
    }

    sealed partial class _IEnvESAAppEvents_EventProvider
    {
        event _IEnvESAAppEvents_OnOpenProjectEventHandler _IEnvESAAppEvents_Event.OnOpenProject { add => add_OnOpenProject(value); remove => remove_OnOpenProject(value); }
        event _IEnvESAAppEvents_OnCloseProjectEventHandler _IEnvESAAppEvents_Event.OnCloseProject { add => add_OnCloseProject(value); remove => remove_OnCloseProject(value); }
        event _IEnvESAAppEvents_OnProjectViewOpenEventHandler _IEnvESAAppEvents_Event.OnProjectViewOpen { add => add_OnProjectViewOpen(value); remove => remove_OnProjectViewOpen(value); }
        event _IEnvESAAppEvents_OnProjectViewCloseEventHandler _IEnvESAAppEvents_Event.OnProjectViewClose { add => add_OnProjectViewClose(value); remove => remove_OnProjectViewClose(value); }
        event _IEnvESAAppEvents_OnChangeAppSkinEventHandler _IEnvESAAppEvents_Event.OnChangeAppSkin { add => add_OnChangeAppSkin(value); remove => remove_OnChangeAppSkin(value); }
    }

    sealed partial class _IEnvESAProjectEvents_EventProvider
    {
        event _IEnvESAProjectEvents_OnProcessorNotifyEventHandler _IEnvESAProjectEvents_Event.OnProcessorNotify { add => add_OnProcessorNotify(value); remove => remove_OnProcessorNotify(value); }
    }

    sealed partial class _IEnvESADataServerEvents_EventProvider
    {
        event _IEnvESADataServerEvents_OnChangedDsEventHandler _IEnvESADataServerEvents_Event.OnChangedDs { add => add_OnChangedDs(value); remove => remove_OnChangedDs(value); }
    }

    // The members that the creatable classes add to the ones declared with them.

    public partial class EnvESAClass
    {
        [DispId(1610743813)]
        public virtual extern object ESAApp { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(1610743814)]
        public virtual extern object ESAAppPipe { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(1610743815)]
        public virtual extern Guid ESAAppClassId { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In] set; }

        public virtual extern event _IEnvESAEvents_OnESAAppOpenEventHandler OnESAAppOpen;
        public virtual extern event _IEnvESAEvents_OnESAAppQuitEventHandler OnESAAppQuit;
    }

    public partial class EnvESAAppClass
    {
        [DispId(1610743808)]
        public virtual extern Guid ActiveProjectID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [SpecialName]
        [DispId(1610743809)]
        public virtual extern IEnvESAProject get_ProjectByID([In] Guid ProjectID);

        [DispId(1610743810)]
        public virtual extern bool IsStudent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(1610743811)]
        public virtual extern bool IsViewer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        public virtual extern event _IEnvESAAppEvents_OnOpenProjectEventHandler OnOpenProject;
        public virtual extern event _IEnvESAAppEvents_OnCloseProjectEventHandler OnCloseProject;
        public virtual extern event _IEnvESAAppEvents_OnProjectViewOpenEventHandler OnProjectViewOpen;
        public virtual extern event _IEnvESAAppEvents_OnProjectViewCloseEventHandler OnProjectViewClose;
        public virtual extern event _IEnvESAAppEvents_OnChangeAppSkinEventHandler OnChangeAppSkin;
    }

    public partial class EnvESAAppPipeClass
    {
        [DispId(1610743824)]
        public virtual extern string TempDir { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(1610743825)]
        public virtual extern bool IsViewer { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }

        [DispId(1610743826)]
        public virtual extern bool IsStudent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] get; }
    }

    public partial class EnvESAProjectClass
    {
        [DispId(1610743808)]
        public virtual extern string ProjectCommRootPath { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1610743811)]
        public virtual extern object EnvDataServer { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        public virtual extern event _IEnvESAProjectEvents_OnProcessorNotifyEventHandler OnProcessorNotify;
    }

    public partial class EnvESADataServerClass
    {
        public virtual extern event _IEnvESADataServerEvents_OnChangedDsEventHandler OnChangedDs;
    }
}

/*
 * Declares runtime-callable wrappers for three creatable COM classes, so managed code can make
 * them with new and call their members directly. Each method is an extern InternalCall stub with
 * no managed body: the runtime forwards the call to the COM object, marshaling strings as BSTRs
 * and Guids by value. Each DispId ties the member to the server's dispatch entry, so it has to
 * match the server. The data-server and project classes are partial and name event source
 * interfaces, so their events reach managed handlers through the listed _Event interfaces. The
 * main-app class names no event source.
 */
#pragma warning disable 1591

namespace EnvESA80
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("AB7FF8DB-13C1-46C1-8911-C17614A839A5")]
    [ComSourceInterfaces("EnvESA80._IEnvESADataServerEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public partial class EnvESADataServerClass :
        IEnvESADataServer, 
        EnvESADataServer,
        _IEnvESADataServerEvents_Event
    {
        /// <summary>
        /// Returns nothing, so a failure can only surface as an exception raised from the call's
        /// failed HRESULT. The string is marshaled in only, as a BSTR built for the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void MakeUnLock([In, MarshalAs(UnmanagedType.BStr)] string bsLockInMMBuffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        public virtual extern void MakeBackLock([In, MarshalAs(UnmanagedType.BStr)] string bsLockInMMBuffer);
        
        /// <summary>
        /// SpecialName marks this as a property accessor that takes arguments. It returns an int
        /// and hands the first container type back through the out Guid.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743814)]
        public virtual extern int get_FirstContainer(out Guid type);
        
        /// <summary>
        /// Takes the type returned by the previous call. A walk over containers therefore starts
        /// with get_FirstContainer and feeds each result back in here, in order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743815)]
        public virtual extern int get_NextContainer([In] Guid pretype, out Guid type);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743816)]
        public virtual extern int get_IsExistContainer([In] Guid identType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern void AddFloatContainer([In] Guid identType, [In] Guid _creator);
        
        /// <summary>
        /// Despite the get_ prefix, this is an accessor with an argument that returns an int for
        /// the given container type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743818)]
        public virtual extern int get_RemoveContainer([In] Guid identType);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743819)]
        public virtual extern int get_SizeContainer([In] Guid container);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743820)]
        public virtual extern int get_IsExistObject([In] Guid type, [In] int id);
        
        /// <summary>
        /// Id enumeration is per type: start here, then pass each returned id as preId to
        /// get_NextId with the same type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743821)]
        public virtual extern int get_FirstId([In] Guid type);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        [DispId(1610743822)]
        public virtual extern int get_NextId([In] Guid type, [In] int preId);
        
        /// <summary>
        /// Both arguments are inputs and nothing comes back, so the buffer string is marshaled one
        /// way only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743823)]
        public virtual extern void FeaturesContainer(
            [In] Guid type, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743824)]
        public virtual extern void ContainersOfFeature(
            [In] Guid feature, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        /// <summary>
        /// Takes the same type-plus-id pair as ObjectBackRef; only the DispId tells the server
        /// which of the two is called.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743825)]
        public virtual extern void ObjectDirectRef(
            [In] Guid type, 
            [In] int id, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743826)]
        public virtual extern void ObjectBackRef(
            [In] Guid type, 
            [In] int id, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsArrayOutMMBuffer);
        
        /// <summary>
        /// The delete list travels as a BSTR before the Guid, in the order the server expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743827)]
        public virtual extern void SafeDeleteList(
            [In, MarshalAs(UnmanagedType.BStr)] string bsDeleteListInMMBuffer, 
            [In] Guid DeleteSetupObjType);
        
        /// <summary>
        /// The container type comes back separately from the one passed in. Read
        /// pRetValContainerType and pRetValId together rather than reusing containerType.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743828)]
        public virtual extern void FindIdentByUniqueId(
            [In] Guid containerType, 
            [In] Guid uniqueId, 
            out Guid pRetValContainerType, 
            out int pRetValId);
    }

    [ClassInterface(ClassInterfaceType.None)]
    [Guid("0DC98700-04D0-4670-958D-98567345218C")]
    [ComSourceInterfaces("EnvESA80._IEnvESAProjectEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public partial class EnvESAProjectClass :
        IEnvESAProject, 
        EnvESAProject,
        _IEnvESAProjectEvents_Event
    {
        /// <summary>
        /// Reports its outcome as a bool rather than an error enum, so callers must check the
        /// return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743810)]
        public virtual extern bool SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string bsProjectPath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        public virtual extern void ReleaseEnvDataServer();
        
        /// <summary>
        /// StartProcessor, StopProcessor and ProceedProcessor take no arguments and return nothing,
        /// so any state they change stays on the COM side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743815)]
        public virtual extern void StartProcessor();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743816)]
        public virtual extern void StopProcessor();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743817)]
        public virtual extern void ProceedProcessor();
        
        /// <summary>
        /// The view id and image size go through unchecked as plain ints; the file path is the last
        /// argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743820)]
        public virtual extern void StoreProjectViewToFile(
            [In] int ViewID, 
            [In] int ImageWidth, 
            [In] int ImageHeight, 
            [In, MarshalAs(UnmanagedType.BStr)] string bsViewInfoFilePath);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743821)]
        public virtual extern void ReleaseCalcManagerInhibitor();
        
        /// <summary>
        /// The returned BSTR is converted into a managed string by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743822)]
        public virtual extern void GetResultsAPIInitString(
            [MarshalAs(UnmanagedType.BStr)] out string pbsResultsInitializationString);
        
        /// <summary>
        /// Both enums are passed by value under their type-library alias names.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743823)]
        public virtual extern void SynchronizeDS(
            [In, ComAliasName("EnvESA80.TEnvESA_SynchronizeType")] TEnvESA_SynchronizeType syncType, 
            [In, ComAliasName("EnvESA80.TEnvESA_SynchronizeDirection")] TEnvESA_SynchronizeDirection syncDirection);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743824)]
        public virtual extern void GetMappingUniqueID(
            [In] Guid dataType, 
            [MarshalAs(UnmanagedType.BStr)] out string fileMapping);
    }

    /// <summary>
    /// Unlike the two classes above, this class is not partial and names no event source, so it
    /// raises no events to managed code.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("29003845-8433-4F6E-B1DC-796C594D6886")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport()]
    public class EnvMainAppClass :
        IEnvMainApp, 
        EnvMainApp
    {
        /// <summary>
        /// InitEnvironment and CloseEnvironment both report their result as a TEnvESAApp_Errors
        /// value, not only through exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743812)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        public virtual extern TEnvESAApp_Errors InitEnvironment();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1610743813)]
        [return: ComAliasName("EnvESA80.TEnvESAApp_Errors")]
        public virtual extern TEnvESAApp_Errors CloseEnvironment();
    }
}

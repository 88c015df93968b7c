#pragma warning disable CS1591

namespace NetFwTypeLib {
    
    
    // The following types were imported from the type library.
    // NetFwTypeLib.dll


    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F7898AF5-CAC4-4632-A2EC-DA06E5111AF2")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface INetFwMgr
    {
        
        /// <summary>
        /// Dispatch ID 1 on the manager returns the policy object, marshalled as a COM interface
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        NetFwTypeLib.INetFwPolicy LocalPolicy {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get; }
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("D46D2478-9AC9-4008-9DC7-5563CE5536CC")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface INetFwPolicy
    {
        
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        NetFwTypeLib.INetFwProfile CurrentProfile {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        get; }
    }
    
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("174A0DDA-E9F9-449D-993B-21AB667CA456")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface INetFwProfile
    {
        
        /// <summary>
        /// Getter and setter share dispatch ID 2; reading returns whether the firewall is on for
        /// this profile.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool FirewallEnabled {
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        get;
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [param: System.Runtime.InteropServices.InAttribute()]
        set; }
    }
}

#pragma warning restore CS1591

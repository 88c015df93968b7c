using System;

namespace DraneNia.ThirdParty.SDK.ADM.Models
{
    /// <summary>
    /// The three identifiers must stay distinct, since they tell the read, write and command
    /// services apart on the shared event bus.
    /// </summary>
    internal static class ThirdPartySdkAdmEventConstants
    {
        // Constants used when publishing events for each service to disambiguate which service should react to what event
        internal static Guid ThirdPartySdkAdmReadServiceIdentifier = new Guid("342433a5-fc88-44f5-8b48-21859f9123a2");
        /// <summary>
        /// These are static fields that are not readonly, so they can be reassigned at runtime.
        /// </summary>
        internal static Guid ThirdPartySdkAdmWriteServiceIdentifier = new Guid("23bb883c-18c5-4fa6-8f03-3db4c8f58ee2");
        internal static Guid ThirdPartySdkAdmCommandServiceIdentifier = new Guid("2cce2d84-edaf-422c-8884-1b704a6e26e6");
    }
}

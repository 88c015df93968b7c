/*
 * Holds the settings a third party application passes when it connects: its identifier, connection
 * file path, a communication timeout, and export and import options.
 */
using DraneNia.ThirdParty.SDK.ADM.Implementation;
using System;

namespace DraneNia.ThirdParty.SDK.ADM.Models
{
    public sealed class ThirdPartySdkAdmConfiguration
    {
        public ThirdPartySdkAdmConfiguration(Guid applicationIdentifier, string thirdPartyConfigurationFile)
        {
            ApplicationIdentifier = applicationIdentifier;
            ThirdPartyConfigurationFile = thirdPartyConfigurationFile;
        }

        /// <summary>
        /// Leaves the file path null, so GetService would throw; manual registration fills it in.
        /// </summary>
        public ThirdPartySdkAdmConfiguration(Guid applicationIdentifier)
            : this(applicationIdentifier, default)
        { }

        /// <summary>
        /// The unique identifier of this external/third party application.
        /// </summary>
        public Guid ApplicationIdentifier { get; }

        public string ThirdPartyConfigurationFile { get; internal set; }

        /// <summary>
        /// 1000 * 60 * 15 = 900000 ms, fifteen minutes; the default timeout for report generation
        /// and export.
        /// </summary>
        public int CommunicationsTimeoutInMilliseconds { get; set; } = 1000 * 60 * 15;

        public ThirdPartySdkExportConfiguration Export { get; } = new();

        public ThirdPartySdkImportConfiguration Import { get; } = new();
    }
}

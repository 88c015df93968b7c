/*
 * Description of an external application, bound to JSON: its name, the executable path, an
 * optional third-party id and extra command-line arguments.
 */
using Newtonsoft.Json;
using System;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Input
{
    public sealed class ExternalAppConfig
    {
        [JsonProperty("third-party-name")]
        public string ThirdPartyName { get; private set; }

        [JsonProperty("exe-full-path")]
        public string ExeFullPath { get; private set; }

        [JsonProperty("third-party-id")]
        public Guid? ThirdPartyId { get; set; }

        [JsonProperty("additional-command-line-params")]
        public string AdditionalCommandLineParams { get; set; } = string.Empty;

        public ExternalAppConfig(string thirdPartyName, string exeFullPath)
        {
            ThirdPartyName = thirdPartyName;
            ExeFullPath = exeFullPath;
        }

        /// <summary>
        /// Reachable only through CreateDefault; ThirdPartyId stays null and
        /// AdditionalCommandLineParams stays empty.
        /// </summary>
        private ExternalAppConfig() : this("sth.exe", "sth.exe")
        {
        }

        internal static ExternalAppConfig CreateDefault()
        {
            return new ExternalAppConfig();
        }
    }
}

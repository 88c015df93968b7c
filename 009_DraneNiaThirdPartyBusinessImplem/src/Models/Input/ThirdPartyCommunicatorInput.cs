/*
 * Launch description for one third-party application: id, executable, name, working directory and
 * extra arguments, bound to JSON. ThirdPartyConnectorService combines UniqueId with
 * WorkingDirectory to get the folder for each run, and Check validates the fields against the file
 * system.
 */
using GarveNor.CodeContracts;
using Newtonsoft.Json;
using System;
using System.IO;

namespace DraneNia.ThirdParty.Business.Implementation.Models.Input
{
    public class ThirdPartyCommunicatorInput
    {
        [JsonProperty("third-party-id")]
        public Guid ThirdPartyId { get; private set; }

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens, e.g.
        /// 1b4e28ba-2fa1-11d2-883f-0016d3cca427 becomes 1b4e28ba2fa111d2883f0016d3cca427. With
        /// DoNotUseUniqueId set it is empty, so Path.Combine returns WorkingDirectory itself.
        /// </summary>
        [JsonIgnore]
        public string UniqueId => DoNotUseUniqueId ? "" : ThirdPartyId.ToString("N");

        [JsonIgnore]
        public bool DoNotUseUniqueId { get; set; }

        [JsonProperty("exe-full-path")]
        public string ExeFullPath { get; private set; }

        [JsonProperty("third-party-name")]
        public string ThirdPartyName { get; private set; }

        [JsonProperty("working-directory")]
        public string WorkingDirectory { get; private set; }

        [JsonProperty("additional-command-line-params")]
        public string AdditionalCommandLineParams { get; set; } = string.Empty;

        public ThirdPartyCommunicatorInput(Guid thirdPartyId, string exeFullPath, string thirdPartyName, string workingDirectory)
        {
            ThirdPartyId = thirdPartyId;
            ExeFullPath = exeFullPath;
            ThirdPartyName = thirdPartyName;
            WorkingDirectory = workingDirectory;
        }

        /// <summary>
        /// The default working directory is a Temp subfolder of the process's current directory,
        /// resolved when the instance is created.
        /// </summary>
        private ThirdPartyCommunicatorInput()
            : this(Guid.NewGuid(), "ThirdParty.exe", "ThirdParty", Path.Combine(Environment.CurrentDirectory, "Temp"))
        {
        }

        internal static ThirdPartyCommunicatorInput CreateDefault()
        {
            return new ThirdPartyCommunicatorInput();
        }

        /// <summary>
        /// Checks the id, executable file, name and directory in that order;
        /// AdditionalCommandLineParams and UniqueId are not checked.
        /// </summary>
        public void Check()
        {
            Guard.IsNotEmpty(ThirdPartyId, nameof(ThirdPartyId));
            Guard.IsExistingFile(ExeFullPath, nameof(ExeFullPath));
            Guard.IsNotNullOrWhiteSpace(ThirdPartyName, nameof(ThirdPartyName));
            Guard.IsExistingDirectory(WorkingDirectory, nameof(WorkingDirectory));
        }
    }
}

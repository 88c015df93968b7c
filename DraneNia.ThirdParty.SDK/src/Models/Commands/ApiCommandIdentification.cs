using System;
using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// The kinds of SAF exchange command.
    /// </summary>
    public enum ApiCommandType
    {
        RequestBackUpFolder,
        ReadSafAll,
        ReadSafEndPointSelection,
        ReadSaf3RdPartySelection,
        WriteSafAll,
        WriteSafSelection,
    }

    /// <summary>
    /// A command's own new id, its name and the backup folder of the project it was sent for.
    /// </summary>
    public class ApiCommandIdentificationBase
    {
        public ApiCommandIdentificationBase(string name, string projectBackUpFolder)
            : this(Guid.NewGuid().ToString(), name, projectBackUpFolder)
        {
        }

        protected ApiCommandIdentificationBase(string id, string name, string projectBackUpFolder)
        {
            Id = id;
            Name = name;
            ProjectBackUpFolder = projectBackUpFolder;
        }

        [JsonProperty]
        public string Id { get; private set; }

        [JsonProperty]
        public string Name { get; private set; }

        [JsonProperty]
        public string ProjectBackUpFolder { get; private set; }
    }

    /// <summary>
    /// The identification of a command together with its type.
    /// </summary>
    public sealed class ApiCommandIdentification : ApiCommandIdentificationBase
    {
        private const string ThirdPartyReady = "third-party-ready";

        public ApiCommandIdentification(ApiCommandType type, ApiCommandIdentificationBase identification)
            : base(identification.Id, identification.Name, identification.ProjectBackUpFolder)
        {
            Type = type;
        }

        public ApiCommandIdentification(ApiCommandType type, string id, string projectBackUpFolder)
            : base(id, type.ToString(), projectBackUpFolder)
        {
            Type = type;
        }

        [JsonConstructor]
        private ApiCommandIdentification()
            : base(null, null, null)
        {
        }

        [JsonProperty]
        public ApiCommandType Type { get; private set; }

        /// <summary>
        /// The id of the command by which one side tells the other that it listens.
        /// </summary>
        public static string ThirdPartyReadyId()
        {
            return ThirdPartyReady;
        }

        internal static ApiCommandIdentification CreateDefault()
        {
            return new ApiCommandIdentification(ApiCommandType.RequestBackUpFolder, new ApiCommandIdentificationBase(string.Empty, string.Empty));
        }
    }
}

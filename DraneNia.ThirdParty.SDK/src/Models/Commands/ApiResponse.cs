using Newtonsoft.Json;

namespace DraneNia.ThirdParty.SDK.Models.Commands
{
    /// <summary>
    /// How the analysis program ended a SAF exchange command.
    /// </summary>
    public enum ApiResponseStatus
    {
        Completed,
        Failed,
    }

    /// <summary>
    /// The outcome of a command: its status, a message and the backup folder of the open project.
    /// </summary>
    public sealed class ApiResponseInfo
    {
        public ApiResponseInfo(ApiResponseStatus status, string message, string projectBackUpFolder)
        {
            Status = status;
            Message = message;
            ProjectBackUpFolder = projectBackUpFolder;
        }

        public ApiResponseStatus Status { get; }

        public string Message { get; }

        public string ProjectBackUpFolder { get; }
    }

    /// <summary>
    /// The answer to a command; Source is the command answered.
    /// </summary>
    public sealed class ApiResponse : ApiBase
    {
        public ApiResponse(ApiResponseInfo info, ApiCommand source)
        {
            Status = info.Status;
            Message = info.Message;
            ProjectBackUpFolder = info.ProjectBackUpFolder;
            Source = source;
        }

        [JsonConstructor]
        private ApiResponse()
        {
        }

        [JsonProperty]
        public ApiResponseStatus Status { get; private set; }

        [JsonProperty]
        public string Message { get; private set; }

        [JsonProperty]
        public string ProjectBackUpFolder { get; private set; }

        [JsonProperty]
        public ApiCommand Source { get; private set; }
    }
}

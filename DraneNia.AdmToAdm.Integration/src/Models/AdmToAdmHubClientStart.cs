namespace DraneNia.AdmToAdm.AdmSignalR.Models
{
    /// <summary>
    /// What the main program's hub client is started with.
    /// </summary>
    public class AdmToAdmHubClientStartConfig
    {
        /// <summary>
        /// The address of the ADM-to-ADM hub the client joins.
        /// </summary>
        public string HubUrl { get; set; }

        /// <summary>
        /// The name the client goes by in the hub.
        /// </summary>
        public string ClientName { get; set; }
    }

    /// <summary>
    /// Whether the hub client started, and its process.
    /// </summary>
    public class AdmToAdmHubClientStartResult
    {
        public bool IsStarted { get; set; }

        public int ProcessId { get; set; }

        public string Message { get; set; }
    }
}

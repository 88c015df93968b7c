namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Request to download a file from the server.</summary>
    public sealed class BimcloudFileDownloadRequest
    {
        /// <summary>Initializes a new class instance.</summary>
        public BimcloudFileDownloadRequest(BimcloudContentBase file) => File = file;

        /// <summary>Target file.</summary>
        public BimcloudContentBase File { get; }

        /// <summary>Requested revision.</summary>
        public string Revision { get; set; } = string.Empty;
    }
}

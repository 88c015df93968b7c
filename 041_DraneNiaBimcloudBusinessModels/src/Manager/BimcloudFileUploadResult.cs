namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>
    /// Result of an upload. IsValid is set only once the blob got its id and the blob session was
    /// closed; Message names the step that failed.
    /// </summary>
    public sealed class BimcloudFileUploadResult : BimcloudResultBase
    {
        public string Name { get; set; } = string.Empty;

        public string Id { get; set; } = string.Empty;

        public bool IsValid { get; set; }

        public BimcloudFolder Destination { get; set; } = new BimcloudFolder();
    }
}

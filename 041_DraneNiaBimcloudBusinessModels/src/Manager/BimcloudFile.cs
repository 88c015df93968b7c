#nullable enable

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Represents a file on the server.</summary>
    public class BimcloudFile : BimcloudContentBase
    {
        /// <summary>Name of the parent.</summary>
        public string ParentName { get; set; } = "";

        /// <summary>Identification of the parent folder on the server.</summary>
        public string ParentId { get; set; } = "";

        /// <summary>Size of the file in bytes.</summary>
        public string FileSize { get; set; } = "";

        /// <summary>Revison of the file.</summary>
        public string Revision { get; set; } = "";
    }
}

#nullable enable
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Represents a folder on the server.</summary>
    public sealed class BimcloudFolder : BimcloudContentBase
    {
        /// <summary>Children folders and files ids.</summary>
        public IList<string> Children { get; set; } = new List<string>();

        /// <summary>Name of the parent.</summary>
        public string ParentName { get; set; } = string.Empty;

        /// <summary>Identification of the parent folder on the server.</summary>
        public string ParentId { get; set; } = string.Empty;

        /// <summary>Path of the folder.</summary>
        public string Path { get; set; } = string.Empty;
    }
}

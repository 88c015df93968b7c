#nullable enable
using System;

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Represents a revision of Bimcloud file.</summary>
    public sealed class BimcloudBlobRevision
    {
        /// <summary>Created time</summary>
        public DateTime Created { get; set; }

        /// <summary>Created by user name.</summary>
        public string CreatedByUserName { get; set; } = string.Empty;

        /// <summary>Description of the modification.</summary>
        public string Modification { get; set; } = string.Empty;

        /// <summary>Identification of the revision.</summary>
        public string Revision { get; set; } = string.Empty;

        /// <summary>Byte size.</summary>
        public string Size { get; set; } = string.Empty;
    }
}

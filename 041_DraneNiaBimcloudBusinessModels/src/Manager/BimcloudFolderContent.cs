#nullable enable
using System.Collections.Generic;

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Wraps content folder result from a Bimcloud server.</summary>
    public class BimcloudFolderContent
    {
        /// <summary>Folders in the folder.</summary>
        public IList<BimcloudFolder> Folders { get; set; } = new List<BimcloudFolder>();

        /// <summary>Files in the folder.</summary>
        public IList<BimcloudFile> Files { get; set; } = new List<BimcloudFile>();
    }
}

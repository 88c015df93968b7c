#nullable enable
using System.IO;

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Class holds the result from server with file as stream</summary>
    public class BimcloudFileStream : BimcloudResultBase
    {
        /// <summary>Downloaded stream.</summary>
        public Stream? Stream { get; set; }

        /// <summary>Gets if the result is valid.</summary>
        public bool IsValid => Stream != null;
    }
}

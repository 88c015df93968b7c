using GarveNor.CodeContracts;
using System.IO;

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    /// <summary>Wraps request to upload file to the server.</summary>
    public sealed class BimcloudFileUploadRequest
    {
        /// <summary>Initializes a new class instance.</summary>
        /// <param name="destination">Target folder (parent).</param>
        /// <param name="stream">Stream of the file.</param>
        /// <param name="fileName">Name of the uploaded file.</param>
        public BimcloudFileUploadRequest(BimcloudFolder destination, Stream stream, string fileName)
        {
            // Destination and stream are stored as given, with no null check here.
            Destination = destination;
            Stream = stream;

            // Only the file name goes through the guard, and FileName holds the value the guard
            // returns.
            var contract = Guard.IsNotNullOrWhiteSpace(fileName, nameof(fileName));
            FileName = contract;
        }

        /// <summary>Destination folder.</summary>
        public BimcloudFolder Destination { get; }

        /// <summary>Stream in form of request.</summary>
        public Stream Stream { get; }

        /// <summary>Name of the file.</summary>
        public string FileName { get; }
    }
}

/*
 * Holds the immutable inputs for starting a single upload: the blob path, the blob name and the
 * namespace name, all set once in the constructor.
 */
namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class BeginUploadRequest
    {
        public BeginUploadRequest(string blobPath, string bloName, string nameSpaceName)
        {
            BlobPath = blobPath;
            NameSpaceName = nameSpaceName;
            BloName=bloName;
        }

        public string BlobPath { get; }
        public string BloName { get; }
        public string NameSpaceName { get; }
    }
}

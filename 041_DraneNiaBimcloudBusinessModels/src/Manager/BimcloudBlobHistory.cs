/*
 * Holds one blob's id and its list of revisions. The Message it checks comes from the base class.
 */
using System.Collections.Generic;
using System.Linq;

namespace DraneNia.Bimcloud.Business.Models.Manager
{
    public sealed class BimcloudBlobHistory : BimcloudResultBase
    {
        public string BlobId { get; }

        public IList<BimcloudBlobRevision> Revisions { get; set; } = new List<BimcloudBlobRevision>();

        public BimcloudBlobHistory(string blobId) 
        { 
            BlobId = blobId;
        }

        /// <summary>
        /// The history counts as valid only when it has at least one revision and Message is blank.
        /// </summary>
        public bool IsValid => Revisions.Any() && string.IsNullOrWhiteSpace(Message);
    }
}

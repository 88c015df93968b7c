/*
 * Captures one upload part by copying the whole given stream into memory during construction.
 */
using System.IO;

namespace DraneNia.Bimcloud.Business.Models.Request
{
    public class PutBlobContentPartRequest
    {
        public PutBlobContentPartRequest(string uploadSessionId, string bloName, Stream stream)
        {
            UploadSessionId = uploadSessionId;
            BloName = bloName;
            Stream = stream;
            // The stream is read to its end here, so Stream is left past its data and Length
            // reports the number of bytes copied.
            Data = ReadFully(stream);

        }

        public long? ChunkSize { get; set; }

        public string UploadSessionId { get; }
        public byte[] Data { get; }
        public long Length => Data.Length;
        public Stream Stream { get; }
        public string BloName { get; }

        /// <summary>
        /// Copies the input in 16 KiB chunks until Read returns zero. A 40000-byte stream is read
        /// as 16384, then 16384, then 7232 bytes.
        /// </summary>
        public static byte[] ReadFully(Stream input)
        {
            byte[] buffer = new byte[16*1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }

    }
}

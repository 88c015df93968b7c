/*
 * Forwards basic file operations straight to System.IO.File behind IFileService and adds an MD5
 * digest of a file's contents.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class FileService : IFileService
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }

        public void WriteAllText(string path, string contents)
        {
            File.WriteAllText(path, contents);
        }

        public Stream OpenRead(string path)
        {
            return File.OpenRead(path);
        }

        public void Delete(string path)
        {
            File.Delete(path);
        }

        public Stream Create(string path)
        {
            return File.Create(path);
        }

        public string ComputeMD5Hash(string file)
        {
            // Both the hasher and the file stream are disposed when the method returns.
            using var md5 = MD5.Create();
            using var stream = File.OpenRead(file);

            byte[] hash = md5.ComputeHash(stream);
                
            // BitConverter yields dash-separated upper-case pairs such as "9E-10-7D"; removing the
            // dashes and lowering the case gives a 32-character lower-case hex string.
            string result = BitConverter.ToString(hash).Replace("-", string.Empty).ToLowerInvariant();
            
            return result;
        }
    }
}

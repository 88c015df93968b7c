/*
 * Reads an uncompressed-part archive through the EP_Archive entry points and exposes two kinds of
 * content: its image files as frozen WPF bitmaps, and its project-info XML as name/value pairs.
 * OpenArchive obtains a reader token that every later call passes back. GetPictures and
 * GetProjectInfo both start from GetFileCount, walk the file indices and fetch each name, then
 * copy the native buffer into a managed array and free it. Failures are reported by a false return
 * and a message in LastError. CloseArchive, or Dispose, releases the token and resets it to zero,
 * which the other methods treat as no archive being open.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Media.Imaging;
using System;
using System.IO;
using System.Xml.Linq;
using XEP_ResourceStringReader;
using XEP_Common;

namespace XEP_ESAArchiveReader
{
    public class ArchiveReader : IDisposable
    {
        // The entry points of the host's archive library (EP_Archive.dll), here its stand-in (stubs/EPArchive).
        public static bool OpenEsaUncompressedPartArchive(string fileName, string esaTempFile, ref long readerToken) => EP_Archive.OpenEsaUncompressedPartArchive(fileName, esaTempFile, ref readerToken);

        public static bool CloseEsaUncompressedPartArchive(long readerToken) => EP_Archive.CloseEsaUncompressedPartArchive(readerToken);

        public static bool GetLastUncompressedPartArchiveError(long readerToken, StringBuilder lpString, uint nMaxCount) => EP_Archive.GetLastUncompressedPartArchiveError(readerToken, lpString, nMaxCount);

        public static bool GetEsaUncompressedPartFileCount(long readerToken, ref uint fileCount) => EP_Archive.GetEsaUncompressedPartFileCount(readerToken, ref fileCount);

        public static bool GetEsaUncompressedPartFileName(long readerToken, uint fileIndex, StringBuilder lpString, uint nMaxCount) => EP_Archive.GetEsaUncompressedPartFileName(readerToken, fileIndex, lpString, nMaxCount);

        public static bool GetEsaUncompressedPartFileBuffer(
            long readerToken,
            uint fileIndex,
            out IntPtr data,     
            out ulong dataSize) => EP_Archive.GetEsaUncompressedPartFileBuffer(readerToken, fileIndex, out data, out dataSize);

        public static bool FreeEsaUncompressedPartFileBuffer(long readerToken, IntPtr data) => EP_Archive.FreeEsaUncompressedPartFileBuffer(readerToken, data);
        /// <summary>
        /// Capacity of the StringBuilder buffers given to the name and error entry points, and also
        /// passed to them as the maximum count.
        /// </summary>
        private const int _cMaxStringLength = 1000;
        private const string _cProjectInfoFile = "ProjectInfo.xml";
        private const string _cResourceXMLFile = "EP_ProjectData.dll.DEF_CODESTR.xml";
        /// <summary>
        /// A decoded Info name equal to this is dropped by ProjectInfoFromStream instead of being
        /// returned as an entry.
        /// </summary>
        private const string _projectDataProjectInfon = "@{ProjectData.2eProjectInfo}";
        private string _lastError;
        /// <summary>
        /// Zero means no archive is open: GetFileCount refuses to run and CloseArchive does nothing
        /// in that state.
        /// </summary>
        private long _readerToken;
        #region Public methods
        public ArchiveReader()
        {
        }

        public bool OpenArchive(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;

            // Reopening on the same instance first releases the earlier token, so only one archive
            // is held at a time.
            if (_readerToken != 0)
                CloseEsaUncompressedPartArchiveImpl();

            // The temp-file argument is whatever EsaRegistryHelper returns for Admin, DIR, TEMP,
            // with an empty string as the default.
            string tempfile = EsaRegistryHelper.GetRegistryString("Admin", "DIR", "TEMP", "");
            if (!OpenEsaUncompressedPartArchive(fileName, tempfile, ref _readerToken))
            {
                // The error text is read before the cleanup, because the cleanup zeroes the token
                // that the error query uses.
                _lastError = GetLastErrorFromUncompressedArchive();
                CloseEsaUncompressedPartArchiveImpl();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Ignores the close result and zeroes the token in every case; the open path uses it,
        /// while CloseArchive is the public variant.
        /// </summary>
        private void CloseEsaUncompressedPartArchiveImpl()
        {
            CloseEsaUncompressedPartArchive(_readerToken);
            _readerToken = 0;
        }

        public bool GetFileCount(out uint fileCount)
        {
            // Starts at zero, so a caller gets zero along with the false returned when no archive
            // is open.
            fileCount = 0;
            if (_readerToken == 0)
            {
                _lastError = "There are no files to read!";
                return false;
            }

            if (!GetEsaUncompressedPartFileCount(_readerToken, ref fileCount))
            {
                _lastError = GetLastErrorFromUncompressedArchive();
                return false;
            }
            return true;
        }
        private string GetLastErrorFromUncompressedArchive()
        {
            StringBuilder message = new StringBuilder(_cMaxStringLength);
            if (GetLastUncompressedPartArchiveError(_readerToken, message, _cMaxStringLength))
            {
                return message.ToString();
            }
            // Returns an empty string, not null, when the error query itself fails.
            return String.Empty;
        }

        /// <summary>
        /// Returns false only when the file count cannot be read. Failures on single files are
        /// skipped, so true can come with a partial or empty list. An exception stores its message
        /// in LastError and the loop goes on, so only the last message is kept.
        /// </summary>
        public bool GetPictures(out List<NordevanImage> nordevanImages)
        {
            nordevanImages = new List<NordevanImage>();
            uint fileCount;
            if (!GetFileCount(out fileCount))
                return false;

            for (uint fileIndex = 0; fileIndex < fileCount; ++fileIndex)
            {
                string savedName = String.Empty;
                StringBuilder fileName = new StringBuilder(_cMaxStringLength);
                if (GetEsaUncompressedPartFileName(_readerToken, fileIndex, fileName, _cMaxStringLength))
                {
                    savedName = fileName.ToString();
                }
                else
                    continue;

                // Only names with a .bmp, .jpg or .png extension go on to the buffer fetch.
                if (!IsPicture(savedName))
                    continue;

                IntPtr data;
                ulong dataSize = 0;
                if (!GetEsaUncompressedPartFileBuffer(_readerToken, fileIndex, out data, out dataSize))
                    continue;

                try
                {
                    // The native bytes are copied into a managed array so the bitmap's stream does
                    // not depend on the buffer that the finally block frees.
                    byte[] bytes = new byte[dataSize];
                    Marshal.Copy(data, bytes, 0, (int)dataSize);

                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.StreamSource = new MemoryStream(bytes);
                    bitmap.EndInit();
                    bitmap.Freeze(); // cross-thread safe

                    NordevanImage nordevanImage = new NordevanImage { Name = savedName , Image = bitmap};
                    nordevanImages.Add(nordevanImage);
                }
                catch (Exception e)
                {
                    _lastError = e.Message;
                }
                finally
                {
                    // Runs whether the bitmap was built or not, so each fetched buffer is released
                    // once.
                    FreeEsaUncompressedPartFileBuffer(_readerToken, data);
                }
            }
            return true;
        }
        public bool GetProjectInfo(out List<NordevanProjectInfo> nordevanInfo)
        {
            nordevanInfo = new List<NordevanProjectInfo>();
            uint fileCount;
            if (!GetFileCount(out fileCount))
                return false;

            for (uint fileIndex = 0; fileIndex < fileCount; ++fileIndex)
            {
                string savedName = String.Empty;
                StringBuilder fileName = new StringBuilder(_cMaxStringLength);
                if (GetEsaUncompressedPartFileName(_readerToken, fileIndex, fileName, _cMaxStringLength))
                {
                    savedName = fileName.ToString();
                }
                else
                    continue;
                if (!savedName.Contains(_cProjectInfoFile))
                    continue;

                IntPtr data;
                ulong dataSize = 0;
                if (!GetEsaUncompressedPartFileBuffer(_readerToken, fileIndex, out data, out dataSize))
                    continue;
                byte[] bytes = new byte[dataSize];
                try
                {
                    Marshal.Copy(data, bytes, 0, (int)dataSize);
                }
                catch
                {
                    // The finally block still frees the buffer before this false is returned.
                    return false;
                }
                finally
                {
                    FreeEsaUncompressedPartFileBuffer(_readerToken, data);
                }
           
                // The loop ends at the first matching file, whatever the parse result.
                if (!ProjectInfoFromStream(ref nordevanInfo, bytes))
                    return false;
                return true;
            }
            // Reached when no file name contains ProjectInfo.xml, or when every matching entry's
            // buffer fetch failed.
            return false;
        }
        /// <summary>
        /// Appends to the caller's list instead of replacing it. Every Info element at any depth is
        /// read. A missing Name or Value attribute is decoded from an empty string, and both values
        /// are resolved against the DEF_CODESTR resource XML.
        /// </summary>
        public bool ProjectInfoFromStream(ref List<NordevanProjectInfo> nordevanInfo, byte [] byteArray)
        {
            try
            {
                using (var stream = new MemoryStream(byteArray))
                {
                    var document = XDocument.Load(stream);
                    var info2 = (from p in document.Descendants("Info") select p).ToList();
                    foreach (var el in info2)
                    {
                        string name = XEP_EsaXMLStringDecoder.DecodeEsaStringAndValueFromResource((el.Attribute("Name") != null) ? el.Attribute("Name").Value : "", _cResourceXMLFile);
                        string value = XEP_EsaXMLStringDecoder.DecodeEsaStringAndValueFromResource((el.Attribute("Value") != null) ? el.Attribute("Value").Value : "", _cResourceXMLFile);
                        if (name == _projectDataProjectInfon)
                            continue;
                        NordevanProjectInfo nordevanProjectInfo = new NordevanProjectInfo { Name = name, Value = value };
                        nordevanInfo.Add(nordevanProjectInfo);
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                // Entries added before a parse or decode failure stay in nordevanInfo even though false
                // is returned.
                _lastError = e.Message;
            }
            return false;
        }
        private bool IsPicture(string savedName)
        {
            string extension = Path.GetExtension(savedName);
            // The comparison is case-sensitive: photo.png matches, while photo.PNG and photo.jpeg
            // return false.
            switch (extension)
            {
                case ".bmp":
                case ".jpg":
                case ".png":
                    return true;
                default:
                    break;
            }
            return false;
        }
        public bool CloseArchive()
        {
            // Closing when no archive is open counts as success.
            if (_readerToken == 0)
                return true;
            bool closeRes = CloseEsaUncompressedPartArchive(_readerToken);
            // The token is cleared even when closing fails, so a failed close is never retried.
            _readerToken = 0;
            if (!closeRes)
                return false;
            return true;
        }

        public void Dispose()
        {
            // The close result is discarded, so Dispose gives no sign of a failed close.
            CloseArchive();
            return;
        }

        public string LastError
        {
            get { return _lastError; }
        }
        #endregion
    }
}

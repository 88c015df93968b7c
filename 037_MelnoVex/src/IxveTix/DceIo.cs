/*
 * Resolves the folders and the HTML file path that a calculation writes to, and creates those
 * folders on demand. The data directory is the current directory combined with the root directory
 * and the output folder name after FixPath. The temp directory is a "Temp" subfolder of the data
 * directory, so reading it first resolves the data directory. Both are built lazily, cached in
 * fields and created on disk if they are missing. Either returns null when the length check fails
 * or creation throws. The file name is sanitized on every read and given an ".html" extension.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;

namespace IxveTix
{
    public class DceIo
    {
        /// <summary>
        /// Set on the first read of the matching property and returned unchanged on later reads,
        /// without checking the disk again.
        /// </summary>
        private DirectoryInfo _tempDirectoryInfo;
        private DirectoryInfo _dataDirectoryInfo;

        /// <summary>
        /// Kept as passed in; FileName and FileNameWithOutExtension run it through FixFileName on
        /// every read.
        /// </summary>
        private readonly string _fileNameWithOutExtension;

        public DceIo(string rootDirectory, string outputDirectory, string fileNameWithOutExtension)
        {
            RootDirectory = rootDirectory;
            OutputDirectory = outputDirectory;
            _fileNameWithOutExtension = fileNameWithOutExtension;
        }
         
        public string RootDirectory { get; }

        public static string DefaultOutputDirectory { get; } = "RESNAME_GIRDER_FRONT_BACK";

        public static string DefaultFilename { get; } = "TYPECHECK";

        public string FileName => $"{FixFileName(_fileNameWithOutExtension)}.html";

        public string FileNameWithOutExtension => $"{FixFileName(_fileNameWithOutExtension)}";

        public string OutputDirectory { get; }

        public DirectoryInfo TempDirectory
        {
            get
            {
                if (_tempDirectoryInfo == null)
                {
                    var directory = Path.Combine(DataDirectory.FullName, "Temp");

                    _tempDirectoryInfo = new DirectoryInfo(directory);
                    if (!CheckDirectoryLength(_tempDirectoryInfo.FullName, out var _))
                    {
                        return null;
                    }

                    if (!_tempDirectoryInfo.Exists)
                    {
                        try
                        {
                            // Swapped for the instance that CreateDirectory returns because the
                            // earlier DirectoryInfo can keep a cached Exists value from before
                            // creation.
                            _tempDirectoryInfo = Directory.CreateDirectory(directory);
                        }
                        catch
                        {
                            // Any exception from creation, such as missing permissions or an
                            // invalid path, makes the property return null instead of throwing.
                            return null;
                        }
                    }
                }

                return _tempDirectoryInfo;
            }
        }

        public DirectoryInfo DataDirectory
        {
            get
            {
                if (_dataDirectoryInfo == null)
                {
                    // Only the output folder name is sanitized; the working directory is a valid path
                    // whose separators and drive colon must stay.
                    var directory = Path.Combine(WorkingDirectory, FixPath(OutputDirectory));

                    _dataDirectoryInfo = new DirectoryInfo(directory);

                    if (!CheckDirectoryLength(_dataDirectoryInfo.FullName, out var _))
                    {
                        return null;
                    }

                    if (!_dataDirectoryInfo.Exists)
                    {
                        try
                        {
                            _dataDirectoryInfo = Directory.CreateDirectory(directory);
                        }
                        catch
                        {
                            return null;
                        }
                    }
                }

                return _dataDirectoryInfo;
            }
        }

        /// <summary>
        /// Reading this goes through DataDirectory, so it creates the data folder if needed; the
        /// file itself is not created.
        /// </summary>
        public FileInfo FullPathFileName => new FileInfo(Path.Combine(DataDirectory.FullName, FileName));

        /// <summary>
        /// Joins OutputDirectory as given, without FixPath, with the sanitized file name.
        /// </summary>
        public string ReativePathFileName => Path.Combine(OutputDirectory, FileName);
        
        /// <summary>
        /// Replaces each invalid file-name character and each of []{}#%&amp; with '_', then each
        /// whitespace run with '_', then collapses repeated underscores and trims them from both
        /// ends. Example: "Girder #1 [A]" becomes "Girder _1 _A_", then "Girder__1__A_", then
        /// "Girder_1_A_", and finally "Girder_1_A".
        /// </summary>
        private string FixFileName(string filename)
        {
            var invalidChars = new string(Path.GetInvalidFileNameChars());
            invalidChars += "[]{}#%&";

            // Regex.Escape does not escape ']', so it is escaped by hand to keep it from ending
            // the character class early. Each of the three passes has a 100 ms timeout and throws
            // RegexMatchTimeoutException when that is exceeded.
            var fixedFileName = Regex.Replace(
                Regex.Replace(
                    Regex.Replace(filename, "[" + 
                    Regex.Escape(invalidChars).Replace("]", @"\]") + "]", "_", RegexOptions.None, TimeSpan.FromMilliseconds(100)),
                    @"\s+", "_", RegexOptions.None, TimeSpan.FromMilliseconds(100)),
                    "_{2,}", "_", RegexOptions.None, TimeSpan.FromMilliseconds(100)).Trim('_');

            return fixedFileName;
        }

        /// <summary>
        /// Builds one character class from the union of invalid path and file-name characters plus
        /// []{}#%&amp; and replaces matches with '_'. It then collapses runs of underscores. Unlike
        /// FixFileName, it leaves whitespace alone and does not trim, and each pass allows 1000 ms.
        /// </summary>
        public string FixPath(string path)
        {
            var invalidChars = new string((Path.GetInvalidPathChars().Concat(Path.GetInvalidFileNameChars())).Distinct().ToArray());
            invalidChars += "[]{}#%&";
            
            path = Regex.Replace(path, "[" + Regex.Escape(invalidChars) + "]", "_", RegexOptions.None, TimeSpan.FromMilliseconds(1000));
            path = Regex.Replace(path, "_{2,}", "_", RegexOptions.None, TimeSpan.FromMilliseconds(1000));
            
            return path;
        }
        
        /// <summary>
        /// Fails with a localized message when the path is longer than 247 characters: 247
        /// characters pass and 248 fail. The directory properties discard the message and only use
        /// the result.
        /// </summary>
        public static bool CheckDirectoryLength(string folderPath, out string errorMessages)
        {
            errorMessages = string.Empty;

            if (folderPath.Length > 247)
            {
                errorMessages = string.Format(LocalizerProvider.GetText("GUI_LongPath"), folderPath);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Path.Combine discards the current directory when RootDirectory is rooted, so an absolute
        /// root is used unchanged.
        /// </summary>
        public string WorkingDirectory 
            => Path.Combine(Directory.GetCurrentDirectory(), RootDirectory);
    }
}

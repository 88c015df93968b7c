/*
 * Mirrors static File and Directory calls of System.IO. Each path is first passed through
 * Path.GetNormalPath, so a long-path prefix is removed before the call. Exceptions from System.IO
 * reach the caller unchanged.
 */
namespace Tortetra.Win32.IO
{
    public static class File
    {
        public static bool Exists(string path) => System.IO.File.Exists(Path.GetNormalPath(path));

        public static void Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            System.IO.File.Copy(Path.GetNormalPath(sourceFileName), Path.GetNormalPath(destFileName), overwrite);
        }

        public static void Delete(string path) => System.IO.File.Delete(Path.GetNormalPath(path));

        public static System.IO.StreamReader OpenText(string path) => System.IO.File.OpenText(Path.GetNormalPath(path));

        public static System.IO.FileStream Create(string path) => System.IO.File.Create(Path.GetNormalPath(path));
    }

    public static class Directory
    {
        public static bool Exists(string path) => System.IO.Directory.Exists(Path.GetNormalPath(path));

        /// <summary>
        /// The result is this namespace's DirectoryInfo, built from the path as given; its
        /// constructor normalizes and resolves the path again.
        /// </summary>
        public static DirectoryInfo CreateDirectory(string path)
        {
            System.IO.Directory.CreateDirectory(Path.GetNormalPath(path));
            return new DirectoryInfo(path);
        }

        /// <summary>
        /// The cast relies on SearchOption having System.IO's values: 0 for the top level only, 1
        /// for all levels.
        /// </summary>
        public static string[] GetFiles(string path, string searchPattern, SearchOption searchOption) =>
            System.IO.Directory.GetFiles(Path.GetNormalPath(path), searchPattern, (System.IO.SearchOption)searchOption);

        public static string[] GetDirectories(string path, string searchPattern, SearchOption searchOption) =>
            System.IO.Directory.GetDirectories(Path.GetNormalPath(path), searchPattern, (System.IO.SearchOption)searchOption);
    }

    public static class Helpers
    {
        /// <summary>
        /// With recursive set to false, System.IO throws for a directory that is not empty.
        /// </summary>
        public static void DeleteDirectory(string path, bool recursive) =>
            System.IO.Directory.Delete(Path.GetNormalPath(path), recursive);
    }
}

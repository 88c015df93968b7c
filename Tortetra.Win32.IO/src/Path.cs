namespace Tortetra.Win32.IO
{
    /// <summary>
    /// Path operations that also accept paths longer than MAX_PATH. A long path is written with
    /// the \\?\ prefix (\\?\UNC\ for a share) for the file system, and without it for display.
    /// </summary>
    public static class Path
    {
        private const string c_longPrefix = @"\\?\";
        private const string c_longUncPrefix = @"\\?\UNC\";

        public static string Combine(params string[] paths) => System.IO.Path.Combine(paths);

        public static string GetDirectoryName(string path) => System.IO.Path.GetDirectoryName(path);

        public static string GetFileName(string path) => System.IO.Path.GetFileName(path);

        public static string GetFileNameWithoutExtension(string path) => System.IO.Path.GetFileNameWithoutExtension(path);

        public static string GetExtension(string path) => System.IO.Path.GetExtension(path);

        /// <summary>
        /// Adds the long-path prefix to a rooted Windows path that lacks it; other paths come back
        /// unchanged.
        /// </summary>
        public static string GetLongPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.StartsWith(c_longPrefix))
            {
                return path;
            }
            if (path.StartsWith(@"\\"))
            {
                return c_longUncPrefix + path.Substring(2);
            }
            if (path.Length > 2 && path[1] == ':')
            {
                return c_longPrefix + path;
            }
            return path;
        }

        /// <summary>
        /// Removes the long-path prefix that GetLongPath adds.
        /// </summary>
        public static string GetNormalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            if (path.StartsWith(c_longUncPrefix))
            {
                return @"\\" + path.Substring(c_longUncPrefix.Length);
            }
            return path.StartsWith(c_longPrefix) ? path.Substring(c_longPrefix.Length) : path;
        }
    }
}

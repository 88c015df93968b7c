using System.Linq;

namespace Tortetra.Win32.IO
{
    /// <summary>
    /// A file; Exists is read from the disk on every call, so it follows Create and Delete.
    /// </summary>
    public class FileInfo
    {
        private readonly string m_path;

        public FileInfo(string fileName)
        {
            m_path = System.IO.Path.GetFullPath(Path.GetNormalPath(fileName));
        }

        public string FullName => m_path;

        public string Name => System.IO.Path.GetFileName(m_path);

        public bool Exists => System.IO.File.Exists(m_path);

        public long Length => new System.IO.FileInfo(m_path).Length;

        public System.DateTime LastWriteTime => System.IO.File.GetLastWriteTime(m_path);

        public System.IO.FileStream Open(FileMode mode) =>
            System.IO.File.Open(m_path, (System.IO.FileMode)mode);

        public System.IO.FileStream Open(FileMode mode, FileAccess access, FileShare share) =>
            System.IO.File.Open(m_path, (System.IO.FileMode)mode, (System.IO.FileAccess)access, (System.IO.FileShare)share);

        public System.IO.FileStream Create() => System.IO.File.Create(m_path);

        public void Delete() => System.IO.File.Delete(m_path);
    }

    /// <summary>
    /// A directory; Exists is read from the disk on every call, so it follows Create and Delete.
    /// </summary>
    public class DirectoryInfo
    {
        private readonly string m_path;

        public DirectoryInfo(string path)
        {
            m_path = System.IO.Path.GetFullPath(Path.GetNormalPath(path)).TrimEnd(System.IO.Path.DirectorySeparatorChar);
        }

        public string FullName => m_path;

        public string Name => System.IO.Path.GetFileName(m_path);

        public bool Exists => System.IO.Directory.Exists(m_path);

        public System.DateTime LastWriteTime => System.IO.Directory.GetLastWriteTime(m_path);

        public DirectoryInfo Parent
        {
            get
            {
                var parent = System.IO.Path.GetDirectoryName(m_path);
                return parent == null ? null : new DirectoryInfo(parent);
            }
        }

        public void Create() => System.IO.Directory.CreateDirectory(m_path);

        public void Delete(bool recursive) => System.IO.Directory.Delete(m_path, recursive);

        public FileInfo[] GetFiles() =>
            System.IO.Directory.GetFiles(m_path).Select(file => new FileInfo(file)).ToArray();

        public DirectoryInfo[] GetDirectories() =>
            System.IO.Directory.GetDirectories(m_path).Select(dir => new DirectoryInfo(dir)).ToArray();
    }
}

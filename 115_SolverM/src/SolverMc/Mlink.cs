using System;
using System.Collections.Generic;
using System.IO;

namespace SolverMc
{
    /// <summary>
    /// Shares result and mesh files between working folders: by symbolic link where the working folder allows
    /// them (SetMlink tries once), else by copy. A link's size is the size of the file it points to.
    /// </summary>
    public static class Mlink
    {
        public static bool useSymbolicLink { get; private set; }

        /// <summary>Tries a symbolic link in the working folder; links are used only if it can be made and read back.</summary>
        public static void SetMlink(string workingFolder)
        {
            useSymbolicLink = false;
            if (string.IsNullOrEmpty(workingFolder) || !Directory.Exists(workingFolder)) return;
            string target = Path.Combine(workingFolder, "mlink_" + Guid.NewGuid().ToString("N") + ".tmp");
            string link = target + ".lnk";
            try
            {
                File.WriteAllText(target, "mlink");
                File.CreateSymbolicLink(link, target);
                useSymbolicLink = File.ReadAllText(link) == "mlink";
            }
            catch (Exception) { useSymbolicLink = false; }
            finally
            {
                try { if (File.Exists(link) || IsSymbolic(link)) File.Delete(link); } catch (Exception) { }
                try { if (File.Exists(target)) File.Delete(target); } catch (Exception) { }
            }
        }

        public static bool IsSymbolic(string path)
        {
            return new FileInfo(path).LinkTarget != null;
        }

        /// <summary>The size of the file, through its link (to the final target) when it is one.</summary>
        public static long GetFileSize(string path)
        {
            var fi = new FileInfo(path);
            if (fi.LinkTarget != null && fi.ResolveLinkTarget(true) is FileInfo target)
                return target.Exists ? target.Length : 0;
            return fi.Exists ? fi.Length : 0;
        }

        /// <summary>Links (or copies) a file; an existing destination is replaced. A link points at the final target of the source.</summary>
        public static void CopyFile(string sourcePath, string destPath)
        {
            if (Path.GetFullPath(sourcePath) == Path.GetFullPath(destPath)) return;
            if (File.Exists(destPath) || IsSymbolic(destPath)) File.Delete(destPath);
            if (useSymbolicLink)
            {
                string target = IsSymbolic(sourcePath) && new FileInfo(sourcePath).ResolveLinkTarget(true) is FileSystemInfo t ? t.FullName : Path.GetFullPath(sourcePath);
                File.CreateSymbolicLink(destPath, target);
            }
            else
                File.Copy(sourcePath, destPath, true);
        }

        /// <summary>Always a real copy (a file that is changed later must not change its source).</summary>
        public static void CopyFile_HardCopy(string sourcePath, string destPath)
        {
            if (Path.GetFullPath(sourcePath) == Path.GetFullPath(destPath)) return;
            if (File.Exists(destPath) || IsSymbolic(destPath)) File.Delete(destPath);
            File.Copy(sourcePath, destPath, true);
        }

        /// <summary>
        /// Copies the files "name.EXTnum" of the extensions present in fromFolder to toFolder as
        /// "nameTo.EXTnumTo" (the same name and number where those are not given).
        /// </summary>
        public static void CopyFiles(List<string> extensions, string num, string name, string fromFolder, string toFolder, string nameTo = null, string numTo = null)
        {
            Directory.CreateDirectory(toFolder);
            foreach (string ext in extensions)
            {
                string source = Path.Combine(fromFolder, name + "." + ext + num);
                if (File.Exists(source))
                    CopyFile(source, Path.Combine(toFolder, (nameTo ?? name) + "." + ext + (numTo ?? num)));
            }
        }

        /// <summary>
        /// Copies the files of a folder (its subfolders too with AllDirectories) into another, keeping the relative paths:
        /// only the names that start with <paramref name="startsWith"/> and end with <paramref name="endsWith"/> where given;
        /// by real copy when <paramref name="hardCopy"/>, else linked as CopyFile does.
        /// </summary>
        public static void CopyContentOfFolder(string fromFolder, string toFolder, SearchOption option = SearchOption.TopDirectoryOnly, string startsWith = null, string endsWith = null, bool hardCopy = false)
        {
            foreach (var (source, dest) in Content(fromFolder, toFolder, option, startsWith, endsWith))
                if (hardCopy) CopyFile_HardCopy(source, dest); else CopyFile(source, dest);
        }

        public static void MoveContentOfFolder(string fromFolder, string toFolder, SearchOption option = SearchOption.TopDirectoryOnly)
        {
            foreach (var (source, dest) in Content(fromFolder, toFolder, option, null, null))
            {
                if (File.Exists(dest) || IsSymbolic(dest)) File.Delete(dest);
                File.Move(source, dest);
            }
        }

        static IEnumerable<(string source, string dest)> Content(string fromFolder, string toFolder, SearchOption option, string startsWith, string endsWith)
        {
            Directory.CreateDirectory(toFolder);
            if (!Directory.Exists(fromFolder)) yield break;
            foreach (string source in Directory.GetFiles(fromFolder, "*", option))
            {
                string fileName = Path.GetFileName(source);
                if (startsWith != null && !fileName.StartsWith(startsWith, StringComparison.OrdinalIgnoreCase)) continue;
                if (endsWith != null && !fileName.EndsWith(endsWith, StringComparison.OrdinalIgnoreCase)) continue;
                string dest = Path.Combine(toFolder, Path.GetRelativePath(fromFolder, source));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                yield return (source, dest);
            }
        }
    }
}

/*
 * Locates the Layouts folder by trying SectionCheck\Layouts under four bases in turn: the user
 * directory, the passed current directory, the executing assembly's folder, and the process's
 * current directory. The first candidate that exists is returned. If none exists, it shows two
 * error dialogs, shuts the WPF application down and returns null.
 */
using System.Reflection;
using System.Windows;
using Tortetra.Win32.IO;
using PrideLor.Services;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.ResTrans;

namespace ZalraVanProperties.Model.Concrete.LayoutRepository
{
    internal class XEP_LayoutWorkingDirectoryGetter : IXEP_LayoutWorkingDirectoryGetter
    {
        public DirectoryInfo GetDirectory(string userDir, string currentDirectory, IXEP_DialogService diaSer)
        {
            var result = PrepareDirectory(userDir);
            if (result != null)
                return result;

            result = PrepareDirectory(currentDirectory);
            if (result != null)
                return result;

            var execDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            result = PrepareDirectory(execDir);
            if (result != null)
                return result;

            result = PrepareDirectory(System.Environment.CurrentDirectory);
            if (result != null)
                return result;

            // The message lists only the last candidate, built from the process's current
            // directory, not all four searched paths.
            var exception = Language.LAYOUTS_ARE_NOT_FOUND;
            exception += System.Environment.NewLine;
            exception += Language.SEARCHED_DIR;
            exception += System.Environment.NewLine;
            exception += CreateDirectoryInfo(System.Environment.CurrentDirectory).FullName;
            diaSer.ShowException(exception, OBVOLOR_eDialogImage.Error);
            diaSer.ShowException(Language.APP_WILL_BE_TERMINATED, OBVOLOR_eDialogImage.Error);
            // Shutdown does not stop this method, so callers still receive null and must cope with
            // it.
            Application.Current.Shutdown();
            return null;
        }

        private DirectoryInfo PrepareDirectory(string workDir)
        {
            // A null base is skipped rather than combined, so a missing userDir falls through to
            // the next candidate.
            if (workDir != null)
            {
                var directory = CreateDirectoryInfo(workDir);
                if (directory.Exists)
                    return directory;
            }
            return null;
        }

        private DirectoryInfo CreateDirectoryInfo(string userDirName)
        {
            // For example, a base of C:\Work gives C:\Work\SectionCheck\Layouts; only that nested
            // folder is checked for existence.
            var parentDir = new DirectoryInfo(Path.Combine(userDirName, @"SectionCheck"));
            var directory = new DirectoryInfo(Path.Combine(parentDir.FullName, @"Layouts"));
            return directory;
        }
    }
}

/*
 * Copies the folder that holds the application XML settings file into a sibling InputBackup
 * folder, and copies it back on request. Both public methods resolve the two folders from the
 * startup args, then delete and recreate the target, then copy the whole tree. The target
 * therefore ends as an exact copy of the source, not a merge. Both methods return true when they
 * finish.
 */
using System;
using PrideLor.Exceptions;
using NorsaRio.Abstract.AppStart;
using XEP_SectionCheckInterfaces.Service.Backup;


namespace XEP_SectionCheckServices.Concrete.BackUp
{
    public class XEP_BackupMaker : IXEP_BackupMaker
    {
        private const string c_backupDir = "InputBackup";
        private readonly IXEP_StartupArgsData m_startupArgsData;

        public XEP_BackupMaker(IXEP_StartupArgsData startupArgsData)
        {
            m_startupArgsData = startupArgsData;
        }


        public bool MakeBackup()
        {
            PrepareDirectories(out Tortetra.Win32.IO.DirectoryInfo dirInput, out Tortetra.Win32.IO.DirectoryInfo dirBackUp);
            CreateAgain(dirBackUp);
            CopyDirectory(dirInput.FullName, dirBackUp.FullName);
            return true;
        }

        public bool RestoreBackup()
        {
            PrepareDirectories(out Tortetra.Win32.IO.DirectoryInfo dirInput, out Tortetra.Win32.IO.DirectoryInfo dirBackUp);
            // The backup's existence is checked before CreateAgain deletes the input folder.
            XEP_Exceptions.CheckBool<InvalidOperationException>(!dirBackUp.Exists);

            CreateAgain(dirInput);
            CopyDirectory(dirBackUp.FullName, dirInput.FullName);
            return true;
        }


        /// <summary>
        /// All subfolders and their files are copied, at every level.
        /// </summary>
        private void CopyDirectory(string sourcePath, string destinationPath)
        {
            // Folders are created first so each file copy below has its target folder. Each target
            // path is made by replacing the source path, so D:\Run\Cfg\a\b.xml becomes
            // D:\Run\InputBackup\a\b.xml.
            foreach (string dirPath in Tortetra.Win32.IO.Directory.GetDirectories(sourcePath, "*", Tortetra.Win32.IO.SearchOption.AllDirectories))
                Tortetra.Win32.IO.Directory.CreateDirectory(dirPath.Replace(sourcePath, destinationPath));

            // Overwrite is set to true, although in both callers CreateAgain has already emptied
            // the target.
            foreach (string newPath in Tortetra.Win32.IO.Directory.GetFiles(sourcePath, "*.*",Tortetra.Win32.IO.SearchOption.AllDirectories))
                Tortetra.Win32.IO.File.Copy(newPath, newPath.Replace(sourcePath, destinationPath), true);
        }

        private void PrepareDirectories(out Tortetra.Win32.IO.DirectoryInfo dirInput, out Tortetra.Win32.IO.DirectoryInfo dirBackUp)
        {
            dirInput = new Tortetra.Win32.IO.DirectoryInfo(Tortetra.Win32.IO.Path.GetDirectoryName(m_startupArgsData.AppXmlSettingPath));
            XEP_Exceptions.CheckBool<InvalidOperationException>($"{nameof(XEP_BackupMaker)}->{nameof(PrepareDirectories)}", !dirInput.Exists);
            // The backup sits beside the input folder: settings at D:\Run\Cfg\app.xml give input
            // D:\Run\Cfg and backup D:\Run\InputBackup.
            dirBackUp = new Tortetra.Win32.IO.DirectoryInfo(Tortetra.Win32.IO.Path.Combine(dirInput.Parent.FullName, c_backupDir));
        }

        private void CreateAgain(Tortetra.Win32.IO.DirectoryInfo dir)
        {
            if (dir.Exists) dir.Delete(true);
            dir.Create();
            XEP_Exceptions.CheckBool<InvalidOperationException>($"{nameof(XEP_BackupMaker)}->{nameof(CreateAgain)}", !dir.Exists);
        }

    }
}

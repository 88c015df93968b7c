/*
 * Watches one file through a FileSystemWatcher set on its directory and filtered by its name. On
 * each Changed event it calls the callback with the path it was given, not the one in the event.
 * The path and filter are set before events are enabled. The handler is kept in a field so Dispose
 * can detach the same delegate, stop raising events and dispose the watcher.
 */
using System;
using System.IO;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Files;

namespace DraneNia.Kernel.Common.Implementation.Files
{
    internal sealed class FileWatcher : IDisposable, IFileWatcher
    {
        private FileSystemWatcher watcher;
        private string fileFullPath;
        private Action<string> fileChangeCallBack;
        private FileSystemEventHandler handler;

        /// <summary>
        /// Each call builds a new watcher and overwrites the fields.
        /// </summary>
        public void WatchFile(string fileFullPath, Action<string> fileChangeCallBack)
        {
            this.fileFullPath = Guard.IsNotNullOrWhiteSpace(fileFullPath, nameof(fileFullPath));
            this.fileChangeCallBack = Guard.IsNotNull(fileChangeCallBack, nameof(fileChangeCallBack));
            watcher = new FileSystemWatcher();

            PreparePath();

            watcher.EnableRaisingEvents = true;

            HandleWatch();
        }

        private void PreparePath()
        {
            // The path must include a directory; the watcher's Path setter rejects an empty or
            // non-existent one.
            watcher.Path = Path.GetDirectoryName(fileFullPath);

            watcher.NotifyFilter = NotifyFilters.Attributes
                                   | NotifyFilters.CreationTime
                                   | NotifyFilters.FileName
                                   | NotifyFilters.LastAccess
                                   | NotifyFilters.LastWrite
                                   | NotifyFilters.Security
                                   | NotifyFilters.Size;


            // An exact name filter, so other files in the directory raise no events.
            watcher.Filter = Path.GetFileName(fileFullPath);
        }

        private void HandleWatch()
        {
            // The callback always receives the stored path; events can arrive on a thread other
            // than the caller's.
            handler = (sender, arguments) => { fileChangeCallBack(fileFullPath); };
            watcher.Changed += handler;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Does nothing if WatchFile never ran, since there is no watcher.
            if (disposing && watcher != null)
            {
                fileChangeCallBack = null;

                watcher.Changed -= handler;
                watcher.EnableRaisingEvents = false;
                watcher?.Dispose();
            }
        }
    }
}

/*
 * Wraps a FileSystemWatcher that reports new entries in one existing folder through the
 * FileCreated event, passing the created item's full path and name. WatchFileCreationInFolder
 * checks the folder, builds the watcher and starts it. It may run only once per instance until
 * Dispose clears the watcher, after which it can be called again. Events are raised on the
 * watcher's own threads, not on the caller's.
 */
using System;
using System.IO;
using DraneNia.ThirdParty.SDK.Delegates;


namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class FileSystemWatcherWrapper : IFileSystemWatcherWrapper
    {
        public event FileSystemWatcherWrapperFileCreatedEventHandler FileCreated;

        private FileSystemWatcher watcher;
        private FileSystemEventHandler eventHandler;
        
        
        public void WatchFileCreationInFolder(string directoryFullPath)
        {
            // A second call while a watcher exists throws instead of replacing it.
            if (watcher != null)
            {
                throw new InvalidOperationException("WatchFileCreationInFolder already called !");
            }
            
            // DirectoryInfo resolves a relative path to its full form before the watcher is given
            // it.
            DirectoryInfo directoryInfo = new DirectoryInfo(directoryFullPath);

            if (!directoryInfo.Exists)
            {
                throw new ArgumentException("Directory: " + directoryFullPath + " does not exits !");
            }
            
            CreateFileSystemWatcher(directoryInfo.FullName);

            InitializeFileSystemWatcher();
        }

        private void CreateFileSystemWatcher(string directoryFullPath)
        {
            watcher = new FileSystemWatcher {
                Path = directoryFullPath,
                NotifyFilter = NotifyFilters.Attributes
                               | NotifyFilters.CreationTime
                               | NotifyFilters.DirectoryName
                               | NotifyFilters.FileName
                               | NotifyFilters.LastAccess
                               | NotifyFilters.LastWrite
                               | NotifyFilters.Security
                               | NotifyFilters.Size };
        }
        
        private void InitializeFileSystemWatcher()
        {
            if (watcher == null)
            {
                return;
            }

            eventHandler = (sender, args) => { FileCreated?.Invoke(args.FullPath, args.Name); };
                
            watcher.EnableRaisingEvents = true;
            watcher.Created += eventHandler;
        }

        public void Dispose()
        {
            if (watcher != null)
            {
                watcher.Changed -= eventHandler; 
                watcher.EnableRaisingEvents = false;
                watcher?.Dispose();
                // Nulling the watcher makes Dispose safe to repeat and lets
                // WatchFileCreationInFolder pass its guard again.
                watcher = null;
            }
        }
    }
}

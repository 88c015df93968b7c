/*
 * Watches one folder for newly created files whose names match a prefix and extension, reads each
 * one as JSON into T, passes the object to a user callback and then deletes the file.
 * MonitorFolder attaches its handler to the watcher wrapper before starting the watch. Each
 * matching file goes through WaitForFile, a retried JSON read, the guarded callback and a retried
 * delete, all on the thread that raised the creation event. Dispose detaches the handler and
 * disposes the wrapper.
 */
using System;
using System.IO;
using System.Threading;
using DraneNia.ThirdParty.SDK.Commands;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Communication;
using DraneNia.ThirdParty.SDK.Models.Utils;
using DraneNia.ThirdParty.SDK.Services.Infrastructure;
using DraneNia.ThirdParty.SDK.Services;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class FolderMonitor : IFolderMonitor
    {
        
        private readonly IFileSystemWatcherWrapper apiFolderWatcher;
        private readonly IUntilConditionWorker conditionWorker;
        private readonly IJsonService jsonService;
        private readonly IApiLogger apiLogger;
        private FileSystemWatcherWrapperFileCreatedEventHandler fileCreatedEventHandler;
        

        public FolderMonitor(IFileSystemWatcherWrapper apiFolderWatcher, IUntilConditionWorker conditionWorker, IApiLogger apiLogger, IJsonService jsonService)
        {
            this.apiFolderWatcher = apiFolderWatcher;
            this.conditionWorker = conditionWorker;
            this.apiLogger = apiLogger;
            this.jsonService = jsonService;
        }

        public void Dispose()
        {
            apiFolderWatcher.FileCreated -= fileCreatedEventHandler;
            apiFolderWatcher.Dispose();
        }
        
        public void MonitorFolder<T>(FolderMonitorSettings settings, Action<T> userCallback)
        {
            fileCreatedEventHandler = (fileFullPath, fileName) =>
            {
                // Name matching is case-sensitive: with prefix "msg_" and extension ".json",
                // "msg_000000000001.json" passes, while "MSG_1.json" gives a null FileInfo and is
                // left on disk.
                FileInfo fileToProcess = ShouldFileBeProcessed(fileName, fileFullPath, settings.Prefix, settings.Extension);

                if (userCallback == null || fileToProcess == null)
                {
                    return;
                }
                
                ProcessFile(fileToProcess, userCallback);
            };
            
            apiFolderWatcher.FileCreated += fileCreatedEventHandler;
            apiFolderWatcher.WatchFileCreationInFolder(settings.DirectoryInfo.FullName);
        }

        private FileInfo ShouldFileBeProcessed(FileSystemEventArgs args, string filePrefix, string fileExtension)
        {
            var result = ShouldFileBeProcessed(args.Name, args.FullPath, filePrefix, fileExtension);

            return result;
        }

        private FileInfo ShouldFileBeProcessed(string fileName, string fileFullPath, string expectedFilePrefix, string expectedFileExtension)
        {
            var result = fileName.StartsWith(expectedFilePrefix) && fileName.EndsWith(expectedFileExtension) 
                             ? new FileInfo(fileFullPath)
                                        : null;

            return result;
        }

        private void ProcessFile<T>(FileInfo fileInfo, Action<T> userCallback)
        {
            T data = Read<T>(fileInfo);
            
            // The cast to object lets the null check compile for any T. A null read result skips
            // the callback, but the file is still deleted below.
            if ((object)data != null)
            {
                // Callback exceptions are logged and swallowed, so they never stop the delete or
                // escape into the watcher's event thread.
                try {
                    userCallback(data);
                }
                catch (Exception e) { 
                    apiLogger.Error($"Error while invoking defined callback when new file is detected: {e.Message}");
                }
            }
            
            if (fileInfo.Exists)
            {
                // Deletion is retried under the worker's WriteData settings until it throws no
                // exception or the attempts run out.
                conditionWorker.DoUntilNoException<Exception>(
                    fileInfo.Delete, 
                    UntilConditionWorkerSettings.WriteData()
                );
            }
        }
        
        private T Read<T>(FileInfo file)
        {
            WaitForFile(file.FullName);
            
            T result = conditionWorker
                .DoUntil<T, Exception>(
                    () => jsonService.ReadJson<T>(file.FullName, new JsonServiceSettings() { ShouldIncludeTypeName = typeof(IApiMessage).IsAssignableFrom(typeof(T)) }),
                    (data) => { return data != null; },
                    UntilConditionWorkerSettings.ReadData()
                );

            return result;
        }
        
        private static void WaitForFile(string filename)
        {
            bool fileReady = false;
	
            ManualResetEvent blocker = new ManualResetEvent(false);
            
            int msWaited = 0;
            
            // Loops at most 100 times until the file opens exclusively with content, or no longer
            // exists; msWaited counts passes, not milliseconds.
            while (File.Exists(filename) && !fileReady && msWaited < 100)
            {
                blocker.Reset();
                try {
                    using FileStream temp = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None);
                    // A zero-length file means the writer has not filled it yet; the loop retries
                    // at once, without pausing.
                    fileReady = temp.Length > 0;
                    continue;
                }
                catch (Exception x) when (x is ArgumentException || 
                                          x is PathTooLongException  ||
                                          x is DirectoryNotFoundException ||
                                          x is IOException || 
                                          x is UnauthorizedAccessException || 
                                          x is NotSupportedException)
                {
                    // Nothing signals the event, so a failed open, such as a sharing violation,
                    // always pauses the full 50 ms.
                    blocker.WaitOne(50);
                }
                finally{
                    msWaited++;
                }
            }
        }
    }
}

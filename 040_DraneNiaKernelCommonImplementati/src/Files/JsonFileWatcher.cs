/*
 * Turns raw file-change events into content-change callbacks for a JSON file. On each event it
 * rereads the file, retrying while it is locked or empty, and serialises the result back to a JSON
 * string. It calls back only when that string differs from the last one seen. The first event
 * after WatchFile always calls back and sets the baseline in dataToWatchString, which WatchFile
 * resets.
 */
using System;
using System.IO;
using System.Threading;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Files;
using DraneNia.Kernel.Common.Contracts.Json;

namespace DraneNia.Kernel.Common.Implementation.Files
{
    internal sealed class JsonFileWatcher<TInputOutClass> : IDisposable, IJsonFileWatcher<TInputOutClass>
        where TInputOutClass : class
    {
        private readonly IFileWatcher fileWatcher;
        private readonly IEasyJsonMaker<TInputOutClass> jsonHandler;

        /// <summary>
        /// The last reported content as JSON; null means no change has been reported since
        /// WatchFile.
        /// </summary>
        private string dataToWatchString;

        public JsonFileWatcher(IFileWatcher fileWatcher, IEasyJsonMaker<TInputOutClass> jsonHandler)
        {
            this.fileWatcher = Guard.IsNotNull(fileWatcher, nameof(fileWatcher));
            this.jsonHandler = Guard.IsNotNull(jsonHandler, nameof(jsonHandler));
        }

        public void WatchFile(string fileFullPath, Action<TInputOutClass> fileChangeCallBack)
        {
            dataToWatchString = null;
            // The inner watcher passes the watched path, so filePath equals fileFullPath.
            fileWatcher.WatchFile(fileFullPath, filePath => { HandleFileChange(filePath, fileChangeCallBack); });
        }

        private void HandleFileChange(string fileFullPath, Action<TInputOutClass> fileChangeCallBack)
        {
            TInputOutClass dataToWatch = ReadDataForWatch(fileFullPath);

            // The first event calls back whatever was read, even null when every read attempt
            // failed.
            if (HandleFirstChange(dataToWatch, fileChangeCallBack)) return;

            string dataToWatchStringActual = jsonHandler.GetJsonString(dataToWatch);

            // Repeated Changed events for one write leave the same text, so they are suppressed
            // here.
            if (dataToWatchString == dataToWatchStringActual) return;

            FinishHandle(fileChangeCallBack, dataToWatch, dataToWatchStringActual);
        }

        /// <summary>
        /// Each attempt sleeps 5 ms and then reads; the loop stops at the first non-null result or
        /// after 100 attempts, so about 500 ms at most. Only IOException is retried; other
        /// exceptions leave the method.
        /// </summary>
        private TInputOutClass ReadDataForWatch(string fileFullPath, int sleepTime = 5, int maximalAttemps = 100)
        {
            TInputOutClass dataToWatch = null;
            do
            {
                try
                {
                    Thread.Sleep(sleepTime);
                    dataToWatch = jsonHandler.ReadJson(fileFullPath);
                }
                catch (IOException)
                {
                    dataToWatch = null;
                }
            } while (--maximalAttemps > 0 && dataToWatch == null);

            return dataToWatch;
        }

        private bool HandleFirstChange(TInputOutClass dataToWatch, Action<TInputOutClass> fileChangeCallBack)
        {
            if (dataToWatchString == null)
            {
                dataToWatchString = jsonHandler.GetJsonString(dataToWatch);
                fileChangeCallBack(dataToWatch);
                return true;
            }

            return false;
        }

        private void FinishHandle(Action<TInputOutClass> fileChangeCallBack, TInputOutClass dataToWatch,
            string dataToWatchStringActual)
        {
            // The baseline is updated before the callback, so a throwing callback still suppresses
            // the same content next time.
            dataToWatchString = dataToWatchStringActual;
            fileChangeCallBack(dataToWatch);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // Disposing the inner watcher stops further callbacks.
            if (disposing) fileWatcher?.Dispose();
        }
    }
}

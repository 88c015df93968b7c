/*
 * Declares disposable watching of a file, calling back with a string on change.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.Files
{
    public interface IFileWatcher : IDisposable
    {
        void WatchFile(string fileFullPath, Action<string> fileChangeCallBack);
    }
}

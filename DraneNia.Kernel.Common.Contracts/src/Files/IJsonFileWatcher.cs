/*
 * Declares disposable watching of a file whose changes reach the callback as an object of the
 * given class.
 */
using System;

namespace DraneNia.Kernel.Common.Contracts.Files
{
    public interface IJsonFileWatcher<TInputOutClass> : IDisposable where TInputOutClass : class
    {
        void WatchFile(string fileFullPath, Action<TInputOutClass> fileChangeCallBack);
    }
}

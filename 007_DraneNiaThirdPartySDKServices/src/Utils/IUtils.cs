using System;
using System.Diagnostics;
using System.IO;
using DraneNia.ThirdParty.SDK.Delegates;
using DraneNia.ThirdParty.SDK.Models.Communication;
using DraneNia.ThirdParty.SDK.Models.Utils;

namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    public interface IFileService
    {
        bool Exists(string path);

        void WriteAllText(string path, string contents);

        Stream OpenRead(string path);

        void Delete(string path);

        Stream Create(string path);

        string ComputeMD5Hash(string file);
    }

    public interface IDirectoryService
    {
        bool Exists(string path);

        string[] GetDirectories(string path);
    }

    public interface IFileSystemWatcherWrapper : IDisposable
    {
        event FileSystemWatcherWrapperFileCreatedEventHandler FileCreated;

        void WatchFileCreationInFolder(string directoryFullPath);
    }

    /// <summary>
    /// Reads each new file of a folder whose name fits the settings into a T, hands it on and deletes it.
    /// </summary>
    public interface IFolderMonitor : IDisposable
    {
        void MonitorFolder<T>(FolderMonitorSettings settings, Action<T> userCallback);
    }

    public interface IJsonService
    {
        void WriteJson<T>(string fullFilepath, T data);

        void WriteJson<T>(string fullFilePath, T data, JsonServiceSettings settings);

        string GetJsonString<T>(T data);

        string GetJsonString<T>(T data, JsonServiceSettings settings);

        T ReadJson<T>(string fullFilepath);

        T ReadJson<T>(string fullFilepath, JsonServiceSettings settings);
    }

    /// <summary>
    /// Calls back once when a process is seen to have ended.
    /// </summary>
    public interface IProcessMonitorService : IDisposable
    {
        void MonitorProcess(int processId, Action monitoredProcessNoLongerRunningCallback, int pollingIntervalInMilliseconds);
    }

    public interface IProcessService
    {
        Process[] GetProcessesByName(string name);

        Process GetProcessByName(string name);

        int GetProcessIdByName(string name);

        int GetCurrentProcessId();

        bool IsProcessExecuting(Process process);

        bool IsProcessExecuting(int processId);

        void Kill(Process process);

        Process Start(ProcessStartInfo processStartInfo);

        Process GetCurrentProcess();

        Process GetProcessById(int processId);
    }

    /// <summary>
    /// Starts the analysis program with a project, unless it runs with its connector already.
    /// </summary>
    public interface ITortetraLauncherService
    {
        void LaunchJalvaVex(string jalvaVexTempFolder, string jalvaVexInstallationFolder, string esaProject);
    }

    public interface IUntilConditionWorker
    {
        T DoUntil<T, TException>(Func<T> worker, Func<T, bool> isDone, UntilConditionWorkerSettings settings) where TException : Exception;

        void DoUntilNoException<TException>(Action worker, UntilConditionWorkerSettings settings) where TException : Exception;
    }

    /// <summary>
    /// Writes data as a new numbered JSON file into a folder.
    /// </summary>
    public interface IApiFileWriter
    {
        void Write<T>(string targetFolder, T data, ApiFileWriterSettings settings);
    }
}

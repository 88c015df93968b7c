/*
 * Exchanges a JSON payload between processes through a file in a shared working directory. Read
 * returns null at once when the directory or the file is missing. Otherwise it repeats the JSON
 * read through the condition worker until it gets a non-null result, using the read retry
 * settings. TryWrite does not check for the file. It writes the output of PrepareDataForWrite,
 * retrying while the write throws, and reports false only when that output is null.
 */
using System;
using System.IO;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.Common.Models.Application;
using DraneNia.Kernel.Common.Models.Communication;

namespace DraneNia.Kernel.Common.Implementation.Communication
{
    internal partial class FileShareCommunicator<T> : IFileShareCommunicator<T>
        where T : FileShareCommunicationPayload, System.ICloneable, new()
    {
        /// <summary>
        /// Reads and writes the payload file as JSON in both directions.
        /// </summary>
        private readonly IEasyJsonMaker<T> jsonMaker;
        /// <summary>
        /// Runs the retry loops; their timing comes from the UntilConditionWorkerData presets.
        /// </summary>
        private readonly IUntilConditionWorker conditionWorker;
        public FileShareCommunicator(IEasyJsonMaker<T> jsonMaker, IUntilConditionWorker conditionWorker)
        {
            this.conditionWorker = Guard.IsNotNull(conditionWorker, nameof(conditionWorker));
            this.jsonMaker = Guard.IsNotNull(jsonMaker, nameof(jsonMaker));
        }

        public T Read(FileShareCommunicationData communicationData)
        {
            Guard.IsNotNull(communicationData, nameof(communicationData));

            string fileFullPath = CheckFile(communicationData);

            // A missing directory or file gives null with no retries, so callers must handle null
            // as "nothing to read yet".
            if (string.IsNullOrWhiteSpace(fileFullPath)) return null;
            
            // Retries the read until it gets a non-null result, for example while the other side
            // is still writing the file.
            T result = conditionWorker.DoUntil<T, Exception>(() => jsonMaker.ReadJson(fileFullPath), data => data != null, UntilConditionWorkerData.ReadData());

            return result;
        }

        public bool TryWrite(FileShareCommunicationData communicationData, T data)
        {
            Guard.IsNotNull(communicationData, nameof(communicationData));
            Guard.IsNotNull(data, nameof(data));

            // Builds the path only; the file is created or overwritten by WriteJson.
            string fileFullPath = GetFileFullPath(communicationData);
            T dataForWrite = PrepareDataForWrite(data);
            // Null prepared data aborts before any write, and nothing is touched on disk.
            if (dataForWrite == null) return false;
            conditionWorker.DoUntilNoException<Exception>(() => { jsonMaker.WriteJson(fileFullPath, dataForWrite); },
                UntilConditionWorkerData.WriteData());
            // True means DoUntilNoException returned; it does not check the file's contents.
            return true;
        }

        private static string CheckFile(FileShareCommunicationData communicationData)
        {
            // The directory is checked first, so a missing directory never reaches File.Exists.
            if (!Directory.Exists(communicationData.WorkingDirectoryFullPath)) return null;

            string fileFullPath = GetFileFullPath(communicationData);
            if (File.Exists(fileFullPath)) return fileFullPath;

            return null;
        }

        private static string GetFileFullPath(FileShareCommunicationData communicationData)
        {
            // As Path.Combine works, a rooted FileName replaces the working directory entirely.
            return Path.Combine(communicationData.WorkingDirectoryFullPath, communicationData.FileName);
        }
    }
}

/*
 * Keeps two recent-file histories, one for SAF files and one for cross-section mapping rule files,
 * as queues on storeService.ApplicationShared. From them it derives dialog starting folders and
 * user-place folder lists, and it converts between the queue model and its JSON list form. Every
 * change to a history is written out with WriteApplicationSharedDataFile.
 */
using GarveNor.CodeContracts;
using DraneNia.SafExchange.Core.Implementation.AppInOut;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraneNia.SafExchange.Core.Implementation.Application
{
    /// <inheritdoc/>
    internal sealed class SafExchangeApplicationSharedDataService : ISafExchangeApplicationSharedDataService
    {
        private readonly IApplicationStoreService storeService;

        private readonly ISafExchangeFileReaderWriter fileReaderWriter;

        /// <summary>
        /// Initializes a new instance of the <see cref="SafExchangeApplicationSharedDataService"/> class.
        /// </summary>
        /// <param name="fileReaderWriter">Argument for the fileReaderWriter.</param>
        /// <param name="storeService">Argument for the storeService.</param>
        public SafExchangeApplicationSharedDataService(ISafExchangeFileReaderWriter fileReaderWriter, IApplicationStoreService storeService)
        {
            this.fileReaderWriter = Guard.IsNotNull(fileReaderWriter, nameof(fileReaderWriter));
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));
        }

        public void AddUserFileSelectionCssMappingRules(string selection)
        {
            this.AddUserFileSelection(selection, this.storeService.ApplicationShared.UserPlacesCssMappingRules);
        }

        public void AddUserFileSelectionSafFiles(string selection)
        {
            this.AddUserFileSelection(selection, this.storeService.ApplicationShared.UserPlacesSafFiles);
        }

        /// <summary>
        /// Blank selections and paths already in the queue are ignored, so a repeated pick does not
        /// move to the end. The file is written only when the queue changes.
        /// </summary>
        private void AddUserFileSelection(string selection, Queue<string> fifo)
        {
            if (string.IsNullOrWhiteSpace(selection) || fifo.Contains(selection))
            {
                return;
            }

            // The queue holds at most five entries. For example, adding f to [a,b,c,d,e] drops a
            // and gives [b,c,d,e,f].
            if (fifo.Count >= 5)
            {
                fifo.Dequeue();
            }

            fifo.Enqueue(selection);

            this.fileReaderWriter.WriteApplicationSharedDataFile();
        }

        public IList<string> GetUserDirectorySelectionCssMappingRules()
        {
            var fifo = this.storeService.ApplicationShared.UserPlacesCssMappingRules;

            return this.GetUserDirectorySelection(fifo);
        }

        public IList<string> GetUserDirectorySelectionSafFiles()
        {
            var fifo = this.storeService.ApplicationShared.UserPlacesSafFiles;

            return this.GetUserDirectorySelection(fifo);
        }

        /// <summary>
        /// Turns the recent files into a list of their distinct folders, walking them newest first.
        /// </summary>
        private IList<string> GetUserDirectorySelection(Queue<string> fifo)
        {
            ISet<string> read = new HashSet<string>();

            var directories = fifo.Select(Path.GetDirectoryName).ToList();

            directories.Reverse();

            foreach (var d in directories)
            {
                if (!read.Contains(d))
                {
                    read.Add(d);
                }
            }

            return read.ToList();
        }

        public string GetInitialDirectoryCssMappingRules(string noDataResult)
        {
            var fifo = this.storeService.ApplicationShared.UserPlacesCssMappingRules;

            return this.GetInitialDirectory(fifo, noDataResult);
        }

        public string GetInitialDirectorySafFiles(string noDataResult)
        {
            var fifo = this.storeService.ApplicationShared.UserPlacesSafFiles;

            return this.GetInitialDirectory(fifo, noDataResult);
        }

        /// <summary>
        /// The last queue entry is the most recently added file, so its folder is returned. An
        /// empty queue returns noDataResult, which the SAF caller sets to My Documents.
        /// </summary>
        public string GetInitialDirectory(Queue<string> fifo, string noDataResult)
        {
            if (!fifo.Any())
            {
                return noDataResult;
            }

            var directory = fifo.Last();

            return Path.GetDirectoryName(directory);
        }

        /// <summary>
        /// A null source or a null list becomes an empty queue. The list order becomes the queue
        /// order, so the oldest entry is dequeued first, as in AddUserFileSelection.
        /// </summary>
        public static SafExchangeApplicationShared Convert(SafExchangeApplicationSharedJson source)
        {
            SafExchangeApplicationShared result = new SafExchangeApplicationShared
            {
                UserPlacesSafFiles = new Queue<string>(source?.UserPlacesSafFiles ?? new List<string>()),
                UserPlacesCssMappingRules = new Queue<string>(source?.UserPlacesCssMappingRules ?? new List<string>()),
            };

            return result;
        }

        /// <summary>
        /// The reverse conversion writes each queue as a list in dequeue order, with null queues
        /// becoming empty lists, so a round trip keeps the order.
        /// </summary>
        public static SafExchangeApplicationSharedJson Convert(SafExchangeApplicationShared source)
        {
            SafExchangeApplicationSharedJson result = new SafExchangeApplicationSharedJson
            {
                UserPlacesSafFiles = source?.UserPlacesSafFiles?.ToList() ?? new List<string>(),
                UserPlacesCssMappingRules = source?.UserPlacesCssMappingRules?.ToList() ?? new List<string>(),
            };

            return result;
        }
    }
}

/*
 * Loads the profile library from a JSON file in a working directory and stores the result in the
 * application store. Initialize first tries to read the file. If anything in that attempt throws,
 * it has fileService write a file at the same path and then reads once more. Reading and parsing
 * are done by two separate services, and both are obtained as proxies from IoC adapters.
 */
namespace DraneNia.SafExchange.Core.Implementation.Application
{
    using GarveNor.CodeContracts;
    using DraneNia.Kernel.Common.Contracts.Files;
    using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
    using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
    using System;
    using System.IO;

    /// <summary>
    /// See <see cref="IProfileLibraryInitializer"/>.
    /// </summary>
    internal sealed class ProfileLibraryInitializer : IProfileLibraryInitializer
    {
        /// <summary>
        /// See <see cref="IApplicationStoreService"/>.
        /// </summary>
        private readonly IApplicationStoreService applicationStore;

        /// <summary>
        /// The <see cref="IProfileLibraryJsonReader"/>.
        /// </summary>
        private readonly IProfileLibraryJsonReader jsonReader;

        /// <summary>
        /// The <see cref="IProfileLibraryService"/>.
        /// </summary>
        private readonly IProfileLibraryService profileLibrary;

        /// <summary>
        /// The <see cref="IRolledProfilesDatabaseEmbeddedFileService"/>.
        /// </summary>
        private readonly IRolledProfilesDatabaseEmbeddedFileService fileService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileLibraryInitializer"/> class.
        /// </summary>
        public ProfileLibraryInitializer(IApplicationStoreService applicationStore,
                                         IIocAdapter<IProfileLibraryJsonReader> jsonReader,
                                         IIocAdapter<IProfileLibraryService> profileLibrary,
                                         IIocAdapter<IRolledProfilesDatabaseEmbeddedFileService> fileService)
            : base()
        {
            // Each adapter is checked for null and unwrapped to its service proxy once here, so
            // the same proxies are used for every later call. The application store is taken as
            // given, not through an adapter.
            this.fileService = Guard.IsNotNull(fileService, nameof(fileService)).GetServiceProxy();
            this.jsonReader = Guard.IsNotNull(jsonReader, nameof(jsonReader)).GetServiceProxy();
            this.profileLibrary = Guard.IsNotNull(profileLibrary, nameof(profileLibrary)).GetServiceProxy();
            this.applicationStore = Guard.IsNotNull(applicationStore, nameof(applicationStore));
        }

        /// <summary>
        /// See <see cref="IProfileLibraryInitializer"/>.
        /// </summary>
        public void Initialize(string workingDirectory, string fileName)
        {
            // Both guards run before the try block, so a missing directory or a blank file name
            // throws to the caller instead of leading to file creation.
            Guard.IsExistingDirectory(workingDirectory, nameof(workingDirectory));
            Guard.IsNotNullOrWhiteSpace(fileName, nameof(fileName));

            try
            {
                ReadJson(workingDirectory, fileName);
            }
            catch (Exception)
            {
                // The catch takes any exception, including a parse failure inside
                // ReadFromJsonData, not only a missing file. The file is written at the same
                // combined path that ReadJson reads. If the second read also throws, that
                // exception is not caught and reaches the caller.
                fileService.CreateFile(Path.Combine(workingDirectory, fileName));
                ReadJson(workingDirectory, fileName);
            }
        }

        /// <summary>
        /// Read.
        /// </summary>
        private void ReadJson(string workingDirectory, string fileName)
        {
            // jsonReader returns raw JSON data, and profileLibrary turns it into the model that
            // replaces the store's ProfileLibrary.
            var jsonData = jsonReader.Read(Path.Combine(workingDirectory, fileName));
            applicationStore.ProfileLibrary = profileLibrary.ReadFromJsonData(jsonData);
        }
    }
}

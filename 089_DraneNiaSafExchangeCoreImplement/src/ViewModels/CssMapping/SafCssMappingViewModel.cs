/*
 * Backs the cross-section mapping screen: it shows one ProfileMappingViewModel per entry of the
 * store's cross-section mapping, tracks the user's selection and hosts the profile library view
 * model. It subscribes to three application events in the constructor and removes them in Dispose.
 * A mapping event or a rule-created event rebuilds the list from the store, hides the library,
 * clears the selection and rewrites the mapping rules JSON. A new selection is passed on as a
 * MapCssProfilesEventPayload and shows the library, and rules can also be saved to or loaded from
 * Excel through dialog events.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Implementation.CallBacks;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.SafExchange.Core.Implementation.Application;
using DraneNia.SafExchange.Core.Implementation.Events;
using DraneNia.SafExchange.Core.Implementation.ViewModels.ProfileLibrary;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping
{
    public class SafCssMappingViewModel : MvvmCrossComposedViewModelBase, IMvvmCrossEmbeddedViewModel<SafCssMappingViewModel>
    {
        private readonly ISafExchangeApplicationLoader applicationLoader;
        private readonly ISafExchangeFileReaderWriter fileReaderWriter;
        private readonly ISafExchangeApplicationSharedDataService applicationSharedDataService;
        private readonly IApplicationEventHandlers eventHandlers;
        private readonly IApplicationStoreService storeService;
        /// <summary>
        /// Holds the proxy taken from the IoC adapter, not the adapter itself; the count properties
        /// query it on every read.
        /// </summary>
        private readonly ICrossSectionMappingService mappingService;

        /// <summary>
        /// Backing field for IsProfileLibraryVisible. The event handlers write it directly, which
        /// skips the setter's notification, and then raise all properties once at the end.
        /// </summary>
        private bool isProfileLibraryVisible;
        /// <summary>
        /// The list shown on screen. Read replaces it as a whole whenever mapping data changes, and
        /// this class never edits it item by item.
        /// </summary>
        private IList<ProfileMappingViewModel> items = new List<ProfileMappingViewModel>();

        /// <summary>
        /// The current selection. Each refresh replaces it with a new empty list, so rows from the
        /// old list are not kept selected.
        /// </summary>
        private IList<ProfileMappingViewModel> selected = new List<ProfileMappingViewModel>();

        /// <summary>
        /// Tokens returned when the handlers were added, kept so that Dispose can remove exactly
        /// these subscriptions.
        /// </summary>
        private readonly ApplicationCallBackToken crossSectionMappingEventToken;
        private readonly ApplicationCallBackToken ruleForSelectionEventToken;
        /// <summary>
        /// Set on the first Dispose call, so any later call does nothing and the callbacks are not
        /// unregistered twice.
        /// </summary>
        private bool disposedpublic;


        private readonly ApplicationCallBackToken progressEventHandlerToken;

        public SafCssMappingViewModel(IMvvmCrossEmbeddedViewModel<ProfileLibraryViewModel> profileLibraryViewModel,
            IApplicationEventHandlers eventService,
            IApplicationStoreService storeService,
            ISafExchangeApplicationSharedDataService applicationSharedDataService,
            ISafExchangeFileReaderWriter fileReaderWriter,
            IIocAdapter<ICrossSectionMappingService> mappingService,
            ISafExchangeApplicationLoader applicationLoader)
        {
            this.applicationLoader = applicationLoader.IsNotNull(nameof(applicationLoader));
            // GetServiceProxy is called once here, so this view model keeps the same proxy for its
            // whole lifetime.
            this.mappingService = mappingService.IsNotNull(nameof(mappingService)).GetServiceProxy();
            this.fileReaderWriter = fileReaderWriter.IsNotNull(nameof(fileReaderWriter));
            this.applicationSharedDataService = applicationSharedDataService.IsNotNull(nameof(applicationSharedDataService));
            this.eventHandlers = eventService.IsNotNull(nameof(eventService));
            this.storeService = storeService.IsNotNull(nameof(storeService));
            // Subscriptions start in the constructor, so this instance receives events as soon as
            // it exists, even before a view binds to it.
            crossSectionMappingEventToken = eventHandlers.AddApplicationEventChangeHandler(CrossSectionMapping, typeof(CrossSectionMappingPayload));
            ruleForSelectionEventToken = eventHandlers.AddApplicationEventChangeHandler(RuleCreatedHandler, typeof(CreateRuleForSelectionEventPayload));

            // view models
            AddMvxViewModel(nameof(ProfileLibraryViewModel), profileLibraryViewModel as ProfileLibraryViewModel);
            // Progress events from any sender, including this class's own Excel load, update
            // IsBusy through this handler.
            progressEventHandlerToken = eventHandlers.AddApplicationEventChangeHandler(ProgressEventHandler, typeof(ApplicationProgressEventPayload));
        }

        /// <summary>
        /// Copies IsBusy from the progress payload and refreshes every binding, so a busy state
        /// raised by another component also shows on this screen.
        /// </summary>
        private void ProgressEventHandler(ApplicationPayload payload)
        {
            ApplicationProgressEventPayload progress = payload.GetPayload<ApplicationProgressEventPayload>();
            IsBusy = progress.IsBusy;
            this.RaiseAllPropertiesChanged();
        }

        public ProfileLibraryViewModel ProfileLibraryViewModel => base.GetMvxViewModel<ProfileLibraryViewModel>(nameof(ProfileLibraryViewModel));


        /// <summary>
        /// The three callbacks are unregistered only on an explicit dispose, and the
        /// null-conditional calls allow for a missing handler service. The base class is disposed
        /// once, inside the guard.
        /// </summary>
        protected override void Dispose(bool isDisposing)
        {
            if (!disposedpublic)
            {
                if (isDisposing)
                {
                    eventHandlers?.DoUnregisterCallBack(crossSectionMappingEventToken);
                    eventHandlers?.DoUnregisterCallBack(ruleForSelectionEventToken);
                    eventHandlers?.DoUnregisterCallBack(progressEventHandlerToken);
                }

                disposedpublic = true;
                base.Dispose(isDisposing);
            }
        }

        /// <summary>
        /// Handler for CrossSectionMappingPayload, also called directly after an Excel load with an
        /// empty payload, which it ignores. It takes the current mapping from the store, because
        /// the payload carries no data.
        /// </summary>
        private void CrossSectionMapping(ApplicationPayload payload)
        {
            var map = storeService.CrossSectionMapping;
            items = Read(map.Storage);
            isProfileLibraryVisible = false;

            selected = new List<ProfileMappingViewModel>();

            // Saves the refreshed rules as JSON before the bindings are notified.
            fileReaderWriter.WriteMappingRulesJson();
            this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Does the same refresh as CrossSectionMapping and then calls WriteOutputFile, so a rule
        /// created for the selection is also written to the application's output file.
        /// </summary>
        private void RuleCreatedHandler(ApplicationPayload payload)
        {
            var map = storeService.CrossSectionMapping;
            items = Read(map.Storage);
            isProfileLibraryVisible = false;

            selected = new List<ProfileMappingViewModel>();

            fileReaderWriter.WriteMappingRulesJson();
            storeService.WriteOutputFile();
            this.RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Wraps each value of the mapping dictionary in a new ProfileMappingViewModel. The keys
        /// are not used, the order follows the dictionary's enumeration, and an empty dictionary
        /// gives an empty list.
        /// </summary>
        private IList<ProfileMappingViewModel> Read(IDictionary<string, Kernel.ModelExchangerExtension.Models.CrossSection.ProfileWholeNameMapping> model)
        {
            var items = model.Values.Select(item =>
            {
                var newItem = new ProfileMappingViewModel(item);
                return newItem;
            }).ToList();
            return items;
        }

        public IList<ProfileMappingViewModel> Items
        {
            get => items;
            // Replacing the list raises change notification for all properties, the counts
            // included.
            set
            {
                items = value;
                this.RaiseAllPropertiesChanged();
            }
        }

        public IList<ProfileMappingViewModel> SelectedItems
        {
            get => selected;
            // Setting a selection starts mapping it at once: a non-empty list shows the profile
            // library and is sent to it, and then all bindings refresh.
            set
            {
                selected = value;
                MapSelectionCommand_Execute();
                this.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// A null selection reads as "0". With three rows selected this gives "3", which
        /// MapSelectionCountBrackets turns into "(3)".
        /// </summary>
        public string SelectedItemsCount => (selected?.Count.ToString()) ?? "0";
        /// <summary>
        /// Each count asks the mapping service again on every read, using the store's current
        /// mapping, so the values follow RaiseAllPropertiesChanged without any caching.
        /// </summary>
        public string NotMappedCount => mappingService.GetNotMapped(storeService.CrossSectionMapping).Count.ToString();
        public string MappedCount => mappingService.GetMapped(storeService.CrossSectionMapping).Count.ToString();
        public string IgnoreCount => mappingService.GetIgnored(storeService.CrossSectionMapping).Count.ToString();

        public string MapSelectionCountBrackets => "(" + SelectedItemsCount + ")";
        public string NotMappedCountBrackets => "(" + NotMappedCount + ")";
        public string MappedCountBrackets => "(" + MappedCount + ")";
        public string IgnoreCountBrackets => "(" + IgnoreCount + ")";

        /// <summary>
        /// IsAllMapped is the plain negation of this value, so an empty mapping counts as all
        /// mapped.
        /// </summary>
        public bool IsAnyNotMapped => mappingService.GetNotMapped(storeService.CrossSectionMapping).Any();
        public bool IsAllMapped => !IsAnyNotMapped;

        /// <summary>
        /// Turns the untyped selection of a WPF control into SelectedItems. A null list changes
        /// nothing, and one element that is not a ProfileMappingViewModel drops the whole update
        /// and keeps the old selection. An empty list is assigned, and MapSelectionCommand_Execute
        /// then ignores it.
        /// </summary>
        public void UpdateSelectedItemsFromWpf(System.Collections.IList dataWpf)
        {
            if (dataWpf == null)
                return;
            IList<ProfileMappingViewModel> all = new List<ProfileMappingViewModel>();
            foreach (var item in dataWpf)
            {
                if (item is ProfileMappingViewModel entity)
                    all.Add(entity);
                else
                    return;
            }

            SelectedItems = all;
        }

        public bool IsProfileLibraryVisible
        {
            get => isProfileLibraryVisible;
            set
            {
                isProfileLibraryVisible = value;
                this.RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Maps a single row: it shows the library and sends a one-element selection for that row,
        /// whatever SelectedItems holds. The command can always execute.
        /// </summary>
        public IMvxCommand SelectProfileForThisCommand => new MvxCommand<ProfileMappingViewModel>(SelectProfileForThisCommand_Execute, data => true);

        private void SelectProfileForThisCommand_Execute(ProfileMappingViewModel data)
        {
            IsProfileLibraryVisible = true;
            eventHandlers.CallApplicationEvent(new MapCssProfilesEventPayload(new[] { data }));
        }

        public IMvxCommand SaveCssMappingToExcelCommand => new MvxCommand(SaveCssMappingToExcelCommand_Execute, () => true);

        /// <summary>
        /// Asks for a save dialog through the event system, taking the initial directory and the
        /// recent places from the shared data service. If the first result is a valid
        /// SaveFileEventResult and the file is not locked, the path is remembered, the rules are
        /// written to Excel, and the path is handed to Process.Start.
        /// </summary>
        private void SaveCssMappingToExcelCommand_Execute()
        {
            // save A file
            IReadOnlyList<ApplicationCallBackResult> results = eventHandlers.CallApplicationEventResult(new SaveFileEventPayload()
            {
                FileName = "CrossSectionMapping.xlsx",
                Filter = "Excel files (*.xls, *.xlsx)|*.xls;*.xlsx",
                FilterIndex = 0,
                InitialDirectory = applicationSharedDataService.GetInitialDirectoryCssMappingRules(storeService.Context.UserSetting.WorkingDirectoryShared),
                UserPlaces = applicationSharedDataService.GetUserDirectorySelectionCssMappingRules()
            });
            // Only the first callback result is used; any further results are ignored.
            if (results.FirstOrDefault() is SaveFileEventResult result && result.IsValid)
            {
                // check if file is locked
                if (CheckFileLock(result.FileFullPath))
                    return;
                applicationSharedDataService.AddUserFileSelectionCssMappingRules(result.FileFullPath);
                fileReaderWriter.WriteExcelCrossSectionRules(result.FileFullPath);
                // open the file
                Process.Start(result.FileFullPath);
            }
        }

        public IMvxAsyncCommand LoadCssMappingFromExcelCommandAsync =>
            CreateCommandWithIsBusyReThrowAsync(LoadCssMappingFromExcelCommand_ExecuteAsync, () => true);


        /// <summary>
        /// Loads rules from an Excel file picked in an open dialog that allows a single file only.
        /// After the lock check it signals busy, reads the Excel rules, saves them as JSON, remaps
        /// cross sections for the exchange and refreshes this view the way a mapping event does.
        /// </summary>
        private async Task LoadCssMappingFromExcelCommand_ExecuteAsync()
        {
            // select a file
            IReadOnlyList<ApplicationCallBackResult> results = eventHandlers.CallApplicationEventResult(new OpenFileEventPayload()
            {
                FileName = "CrossSectionMapping.xlsx",
                Filter = "Excel files (*.xls, *.xlsx)|*.xls;*.xlsx",
                FilterIndex = 0,
                InitialDirectory = applicationSharedDataService.GetInitialDirectoryCssMappingRules(storeService.Context.UserSetting.WorkingDirectoryShared),
                IsMultiSelect = false,
                UserPlaces = applicationSharedDataService.GetUserDirectorySelectionCssMappingRules()
            });
            if (results.FirstOrDefault() is OpenFileEventResult result && result.IsValid)
            {
                // check if file is locked
                if (CheckFileLock(result.FileFullPath))
                    return;
                // The finally block writes the output file and clears the busy state even when
                // reading or mapping throws, so progress is not left on; any exception still
                // propagates.
                try
                {
                    eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload() { IsBusy = true });
                    // register file in recently used
                    applicationSharedDataService.AddUserFileSelectionCssMappingRules(result.FileFullPath);
                    fileReaderWriter.ReadExcelCrossSectionRules(result.FileFullPath);
                    fileReaderWriter.WriteMappingRulesJson();
                    await applicationLoader.MapCrossSectionForExchangeAsync();
                    // Called directly, so the view refreshes even though no
                    // CrossSectionMappingPayload was raised.
                    CrossSectionMapping(new ApplicationPayload());
                }
                finally
                {
                    storeService.WriteOutputFile();
                    eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload() { IsBusy = false });
                }
            }
        }

        /// <summary>
        /// Does nothing for an empty selection, so clearing the selection leaves the library's
        /// visibility unchanged.
        /// </summary>
        private void MapSelectionCommand_Execute()
        {
            if (!selected.Any())
                return;
            IsProfileLibraryVisible = true;
            // The payload copies the list, so later changes to this list do not change what was
            // sent.
            eventHandlers.CallApplicationEvent(new MapCssProfilesEventPayload(selected));
        }

        /// <summary>
        /// Returns true and raises a user alert when the path is not blank and the reader/writer
        /// reports the file as locked. A null or blank path returns false without that check, and
        /// the caller carries on.
        /// </summary>
        private bool CheckFileLock(string fileFullPath)
        {
            var active = !string.IsNullOrWhiteSpace(fileFullPath);
            if (active && fileReaderWriter.IsFileLocked(fileFullPath))
            {
                eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload()
                {
                    Header = "File is locked!",
                    Content = ApplicationUserAlertEventPayload.PrepareContentFileLock(fileFullPath),
                });
                return true;
            }

            return false;
        }
    }
}

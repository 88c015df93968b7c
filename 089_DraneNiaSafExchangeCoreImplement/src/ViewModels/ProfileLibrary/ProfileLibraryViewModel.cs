/*
 * Lets the user pick a profile from the profile library and turns that pick into a cross-section
 * mapping rule. A map-profiles event delivers the selected source names, which are shown in
 * MappingInput; when exactly one name arrives, the matching section group, type and code are
 * preselected. Selections cascade: choosing a group reloads its types from the profile library,
 * choosing a type reloads its codes, and type plus code form UserSelection. The create-rule
 * command builds a rule from UserSelection and the event's source names, stores it, saves the
 * rules, reapplies them to the cross-section mapping and then announces the result through
 * application events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DraneNia.Kernel.MvvmCross.Contracts.Ioc;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.SafExchange.Core.Implementation.Application;
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.MvvmCross.Contracts.ViewModels;
using DraneNia.Kernel.MvvmCross.Implementation.ViewModels;
using GarveNor.CodeContracts;
using MvvmCross.Commands;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.MappingRules;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using DraneNia.SafExchange.Core.Implementation.Events;
using DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping;
using DraneNia.Kernel.Common.Implementation.CallBacks;

namespace DraneNia.SafExchange.Core.Implementation.ViewModels.ProfileLibrary
{
    public class ProfileLibraryViewModel : MvvmCrossViewModelBaseDispose, IMvvmCrossEmbeddedViewModel<ProfileLibraryViewModel>
    {
        private readonly IFormCodeMapper formCodeMapper;
        private readonly ISafExchangeFileReaderWriter fileReaderWriter;
        private readonly IApplicationEventHandlers eventHandlers;
        private readonly IApplicationStoreService storeService;
        private readonly IProfileLibraryService profileLibraryService;
        private readonly ICrossSectionMapper crossSectionMapper;
        private readonly IMappingRulesStorageService mappingRulesStorageService;

        // callback token for the MapCssProfilesEventPayload event
        private readonly ApplicationCallBackToken mapProfileEventToken;

        /// <summary>
        /// Last payload from the map-profiles event; null until one arrives and again after a rule
        /// is created, which makes the create-rule command do nothing.
        /// </summary>
        private MapCssProfilesEventPayload actualMappingPayload = null;

        /// <summary>
        /// Makes Dispose run its body once, so the handler is unregistered and the base disposed
        /// only on the first call.
        /// </summary>
        private bool disposedInternal;

        private TypeForFormCodeViewModel typesForFormCodeSelected;

        private string codeForTypeSelected;

        private string mappingInput;

        /// <summary>
        /// Maps each section property name to its selection flag and form codes; the property
        /// getters and setters index it by these exact keys.
        /// </summary>
        private readonly IDictionary<string, ProfileLibraryFormCodeSelectionViewModel> profileLibraryFormCodeSelection =
            new Dictionary<string, ProfileLibraryFormCodeSelectionViewModel>();

        /// <summary>
        /// Types gathered from every form code of the most recently selected group, in the order of
        /// that group's form codes.
        /// </summary>
        private IList<TypeForFormCodeViewModel> typesForFormCode = new List<TypeForFormCodeViewModel>();

        private IList<string> codeForType = new List<string>();

        public ProfileLibraryViewModel(IApplicationEventHandlers eventService, IApplicationStoreService storeService,
            ISafExchangeFileReaderWriter fileReaderWriter, IIocAdapter<IProfileLibraryService> profileLibraryService,
            IIocAdapter<IMappingRulesStorageService> mappingRulesStorageService, IIocAdapter<ICrossSectionMapper> crossSectionMapper,
            IIocAdapter<IFormCodeMapper> formCodeMapper)
        {
            this.formCodeMapper = Guard.IsNotNull(formCodeMapper, nameof(formCodeMapper)).GetServiceProxy();
            this.fileReaderWriter = Guard.IsNotNull(fileReaderWriter, nameof(fileReaderWriter));
            this.crossSectionMapper = Guard.IsNotNull(crossSectionMapper, nameof(crossSectionMapper)).GetServiceProxy();
            this.mappingRulesStorageService = Guard.IsNotNull(mappingRulesStorageService, nameof(mappingRulesStorageService)).GetServiceProxy();
            this.profileLibraryService = Guard.IsNotNull(profileLibraryService, nameof(profileLibraryService)).GetServiceProxy();
            this.eventHandlers = Guard.IsNotNull(eventService, nameof(eventService));
            this.storeService = Guard.IsNotNull(storeService, nameof(storeService));

            // Must run after all services are assigned, because selecting the first group already
            // queries the profile library service and the store.
            this.PrepareProfileLibrarySelection();

            // The token is kept so Dispose can remove exactly this handler.
            mapProfileEventToken =
                eventHandlers.AddApplicationEventChangeHandler(MapProfileEvent, typeof(MapCssProfilesEventPayload));
        }

        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        /// <param name="isDisposing"></param>
        protected override void Dispose(bool isDisposing)
        {
            // Managed cleanup (handler removal, payload release) runs only when called with
            // isDisposing true; later calls skip everything.
            if (!disposedInternal)
            {
                if (isDisposing)
                {
                    eventHandlers?.DoUnregisterCallBack(mapProfileEventToken);
                    actualMappingPayload = null;
                }

                disposedInternal = true;

                base.Dispose(isDisposing);
            }
        }


        /// <summary>
        /// Calback for ApplicationCallEvent MapCssProfilesEventPayload
        /// </summary>
        /// <param name="payload"></param>
        private void MapProfileEvent(ApplicationPayload payload)
        {
            // Each event replaces the previous payload, so a rule is always built from the latest
            // selection.
            actualMappingPayload = payload.GetPayload<MapCssProfilesEventPayload>();

            MappingInput = "Mapping: ";

            var mapStr = string.Join("|", actualMappingPayload.Selection.Select(item => { return item.SourceName; }));

            // Joined names of 50 characters or more are cut to their first 50 plus " ...": 60
            // characters become 54, and exactly 50 also get the suffix.
            var alternativ = !string.IsNullOrWhiteSpace(mapStr) && mapStr.Length >= 50 ? mapStr.Substring(0, 50) + " ..." : mapStr;

            MappingInput += alternativ;

            // Runs before the final notification because it writes codeForTypeSelected directly
            // without raising a change.
            SelectMappingProfile();

            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// select profilelibrary entry for select profile
        /// </summary>
        private void SelectMappingProfile()
        {
            // With zero or several source names nothing is preselected.
            if (actualMappingPayload.Selection.Count != 1)
                return;

            var selectProfile = actualMappingPayload.Selection.First();

            // find form code for name
            var formCode = profileLibraryService.FindFormCode(storeService.ProfileLibrary, selectProfile.MappingName);

            // A form code of zero or less is treated as a name not found in the library.
            if (formCode <= 0)
                return;

            // find section type for formCode
            foreach (var entry in profileLibraryFormCodeSelection)
            {
                if (entry.Value.FormCodes.Contains(formCode))
                {
                    // Selecting the group rebuilds TypesForFormCode and picks its first type,
                    // which the next statement then replaces.
                    SetProfileLibraryFormCodeSelection(entry.Key, true);

                    var profileData = profileLibraryService.GetProfileData(selectProfile.MappingName);

                    // If the profile's type is not in the list this becomes null, and the setter
                    // then looks up codes for form code 0 and a null type.
                    TypesForFormCodeSelected =
                        TypesForFormCode.FirstOrDefault(item => item.Type == profileData.ProfileType);

                    // Assigned to the field, bypassing the setter's notification; MapProfileEvent
                    // raises all properties afterwards.
                    codeForTypeSelected = CodeForType.FirstOrDefault(item => item == profileData.ProfileCode);
                }
            }
        }


        /// <summary>
        /// prepare dictonary with all relevant form codes from ProfileLibrary
        /// </summary>
        private void PrepareProfileLibrarySelection()
        {
            // Each key pairs a section property with the form codes it covers, either one code or
            // a list such as the nineteen codes 111 to 129 or the two codes 150 and 151.
            profileLibraryFormCodeSelection["IsISection"] = new ProfileLibraryFormCodeSelectionViewModel(1L);
            profileLibraryFormCodeSelection["IsLSection"] = new ProfileLibraryFormCodeSelectionViewModel(4L);
            profileLibraryFormCodeSelection["IsUSection"] = new ProfileLibraryFormCodeSelectionViewModel(5L);
            profileLibraryFormCodeSelection["IsTubeSection"] = new ProfileLibraryFormCodeSelectionViewModel(7L);
            profileLibraryFormCodeSelection["IsIAsymSection"] =
                new ProfileLibraryFormCodeSelectionViewModel(101L);
            profileLibraryFormCodeSelection["IsZSection"] = new ProfileLibraryFormCodeSelectionViewModel(102L);
            profileLibraryFormCodeSelection["IsTubeHollowSection"] =
                new ProfileLibraryFormCodeSelectionViewModel(2L);
            profileLibraryFormCodeSelection["IsPipeHollowSection"] =
                new ProfileLibraryFormCodeSelectionViewModel(3L);
            profileLibraryFormCodeSelection["IsTSection"] = new ProfileLibraryFormCodeSelectionViewModel(6L);
            profileLibraryFormCodeSelection["IsPipeSection"] = new ProfileLibraryFormCodeSelectionViewModel(11L);
            profileLibraryFormCodeSelection["IsColdFormedSection"] =
                new ProfileLibraryFormCodeSelectionViewModel(new List<long>
                {
                    111L, 112L, 113L, 114L, 115L, 116L, 117L, 118L, 119L, 120L, 121L, 122L, 123L, 124L, 125L,
                    126L, 127L, 128L, 129L
                });

            profileLibraryFormCodeSelection["IsRailSection"] =
                new ProfileLibraryFormCodeSelectionViewModel(new List<long>{150L, 151L});

            // Starting with this group selected fills the type and code lists during construction.
            SetProfileLibraryFormCodeSelection("IsISection", true);
        }


        private bool GetProfileLibraryFormCodeSelection(string key)
        {
            // Throws KeyNotFoundException for a key not added in PrepareProfileLibrarySelection.
            return profileLibraryFormCodeSelection[key].IsSelected;
        }


        private void SetProfileLibraryFormCodeSelection(string key, bool value)
        {
            var profileLibraryFormCodeSelectionViewModel = profileLibraryFormCodeSelection[key];

            profileLibraryFormCodeSelectionViewModel.IsSelected = value;

            // Clearing a flag only stores false and leaves the type and code lists as they are;
            // selecting one group does not reset the flags of the others here.
            if (value)
            {
                // Empties the list currently bound before the concatenation below replaces it.
                TypesForFormCode.Clear();

                foreach (var formCode in profileLibraryFormCodeSelectionViewModel.FormCodes)
                {
                    var typesForFormCode = profileLibraryService.GetProfileTypes(storeService.ProfileLibrary, formCode)
                        .Select(item => new TypeForFormCodeViewModel { FormCode = formCode, Type = item })
                        .ToList();

                    // Each pass assigns a new list through the setter, so the view is notified
                    // once per form code; for the group with nineteen codes that is nineteen
                    // times.
                    TypesForFormCode = TypesForFormCode.Concat(typesForFormCode).ToList();
                }

                // Null when no form code yields a type; the setter passes that on to the code
                // lookup.
                TypesForFormCodeSelected = TypesForFormCode.FirstOrDefault();
            }

            RaiseAllPropertiesChanged();
        }


        public bool IsISection
        {
            get => GetProfileLibraryFormCodeSelection("IsISection");

            set => SetProfileLibraryFormCodeSelection("IsISection", value);
        }

        public bool IsLSection
        {
            get => GetProfileLibraryFormCodeSelection("IsLSection");

            set => SetProfileLibraryFormCodeSelection("IsLSection", value);
        }

        public bool IsUSection
        {
            get => GetProfileLibraryFormCodeSelection("IsUSection");

            set => SetProfileLibraryFormCodeSelection("IsUSection", value);
        }

        public bool IsTubeSection
        {
            get => GetProfileLibraryFormCodeSelection("IsTubeSection");

            set => SetProfileLibraryFormCodeSelection("IsTubeSection", value);
        }

        public bool IsIAsymSection
        {
            get => GetProfileLibraryFormCodeSelection("IsIAsymSection");

            set => SetProfileLibraryFormCodeSelection("IsIAsymSection", value);
        }

        public bool IsZSection
        {
            get => GetProfileLibraryFormCodeSelection("IsZSection");

            set => SetProfileLibraryFormCodeSelection("IsZSection", value);
        }

        public bool IsTubeHollowSection
        {
            get => GetProfileLibraryFormCodeSelection("IsTubeHollowSection");

            set => SetProfileLibraryFormCodeSelection("IsTubeHollowSection", value);
        }

        public bool IsPipeHollowSection
        {
            get => GetProfileLibraryFormCodeSelection("IsPipeHollowSection");

            set => SetProfileLibraryFormCodeSelection("IsPipeHollowSection", value);
        }

        public bool IsTSection
        {
            get => GetProfileLibraryFormCodeSelection("IsTSection");

            set => SetProfileLibraryFormCodeSelection("IsTSection", value);
        }

        public bool IsPipeSection
        {
            get => GetProfileLibraryFormCodeSelection("IsPipeSection");

            set => SetProfileLibraryFormCodeSelection("IsPipeSection", value);
        }

        public bool IsColdFormedSection
        {
            get => GetProfileLibraryFormCodeSelection("IsColdFormedSection");

            set => SetProfileLibraryFormCodeSelection("IsColdFormedSection", value);
        }

        public bool IsRailSection
        {
            get => GetProfileLibraryFormCodeSelection("IsRailSection");

            set => SetProfileLibraryFormCodeSelection("IsRailSection", value);
        }

        public IList<TypeForFormCodeViewModel> TypesForFormCode
        {
            get => typesForFormCode;

            set
            {
                typesForFormCode = value;

                RaiseAllPropertiesChanged();
            }
        }

        public TypeForFormCodeViewModel TypesForFormCodeSelected
        {
            get => typesForFormCodeSelected;

            set
            {
                typesForFormCodeSelected = value;

                // A null selection sends form code 0 and a null type to the service.
                CodeForType = profileLibraryService.GetProfileCodes(storeService.ProfileLibrary, typesForFormCodeSelected?.FormCode ?? 0, typesForFormCodeSelected?.Type);

                // Picks the first code, or null when the list is empty.
                CodeForTypeSelected = CodeForType.FirstOrDefault();

                RaiseAllPropertiesChanged();
            }
        }

        public IList<string> CodeForType
        {
            get => codeForType;

            set
            {
                codeForType = value;

                RaiseAllPropertiesChanged();
            }
        }

        public string CodeForTypeSelected
        {
            get => codeForTypeSelected;

            set
            {
                codeForTypeSelected = value;

                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Get adctual selection from SectionType and Code
        /// </summary>
        public string UserSelection
        {
            get
            {
                // Type and code are joined without a separator: type A and code 10 give A10; with
                // no code only the type is returned, and with no type only the code.
                var sectionType = typesForFormCodeSelected?.Type ?? string.Empty;
                
                if (codeForTypeSelected == null)
                    return sectionType;

                return sectionType + codeForTypeSelected;
            }
        }

        public string MappingInput
        {
            get => mappingInput;

            set
            {
                mappingInput = value;

                RaiseAllPropertiesChanged();
            }
        }

        /// <summary>
        /// Gets the Command CreateRuleForSelectionCommand.
        /// </summary>
        /// <returns>The Command</returns>
        public IMvxCommand CreateRuleForSelectionCommand
        {
            get
            {
                // A new command is built on every read and can always execute; the checks live in
                // the execute method.
                return new MvxCommand(this.CreateRuleForSelectionCommand_Execute, () => true);
            }
        }

        /// <summary>
        /// Implementation of CreateRuleForSelectionCommand
        /// </summary>
        private void CreateRuleForSelectionCommand_Execute()
        {
            // Needs a non-blank selection and a payload from a map-profiles event not yet consumed
            // by an earlier rule.
            if (string.IsNullOrWhiteSpace(this.UserSelection) || actualMappingPayload == null)
                return;

            // Source names go into a set, so duplicate names in the payload collapse into one
            // entry.
            var actualMappingRule = new MappingRule
            {
                Mapped = this.UserSelection,
                SourceNames = new HashSet<string>(actualMappingPayload.Selection.Select(item => { return item.SourceName; }))
            };

            // <!> ModelChange Action
            this.CheckMappingRule(actualMappingRule);

            // CheckMappingRule only raises an alert and returns nothing, so the steps below run
            // whether or not it reports a message.
            this.mappingRulesStorageService.AddRuleCrossSection(this.storeService.MappingRulesStorage,
                actualMappingRule);

            // Rules are written to JSON before they are applied to the current cross-section
            // mapping.
            this.fileReaderWriter.WriteMappingRulesJson();

            this.crossSectionMapper.ImproveMappingWithRules(this.storeService.MappingRulesStorage,
                this.storeService.CrossSectionMapping);

            // Clearing the payload makes a repeated execution return early until a new
            // map-profiles event arrives.
            actualMappingPayload = null;

            this.eventHandlers.CallApplicationEvent(new ApplicationDesktopInfoEventPayload()
            {
                Header = "Rule created",
                Content = "Rule for " + actualMappingRule.Mapped + " created"
            });

            // Listeners receive the rule only after it has been stored, saved and applied.
            this.eventHandlers.CallApplicationEvent(
                new CreateRuleForSelectionEventPayload(actualMappingRule));

            // << CreateRuleForSelection stops BusyMode >>
            this.eventHandlers.CallApplicationEvent(new ApplicationProgressEventPayload()
            {
                IsBusy = false
            });
        }

        private void CheckMappingRule(MappingRule actualRule)
        {
            // The check gets a lambda that resolves a profile name to its form code in the profile
            // library.
            var errorMessage = formCodeMapper.CheckMappingRule(actualRule,
                data => profileLibraryService.FindFormCode(storeService.ProfileLibrary, data));

            // An empty or whitespace message means nothing was reported; any other text is shown
            // as a user alert.
            if (!string.IsNullOrWhiteSpace(errorMessage))
            {
                // <!> ModelChange Error
                this.eventHandlers.CallApplicationEvent(new ApplicationUserAlertEventPayload()
                    {Header = "Invalid form code mapping !", Content = errorMessage});
            }
        }
    }

}

/*
 * Carries the profile mappings picked for mapping in an application event. The constructor rejects
 * a null list and copies it, so Selection stays fixed when the caller's list later changes.
 */
using System.Collections.Generic;
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.SafExchange.Core.Implementation.ViewModels.CssMapping;

namespace DraneNia.SafExchange.Core.Implementation.Events
{
    public class MapCssProfilesEventPayload : ApplicationPayload
    {
        public MapCssProfilesEventPayload(IList<ProfileMappingViewModel> selection)
        {
            Selection = new List<ProfileMappingViewModel>(selection.IsNotNull(nameof(selection)));
        }

        public IReadOnlyList<ProfileMappingViewModel> Selection { get; }
    }
}

/*
 * Answers read-only queries on a CrossSectionMapping: its ignored objects, and its storage entries
 * filtered by the IsNotMapped, IsMapped or IsMappedAsSource flag. Each call copies the results
 * into a new list. Later changes to the mapping therefore do not show up in lists the caller
 * already holds.
 */
using System.Collections.Generic;
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection
{
    internal sealed class CrossSectionMappingService : ICrossSectionMappingService
    {
        public IReadOnlyList<IAnalysisObject> GetIgnored(CrossSectionMapping storage)
        {
            storage.IsNotNull(nameof(storage));
            // ToList takes a snapshot, so callers cannot alter Ignored through the returned list.
            return storage.Ignored.ToList();
        }

        public IReadOnlyList<ProfileWholeNameMapping> GetNotMapped(CrossSectionMapping storage)
        {
            storage.IsNotNull(nameof(storage));
            // This filter and the two below it each read a separate flag on the entry and share no
            // state.
            return storage.Storage.Values.Where(item => item.IsNotMapped).ToList();
        }

        public IReadOnlyList<ProfileWholeNameMapping> GetMapped(CrossSectionMapping storage)
        {
            storage.IsNotNull(nameof(storage));
            return storage.Storage.Values.Where(item => item.IsMapped).ToList();
        }

        public IReadOnlyList<ProfileWholeNameMapping> GetMappedAsSource(CrossSectionMapping storage)
        {
            storage.IsNotNull(nameof(storage));
            return storage.Storage.Values.Where(item => item.IsMappedAsSource).ToList();
        }
    }
}

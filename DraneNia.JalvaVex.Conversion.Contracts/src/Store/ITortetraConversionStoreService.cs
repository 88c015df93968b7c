/*
 * Conversion state kept between services: a profile library and two file paths, all nullable and
 * settable, plus Clear.
 */
using DraneNia.JalvaVex.Conversion.Contracts.Infrastructure;
using DraneNia.JalvaVex.Conversion.Contracts.Store;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;

namespace DraneNia.JalvaVex.Conversion.Contracts.Store
{
    /// <summary>
    /// The contract of the TortetraConversionStoreService service.
    /// </summary>
    public interface ITortetraConversionStoreService
    {
        /// <summary>
        /// The integration module registers this store as a lazy singleton, so values set here
        /// reach every service resolved from that container.
        /// </summary>
        ProfileLibraryModel? ProfileLibrary { get; set; }
        string? MappingRulesFileFullPath { get; set; }
        string? RolledProfilesRepoFileFullPath { get; set; }
        void Clear();
    }
}

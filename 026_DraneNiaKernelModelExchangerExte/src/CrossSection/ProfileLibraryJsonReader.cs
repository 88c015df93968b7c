/*
 * Loads a profile library model from a JSON file by handing the path unchanged to the injected
 * JSON maker. Whatever ReadJson returns or throws reaches the caller directly.
 */
using GarveNor.CodeContracts;
using DraneNia.Kernel.Common.Contracts.Json;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection
{
    internal sealed class ProfileLibraryJsonReader : IProfileLibraryJsonReader
    {
        private readonly IEasyJsonMaker<ProfileLibraryJsonModel> jsonMaker;

        public ProfileLibraryJsonReader(IEasyJsonMaker<ProfileLibraryJsonModel> jsonMaker)
        {
            this.jsonMaker = jsonMaker.IsNotNull(nameof(jsonMaker));
        }

        public ProfileLibraryJsonModel Read(string databaseFullPath)
        {
            // No checks on the path or on the result are made here.
            var model = jsonMaker.ReadJson(databaseFullPath);
            return model;
        }
    }
}

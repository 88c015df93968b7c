/*
 * Carries a profile library together with a default TORTETRA library id, and resolves the TORTETRA
 * id for a cross-section name through optional library names set after construction.
 */
using DataModelConversion.ConversionUtils.NordevanData;
using DataModelConversion.ConversionUtils.Enums;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class ProfileLibraryDataToTortetra
    {
        private readonly long profLibIdTortetra;

        private ProfileLibraryNames profileLibraryNames;

        public ProfileLibraryDataToTortetra(ProfileLibrary profileLibrary, long profLibIdTortetra)
        {
            this.ProfileLibrary = profileLibrary;
            this.profLibIdTortetra = profLibIdTortetra;
        }

        public ProfileLibrary ProfileLibrary { get; }

        public void SetProfileLibraryNames(ProfileLibraryNames names)
        {
            this.profileLibraryNames = names;
        }

        public long GetProfileLibraryIdTortetra(string cssName)
        {
            // Falls back to the constructor's id when no names object has been set or its lookup
            // gives null.
            return this.profileLibraryNames?.GetProfileLibraryIdTortetra(cssName) ?? this.profLibIdTortetra;
        }
    }
}

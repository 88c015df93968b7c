using DataModelConversion.ConversionUtils.Enums;
using System.Collections.Generic;

namespace DataModelConversion.ConversionUtils.NordevanData
{
    public class ProfileLibraryNames
    {
        private readonly IDictionary<string, ProfileLibraryIdPairs> namesProfileLibraryId = new Dictionary<string, ProfileLibraryIdPairs>();

        /// <summary>
        /// Several names can point to one library; a name added twice throws.
        /// </summary>
        public void AddNames(ProfileLibraryIdPairs pairItem, params string[] names) {
            foreach(var name in names) {
                namesProfileLibraryId.Add(name, pairItem);
            }
        }


        /// <summary>
        /// Gets the profile library identifier for TORTETRA.
        /// It is prefix-based, that is if the the profile name starts with any key in the names profile library then the corresponding value is returned.
        /// The first matching key is used, so the keys should not be prefixes of each other.
        /// </summary>
        /// <param name="cssName">Name of the CSS.</param>
        public long? GetProfileLibraryIdTortetra(string cssName)
        {
            if (cssName == null)
            {
                return null;
            }
            string profileName = null;
            // Dictionary key order is not guaranteed, so a name that starts with two keys, as with
            // "HE" and "HEA", may match either.
            foreach(string name in namesProfileLibraryId.Keys)
            {
                if (cssName.StartsWith(name))
                {
                    profileName = name;
                    break;
                }
            }
            if (profileName == null)
            {
                return null;
            }
            if (namesProfileLibraryId.ContainsKey(profileName))
            {
                // The enum value itself is returned as the library identifier.
                return (long)namesProfileLibraryId[profileName];
            }
            return null;
        }
    }
}

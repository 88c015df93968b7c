/*
 * Builds an in-memory profile library from JSON profile records and answers lookups against it.
 * ReadFromJsonData fills two indexes: whole name (type followed by code) to form code, and form
 * code to type to set of codes. FindProfileWholeName maps an entered name to a key of the first
 * index. It tries fixed case variants first, then progressive upper-casing of the type prefix,
 * then the name with special characters stripped from the type. GetProfileData provides the type
 * and code split that the last two steps depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

using GarveNor.CodeContracts;

using DraneNia.Kernel.ModelExchangerExtension.Contracts.CrossSection;
using DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.CrossSection
{
    internal sealed class ProfileLibraryService : IProfileLibraryService
    {
        /// <summary>
        /// The variants are tried in list order and the first match wins: unchanged, all upper
        /// case, "x" replaced by "X", all lower case. For example, "hea100" matches "HEA100" on the
        /// second try.
        /// </summary>
        private readonly IList<Func<string, string>> stringCombinations = new List<Func<string, string>>();

        public ProfileLibraryService()
        {
            stringCombinations.Add(name => name);
            stringCombinations.Add(name => name.ToUpperInvariant());
            stringCombinations.Add(name => name.Replace("x", "X"));
            stringCombinations.Add(name => name.ToLowerInvariant());
        }

        public ProfileLibraryModel ReadFromJsonData(ProfileLibraryJsonModel jsonData)
        {
            Guard.IsNotNull(jsonData, nameof(jsonData));
            ProfileLibraryModel result = new ProfileLibraryModel();
            foreach (RolledProfileJsonModel profile in jsonData.Profiles)
            {
                ReadProfile(result, profile);
            }

            return result;
        }

        public CrossSectionProfile GetProfileData(string wholeName)
        {
            CrossSectionProfile result = new CrossSectionProfile { ProfileType = string.Empty, ProfileCode = string.Empty };
            if (string.IsNullOrWhiteSpace(wholeName))
            {
                return result;
            }

            // The name is split at the first run of digits. "HEA100" gives type "HEA" and code
            // "100". "IPE 200" gives type "IPE " with its trailing space and code "200". A name
            // with no digits becomes all type, and a name starting with a digit becomes all code
            // with an empty type.
            Regex regex = new Regex(@"\d+");
            Match match = regex.Match(wholeName);
            if (!match.Success)
            {
                result.ProfileType = wholeName;
                return result;
            }

            if (match.Index == 0)
            {
                result.ProfileCode = wholeName;
                return result;
            }

            result.ProfileType = wholeName.Substring(0, match.Index);
            result.ProfileCode = wholeName.Substring(match.Index);
            return result;
        }

        public bool IsProfileNameInLibrary(ProfileLibraryModel profileLibraryModel, string name)
        {
            Guard.IsNotNull(profileLibraryModel, nameof(profileLibraryModel));
            if (string.IsNullOrWhiteSpace(name))
            {
                return false;
            }

            // This is a plain key lookup with none of the variants that FindProfileWholeName
            // tries.
            return profileLibraryModel.WholeNamFormCodes.ContainsKey(name);
        }

        public ProfileWholeNameMapping FindProfileWholeName(ProfileLibraryModel profileLibraryModel, string wholeName)
        {
            Guard.IsNotNull(profileLibraryModel, nameof(profileLibraryModel));
            ProfileWholeNameMapping result = new ProfileWholeNameMapping { SourceName = wholeName };
            // Blank names and one-character names are not searched, and MappingName stays unset.
            if (string.IsNullOrWhiteSpace(wholeName) || wholeName.Length < 2 || profileLibraryModel == null)
            {
                return result;
            }

            foreach (var stringCombination in stringCombinations)
            {
                string newWholeName = stringCombination.Invoke(wholeName);
                if (profileLibraryModel.WholeNamFormCodes.ContainsKey(newWholeName))
                {
                    result.MappingName = newWholeName;
                    return result;
                }
            }

            // Prefix upper-casing is tried before special-character removal. MappingName is null
            // when both fail.
            result.MappingName = TryUpperCaseFromStart(profileLibraryModel, wholeName) ?? TrySpecialChars(profileLibraryModel, wholeName);
            return result;
        }

        public long FindFormCode(ProfileLibraryModel profileLibraryModel, string key)
        {
            Guard.IsNotNull(profileLibraryModel, nameof(profileLibraryModel));
            if (key == null || !profileLibraryModel.WholeNamFormCodes.ContainsKey(key))
            {
                // A null or unknown key returns 0, which looks the same as a stored form code of
                // 0.
                return default;
            }

            return profileLibraryModel.WholeNamFormCodes[key];
        }

        public ISet<long> GetAllFormCodes(ProfileLibraryModel profileLibraryModel)
        {
            Guard.IsNotNull(profileLibraryModel, nameof(profileLibraryModel));
            // This builds a new set, so changes made by the caller do not touch Storage.
            return new HashSet<long>(profileLibraryModel.Storage.Keys);
        }

        public IList<string> GetProfileTypes(ProfileLibraryModel profileLibraryModel, long formCode)
        {
            Guard.IsNotNull(profileLibraryModel, nameof(profileLibraryModel));
            if (profileLibraryModel == null || !profileLibraryModel.Storage.ContainsKey(formCode))
            {
                return new List<string>();
            }

            return profileLibraryModel.Storage[formCode].Keys.ToList();
        }

        public IList<string> GetProfileCodes(ProfileLibraryModel profileLibraryModel, long formCode, string type)
        {
            Guard.IsNotNull(profileLibraryModel, nameof(profileLibraryModel));
            if (profileLibraryModel == null || !profileLibraryModel.Storage.ContainsKey(formCode) || !profileLibraryModel.Storage[formCode].ContainsKey(type))
            {
                return new List<string>();
            }

            return profileLibraryModel.Storage[formCode][type].ToList();
        }

        private string TrySpecialChars(ProfileLibraryModel profileLibraryModel, string wholeName)
        {
            CrossSectionProfile profileTypeAndCode = GetProfileData(wholeName);
            if (string.IsNullOrWhiteSpace(profileTypeAndCode?.ProfileType))
            {
                return null;
            }

            // Only the type part is stripped and the code is kept. For example, "HE-A100" splits
            // into "HE-A" and "100", which gives "HEA100".
            string newType = RemoveAllSpecialCharsFromString(profileTypeAndCode.ProfileType);
            string newName = newType + profileTypeAndCode.ProfileCode;
            if (!profileLibraryModel.WholeNamFormCodes.ContainsKey(newName))
            {
                return null;
            }

            return newName;
        }

        private string RemoveAllSpecialCharsFromString(string input)
        {
            string pattern = @"[^\w\d]";
            string result = Regex.Replace(input, pattern, "");
            return result;
        }

        private string TryUpperCaseFromStart(ProfileLibraryModel profileLibraryModel, string wholeName)
        {
            CrossSectionProfile profileTypeAndCode = GetProfileData(wholeName);
            if (string.IsNullOrWhiteSpace(profileTypeAndCode?.ProfileType))
            {
                return null;
            }

            string nameLowerCase = wholeName.ToLowerInvariant();
            // i runs from 1 to one less than the type length, upper-casing the first i characters
            // of the lower-cased name. For type "hea" in "hea100", this tries "Hea100" and then
            // "HEa100". The fully upper-cased name was already tried among the case variants.
            for (int i = 1; i < profileTypeAndCode.ProfileType.Length; i++)
            {
                string newName = nameLowerCase.Substring(0, i).ToUpperInvariant() + nameLowerCase.Substring(i);
                if (profileLibraryModel.WholeNamFormCodes.ContainsKey(newName))
                {
                    return newName;
                }

                // Each candidate is also tried with special characters removed from the whole
                // name, including the code part.
                string newName2 = RemoveAllSpecialCharsFromString(newName);
                if (profileLibraryModel.WholeNamFormCodes.ContainsKey(newName2))
                {
                    return newName2;
                }
            }

            return null;
        }

        private static void ReadProfile(ProfileLibraryModel result, RolledProfileJsonModel profile)
        {
            string wholeName = profile.Type + profile.Code;
            // A later record with the same whole name overwrites the form code here, while Storage
            // keeps both records.
            result.WholeNamFormCodes[wholeName] = profile.FormCode;
            AddProfile(result, profile);
        }

        private static void AddProfile(ProfileLibraryModel result, RolledProfileJsonModel profile)
        {
            // The nested dictionary and set are created on first use of each form code and type.
            if (!result.Storage.ContainsKey(profile.FormCode))
            {
                result.Storage.Add(profile.FormCode, new Dictionary<string, ISet<string>>());
            }

            if (!result.Storage[profile.FormCode].ContainsKey(profile.Type))
            {
                result.Storage[profile.FormCode].Add(profile.Type, new HashSet<string>());
            }

            // The set ignores a code that is already stored under the same form code and type.
            result.Storage[profile.FormCode][profile.Type].Add(profile.Code);
        }
    }
}

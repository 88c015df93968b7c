/*
 * Adjusts cross-section data in both directions of the conversion. Toward Nordevan,
 * FixCssToNordevan gets library data from ProfileLibraryFixer and writes its section type and
 * checked shape onto the cross-section. It then reorders the parameters through
 * CrossSectionParametersFixer and rescales the second parameter for one profile shape. Toward
 * Tortetra, FindProfileLibraryDataToTortetra looks up library data from the section type and
 * shape, and FixParametersToTortetra undoes the rescale. Both fixer instances are created once per
 * CrossSectionFixer and shared by all its calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DataModelConversion.ConversionUtils.Enums;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class CrossSectionFixer
    {
        ProfileLibraryFixer ProfileLibraryFixer { get; } = new ProfileLibraryFixer();
        CrossSectionParametersFixer CrossSectionParametersFixer { get; } = new CrossSectionParametersFixer();
        private static System.Collections.Generic.IList<long> GetEnums(Type enumType)
        {
            System.Collections.Generic.IList<long> result = new System.Collections.Generic.List<long>();
            foreach (var item in Enum.GetValues(enumType))
            {
                result.Add((long)item);
            }

            return result;
        }

        /// <summary>
        /// Factor for the second parameter of the ProfileId1800 shape. It is divided out toward
        /// Nordevan and multiplied back toward Tortetra, so the two fix methods reverse each other.
        /// </summary>
        private double dParamDivider = 1000;

        public void FixParametersToNordevan(NordevanStructuralCrossSection css)
        {
            // Only a cross-section with that shape and exactly two parameters is changed. A null
            // cross-section, another shape or any other count returns it untouched. Example: [a,
            // 2500] becomes [a, 2.5].
            if (css?.Shape != (ProfileLibraryId)ProfileLibraryIdTortetra2021.ProfileId1800 || css.Parameters.Count() != 2)
                return;

            var paramsList = css.Parameters.ToList();
            paramsList[1] = paramsList[1] / dParamDivider;
            css.Parameters = paramsList;
        }

        public ProfileLibraryDataToNordevan? GetFixingData(ProfileLibrary profileLib, long profileLibraryId)
        {
            var fixingData = ProfileLibraryFixer.FixProfileLibraryToNordevan(profileLib, profileLibraryId);
            return fixingData;
        }

        public ProfileLibraryDataToNordevan? FixCssToNordevan(NordevanStructuralCrossSection css, ProfileLibrary profileLib, long profileLibraryId)
        {
            if (css == null)
                return null;

            var fixingData = ProfileLibraryFixer.FixProfileLibraryToNordevan(profileLib, profileLibraryId);
            css.CrossSectionType = fixingData.CrossSectionType;
            css.Shape = fixingData.ProfileLibraryIdChecked;
            // Order matters here. Shape is replaced before FixParametersToNordevan runs, so the
            // rescale checks the checked shape. Parameters are reordered first, so index 1 refers
            // to the reordered list.
            css.Parameters = CrossSectionParametersFixer.Convert(css.Parameters.ToList(), fixingData.TortetraParamsOrder);

            FixParametersToNordevan(css);
            return fixingData;
        }

        #region ToTortetra
        public void FixParametersToTortetra(NordevanStructuralCrossSection css)
        {
            if (css?.Shape != (ProfileLibraryId)ProfileLibraryIdTortetra2021.ProfileId1800 || css.Parameters.Count() != 2)
                return;

            var paramsList = css.Parameters.ToList();
            // The reverse of the Nordevan rescale, under the same shape and count guard. Example:
            // [a, 2.5] becomes [a, 2500].
            paramsList[1] = paramsList[1] * dParamDivider;
            css.Parameters = paramsList;
        }

        public ProfileLibraryDataToTortetra FindProfileLibraryDataToTortetra(NordevanStructuralCrossSection? css)
        {
            if (css == null)
            {
                // With no cross-section, the Geometric library with id 0 is returned instead of
                // throwing.
                return new ProfileLibraryDataToTortetra(ProfileLibrary.Geometric, 0L);
            }

            return ProfileLibraryFixer.FixProfileLibraryIdToTortetra(css.CrossSectionType, css.Shape);
        }
        #endregion


        public bool IsRolledProfileReadNeeded(ProfileLibrary profileLibrary)
        {
            // True for steel rolled profiles and also for section pairs; every other library gives
            // false.
            return IsRolledProfile(profileLibrary) || profileLibrary == ProfileLibrary.SectionPairs;

        }

        public bool IsRolledProfile(ProfileLibrary profileLibrary)
        {
            return profileLibrary == ProfileLibrary.SteelRolled;

        }
    }
}

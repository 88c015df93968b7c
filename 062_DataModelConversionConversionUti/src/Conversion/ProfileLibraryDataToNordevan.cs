/*
 * Holds what a profile library conversion toward Nordevan needs: the checked library, its optional
 * id, the TORTETRA library id, a cross-section type and a changed flag, all fixed at construction.
 * Two mutable collections sit beside them, the TORTETRA parameter order and a set of excluded
 * names, and each setter replaces its collection as a whole.
 */
using System.Collections.Generic;
using DataModelConversion.ConversionUtils.Enums;
using ModelExchanger.AnalysisDataModel.Enums;

namespace DataModelConversion.ConversionUtils.Conversion
{
    public class ProfileLibraryDataToNordevan
    {

        /// <summary>
        /// Each inner list holds the TORTETRA parameter indices for one position; single-int
        /// SetParameters wraps each index in its own one-element list.
        /// </summary>
        public IList<IList<int>> TortetraParamsOrder { get; } = new List<IList<int>>();

        /// <summary>
        /// Used as a set of names; every value is default (0), and only the keys carry meaning.
        /// </summary>
        public IDictionary<string, int> ExcludedNames { get; } = new Dictionary<string, int>();

        /// <summary>
        /// Single-argument form for parametric sections: CrossSectionType is Parametric and Changed
        /// is false.
        /// </summary>
        internal ProfileLibraryDataToNordevan(ProfileLibrary profileLibrary)
        {
            this.CrossSectionType = CrossSectionType.Parametric;
            this.ProfileLibraryChecked = profileLibrary;
            // This constructor leaves the library id unset (null) and marks the TORTETRA library id as
            // NotUsed.
            this.ProfileLibraryIdChecked = null;
            this.TortetraProfileLibraryIdChecked = TortetraProfileLibraryId.NotUsed;
            this.Changed = false;
        }

        internal ProfileLibraryDataToNordevan(CrossSectionType crossSectionType, 
                                         ProfileLibrary profileLibraryChecked, 
                                         ProfileLibraryId profileLibraryIdChecked, 
                                         TortetraProfileLibraryId tortetraProfileLibraryIdChecked, 
                                         bool changed)
        {
            this.CrossSectionType = crossSectionType;
            this.ProfileLibraryChecked = profileLibraryChecked;
            this.ProfileLibraryIdChecked = profileLibraryIdChecked;
            this.TortetraProfileLibraryIdChecked = tortetraProfileLibraryIdChecked;
            this.Changed = changed;
        }

        /// <summary>
        /// Chains to the full constructor with CrossSectionType.Undefined and passes every other
        /// argument through unchanged.
        /// </summary>
        internal ProfileLibraryDataToNordevan(ProfileLibrary profileLibraryChecked, 
                                         ProfileLibraryId profileLibraryIdChecked, 
                                         TortetraProfileLibraryId tortetraProfileLibraryIdChecked,
                                         bool changed)
            : this(CrossSectionType.Undefined, profileLibraryChecked, profileLibraryIdChecked, tortetraProfileLibraryIdChecked, changed)
        {

            this.ProfileLibraryChecked = profileLibraryChecked;
            this.ProfileLibraryIdChecked = profileLibraryIdChecked;
            this.Changed = changed;
        }

        public ProfileLibrary ProfileLibraryChecked { get; }

        public ProfileLibraryId? ProfileLibraryIdChecked { get; }

        public TortetraProfileLibraryId TortetraProfileLibraryIdChecked { get; }

        public CrossSectionType CrossSectionType { get; }

        public bool Changed { get; }

        /// <summary>
        /// Replaces the whole order with the given lists in argument order; the list objects
        /// themselves are stored, not copied, so later changes to them show up here.
        /// </summary>
        public void SetParameters(params IList<int>[] paramsOrder)
        {
            this.TortetraParamsOrder.Clear();
            foreach (IList<int> elem in paramsOrder)
            {
                this.TortetraParamsOrder.Add(elem);
            }
        }

        /// <summary>
        /// Example: SetParameters(3, 1) clears the order and leaves two positions, [3] and [1].
        /// </summary>
        public void SetParameters(params int[] paramsOrder)
        {
            this.TortetraParamsOrder.Clear();
            foreach (int elem in paramsOrder)
            {
                this.TortetraParamsOrder.Add(new int[] { elem });
            }
        }

        /// <summary>
        /// Clears and refills the set; Dictionary.Add throws ArgumentException if a name repeats in
        /// the arguments, and the names added before it stay in place.
        /// </summary>
        public void SetExcludedNames(params string[] excluded)
        {
            this.ExcludedNames.Clear();
            foreach (string elem in excluded)
            {
                this.ExcludedNames.Add(elem, default);
            }
        }
    }
}

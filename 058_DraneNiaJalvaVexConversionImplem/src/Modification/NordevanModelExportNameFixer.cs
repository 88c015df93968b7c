/*
 * Renames point-moment loads whose names start with "M" and a digit, replacing that leading "M"
 * with a prefix chosen per element type: "ML" for moments on beams and "MP" for moments on nodes.
 * For example, "M12" on a beam becomes "ML12", while "Mx" or "AM1" stays unchanged.
 */
using System.Text.RegularExpressions;

using GarveNor.CodeContracts;

using ModelExchanger.Tortetra.DataAccess.Models.Loads;

using DraneNia.JalvaVex.Conversion.Contracts.Modification;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification {
    internal sealed class NordevanModelExportNameFixer : INordevanModelExportNameFixer {
		/// <summary>
		/// Anchored to the start, so only the first character is replaced and later "M"s are kept.
		/// </summary>
		private readonly Regex patternReplace = new Regex("^M");

        /// <summary>
        /// The digit requirement means a name needs an "M" followed by at least one number to be
        /// renamed.
        /// </summary>
        private readonly Regex patternIsNameForFix = new Regex("^M([0-9]+)");


        public bool IsNameForFix(string elemName) {
			return this.patternIsNameForFix.IsMatch(elemName);
		}

        public string FixStructuralPointMoment(string elemName, string replacement) {
			if (!IsNameForFix(elemName)) {
				 return elemName;
			}

			var result = this.patternReplace.Replace(elemName, replacement);

			return result;
		}

        public void Run(DataModelDataAccess.NordevanModel model) {
			Guard.IsNotNull(model, "model");

			FixElements(model.DependencyModel.GetElements(typeof(NordevanStructuralPointMomentOnBeam)), "ML");
			FixElements(model.DependencyModel.GetElements(typeof(NordevanStructuralPointMomentOnNode)), "MP");
		}

        public void FixElements(System.Collections.Generic.IList<ModelExchanger.Tortetra.DataAccess.Models.Interfaces.INordevanObject> elements, string replacement) {
			// A type with no elements yields nothing to rename.
			if (elements == null) return;

			foreach (var elem in elements) {
				elem.Name = FixStructuralPointMoment(elem.Name, replacement);
			}
		}
    }
}

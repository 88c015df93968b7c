/*
 * Rewrites the profile or the form code of every structural cross-section element in a model
 * through a caller-supplied mapping function. Both methods fetch the cross-section elements from
 * the model's dependency model and edit them in place, so nothing is returned. The mapping method
 * replaces a profile name, while the export method derives a form code only for parametric
 * sections.
 */
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Enums;
using DraneNia.JalvaVex.Conversion.Contracts.Modification;

using System;
using System.Linq;


namespace DraneNia.JalvaVex.Conversion.Implementation.Modification {
    internal sealed class NordevanModelCrossSectionModificator : INordevanModelCrossSectionModificator {
        public void ModifyCssForMapping(DataModelDataAccess.NordevanModel model, Func<string, string> ruleMapperFunc) {
            // A null mapper leaves the model untouched; the model itself is not checked here.
            if (ruleMapperFunc == null) return;
            var matches = model
                .DependencyModel
                .GetElements(typeof(ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralCrossSection));

            if (matches == null) return;
            // The projection is lazy, so each element's Guard.IsNotNull check with "Invalid model"
            // runs only as the loop reaches it.
            var items = matches.Select(item =>
                Guard.IsNotNull(item as ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralCrossSection,
                    "Invalid model"));
            foreach (var css in items) {
                if (string.IsNullOrWhiteSpace(css.Profile)) continue;

                var newProfile = ruleMapperFunc.Invoke(css.Profile);
                // A blank mapped name keeps the existing profile rather than erasing it.
                if (string.IsNullOrWhiteSpace(newProfile)) continue;

                css.Profile = newProfile;
            }
        }

        public void ModifyCssForExport(DataModelDataAccess.NordevanModel model,
            Func<string, FormCode?> coreFormCodeMapper) {
            if (model == null || coreFormCodeMapper == null) return;

            var matches = model
                .DependencyModel
                .GetElements(typeof(ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralCrossSection));

            if (matches == null) return;
            var items = matches.Select(item =>
                Guard.IsNotNull(item as ModelExchanger.Tortetra.DataAccess.Models.Libraries.NordevanStructuralCrossSection,
                    "Invalid model"));
            foreach (var css in items) {
                if (string.IsNullOrWhiteSpace(css.Profile)) continue;
                // Only parametric sections get a form code; all other section types keep theirs.
                if (css.CrossSectionType != CrossSectionType.Parametric) continue;


                // The mapper's nullable result is stored as is, so a null return overwrites any
                // earlier form code with null.
                css.FormCode = coreFormCodeMapper.Invoke(css.Profile);
            }
        }
    }
}

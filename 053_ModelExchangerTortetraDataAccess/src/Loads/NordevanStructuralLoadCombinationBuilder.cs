/*
 * Builds NordevanStructuralLoadCombination models from a list of load-case entries plus category,
 * national standard, type and description. WithCombination appends to one list that lives as long
 * as the builder. CreateModel hands that list instance to each model without copying it here, so
 * entries added after CreateModel has run go into the same list a previously built model was
 * given. Without any WithCombination call, the model receives an empty list.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public sealed class NordevanStructuralLoadCombinationBuilder : BuilderBase<NordevanStructuralLoadCombination, NordevanStructuralLoadCombinationBuilder>
    {
        /// <summary>
        /// readonly only fixes the reference. The contents grow with every WithCombination call and
        /// are never cleared in this class.
        /// </summary>
        private readonly IList<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>> data = new List<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>>();
        private LoadCaseCombinationCategory category = LoadCaseCombinationCategory.Service;
        private LoadCaseCombinationStandard standard = LoadCaseCombinationStandard.SIA;
        private LoadCaseCombinationType type = LoadCaseCombinationType.Quasi_Permament;
        private string description = "LoadDefinition combination description";

        protected override string NamePrefix => "CO";

        protected override NordevanStructuralLoadCombination CreateModel() => new NordevanStructuralLoadCombination
        {
            Description = description,
            Category = category,
            NationalStandard = standard,
            Type = type,
            Name = Name,
            Id = Id,
            Combinations = data
        };

        /// <summary>
        /// Appends in call order with no duplicate check. For example, calling WithCombination(lc,
        /// 1.35, 1.0) twice yields two separate entries for the same load case.
        /// </summary>
        public NordevanStructuralLoadCombinationBuilder WithCombination(NordevanStructuralLoadCase loadCase, double factor, double multiplier)
        {
            data.Add(new StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>(loadCase, factor, multiplier));
            return this;
        }

        public NordevanStructuralLoadCombinationBuilder WithDescription(string value)
        {
            description = value;
            return this;
        }

        public NordevanStructuralLoadCombinationBuilder WithNationalStandard(LoadCaseCombinationStandard value)
        {
            standard = value;
            return this;
        }

        /// <summary>
        /// Stores a category, which CreateModel assigns to the model.
        /// </summary>
        public NordevanStructuralLoadCombinationBuilder WithCategory(LoadCaseCombinationCategory value)
        {
            category = value;
            return this;
        }

        public NordevanStructuralLoadCombinationBuilder WithType(LoadCaseCombinationType value)
        {
            type = value;
            return this;
        }
    }
}

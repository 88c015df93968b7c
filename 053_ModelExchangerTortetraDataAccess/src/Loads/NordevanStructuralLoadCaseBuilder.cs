/*
 * Builds NordevanStructuralLoadCase models whose load group, action type and duration can be
 * replaced. LoadType is always Others and Description is always the same fixed text. Each builder
 * instance builds its own default load group at construction and hands that one object to every
 * load case it produces.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralLoadCaseBuilder : BuilderBase<NordevanStructuralLoadCase, NordevanStructuralLoadCaseBuilder>
    {
        private NordevanStructuralLoadGroup _loadGroup = new NordevanStructuralLoadGroupBuilder().Build();
        /// <summary>
        /// Action type and duration both default to Permanent, so a load case built without
        /// WithActionType or WithDuration is permanent in both respects.
        /// </summary>
        private ActionType actionType = ActionType.Permanent;
        private Duration duration = Duration.Permanent;

        protected override string NamePrefix { get; } = "LC";

        protected override NordevanStructuralLoadCase CreateModel()
        {
            NordevanStructuralLoadCase structuralLoadCase = new NordevanStructuralLoadCase();
            structuralLoadCase.Name = Name;
            structuralLoadCase.LoadGroup = _loadGroup;
            structuralLoadCase.ActionType = actionType;
            structuralLoadCase.LoadType = LoadCaseType.Others;
            structuralLoadCase.Description = "an interesting case";
            structuralLoadCase.Duration = duration;
            structuralLoadCase.Id = Id;
            return structuralLoadCase;
        }

        /// <summary>
        /// Replaces the default group. A null argument is kept and ends up as the model's
        /// LoadGroup.
        /// </summary>
        public NordevanStructuralLoadCaseBuilder WithLoadGroup(NordevanStructuralLoadGroup loadGroup)
        {
            _loadGroup = loadGroup;
            return this;
        }

        public NordevanStructuralLoadCaseBuilder WithActionType(ActionType value)
        {
            actionType = value;
            return this;
        }

        public NordevanStructuralLoadCaseBuilder WithDuration(Duration value)
        {
            duration = value;
            return this;
        }
    }
}

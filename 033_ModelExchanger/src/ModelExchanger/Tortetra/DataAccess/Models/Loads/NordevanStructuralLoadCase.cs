/*
 * Describes a load case: a description, action type, load case type and duration. It also holds a
 * reference to the NordevanStructuralLoadGroup it belongs to, the type its DependsOn names. Point,
 * surface and thermal load classes in this namespace list this case in their DependsOn, and load
 * combinations build their entries from it.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass(guid: "0908D21F-481F-11D4-AB84-00C06C452330")]
    [DependsOn(typeof(NordevanStructuralLoadGroup))]
    public class NordevanStructuralLoadCase : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement
    {
        #region Properties
        [NordevanProperty(guid: "11D48DC8-E0F4-11d4-A482-00C06C542707")]
        public string Description { get; set; }

        [NordevanProperty(guid: "11D48DC0-E0F4-11d4-A482-00C06C542707")]
        public ActionType ActionType { get; set; }

        [NordevanReference(guid: "AA694EDC-83EA-11d4-B37D-000000000000")]
        public NordevanStructuralLoadGroup LoadGroup { get; set; }

        [NordevanProperty(guid: "11D48DC1-E0F4-11d4-A482-00C06C542707")]
        public LoadCaseType LoadType { get; set; }

        [NordevanProperty(guid: "AA694ED6-83EA-11d4-B37D-000000000000")]
        public Duration Duration { get; set; }
        #endregion
    }
}

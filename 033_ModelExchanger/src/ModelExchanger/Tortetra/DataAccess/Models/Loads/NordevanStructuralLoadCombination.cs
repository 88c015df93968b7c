/*
 * Groups load cases into one combination with a description and category. NationalStandard and
 * Type are nullable, and null means no value was given. Unlike the cases it lists, none of its
 * properties carries a Nordevan attribute.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using DataModelDataAccess.Attributes;
using Newtonsoft.Json;
using GarveNor.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Combination of load cases. Each combination entry refers to a NordevanStructuralLoadCase, so the
    /// cases must resolve first.
    /// </summary>
    [NordevanClass(guid: "c0fbf7e1-4a71-11d4-ab86-00c06c452330")]
    [DependsOn(typeof(NordevanStructuralLoadCase))]
    public class NordevanStructuralLoadCombination : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement
    {
        #region Properties
        public string Description { get; set; }

        public LoadCaseCombinationCategory Category { get; set; }

        public LoadCaseCombinationStandard? NationalStandard { get; set; }

        public LoadCaseCombinationType? Type { get; set; }

        /// <summary>
        /// Starts as an empty list for each instance, so a new combination has no entries rather
        /// than null. The setter can still replace it with any IEnumerable, including null.
        /// </summary>
        public IEnumerable<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>> Combinations { get; set; }
            = new List<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>>();
        #endregion
    }
}

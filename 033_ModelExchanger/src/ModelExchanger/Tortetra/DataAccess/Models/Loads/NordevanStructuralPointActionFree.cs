/*
 * Describes a point load at free X, Y and Z coordinates, not on a member or node, with a magnitude
 * and a direction vector. It extends NordevanStructuralActionBaseNoCurve rather than
 * NordevanStructuralPointActionBase, and its DependsOn names only NordevanStructuralLoadCase.
 */
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using GarveNor.Attributes;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    [NordevanClass("e03984fc-b420-4c03-8d2f-72ea2fab147d")]
    [DependsOn(typeof(NordevanStructuralLoadCase))]
    public class NordevanStructuralPointActionFree: NordevanStructuralActionBaseNoCurve
    {
        #region Public properties
        [NordevanProperty("C1DD759A-4291-481b-B819-92E3AA9E04B7")]
        public double X { get; set; }

        [NordevanProperty("A84A15AC-FEC2-4c27-84B4-CFA676615934")]
        public double Y { get; set; }

        [NordevanProperty("07B9CEDF-76BA-49f1-BEA4-66595982516A")]
        public double Z { get; set; }

        /// <summary>
        /// Uses the same property guid as Value on the other load types in this namespace, so
        /// magnitudes across load types share one guid.
        /// </summary>
        [NordevanProperty("49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value { get; set; }
        /// <summary>
        /// These direction components carry no NordevanProperty attribute, unlike the coordinates above.
        /// </summary>
        public double DirectionVectorX { get; set; }
        public double DirectionVectorY { get; set; }
        public double DirectionVectorZ { get; set; }
        #endregion
    }
}

/*
 * Declares the values shared by line loads that lie on a member or an edge: load case, load type,
 * distribution, the two end values, coordinate system, location, placement along the curve and
 * eccentricities. Each stored value is bound to a Nordevan property by the identifier in its
 * attribute, while LoadCase is a reference to another object. Subclasses add the member or edge
 * they lie on and their direction.
 */
using System;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Interfaces;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Loads
{
    /// <summary>
    /// Shared base of line loads on members and edges: values at both ends and where along the curve they lie.
    /// </summary>
    public abstract class NordevanStructuralCurveActionBase : NordevanBaseElement, Interfaces.INordevanStructuralLoadElement, IHasNordevanCoordinateDefinition
    {
        [NordevanReference]
        public NordevanStructuralLoadCase LoadCase { get; set; }

        /// <summary>
        /// Same identifier as Type in NordevanStructuralActionBase, so curve and other actions
        /// store the load type under one property.
        /// </summary>
        [NordevanProperty("49F8017C-A4E5-11d4-A43A-000000000000")]
        public ActionLoadType Type { get; set; }

        [NordevanProperty("49F80185-A4E5-11d4-A43A-000000000000")]
        public CurveDistribution Distribution { get; set; }

        /// <summary>
        /// Value1 and Value2 are the values at the two ends; Distribution decides how the load runs
        /// between them.
        /// </summary>
        [NordevanProperty("49F80183-A4E5-11d4-A43A-000000000000")]
        public double Value1 { get; set; }

        [NordevanProperty("49F80184-A4E5-11d4-A43A-000000000000")]
        public double Value2 { get; set; }

        /// <summary>
        /// CoordinateSystem also uses the same identifier as in NordevanStructuralActionBase.
        /// </summary>
        [NordevanProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; }

        [NordevanProperty("F68C16F1-8E6D-11d4-A419-000000000000")]
        public Location Location { get; set; }

        [NordevanProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; }

        [NordevanProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; }

        /// <summary>
        /// StartPoint and EndPoint, together with CoordinateDefinition and Origin above, give where
        /// along the curve the load lies.
        /// </summary>
        [NordevanProperty("EDA4B5AE-8A80-11d4-A414-000000000000")]
        public double StartPoint { get; set; }

        [NordevanProperty("F68C16F0-8E6D-11d4-A419-000000000000")]
        public double EndPoint { get; set; }

        [NordevanProperty("F68C16E3-8E6D-11d4-A419-000000000000")]
        public double EccentricityEy { get; set; }

        [NordevanProperty("F68C16E4-8E6D-11d4-A419-000000000000")]
        public double EccentricityEz { get; set; }

        /// <summary>
        /// ParentId carries no property attribute and stays null until set.
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}

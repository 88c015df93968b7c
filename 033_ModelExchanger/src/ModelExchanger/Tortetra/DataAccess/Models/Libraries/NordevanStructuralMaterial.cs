/*
 * Holds a structural material as a NordevanBaseElement: its MaterialType plus five double
 * constants, each tied to its own property guid through NordevanProperty. Type is the only
 * attributed property without a guid. NordevanStructuralCrossSection names this type in DependsOn
 * and refers to it through its Material property.
 */
using System;
using Newtonsoft.Json;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Libraries
{
    /// <summary>
    /// Material element. Its guid matches the reference guid used by
    /// NordevanStructuralCrossSection.Material.
    /// </summary>
    [NordevanClass(guid: "77705284-EEB9-11D4-B450-00104BC3B531")]
    public class NordevanStructuralMaterial : NordevanBaseElement
    {
        #region Public properties
        [NordevanProperty]
        public MaterialType Type { get; set; }

        [NordevanProperty(guid: "FD667020-AB1A-11D4-A0DA-0001029E5330")]
        public double UnitMass { get; set; }

        /// <summary>
        /// EModulus and GModulus are stored independently. Nothing here derives one from the other
        /// through PoissonCoefficient.
        /// </summary>
        [NordevanProperty(guid: "C7421D31-AF0C-11D4-BAE2-006008A4560F")]
        public double EModulus { get; set; }

        [NordevanProperty(guid: "EFE9E250-A71F-4CE9-8981-372A1AD5A321")]
        public double GModulus { get; set; }

        [NordevanProperty(guid: "C7421D32-AF0C-11D4-BAE2-006008A4560F")]
        public double PoissonCoefficient { get; set; }

        [NordevanProperty(guid: "0BE3B3D1-86F1-11D4-B3AC-00104BC3B531")]
        public double ThermalExpansion { get; set; }

        /// <summary>
        /// Plain string with no NordevanProperty attribute, like StructuralName.
        /// </summary>
        public string DesignProperties { get; set; }

        public string StructuralName { get; set; }
        #endregion
    }
}

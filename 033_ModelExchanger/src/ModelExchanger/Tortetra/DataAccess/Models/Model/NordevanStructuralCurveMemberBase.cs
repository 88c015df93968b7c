using System;
using System.Collections.Generic;
using DataModelDataAccess.Attributes;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using GarveNor;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    /// <summary> NORDEVAN code ECB5D684-7357-11D4-9F6C-00104BC3B443 </summary>
    [NordevanClass("ECB5D684-7357-11D4-9F6C-00104BC3B443")]
    public abstract class NordevanStructuralCurveMemberBase : NordevanBaseElement, IHasColor, INordevanIHasInternalNodes
    {
        /// <summary> Cross section </summary>
        [NordevanReference("2127A9B3-36BD-11D4-B337-00104BC3B531")]
        public NordevanStructuralCrossSection CrossSection { get; set; }

        /// <summary> Curves </summary>
        [NordevanProperty("")]
        public IReadOnlyList<Curve> Curves { get; set; }

        /// <summary>
        /// Type and Behaviour are mapped by their NORDEVAN property codes, which must match the exchange
        /// format exactly.
        /// </summary>
        [NordevanProperty("7ACE87D0-E095-11D4-AE45-000000000000")]
        public Member1DType Type { get; set; }

        [NordevanProperty("7ACE87D1-E095-11d4-AE45-000000000000")]
        public CurveBehaviour Behaviour { get; set; }

        /// <summary> Specified layer </summary>
        [NordevanProperty("35E4A750-E358-11D4-AE4C-000000000000")]
        public string Layer { get; set; }

        /// <summary>
        /// BucklingLength is a string, not a double like Length.
        /// </summary>
        [NordevanProperty("B6C52261-B161-462A-807D-98CEBB7500DB")]
        public string BucklingLength { get; set; }

        /// <summary> Length </summary>
        [NordevanProperty("D9DC2908-427F-4e85-8E72-6943CB0E5ACF")]
        public double Length { get; set; }

        /// <summary>
        /// Results starts as an empty list, so reading it never yields null.
        /// </summary>
        private IReadOnlyCollection<NordevanResult1DBase> _results = new List<NordevanResult1DBase>();

        /// <summary> Collection of results </summary>
        public IReadOnlyCollection<NordevanResult1DBase> Results
        {
            get => _results;
            // Null is rejected; assign an empty collection to clear the results.
            set => _results = Guard.IsNotNull(value);
        }

        /// <summary>
        /// Color is nullable; null means no color was given, which is different from 0.
        /// </summary>
        [NordevanProperty("")]
        public uint? Color { get; set; }

        /// <summary>
        /// InternalNodes defaults to an empty array, but its setter has no guard, so null can still
        /// be assigned.
        /// </summary>
        public IReadOnlyList<NordevanStructuralPointConnection> InternalNodes { get; set; } = Array.Empty<NordevanStructuralPointConnection>();

        /// <summary> Store the parent Id </summary>
        public Guid? ParentId { get; set; }
    }
}

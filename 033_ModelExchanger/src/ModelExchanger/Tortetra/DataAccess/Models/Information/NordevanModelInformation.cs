/*
 * Holds metadata for a whole model as a NordevanBaseElement. It covers a description, design code,
 * coordinate systems, timestamps, authoring details, the unit system, and sets of ignored objects
 * and groups. None of its properties carries a NordevanProperty or NordevanReference attribute,
 * unlike the element classes beside it. Several properties start with defaults, so a fresh
 * instance already has values for them.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using Newtonsoft.Json;

namespace ModelExchanger.Tortetra.DataAccess.Models.Information
{
    [NordevanClass(guid: "CB23B6E9-630A-11D4-A3F1-000000000000")]
    public class NordevanModelInformation : NordevanBaseElement
    {
        #region Properties

        public string Description { get; set; }

        public NationalCode NationalCode { get; set; } = NationalCode.ENV;

        public GlobalCoordinateSystem GlobalCoordinateSystem { get; set; } = GlobalCoordinateSystem.Gravity;

        public LocalCoordinateSystem? OriginalLocalCoordinateSystem
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Created and LastUpdate each read DateTime.UtcNow in their own initialiser at
        /// construction, so the two can differ by a few ticks.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public DateTime LastUpdate { get; set; } = DateTime.UtcNow;

        public string Discipline { get; set; }

        public string LevelOfDetail { get; set; }

        public string Status { get; set; }

        public string Owner { get; set; }

        public string RevisionNumber { get; set; }

        public string SourceApplication { get; set; } = "Tortetra enginneer";

        public string SourceType { get; set; }

        public SystemOfUnits SystemOfUnits { get; set; } = SystemOfUnits.SI;

        public string SourceCompany { get; set; }

        /// <summary>
        /// Each instance gets its own empty HashSet, so adding to one model's sets never touches
        /// another's. Duplicates are judged by the element types' own equality.
        /// </summary>
        public ISet<IgnoredObject> IgnoredObjects { get; set; } = new HashSet<IgnoredObject>();

        public ISet<IgnoredGroups> IgnoredGroups { get; set; } = new HashSet<IgnoredGroups>();
        #endregion
    }
}

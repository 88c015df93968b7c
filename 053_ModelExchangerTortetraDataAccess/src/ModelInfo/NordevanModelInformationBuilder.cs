/*
 * Builds a NordevanModelInformation test object in which every text property holds the same fixed
 * string, and the ignored sets and national code are fixed as well. Only the original local
 * coordinate system can be chosen, through WithOriginalLocalCoordinateSystem; otherwise it stays
 * null.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Information;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.ModelInfo
{
    public class NordevanModelInformationBuilder : BuilderBase<NordevanModelInformation, NordevanModelInformationBuilder>
    {
        /// <summary>
        /// Null until WithOriginalLocalCoordinateSystem is called, and passed into the model as is.
        /// </summary>
        private LocalCoordinateSystem originalLocalCoordinateSystem;

        protected override string NamePrefix => "MI";

        /// <summary>
        /// New HashSet instances are made on each call, so models built from one builder never
        /// share their ignored-object or ignored-group sets.
        /// </summary>
        protected override NordevanModelInformation CreateModel()
        {
            var result = new NordevanModelInformation
            {
                Id = Id,
                Name = Name,
                Description = "NordevanModelInformation",
                Discipline = "NordevanModelInformation",
                LevelOfDetail = "NordevanModelInformation",
                Status = "NordevanModelInformation",
                Owner = "NordevanModelInformation",
                RevisionNumber = "NordevanModelInformation",
                SourceType = "NordevanModelInformation",
                SourceApplication = "NordevanModelInformation",
                SourceCompany = "NordevanModelInformation",
                IgnoredObjects = new HashSet<IgnoredObject> { IgnoredObject.PointMasses },
                IgnoredGroups = new HashSet<IgnoredGroups> { IgnoredGroups.Actions },
                OriginalLocalCoordinateSystem = originalLocalCoordinateSystem,
                NationalCode = NationalCode.DIN
            };

            return result;
        }

        public NordevanModelInformationBuilder WithOriginalLocalCoordinateSystem(LocalCoordinateSystem originalLcs)
        {
            originalLocalCoordinateSystem = originalLcs;
            return this;
        }
    }
}

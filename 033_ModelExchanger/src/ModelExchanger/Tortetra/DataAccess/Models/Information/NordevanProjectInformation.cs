/*
 * Project metadata stored as strings, plus Created and LastUpdate timestamps that both default to
 * the UTC time at construction; nothing here updates LastUpdate afterwards.
 */
using System;
using DataModelDataAccess.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Information
{
    [NordevanClass("48B7FE52-F274-429C-9A0D-1AD5A1D7C513")]
    public class NordevanProjectInformation : NordevanBaseElement
    {
        public string Description { get; set; }
        public string ProjectNumber { get; set; }

        public string ProjectType { get; set; }

        public string ProjectKind { get; set; }

        public string BuildingType { get; set; }

        public string Status { get; set; }

        public string Location { get; set; }
        
        /// <summary>
        /// The two initializers read the clock separately, so Created and LastUpdate can differ
        /// slightly.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public DateTime LastUpdate { get; set; } = DateTime.UtcNow;
    }
}

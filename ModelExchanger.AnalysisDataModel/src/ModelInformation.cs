/*
 * Holds the descriptive data of a model and of its project as analysis objects, each filled
 * through settable properties whose initializers supply the defaults.
 * AnalysisModelLocalCoordinateSystemTransformationService writes LocalCoordinateSystem on every
 * ModelInformation in a model.
 */
using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Base;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.AnalysisDataModel
{
    /// <summary>
    /// Description of the model; AnalysisModel.ModelInformation reads the first one.
    /// </summary>
    public class ModelInformation : StructuralAnalysisObjectBase, IAnalysisInformationObject
    {
        public ModelInformation()
        {
        }

        /// <summary>
        /// Only Id and Name come from the arguments; every other property keeps its initializer
        /// default.
        /// </summary>
        public ModelInformation(Guid id, string name) : base(id, name)
        {
        }

        /// <summary>
        /// Only Name changes and Id stays, so references resolved by Id still hold; the validator
        /// may then report a name shared with another ModelInformation.
        /// </summary>
        public void Rename(string name) => Name = name;

        public string Description { get; set; }

        public NationalCode NationalCode { get; set; } = NationalCode.ENV;

        public GlobalCoordinateSystem GlobalCoordinateSystem { get; set; } = GlobalCoordinateSystem.Gravity;

        public LocalCoordinateSystem LocalCoordinateSystem { get; set; }

        public LocalCoordinateSystem? OriginalLocalCoordinateSystem { get; set; }

        /// <summary>
        /// Created and LastUpdate each read the UTC clock separately when the object is built, so
        /// they can differ by a few ticks.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public DateTime LastUpdate { get; set; } = DateTime.UtcNow;

        public string Discipline { get; set; }

        public string LevelOfDetail { get; set; }

        public string Status { get; set; }

        public string Owner { get; set; }

        public string RevisionNumber { get; set; }

        public string SourceApplication { get; set; }

        public string SourceType { get; set; }

        public SystemOfUnits SystemOfUnits { get; set; } = SystemOfUnits.SI;

        public string SourceCompany { get; set; }

        /// <summary>
        /// A HashSet keeps an entry once per Equals and GetHashCode, so an equal duplicate that is
        /// added is dropped.
        /// </summary>
        public ISet<IgnoredObject> IgnoredObjects { get; set; } = new HashSet<IgnoredObject>();

        public ISet<IgnoredGroups> IgnoredGroups { get; set; } = new HashSet<IgnoredGroups>();
    }

    /// <summary>
    /// Description of the project the model belongs to.
    /// </summary>
    public class ProjectInformation : StructuralAnalysisObjectBase, IAnalysisInformationObject
    {
        public string Description { get; set; }

        public string ProjectNumber { get; set; }

        public string ProjectType { get; set; }

        public string ProjectKind { get; set; }

        public string BuildingType { get; set; }

        public string Status { get; set; }

        public string Location { get; set; }

        /// <summary>
        /// These default to the UTC time of construction, as in ModelInformation.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.UtcNow;

        public DateTime LastUpdate { get; set; } = DateTime.UtcNow;
    }
}

using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel;

namespace DraneNia.Kernel.ModelExchangerExtension.Models.CrossSection
{
    /// <summary>
    /// Cross-sections of a model against a profile library: the mapping of each profile name, keyed by the
    /// name, and the sections that have no profile name.
    /// </summary>
    public class CrossSectionMapping
    {
        public IDictionary<string, ProfileWholeNameMapping> Storage { get; } = new Dictionary<string, ProfileWholeNameMapping>();

        public IList<IAnalysisObject> Ignored { get; } = new List<IAnalysisObject>();
    }

    /// <summary>
    /// A profile name of a model and the library name it maps to (null: none).
    /// </summary>
    public class ProfileWholeNameMapping
    {
        public string SourceName { get; set; }

        public string MappingName { get; set; }

        public bool IsMapped => !string.IsNullOrWhiteSpace(MappingName);

        public bool IsNotMapped => !IsMapped;

        /// <summary>
        /// Mapped to a library profile of the same name.
        /// </summary>
        public bool IsMappedAsSource => IsMapped && MappingName == SourceName;
    }

    /// <summary>
    /// A profile name split into its type and code, e.g. "HEA" and "200".
    /// </summary>
    public class CrossSectionProfile
    {
        public string ProfileType { get; set; }

        public string ProfileCode { get; set; }
    }

    /// <summary>
    /// The rolled-profile library as its JSON file holds it.
    /// </summary>
    public class ProfileLibraryJsonModel
    {
        public List<RolledProfileJsonModel> Profiles { get; set; } = new List<RolledProfileJsonModel>();
    }

    public class RolledProfileJsonModel
    {
        public string Type { get; set; }

        public string Code { get; set; }

        public long FormCode { get; set; }
    }

    /// <summary>
    /// The rolled-profile library: form code, type, codes; and the form code of each whole name.
    /// </summary>
    public class ProfileLibraryModel
    {
        public IDictionary<long, IDictionary<string, ISet<string>>> Storage { get; } = new Dictionary<long, IDictionary<string, ISet<string>>>();

        public IDictionary<string, long> WholeNamFormCodes { get; } = new Dictionary<string, long>();
    }
}

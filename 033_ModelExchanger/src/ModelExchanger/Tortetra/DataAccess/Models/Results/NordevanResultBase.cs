using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using GarveNor.CodeContracts;

namespace ModelExchanger.Tortetra.DataAccess.Models.Results
{
    /// <summary>
    /// Base class for all sort of results.
    /// </summary>
    public abstract class NordevanResultBase
    {
        /// <summary>
        /// The name fields have no initial value and read null until set; only the description has
        /// a default.
        /// </summary>
        private string _name;
        private string _memberName;
        private string _loadTypeName;

        /// <summary>
        /// ID of analysis model :<br></br>
        /// 0-based increasing counter which is used to refer to load case. <br></br>
        /// Unique within a model. <br></br>
        /// </summary>
        public string Name
        {
            get => _name;
            // The setters reject null and whitespace, though the getters may still return null.
            set => _name = value.IsNotNullOrWhiteSpace(nameof(value));
        }

        /// <summary>
        /// ID of analysis model object which result is applicable for <br></br>
        /// Should be guaranteed to be correct ID of another model object <br></br>
        /// </summary>
        public string MemberName
        {
            get => _memberName;
            set => _memberName = value.IsNotNullOrWhiteSpace(nameof(value));
        }

        /// <summary>
        /// ULS / SLS / Other
        /// </summary>
        public LoadGroup LoadGroup { get; set; }

        /// <summary>
        /// Alias ID of the load case.
        /// It could last for load, combination, et al
        /// </summary>
        public string LoadTypeName
        {
            get => _loadTypeName;
            set => _loadTypeName = value.IsNotNullOrWhiteSpace(nameof(value));
        }

        /// <summary>
        /// User-defined name of the load case
        /// </summary>
        public string LoadTypeDescription
        {
            get => loadTypeDescription;
            set => loadTypeDescription = value.IsNotNullOrWhiteSpace(nameof(value));
        }

        /// <summary>
        /// It is used to establish geometrical relation.
        /// </summary>
        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// The default text stands until a non-blank description is set.
        /// </summary>
        private string loadTypeDescription = "Not specified";

        protected NordevanResultBase()
        {
            
        }
    }
}

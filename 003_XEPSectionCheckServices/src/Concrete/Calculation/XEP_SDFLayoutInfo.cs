using XEP_SectionCheckInterfaces.Sdf;


namespace XEP_SectionCheckServices.Concrete.Calculation
{
	/// <summary>
	/// XEP_SDFLayoutInfo
	/// </summary>
	public class XEP_SDFLayoutInfo : IXEP_SDFLayoutInfo
		{
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_SDFLayoutInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="isActive">if set to <c>true</c> [is active].</param>
        /// <param name="actName">Name of the act.</param>
        public XEP_SDFLayoutInfo(string[] name, bool isActive, string actName)
            {
            // AllNames keeps the names in every language, while ActName holds the one picked for
            // the current culture.
            AllNames = name;
            IsActive = isActive;
            ActName = actName;
            }
	    #endregion Constructor

        #region IXEP_SDFLayoutInfo Members
        /// <summary>
        /// List of names for layout.
        /// </summary>
        public string[] AllNames { get; set; }

        /// <summary>
        /// Indicator if the layout is active or not.
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Name of the Act.
        /// </summary>
        public string ActName { get; set; }
        #endregion IXEP_SDFLayoutInfo Members
		}
	}

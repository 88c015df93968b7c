using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Service.Calculation;


namespace XEP_SectionCheckServices.Concrete.Calculation
{
    /// <summary>
    /// Bundles the check settings, general settings and model data for one calculation. EmdData is
    /// not set by the constructor and stays null until assigned.
    /// </summary>
    internal class XEP_SdfCalculationContext : IXEP_SDFCalculationContext
        {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_SdfCalculationContext"/> class.
        /// </summary>
        /// <param name="sdfSet">The SDF set.</param>
        /// <param name="genSet">The gen set.</param>
        public XEP_SdfCalculationContext(IXEP_SDFCalcCheckSettings sdfSet, IXEP_SDFCalcGeneralSettings genSet)
            {
            ChecksSettings = sdfSet;
            GeneralSettings = genSet;
            }
        #endregion Constructor

        #region IXEP_SdfCalculationContext Members
        /// <summary>
        /// Gets or sets the emd data.
        /// </summary>
        /// <value>
        /// The emd data.
        /// </value>
        public IXEP_EmdData EmdData { get; set; }

        /// <summary>
        /// Gets or sets the checks settings.
        /// </summary>
        /// <value>
        /// The checks settings.
        /// </value>
        public IXEP_SDFCalcCheckSettings ChecksSettings { get; set; }

        /// <summary>
        /// Gets or sets the general settings.
        /// </summary>
        /// <value>
        /// The general settings.
        /// </value>
        public IXEP_SDFCalcGeneralSettings GeneralSettings { get; set; }
        #endregion IXEP_SdfCalculationContext Members
        }
    }

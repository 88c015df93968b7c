using System;

using XEP_SectionCheckInterfaces.Service.Calculation;


namespace XEP_SectionCheckServices.Concrete.Calculation
{
    /// <summary>
    /// Plain holder of general calculation settings; LangCode starts empty, not null.
    /// </summary>
    internal class XEP_SdfCalcGeneralSettings : IXEP_SDFCalcGeneralSettings
        {
        /// <summary>
		/// Contains the ISO language code with details for Result ranges
		/// </summary>
        public string LangCode { get; set; }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="XEP_SdfCalcGeneralSettings"/> class.
        /// </summary>
        public XEP_SdfCalcGeneralSettings()
            {
            LangCode = String.Empty;
            }
        #endregion Constructor
        }
    }

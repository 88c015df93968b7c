using System;

namespace XEP_LanguageResources.Interfaces
{
    /// <summary>
    /// Class containing 3 strings,
    /// enumname, enum title and enum description. Only for internal use.
    /// </summary>
    public interface IXEP_EnumDescription
    {
        #region Methods and Properties
        /// <summary>
        /// The pure english name of the found enum.
        /// </summary>
        String EnumName { get; set; }
        /// <summary>
        /// The short title.
        /// </summary>
        String Title { get; set; }
        /// <summary>
        /// The long description.
        /// </summary>
        String Description { get; set; }
        #endregion

    }
}

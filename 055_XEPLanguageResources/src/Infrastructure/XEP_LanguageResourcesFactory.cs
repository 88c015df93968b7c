using System;
using XEP_LanguageResources.Implementation;
using XEP_LanguageResources.Interfaces;

namespace XEP_LanguageResources.Infrastructure
{
    /// <summary>
    /// A simle factory to create instances of classes, that are onetime needed.
    /// </summary>
    public static class XEP_LanguageResourcesFactory
    {
        #region Object CreateEnumDescription.
        /// <summary>
        /// Creates a class containing 3 strings,
        /// enumname, enum title and enum description
        /// </summary>
        public static IXEP_EnumDescription CreateEnumDescription()
        {
            // Every call returns a new instance with all three strings set to empty rather than
            // null, so callers can compare or hash it at once.
            return new XEP_EnumDescription();
        }
        #endregion
    }
}

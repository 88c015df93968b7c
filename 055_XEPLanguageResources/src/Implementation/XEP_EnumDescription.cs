using System;
using XEP_LanguageResources.Interfaces;

namespace XEP_LanguageResources.Implementation
{
    /// <summary>
    /// Class containing 3 strings,
    /// enumname, enum title and enum description. Only for internal use.
    /// </summary>
    internal class XEP_EnumDescription : IXEP_EnumDescription
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public XEP_EnumDescription()
        {
            this.EnumName = String.Empty;
            this.Title = String.Empty;
            this.Description = String.Empty;
        }
        #endregion


        #region IXEP_enum_object members
        /// <summary>
        /// The pure english name of the found enum.
        /// </summary>
        public String EnumName { get; set; }
        /// <summary>
        /// The short title.
        /// </summary>
        public String Title { get; set; }
        /// <summary>
        /// The long description.
        /// </summary>
        public String Description { get; set; }

        #endregion


        #region Object members

        /// <summary>
        /// Member of Object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            IXEP_EnumDescription enumDescr = obj as IXEP_EnumDescription;

            if (enumDescr == null)
            {
                return false;
            }

            // Comparison is ordinal and case-sensitive, and any IXEP_EnumDescription
            // implementation can compare equal to this one.
            return this.EnumName == enumDescr.EnumName && this.Title == enumDescr.Title
                && this.Description == enumDescr.Description;

        }

        /// <summary>
        /// Member of Object.
        /// </summary>
        public override int GetHashCode()
        {
            // This throws if any of the three properties has been set to null after construction.
            return this.EnumName.GetHashCode() + this.Title.GetHashCode() + this.Description.GetHashCode();
        }
        #endregion
    }
}

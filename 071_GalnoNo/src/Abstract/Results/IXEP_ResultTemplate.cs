using PrideLor.Xml;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// Setters only, filled in before the XML is created.
    /// </summary>
    public interface IXEP_ResultTemplate : IXEP_ResultBase, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Id of the Clc of the structural check
        /// </summary>
        int ClcID { set; }

        /// <summary>
        /// Check result for the sdf-template
        /// </summary>
        double CheckValue { set; }

        /// <summary>
        /// Indicates if the template is selected
        /// </summary>
        bool IsSelected { set; }

        /// <summary>
        /// ID of the structural analysis combination
        /// </summary>
        int CombiID { set; }

        /// <summary>
        /// Combi name of the structural analysis
        /// </summary>
        string CombiName { set; }
    }
}

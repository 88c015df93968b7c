using PrideLor.Xml;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// Setters only: this object is filled in and then written out to XML.
    /// </summary>
    public interface IXEP_AddDataResult : IXEP_ResultBase, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Id of the Add data item
        /// </summary>
        int AddDataID { set; }

        /// <summary>
        /// Check value of the housing that is communicated with the pipe server
        /// </summary>
        double CheckValue { set; }

        /// <summary>
        /// Id of the combi that is communicated with the pipe server
        /// </summary>
        int CombiID { set; }

        /// <summary>
        /// Name of the combi that is communicated with the pipe server
        /// </summary>
        string CombiName { set; }

        /// <summary>
        /// Id of the Clc of the sdf-template that is communicated with the pipe server
        /// </summary>
        int ClcID { set; }

        /// <summary>
        /// Template results of the housing that is communicated with the pipe server
        /// </summary>
        IXEP_ResultTemplates Templates { set; }

        /// <summary>
        /// Reinforcement result of the housing that is communicated with the pipe server
        /// </summary>
        IXEP_ReinforcementResult ReinfResult { set; }
    }
}

using PrideLor.Xml;

namespace GalnoNo.Abstract.Results
{
    /// <summary>
    /// Both values are kept as XML held in strings.
    /// </summary>
    public interface IXEP_ReinforcementResult : IXEP_ResultBase, IXEP_XmlElemCreator
    {

        /// <summary>
        /// xml bearing the longitudional reinforcement
        /// </summary>
        string LongReinf { get; set; }


        /// <summary>
        /// xml bearing the shear reinforcement
        /// </summary>
        string ShearReinf { get; set; }


    }
}

/*
 * Carries the designed longitudinal and shear reinforcement as two strings and writes them as
 * attributes of a ReinforcementResult element.
 */
using System.Xml.Linq;
using GalnoNo.Abstract.Results;

namespace GalnoNo.Concrete.Results
{
    /// <summary>
    /// Výsledek navrhnuté výztuže při výpočtu AddData
    /// </summary>
    public class OBVOLOR_ReinforcementResult : IXEP_ReinforcementResult
    {
        public string LongReinf { get; set; }
        public string ShearReinf { get; set; }

        public OBVOLOR_ReinforcementResult()
        {
            // The empty defaults mean unset values are written as empty attributes rather than
            // left out. A null assigned later makes the XAttribute constructor throw
            // ArgumentNullException.
            LongReinf = string.Empty;
            ShearReinf = string.Empty;
        }

        public XElement CreateXmlElement()
        {
            var elem = new XElement(c_xmlElemName,
                new XAttribute(c_xmlAttLongReinf, LongReinf),
                new XAttribute(c_xmlAttShearReinf, ShearReinf));
            return elem;
        }


        #region Constants

        public const string c_xmlElemName = "ReinforcementResult";
        public const string c_xmlAttLongReinf = "LongReinf";
        public const string c_xmlAttShearReinf = "ShearReinf";

        #endregion
    }
}

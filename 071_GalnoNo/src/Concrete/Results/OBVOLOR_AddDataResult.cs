/*
 * Holds one add-data result for writing. Callers fill its write-only properties, then
 * CreateXmlElement turns them into an AddDataResult element. That element has five attributes,
 * followed by the injected templates' element and the reinforcement element. Nothing here reads
 * XML back.
 */
using GalnoNo.Abstract.Results;
using PrideLor.ParseHelp;
using System.Xml.Linq;

namespace GalnoNo.Concrete.Results
{
    /// <summary>
    /// Výsledek z výpočtů pro daný přídavek => kolekce šablon
    /// </summary>
    public class OBVOLOR_AddDataResult : IXEP_AddDataResult
    {
        /// <summary>
        /// The getters are private, so outside code can only set values; they are read only inside
        /// CreateXmlElement.
        /// </summary>
        public int AddDataID { private get; set; }
        public IXEP_ResultTemplates Templates { private get; set; }
        public double CheckValue { private get; set; }
        public int CombiID { private get; set; }
        public string CombiName { private get; set; }
        public int ClcID { private get; set; }
        public IXEP_ReinforcementResult ReinfResult { private get; set; }


        /// <summary>
        /// Untouched values keep these defaults, so an untouched result writes AddDataID="-1",
        /// CombiID="-1", CombiName="", ClcID="-1" and a CheckValue built from -1.
        /// </summary>
        public OBVOLOR_AddDataResult(IXEP_ResultTemplates templates, IXEP_ReinforcementResult reinfResult)
        {
            AddDataID = -1;
            Templates = templates;
            CheckValue = -1;
            CombiID = -1;
            CombiName = string.Empty;
            ClcID = -1;
            ReinfResult = reinfResult;
        }
        

        public XElement CreateXmlElement()
        {
            var elem = new XElement(c_xmlElemName,
                    new XAttribute(c_xmlAttAddDataID, AddDataID.ToString()),
                    new XAttribute(c_xmlAttCheckValue, XEP_Parser.GetDouble(CheckValue.ToString())),
                    new XAttribute(c_xmlAttCombiID, CombiID.ToString()),
                    new XAttribute(c_xmlAttCombiName, CombiName),
                    new XAttribute(c_xmlAttClcID, ClcID.ToString()));

            // The children follow the attributes, templates first. Both injected objects must be
            // non-null by this point, because calling CreateXmlElement on null throws a
            // NullReferenceException.
            elem.Add(Templates.CreateXmlElement());
            elem.Add(ReinfResult.CreateXmlElement());

            return elem;
        }


        #region Constants

        public const string c_xmlElemName = "AddDataResult";
        public const string c_xmlAttAddDataID = "AddDataID";
        public const string c_xmlAttCheckValue = "CheckValue";
        public const string c_xmlAttCombiID = "CombiID";
        public const string c_xmlAttCombiName = "CombiName";
        public const string c_xmlAttClcID = "ClcID";

        #endregion
    }
}

/*
 * Writes one template's check result as a Template element. It uses the same element name and the
 * same ClcID and IsSelected attribute names as the input template reader, and adds CheckValue,
 * CombiID and CombiName. Its properties are set from outside and read only while the element is
 * built.
 */
using System.Xml.Linq;
using GalnoNo.Abstract.Results;
using PrideLor.ParseHelp;

namespace GalnoNo.Concrete.Results
{
    /// <summary>
    /// Výsledek při posouzení pro konkrétní šablonu
    /// </summary>
    public class OBVOLOR_ResultTemplate : IXEP_ResultTemplate
    {
        public OBVOLOR_ResultTemplate()
        {
            ClcID = -1;
            CheckValue = -1;
            // Unlike the other defaults, IsSelected starts as true, so an untouched template
            // writes IsSelected="True".
            IsSelected = true;
            
            CombiID = -1;
            CombiName = "";
        }


        public int ClcID { private get; set; }
        public double CheckValue { private get; set; }
        public bool IsSelected { private get; set; }
        public int CombiID { private get; set; }
        public string CombiName { private get; set; }
        

        public XElement CreateXmlElement()
        {
            // bool.ToString gives True or False, the same spelling as the input example. The
            // attributes appear in the order CheckValue, IsSelected, CombiID, CombiName, ClcID.
            var elem = new XElement(c_xmlElemName, new XAttribute(c_xmlAttCheckValue, XEP_Parser.GetDouble(CheckValue.ToString())),
                new XAttribute(c_xmlAttIsSelected, IsSelected.ToString()),
                new XAttribute(c_xmlAttCombiID, CombiID.ToString()),
                new XAttribute(c_xmlAttCombiName, CombiName),
                new XAttribute(c_xmlAttClcID, ClcID.ToString()));

            return elem;
        }


        #region Constants

        public const string c_xmlElemName = "Template";
        public const string c_xmlAttClcID = "ClcID";
        public const string c_xmlAttCheckValue = "CheckValue";
        public const string c_xmlAttIsSelected = "IsSelected";
        public const string c_xmlAttCombiID = "CombiID";
        public const string c_xmlAttCombiName = "CombiName";

        #endregion
    }
}

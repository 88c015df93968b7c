/*
 * Reads one Template element, like the example above, into ClcID and IsSelected. The element
 * passed must itself be named Template. For the example, ClcID becomes 1 and IsSelected is read
 * from the attribute text True. Failures are rethrown as ArgumentException tagged with Template.
 */
using System;
using System.Xml.Linq;
using GalnoNo.Abstract.Repository;
using XEP_AddDataCalculatorInterfaces.ResTrans;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Xml;

namespace GalnoNo.Concrete.Repository
{
    /// <summary>
    /// Načtení jedné šablony AddData z .xml přes nastavení <seealso cref="OBVOLOR_RepoAddDataItem"/>
    /// </summary>
    
    /// <example>
    /// <Template ClcID="1" IsSelected="True" />
    /// </example>
    public class OBVOLOR_RepoTemplate : IXEP_RepoTemplate
    {
        public OBVOLOR_RepoTemplate()
        {
            ClcID = -1;
            // IsSelected starts as true, but every read overwrites it, using the false passed as
            // the default at the read below.
            IsSelected = true;
        }


        public int ClcID { get; private set; }
        public bool IsSelected { get; private set; }
        
        
        public void ReadXmlElement(XElement elemXmlAct)
        {
            // A null element, or any other name (including a namespaced Template), fails this
            // check before any attribute is read.
            XEP_Exceptions.CheckBool<ArgumentException>(Language.XML_INVALID_ELEM_NAME + c_xmlElemName,
                elemXmlAct == null || elemXmlAct.Name != c_xmlElemName);

            

            try
            {
                ClcID = elemXmlAct.GetAttributeValue(c_xmlAttClcID, -1);
                IsSelected = elemXmlAct.GetAttributeValue(c_xmlAttIsSelected, false);
            }
            catch (Exception ex)
            {
                XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
            }

        }


        #region Constants

        public const string c_xmlElemName = "Template";
        public const string c_xmlAttClcID = "ClcID";
        public const string c_xmlAttIsSelected = "IsSelected";

        #endregion
    }
}

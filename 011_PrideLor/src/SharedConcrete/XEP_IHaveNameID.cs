/*
 * Base for objects that carry an integer ID and a name and persist both as XML attributes. Derived
 * classes call the protected Base methods to reset, read, write and copy these two fields, with -1
 * and an empty name marking the unset state.
 */
using System;
using System.Xml.Linq;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.ParseHelp;
using PrideLor.SharedInterface;
using PrideLor.Xml;

namespace PrideLor.SharedConcrete
{
    public class XEP_IHaveNameID : IXEP_IHaveName, IXEP_IHaveID
    {
        public const string c_xmlAttID = "ID";
        public const string c_xmlAttName = "Name";

        public XEP_IHaveNameID()
        {
            Name = string.Empty;
            ID = -1;
        }

        public override string ToString()
        {
            return "ID:" + ID.ToString() + "|Name:" + Name;
        }

        #region Interface IXEP_IHaveName 

        public int ID { get; set; }


        public string Name { get; set; }

        #endregion Interface IXEP_IHaveName 

        #region Base

        /// <summary>
        /// Restores the same unset state as the constructor.
        /// </summary>
        protected void BaseClear()
        {
            Name = string.Empty;
            ID = -1;
        }

        /// <summary>
        /// Missing attributes fall back to -1 and an empty name. Any failure while reading is
        /// rethrown as ArgumentException, whose message names the element and includes the original
        /// exception text.
        /// </summary>
        protected void BaseReadAttributes(XElement elemXmlInput)
        {
            try
            {
                ID = elemXmlInput.GetAttributeValue(c_xmlAttID, -1);
                Name = elemXmlInput.GetAttributeValue(c_xmlAttName, string.Empty);
            }
            catch (Exception e)
            {
                XEP_Exceptions.Throw<ArgumentException>(e.CreateXmlError(elemXmlInput.Name.ToString()));
            }
        }

        /// <summary>
        /// Writes both values as attributes, with the ID as its decimal text.
        /// </summary>
        protected void BaseCreateAttributes(XElement elemXmlInput)
        {
            elemXmlInput.Add(new XAttribute(c_xmlAttID, ID.ToString()));
            elemXmlInput.Add(new XAttribute(c_xmlAttName, Name));
        }

        /// <summary>
        /// Copies ID and Name only for the interfaces that copy implements; any other object is
        /// left untouched.
        /// </summary>
        protected void BaseClone(object copy)
        {
            if (copy is IXEP_IHaveID pType)
            {
                pType.ID = ID;
            }
            if (copy is IXEP_IHaveName pTypeName)
            {
                pTypeName.Name = Name;
            }
        }

        #endregion Base
    }
}

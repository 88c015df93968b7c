// Ignore Spelling: Inport

using System;
using System.Xml.Linq;
using PrideLor.ParseHelp;

namespace PrideLor.Xml
{
    /// <summary>
    /// Provides useful extension methods for working with XML elements (XElement).
    /// </summary>
    public static class OBVOLOR_XElementExtensions
    {
        #region Methods

        #region AttributeAsEnum
        /// <summary>
        /// Retrieves the value of the specified attribute from the XML element and converts it to the specified 
        /// enumeration type T. If the attribute is not found, the default value is returned.
        /// </summary>
        /// <remarks>This method parses the attribute value as a member of the specified 
        /// enumeration type. If the attribute is missing, the default value is used.</remarks>
        /// <typeparam name="T">The enumeration type to which the attribute value is converted.</typeparam>
        /// <param name="elemXmlInput">The XML element from which to retrieve the attribute.</param>
        /// <param name="attName">The name of the attribute to retrieve.</param>
        /// <param name="defaultValue">The value to return if the attribute is not found.</param>
        /// <returns>The value of the specified attribute parsed as an instance of type T, or the provided default value if the attribute does not exist.</returns>
        public static T AttributeAsEnum<T>(this XElement elemXmlInput, string attName, T defaultValue)
        {
            if (elemXmlInput.Attribute(attName) != null)
            {
                // Enum.Parse is case-sensitive and also accepts numeric text. A name not defined
                // in T, or an empty attribute, throws ArgumentException instead of falling back to
                // defaultValue.
                return (T)System.Enum.Parse(typeof(T), (string)elemXmlInput.Attribute(attName));
            }
            else
                return defaultValue;
        }
        #endregion AttributeAsEnum

        #region GetAttributeValue

        /// <summary>
        /// Only this overload treats an empty attribute like a missing one and returns
        /// defaultValue. The other overloads convert whatever text is present.
        /// </summary>
        public static double GetAttributeValue(this XElement elemXmlInput, string attName, double defaultValue)
        {
            if (elemXmlInput.Attribute(attName) != null)
            {
                string sValue = elemXmlInput.Attribute(attName).Value;

                if (!string.IsNullOrEmpty(sValue))
                {
                    return XEP_Parser.GetDouble(sValue);
                }
            }
            return defaultValue;
        }
        public static int GetAttributeValue(this XElement elemXmlInput, string attName, int defaultValue)
        {
            if (elemXmlInput.Attribute(attName) != null)
            {
                // The explicit XAttribute cast uses XML number rules, so "12" converts but "12.0"
                // or "" throws FormatException.
                return (int)elemXmlInput.Attribute(attName);
            }
            else
                return defaultValue;
        }

        public static bool GetAttributeValue(this XElement elemXmlInput, string attName, bool defaultValue)
        {
            if (elemXmlInput.Attribute(attName) != null)
            {
                // The cast accepts "true" and "false" in any letter case, plus "1" and "0". Any
                // other text throws FormatException.
                return (bool)elemXmlInput.Attribute(attName);
            }
            else
                return defaultValue;
        }

        public static string GetAttributeValue(this XElement elemXmlInput, string attName, string defaultValue)
        {
            if (elemXmlInput.Attribute(attName) != null)
            {
                // Attribute text comes back as is, including an empty string. defaultValue is used
                // only when the attribute is absent.
                return (string)elemXmlInput.Attribute(attName);
            }
            else
                return defaultValue;
        }
        #endregion GetAttributeValue

        #endregion Methods
    }
}

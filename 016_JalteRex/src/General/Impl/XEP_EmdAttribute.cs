using System;
using System.IO;
using PrideLor.Exceptions;
using PrideLor.ParseHelp;
using JalteRex.General.Interface;
using JalteRex.ResTrans;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// Structure of Attributes
    /// </summary>
    public class XEP_EmdAttribute : IXEP_EmdAttribute
    {
       
        /// <summary> 
        /// default constructor
        /// </summary>
        public XEP_EmdAttribute()
        {
            // A fresh attribute is non-string and empty, so the numeric getters return 0 or false
            // until a value is set.
            Name = String.Empty;
            m_value = String.Empty;
            m_isString = false;
        }

        /// <summary>
        /// very basic implementation of ToString 
        /// </summary>
        /// <returns>Name + Value</returns>
        public override string ToString()
        {
            return "Name: " + Name + "|Value: " + Value;
        }

        /// <summary>
        /// gets/sets the Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// gets/sets the value
        /// </summary>
        public string Value
        {
            get
            {
                return m_value;
            }
            set
            {
               // Null is rejected before the quote checks run.
               XEP_Exceptions.CheckNull<ArgumentNullException>(Resources.EMD_ATT_VALUE_NULL, value);
               // Only a value with both a leading and a trailing quote is marked as a string.
               // "\"abc" loses its quote but stays non-string. A lone "\"" counts as a string with
               // an empty value.
               bool startWithQuote = value.StartsWith("\"");
               bool endWithQuote = value.EndsWith("\"");
                if (startWithQuote && endWithQuote)
                {
                    m_isString = true;
                }
                // Every quote is removed, inner ones too, so "\"a\"b\"" is stored as ab.
                m_value = value.Replace("\"", String.Empty);
            }
        }

        /// <summary>
        /// check if the attribute is a string
        /// </summary>
        /// <returns>True if is a string </returns>
        public bool IsStringValue()
        {
            return m_isString;
        }

        /// <summary>
        /// if the value is a string then an exception is thrown
        /// </summary>
        /// <returns>m_value converted into bool</returns>
        public bool GetBoolValue()
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(m_isString);
            // An empty value reads as false instead of being parsed.
            if (String.IsNullOrEmpty(Value))
            {
                return false;
            }
            // Parsed as an int, so any nonzero number is true, e.g. "2" gives true and "0" gives
            // false.
            return Convert.ToBoolean(XEP_Parser.GetInt(Value));
        }

        /// <summary>
        /// if the value is a string then an exception is thrown
        /// </summary>
        /// <returns>m_value converted into double</returns>
        public double GetDoubleValue()
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(m_isString);
            if (String.IsNullOrEmpty(Value))
            {
                return 0.0;
            }
            return XEP_Parser.GetDouble(Value);
        }

        /// <summary>
        /// if the value is a string then an exception is thrown
        /// </summary>
        /// <returns> m_value converted into int</returns>
        public int GetIntValue()
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(m_isString);
            if (String.IsNullOrEmpty(Value))
            {
                return 0;
            }
            return XEP_Parser.GetInt(Value);
        }

        /// <summary>
        /// save the attribute into file
        /// </summary>
        /// <param name="fileWriter">text writer</param>
        public void Save(TextWriter fileWriter)
        {
            if (String.IsNullOrEmpty(Name))
            {
                XEP_Exceptions.Throw<InvalidOperationException>(Resources.NO_ATTR_NAME);
            }
            // This reserved name writes the value alone, with no ":Name" prefix, for positional
            // values.
            if (Name == "NoNameAttribut")
            {
                fileWriter.Write(" " + GetValue4Write());
            }
            else
            {
                // Written as " :Name value", e.g. " :Thickness 0.25".
                fileWriter.Write(" :" + Name + " " + GetValue4Write());
            }             
        }
       
        /// <summary>
        /// if value is string adds "", otherwise returns m_value with commas replaced by dots
        /// </summary>
        /// <returns>the value as written to the file</returns>
        private string GetValue4Write()
        {
            // Non-string values are written with a dot decimal separator, e.g. "0,25" becomes
            // "0.25".
            string value = m_value.Replace(",", ".");
            if (m_isString)
            {
                // Strings are built from m_value, not the dot-converted copy, so commas inside
                // quotes are kept, e.g. a,b is written as "a,b".
                value = "\"" + m_value + "\"";
            }
            return value;
        }

        #region Private Members
        /// <summary>
        /// true if the value is a string
        /// </summary>
        private bool m_isString;

        /// <summary>
        /// value attribute
        /// </summary>
        private string m_value;
        #endregion

    }

}

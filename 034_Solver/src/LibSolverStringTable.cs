/*
 * Loads a localized message table from an XML file and returns text for a message key in a chosen
 * language. The constructor indexes each child element of the document root by its ID attribute. A
 * lookup reads the child element named after the language, falls back to ENU when that text is
 * empty, and produces a not-found message when the ID is absent. Numeric keys become IDs by
 * finding their eStringTable range and appending the offset, tried first unpadded and then
 * zero-padded. A load failure is shown to the user and leaves whatever was indexed before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Resources;

namespace Solver
{
    /// <summary>
    /// Zdroj chybovych zprav vygenerovan pro FORTRAN.
    /// </summary>
    public class LibSolverStringTable
    {
        /// <summary>
        /// Maps each ID attribute to its element; it may be empty or partial if loading failed, and
        /// then lookups miss.
        /// </summary>
        Dictionary<string, XmlElement> dictionary_x_element;

        string lang { get; set; }

        string GetInnerTextOrigin(XmlElement element, string Name)
        {
            // A missing language element yields an empty string, which callers use as the signal
            // to try a fallback.
            XmlNode node = element[Name];
            if (node == null)
                return "";
            return node.InnerText;
        }

        /// <summary>
        /// For SVK an empty result is retried under the SKY element name; every other language is
        /// read as is.
        /// </summary>
        string GetInnerText(XmlElement element, string Name)
        {
            string ret = "";
            if (Name != "SVK")
            {
                ret = GetInnerTextOrigin(element, Name);
            }
            else
            {//pokus Slovenska chybi. Bohuzel takhle je v xml to spravne
                ret = GetInnerTextOrigin(element, Name);
                if (ret == "")
                    ret = GetInnerTextOrigin(element, "SKY"); //obecne, je zalozen zalozen ve slozce
            }
            return ret;
        }

        /// <summary>
        /// Constructor reads xml file.
        /// </summary>
        public LibSolverStringTable(string p_file_name, string p_lang)
        {
            lang = p_lang;
            try
            {
                dictionary_x_element = new Dictionary<string, XmlElement>();
                XmlDocument xml_document = new XmlDocument();
                xml_document.Load(p_file_name);
                
                String m_status_message = "";
                // OfType skips comments and text nodes. Each element needs an ID attribute: a
                // missing attribute or a repeated ID throws and stops indexing at that element.
                foreach (XmlElement element in xml_document.DocumentElement.OfType<XmlElement>())
                {
                    m_status_message = element.Attributes["ID"].Value;
                    dictionary_x_element.Add(m_status_message, element);
                }
            }
            catch (Exception ex_00)
            {
                LibGlob.MessageBoxShowException("Error: Could not read xml file from disk. Original error: ", ex_00);
            }
        }

        /// <summary>
        /// Prevede cislo chyby na retezec. Table = eStringTable.IDS_...
        /// </summary>
        public string LoadString(eStringTable start_index, int key)
        {
            return LoadString((int)start_index + key);
        }

        /// <summary>
        /// Ranges pick the table: 10000-10999 E, 11000-11999 B, 12000-14999 N, 15000-15999 G,
        /// 16000-19999 D, 20000 and above X. Keys below 10000 stay at IDS_E_0000.
        /// </summary>
        eStringTable GetStringTable(int key)
        {
            eStringTable ret = eStringTable.IDS_E_0000;
            if ((key >= 10000) && (key < 11000))
                ret = eStringTable.IDS_E_0000;
            if ((key >= 11000) && (key < 12000))
                ret = eStringTable.IDS_B_0000;
            if ((key >= 12000) && (key < 15000))
                ret = eStringTable.IDS_N_0000;
            if ((key >= 15000) && (key < 16000))
                ret = eStringTable.IDS_G_0000;
            if ((key >= 16000) && (key < 20000))
                ret = eStringTable.IDS_D_0000;
            if (key >= 20000)
                ret = eStringTable.IDS_X_0000;
            return ret;
        }
        
        string GetElementNameBase(int key)
        {
            eStringTable start_index = GetStringTable(key);
            // The first six characters of the enum name form the prefix, e.g. IDS_E_0000 gives
            // BSOLV_IDS_E_.
            return "BSOLV_" + start_index.ToString().Substring(0, 6);
        }

        string GetElementNameShort(int key)
        {
            // The short form appends the raw offset, e.g. an offset of 7 in the E range gives
            // BSOLV_IDS_E_7.
            return GetElementNameBase(key) + (key - (int)GetStringTable(key)).ToString();
        }

        string GetElementNameLong(int key)
        {
            string element_name = GetElementNameBase(key);
            int dif = key - (int)GetStringTable(key);
            string number = dif.ToString();
            // Left-pads the offset with zeros to four digits, e.g. 7 becomes 0007, while 12345
            // stays unchanged.
            for (;number.Length < 4; number = "0" + number) ;
            return element_name + number;
        }

        public bool TryGetValue(int key, out XmlElement out_element)
        {
            // The short ID is tried before the long one, so if both exist the unpadded entry wins.
            if (dictionary_x_element.TryGetValue(GetElementNameShort(key), out out_element)) //preferuje se ve FORTRANU short version
                return true;
            if (dictionary_x_element.TryGetValue(GetElementNameLong(key), out out_element))
                return true;
            return false;
        }

        public bool TryGetValue(eSolverStringsXml key, out XmlElement out_element)
        {
            // The enum member's name must equal the ID attribute exactly.
            return dictionary_x_element.TryGetValue(key.ToString(), out out_element);
        }

        public string LoadString(eSolverStringsXml key)
        {
            string ret = "";
            XmlElement element;
            if (this.TryGetValue(key, out element))
            {
                ret = GetInnerText(element, lang);
                // An empty translation falls back to the ENU element; if that is empty too, the
                // result stays empty rather than reporting not found.
                if (ret == "")
                    ret = GetInnerText(element, eLangGardezo.ENU.ToString());
            }
            else
            {
                ret = "Message about Error '" + key.ToString() + "' not found!";
            }
            return ret;
        }

        public string LoadString(int key)
        {
            string ret = "";
            XmlElement element;
            if (this.TryGetValue(key, out element))
            {
                ret = GetInnerText(element, lang);
                if (ret == "")
                    ret = GetInnerText(element, eLangGardezo.ENU.ToString());
            }
            else
            {
                // A missing numeric ID is reported through the template stored under key 10000.
                ret = GetMessageErrorNotFound(key);
            }
            return ret;
        }

        /// <summary>
        /// Builds the not-found text from the template at key 10000 by putting the key in place of
        /// the first '#'; every later '#' is kept. For example, "Error #not found" splits into
        /// "Error " and "not found" and gives "Error 42not found" for key 42.
        /// </summary>
        public string GetMessageErrorNotFound(int key)
        {
            string ret = "";
            char CharSeparator = '#';
            XmlElement element;
            // Reads the template in the current language only, with no ENU fallback. If key 10000
            // itself is missing, a fixed English text is returned.
            if (this.TryGetValue(10000, out element))
            {
                ret = GetInnerText(element, lang); //vyplnka
                String[] Words = ret.Split(new char[] { CharSeparator });
                ret = "";
                int i = 0;
                foreach (string val in Words)
                {
                    i++;
                    if (i == 1)
                    {
                    }
                    else
                        if (i == 2)
                            ret += key.ToString();
                        else
                            ret += CharSeparator.ToString();
                    ret += val;
                }
            }
            else
            {
                ret = "Message about Error not found!";
            }
            return ret;
        }
    }
}

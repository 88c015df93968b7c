/*
 * Holds a language string table read from an XML file: each child element of the root, keyed by
 * its ID attribute, has one child element per language name. Lookups go either by an
 * eSolverStringsXml name or by an integer key; an integer key is turned into a BSOLV_ element name
 * through range tables, and the short form is tried before the zero-padded long form. The text in
 * the current argument language is returned, with ENU as the fallback, and a formatted "not found"
 * message comes back when the ID is missing. The same dictionary can also be written out as C#
 * source with a GetText method made of nested switch statements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;

namespace Solver
{
    public class LibSolverStringTable
    {
        public Dictionary<string, XmlElement> dictionary_x_element;

        /// <summary>
        /// A missing child element yields an empty string, which callers treat as "no text in this
        /// language".
        /// </summary>
        private string GetInnerTextOrigin(XmlElement element, string Name)
        {
            XmlNode Node = element[Name];
            if (Node == null) return "";
            string text = Node.InnerText;
            return text;
        }

        private string GetInnerText(XmlElement element, string Name)
        {
            string text = "";
            switch (Name)
            {
                // For SVK, an empty or missing SVK entry falls back to the SKY entry of the same
                // element.
                case "SVK":
                    text = GetInnerTextOrigin(element, Name);
                    if (text == "") text = GetInnerTextOrigin(element, "SKY");
                    break;
                default:
                    text = GetInnerTextOrigin(element, Name);
                    break;
            }
            return text;
        }
        /// <summary>
        /// Reads the given XML file; any failure (unreadable file, an element without an ID
        /// attribute, a duplicate ID rejected by Dictionary.Add) is shown in a message box and not
        /// rethrown, so elements added before the failure stay in the dictionary.
        /// </summary>
        public LibSolverStringTable(string p_file_name)
        {
            try
            {
                // The dictionary is created before the file is loaded, so it exists, possibly
                // empty, even when the load fails.
                dictionary_x_element = new Dictionary<string, XmlElement>();

                XmlDocument doc = new XmlDocument();
                doc.Load(p_file_name);

                foreach (XmlElement element in doc.DocumentElement.OfType<XmlElement>())
                {
                    string ID = element.Attributes["ID"].Value;
                    dictionary_x_element.Add(ID, element);
                }
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException("Error: Could not read xml file from disk. Original error: ", ex);
            }
        }
        /// <summary>
        /// Chooses the file by caller, or by system when the caller is none of ESA, RFEM or DEVE.
        /// The name is relative, so it is resolved against the current working directory.
        /// </summary>
        public LibSolverStringTable()
        {
            try
            {
                string file_name = null;

                switch (LibGlob.Arguments.caller)
                {
                    case eCaller.ESA: file_name = "SolverStrings.xml"; break;
                    case eCaller.RFEM: file_name = "RF_RC_Solv_Strings.xml"; break;
                    case eCaller.DEVE:
                        file_name = "SolverStrings.xml";
                        // For DEVE the choice depends on data_ee.system compared
                        // case-insensitively with RFEM, so data_ee must already be set.
                        if (LibGlob.data_ee.system.ToUpper() == "RFEM") file_name = "RF_RC_Solv_Strings.xml";
                        break;
                    default:
                        switch (LibGlob.Arguments.system)
                        {
                            case eSystem.ESA: file_name = "SolverStrings.xml"; break;
                            default: file_name = "RF_RC_Solv_Strings.xml"; break;
                        }
                        break;
                }

                dictionary_x_element = new Dictionary<string, XmlElement>();

                XmlDocument doc = new XmlDocument();
                doc.Load(file_name);

                foreach (XmlElement element in doc.DocumentElement.OfType<XmlElement>())
                {
                    string ID = element.Attributes["ID"].Value;
                    dictionary_x_element.Add(ID, element);
                }
            }
            catch (Exception ex)
            {
                LibGlob.MessageBoxShowException("Error: Could not read xml file from disk. Original error: ", ex);
            }
        }
        /// <summary>
        /// Opens a generated switch and emits its default case first, so any ID or language with no
        /// case of its own makes the generated GetText return "?".
        /// </summary>
        private void SwitchStart(List<string> lines, string id)
        {
            lines.Add("switch (" + id + ")");
            lines.Add("{");
            lines.Add("default:");
            lines.Add("text = \"?\"; ");
            lines.Add("break;");
        }
        /// <summary>
        /// Closes an inner LANG switch and emits the break that ends the enclosing ID case.
        /// </summary>
        private void SwitchEnd(List<string> lines)
        {
            lines.Add("}");
            string s ="break;";
            lines.Add(s);
        }
        private void SwitchEndEnd(List<string> lines)
        {
            lines.Add("}");
        }
        private void CaseAdd(string name, List<string> lines)
        {
            string s ="case \"" + name + "\":";
            lines.Add(s);
        }
        private void CaseEnd(List<string> lines)
        {
            string s = "break;";
            lines.Add(s);
        }
        /// <summary>
        /// Emits a whole case as one line. Double quotes in the text become single quotes, because
        /// a lone double quote would end the verbatim string, so a text reading say "x" is written
        /// as say 'x'.
        /// </summary>
        private void CaseAdd(string name, string text, List<string> lines)
        {
            string s = "case \"" + name + "\":";
            s = s + "text=  @\"" + text.Replace('"', '\'') + "\";";
            s = s + "break;";
            lines.Add(s); ;
        }
        /// <summary>
        /// Generates C# source: a partial static class in namespace Solver.XML whose GetText(ID,
        /// LANG) switches on the ID and then on the language child names, and writes it to
        /// file_name.
        /// </summary>
        public void LoadSolverStringsEsa(string file_name, string class_name)
        {
            List<string> l = new List<string>();
            l.Add(@"using System;");
            l.Add(@"using System.Collections.Generic;");
            l.Add(@"using System.IO;");
            l.Add(@"using System.Drawing;");
            l.Add(@"using System.Windows.Forms;");
            l.Add(@"using System.Globalization;");
            l.Add(@"using Solver.JSON;");
            l.Add(@"");
            l.Add(@"namespace Solver.XML");
            l.Add(@"{");
            l.Add(@"public static partial class " + class_name);
            l.Add(@"{");
            l.Add(@"public static string GetText(string ID, string LANG = ""ENU"")");
            l.Add(@"{");
            l.Add(@"string text = """";");
            SwitchStart(l, "ID");
            foreach (KeyValuePair<string, XmlElement> kvp in dictionary_x_element)
            {
                CaseAdd(kvp.Key, l);
                SwitchStart(l, "LANG");

                // Every child node of the element becomes a case named by its Name, with its
                // InnerText as the text.
                foreach (XmlNode node in kvp.Value)
                {
                    CaseAdd(node.Name, node.InnerText, l);
                }
                SwitchEnd(l);
            }
            SwitchEndEnd(l);
            l.Add(@"return text;");
            l.Add(@"}");
            l.Add(@"}");
            l.Add(@"}");

            File.WriteAllLines(file_name, l);
        }
        /// <summary>
        /// Produces the same generated source as LoadSolverStringsEsa, from the same dictionary.
        /// </summary>
        public void VygenerujSolverStringsCs(string file_name, string class_name)
        {
            List<string> l = new List<string>();
            l.Add(@"using System;");
            l.Add(@"using System.Collections.Generic;");
            l.Add(@"using System.IO;");
            l.Add(@"using System.Drawing;");
            l.Add(@"using System.Windows.Forms;");
            l.Add(@"using System.Globalization;");
            l.Add(@"using Solver.JSON;");
            l.Add(@"");
            l.Add(@"namespace Solver.XML");
            l.Add(@"{");
            l.Add(@"public static partial class " + class_name);
            l.Add(@"{");
            l.Add(@"public static string GetText(string ID, string LANG = ""ENU"")");
            l.Add(@"{");
            l.Add(@"string text = """";");
            SwitchStart(l, "ID");
            foreach (KeyValuePair<string, XmlElement> kvp in dictionary_x_element)
            {
                CaseAdd(kvp.Key, l);
                SwitchStart(l, "LANG");

                foreach (XmlNode node in kvp.Value)
                {
                    CaseAdd(node.Name, node.InnerText, l);
                }
                SwitchEnd(l);
            }
            SwitchEndEnd(l);
            l.Add(@"return text;");
            l.Add(@"}");
            l.Add(@"}");
            l.Add(@"}");

            File.WriteAllLines(file_name, l);
        }
        /// <summary>
        /// Adds key as an offset to the numeric value of the table start and looks up the resulting
        /// integer key.
        /// </summary>
        public string LoadString(eStringTable start_index, int key)
        {
            int index = (int)start_index + key;
            return LoadString(index);
        }
        /// <summary>
        /// The ranges do not overlap, so exactly one assignment takes effect; for example 11500
        /// selects IDS_B_0000, 20000 and above select IDS_X_0000, and negative keys fall to
        /// IDS_E_0000.
        /// </summary>
        private eStringTable GetStringTable(int key)
        {
            eStringTable start_index = eStringTable.IDS_E_0000;

            if (key < 11000) start_index = eStringTable.IDS_E_0000;
            if (key >= 11000 && key < 12000) start_index = eStringTable.IDS_B_0000;
            if (key >= 12000 && key < 15000) start_index = eStringTable.IDS_N_0000;
            if (key >= 15000 && key < 16000) start_index = eStringTable.IDS_G_0000;
            if (key >= 16000 && key < 20000) start_index = eStringTable.IDS_D_0000;
            if (key >= 20000) start_index = eStringTable.IDS_X_0000;

            return start_index;
        }
        private string GetElementNameBase(int key)
        {
            eStringTable start_index = GetStringTable(key);
            // The first six characters of the enum name form the prefix; for example IDS_B_0000
            // gives BSOLV_IDS_B_.
            return "BSOLV_" + start_index.ToString().Substring(0, 6);
        }
        private string GetElementNameShort(int key)
        {
            // The suffix is the key's offset from its table's numeric value, without padding.
            return GetElementNameBase(key) + (key - (int)GetStringTable(key)).ToString();
        }
        /// <summary>
        /// Same as the short name but with the offset left-padded with zeros to four digits, so an
        /// offset of 25 gives 0025 here and 25 in the short name; offsets of four or more digits
        /// are unchanged.
        /// </summary>
        private string GetElementNameLong(int key)
        {
            string s = GetElementNameBase(key);
            int i = key - (int)GetStringTable(key);
            string s2 = i.ToString();
            while (s2.Length < 4)
                s2 = "0" + s2;
            return s + s2;
        }
        public bool TryGetValue(int key, out XmlElement out_element)
        {
            // The unpadded name is tried first, and the padded name only if it is missing.
            if (dictionary_x_element.TryGetValue(GetElementNameShort(key), out out_element)) return true;
            if (dictionary_x_element.TryGetValue(GetElementNameLong(key), out out_element)) return true;

            return false;
        }
        public bool TryGetValue(eSolverStringsXml key, out XmlElement out_element)
        {
            return dictionary_x_element.TryGetValue(key.ToString(), out out_element);
        }
        public string LoadString(eSolverStringsXml key)
        {
            string s_text = "";

            XmlElement element;
            if (this.TryGetValue(key, out element))
            {
                // Reads the text for the argument language and falls back to ENU when that text is
                // empty or missing.
                s_text = GetInnerText(element, ((BaseArguments)LibGlob.Arguments).lang.ToString());
                if (s_text == "")
                {
                    s_text = GetInnerText(element, eLang.ENU.ToString());
                }
            }
            else
            {
                s_text = "Message about Error '" + key.ToString() + "' not found!";
            }
            return s_text;
        }
        public string LoadString(int key)
        {
            string s_text = "";

            XmlElement element;
            if (this.TryGetValue(key, out element))
            {
                s_text = GetInnerText(element, ((BaseArguments)LibGlob.Arguments).lang.ToString());
                if (s_text == "")
                {
                    s_text = GetInnerText(element, eLang.ENU.ToString());
                }
            }
            else
            {
                // An unknown integer key produces a message built from entry 10000 with the key
                // inserted.
                s_text = GetMessageErrorNotFound(key);
            }
            return s_text;
        }
        /// <summary>
        /// Takes entry 10000 in the current language, with no ENU fallback, and puts the key in
        /// place of its first '#', keeping any later '#' separators. For example, with the text "A
        /// # B # C" and key 77, the parts "A ", " B ", " C" are rejoined as "A 77 B # C". A text
        /// with no '#' is returned without the key.
        /// </summary>
        public string GetMessageErrorNotFound(int key)
        {
            string s_text = "";

            char separator = '#';
            XmlElement element;
            if (this.TryGetValue(10000, out element))
            {
                s_text = GetInnerText(element, ((BaseArguments)LibGlob.Arguments).lang.ToString());
                string[] strings = s_text.Split(separator);
                s_text = "";
                int i_index = 0;
                foreach (string s in strings)
                {
                    i_index = i_index + 1;
                    if (i_index != 1)
                    {
                        if (i_index == 2)
                            s_text = s_text + key.ToString();
                        else
                            s_text = s_text + separator;
                    }
                    s_text = s_text + s;
                }
            }
            else
            {
                s_text = "Message about Error not found!";
            }
            return s_text;
        }
    }
}

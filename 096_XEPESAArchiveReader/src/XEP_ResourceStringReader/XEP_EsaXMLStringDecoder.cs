using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using XEP_Common;

namespace XEP_ResourceStringReader
{
    /// <summary>
    /// Texts of a project file name their strings by code, written "@{code}"; the code strings of a module
    /// are an XML file of the host's installation (root element with String elements: Code and Text
    /// attributes). A text that is no code, or whose code the file lacks, stays as it is.
    /// </summary>
    public static class XEP_EsaXMLStringDecoder
    {
        private static readonly Dictionary<string, Dictionary<string, string>> s_files = new Dictionary<string, Dictionary<string, string>>();

        public static string DecodeEsaStringAndValueFromResource(string text, string resourceXmlFile)
        {
            if (text == null || !text.StartsWith("@{") || !text.EndsWith("}"))
                return text;
            return CodeStrings(resourceXmlFile).TryGetValue(text.Substring(2, text.Length - 3), out var decoded) ? decoded : text;
        }

        private static Dictionary<string, string> CodeStrings(string resourceXmlFile)
        {
            lock (s_files)
            {
                if (!s_files.TryGetValue(resourceXmlFile, out var strings))
                {
                    string path = Path.Combine(ESADependencies.GetCurrentExecutingDirectory(), resourceXmlFile);
                    strings = File.Exists(path)
                        ? XDocument.Load(path).Root.Elements("String").ToDictionary(e => (string)e.Attribute("Code"), e => (string)e.Attribute("Text"))
                        : new Dictionary<string, string>();
                    s_files[resourceXmlFile] = strings;
                }
                return strings;
            }
        }
    }
}

using System.Collections.Generic;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// One parsed line of an EMD file, "(:Name :Att value value2 :Text "a b" )" indented by two
    /// spaces per level, with the lines nested under it. A value without an attribute name is
    /// kept under NoNameAttribut; a string value keeps its quotes, so the attribute knows it is a
    /// string. A line without "(:" (blank or foreign) gets the level -1 and is skipped.
    /// </summary>
    internal class XEP_EmdLine : IXEP_EmdLine
    {
        private readonly List<KeyValuePair<string, string>> m_attributes = new List<KeyValuePair<string, string>>();

        public XEP_EmdLine()
        {
            Name = string.Empty;
            Lines = new List<IXEP_EmdLine>();
            IntendationLevel = -1;
        }

        public string Name { get; private set; }

        public List<IXEP_EmdLine> Lines { get; }

        public int LineIndex { get; private set; }

        public int IntendationLevel { get; private set; }

        /// <summary>
        /// Makes this line the container of a document's top-level lines, above every level.
        /// </summary>
        public void CreateFakeRoot()
        {
            Name = XEP_EmdFileConstants.c_fakeRootElementName;
            LineIndex = -1;
            IntendationLevel = -1;
        }

        public void Parse(string line, int lineIndex)
        {
            LineIndex = lineIndex;
            int start = line.IndexOf(XEP_EmdFileConstants.c_elementStart);
            if (start < 0)
            {
                IntendationLevel = -1;
                return;
            }

            IntendationLevel = start / XEP_EmdIntendationGetter.c_oneIntendt.Length;

            int end = line.LastIndexOf(')');
            string content = end > start ? line.Substring(start + 2, end - start - 2) : line.Substring(start + 2);
            int pos = 0;
            Name = ReadToken(content, ref pos);

            while (SkipSpaces(content, ref pos))
            {
                if (content[pos] != XEP_EmdFileConstants.c_atributStart[0])
                {
                    m_attributes.Add(new KeyValuePair<string, string>(XEP_EmdFileConstants.c_noNameAttribut, ReadToken(content, ref pos)));
                    continue;
                }

                pos++;
                string attName = ReadToken(content, ref pos);
                string value = string.Empty;
                if (SkipSpaces(content, ref pos) && content[pos] != XEP_EmdFileConstants.c_atributStart[0])
                {
                    value = ReadToken(content, ref pos);
                }
                m_attributes.Add(new KeyValuePair<string, string>(attName, value));
            }
        }

        public IXEP_EmdElement CreateEmdElement()
        {
            IXEP_EmdElement element = XEP_EmdFactory.CreateEmdElement();
            element.Name = Name;
            foreach (var att in m_attributes)
            {
                element.AddAttribute(XEP_EmdFactory.CreateEmdAttribute(att.Key, att.Value));
            }
            foreach (IXEP_EmdLine line in Lines)
            {
                element.LoadEmdElement(line.CreateEmdElement());
            }
            return element;
        }

        public void ReverseLines()
        {
            Lines.Reverse();
            foreach (IXEP_EmdLine line in Lines)
            {
                line.ReverseLines();
            }
        }

        /// <summary>
        /// Moves past spaces; false when nothing follows.
        /// </summary>
        private static bool SkipSpaces(string content, ref int pos)
        {
            while (pos < content.Length && content[pos] == ' ')
            {
                pos++;
            }
            return pos < content.Length;
        }

        /// <summary>
        /// A quoted token runs to the closing quote, quotes included; any other to the next space.
        /// </summary>
        private static string ReadToken(string content, ref int pos)
        {
            int from = pos;
            if (pos < content.Length && content[pos] == XEP_EmdFileConstants.c_attributeValueStringStart[0])
            {
                int close = content.IndexOf(XEP_EmdFileConstants.c_attributeValueStringStart[0], pos + 1);
                pos = close < 0 ? content.Length : close + 1;
                return content.Substring(from, pos - from);
            }
            while (pos < content.Length && content[pos] != ' ')
            {
                pos++;
            }
            return content.Substring(from, pos - from);
        }
    }
}

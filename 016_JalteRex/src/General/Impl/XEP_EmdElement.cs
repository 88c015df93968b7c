using System.Collections.Generic;
using System.IO;
using JalteRex.General.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.General.Impl
{
    /// <summary>
    /// One element of an EMD document: a name, its attributes in file order and its child
    /// elements. Written as one line "(:Name :Att value ... )", children on the lines below, one
    /// indentation level deeper.
    /// </summary>
    internal class XEP_EmdElement : IXEP_EmdElement
    {
        public XEP_EmdElement()
        {
            Name = string.Empty;
            Elements = new List<IXEP_EmdElement>();
            AttHelp = new List<IXEP_EmdAttribute>();
        }

        public string Name { get; set; }

        public List<IXEP_EmdElement> Elements { get; }

        public List<IXEP_EmdAttribute> AttHelp { get; }

        public void AddAttribute(IXEP_EmdAttribute att)
        {
            AttHelp.Add(att);
        }

        /// <summary>
        /// The first attribute of that name, or null when the element has none.
        /// </summary>
        public IXEP_EmdAttribute GetAttribute(string attName)
        {
            return AttHelp.Find(att => att.Name == attName);
        }

        /// <summary>
        /// Adds the element as the last child.
        /// </summary>
        public void LoadEmdElement(IXEP_EmdElement elem)
        {
            Elements.Add(elem);
        }

        public void Save(TextWriter fileWriter, IXEP_EmdIntendationGetter intendationGetter)
        {
            fileWriter.Write(intendationGetter.GetIntendation() + XEP_EmdFileConstants.c_elementStart + Name);
            foreach (IXEP_EmdAttribute att in AttHelp)
            {
                att.Save(fileWriter);
            }
            fileWriter.WriteLine(XEP_EmdFileConstants.c_elementEnd);

            intendationGetter.IntendationLevel++;
            foreach (IXEP_EmdElement element in Elements)
            {
                element.Save(fileWriter, intendationGetter);
            }
            intendationGetter.IntendationLevel--;
        }
    }
}

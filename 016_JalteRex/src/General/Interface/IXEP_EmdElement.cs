/*
 * A named EMD element that holds child elements and attributes. Attributes are added one at a time
 * and looked up by name. LoadEmdElement takes another element, and Save writes through a
 * TextWriter using an indentation getter.
 */
using System.Collections.Generic;
using System.IO;

namespace JalteRex.General.Interface
{
    public interface IXEP_EmdElement
    {
        string Name { get; set; }

        List<IXEP_EmdElement> Elements { get; }

        List<IXEP_EmdAttribute> AttHelp { get; }

        void AddAttribute(IXEP_EmdAttribute att);

        IXEP_EmdAttribute GetAttribute(string attName);

        void LoadEmdElement(IXEP_EmdElement elem);

        void Save(TextWriter fileWriter, IXEP_EmdIntendationGetter intendationGetter);
    }
}

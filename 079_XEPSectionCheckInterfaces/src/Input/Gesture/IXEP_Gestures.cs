/*
 * XML-serializable collection holding the gestures to run, typed as IXEP_Gesture.
 */
using System.Collections.Generic;
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input.Gesture
{
    public interface IXEP_Gestures : IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        ICollection<IXEP_Gesture> Gestures { get; set; }
    }
}

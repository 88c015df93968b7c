/*
 * Collection of gesture results that can itself be read from and created as XML.
 */
using System.Collections.Generic;
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input.Gesture
{
    public interface IXEP_GestureResults : IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        ICollection<IXEP_GestureResult> GestureResults { get; set; }
    }
}

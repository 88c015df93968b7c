/*
 * Outcome of a gesture: its gesture type and a numeric value, handled through the XML reader and
 * creator interfaces it inherits.
 */
using PrideLor.Xml;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace XEP_SectionCheckInterfaces.Input.Gesture
{
    public interface IXEP_GestureResult : IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        XEP_eGestureType InputGesture { get; set; }
        double Value { get; set; }
    }
}

/*
 * Runnable gesture identified by a read-only ClcID and CombiID, also readable from and writable to
 * XML.
 */
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input.Gesture
{
    public interface IXEP_GetCheckValueGesture : IXEP_Gesture, IXEP_XmlElemReader, IXEP_XmlElemCreator, IXEP_GestureBase
    {
        int ClcID { get; }
        int CombiID { get; }
    }
}

/*
 * Pairs the gestures to run with their results, both settable and serializable to XML;
 * RunAllGestrures is the call that runs the gestures.
 */
using PrideLor.Xml;
using XEP_SectionCheckInterfaces.Input.Gesture;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Settings only for unit tests.
    /// </summary>
    public interface IXEP_UnitTestSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        void RunAllGestrures();
        IXEP_Gestures Gestures { get; set; }
        IXEP_GestureResults Results { get; set; }
    }
}

using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input.Gesture
{
    /// <summary>
    /// A gesture of a unit-test run that is read from and written to the input XML.
    /// </summary>
    public interface IXEP_Gesture : IXEP_GestureBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
    }

    /// <summary>
    /// Gesture that starts the calculation of all checks.
    /// </summary>
    public interface IXEP_CalculateAllGesture : IXEP_Gesture
    {
    }

    /// <summary>
    /// Gesture that waits until the application is idle.
    /// </summary>
    public interface IXEP_WaitGesture : IXEP_GestureBase
    {
    }
}

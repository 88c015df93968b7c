/*
 * Declares a dialog service with a caption, a display switch and three message methods, each
 * returning the MessageBoxResult.
 */
using System.Windows;

namespace XEP_Interfaces
{
    /// <summary>
    /// Per-call display choice. Every show method defaults to eShowDefault when the caller omits
    /// it.
    /// </summary>
    public enum XEP_DialogDisplayState
    {
        eShowDefault,
        eShowAlways,
        eShowNo
    }

    public interface XEP_IDialogService
    {
        string Caption { get; set; }
        
        bool DisplayDialog { get; set; }

        MessageBoxResult ShowInform(string message, XEP_DialogDisplayState state = XEP_DialogDisplayState.eShowDefault);

        MessageBoxResult ShowError(string message, XEP_DialogDisplayState state = XEP_DialogDisplayState.eShowDefault);

        MessageBoxResult ShowQuestion(string message, XEP_DialogDisplayState state = XEP_DialogDisplayState.eShowDefault);
    }
}

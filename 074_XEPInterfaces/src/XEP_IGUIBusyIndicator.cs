/*
 * Declares busy-indicator state: a busy flag, its text and the cancel-button options.
 */
namespace XEP_Interfaces
{
    public interface XEP_IGUIBusyIndicator
    {
        bool IsBusy { get; set; }
        string BusyContent { get; set; }
        bool Canceling { get; set; }
        bool DisplayCancelButton { get; set; }
    }
}

/*
 * Declares a status bar whose items live in an ObservableCollection, so bound views receive add
 * and remove notifications.
 */
using System.Collections.ObjectModel;

namespace XEP_Interfaces
{
    public interface XEP_IStatusBarService
    {
        void Add(XEP_StatusBarBasicItem item);

        bool Remove(XEP_StatusBarBasicItem item);

        ObservableCollection<XEP_StatusBarBasicItem> Items { get; set; }
    }
}

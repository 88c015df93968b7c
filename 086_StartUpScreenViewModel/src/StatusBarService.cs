/*
 * Keeps the ordered list of status-bar items that the window binds to, and is exported through MEF
 * as XEP_IStatusBarService. Left-aligned items are kept before right-aligned ones. Add inserts
 * separator entries between neighbours, and Remove takes away the separator directly before the
 * item it removes. An item that is already present is ignored, so callers can call Add repeatedly.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using XEP_Common;
using XEP_Interfaces;

namespace StartUpScreen.ViewModel
{
    /// <summary>
    /// impelmentation of status text service (user info in the bottom).
    /// </summary>
    [Export(typeof(XEP_IStatusBarService))]
    class StatusBarService : NotifyPropertyChangedImpl, XEP_IStatusBarService
    {
        #region private fields

        private ObservableCollection<XEP_StatusBarBasicItem> _items = new ObservableCollection<XEP_StatusBarBasicItem>();

        #endregion

        #region IStatusBarService

        public void Add(XEP_StatusBarBasicItem item)
        {
            if (_items.Contains(item) == true)
                return;
            // A right-aligned item is always appended. It gets a separator only when the last
            // entry is also right-aligned: adding R2 to [L1, R1] gives [L1, R1, sep, R2], while
            // adding R1 to [L1] gives [L1, R1].
            if (item.RightAlignment == true)
            {
                XEP_StatusBarBasicItem lastStatusItem = _items.LastOrDefault();
                if (lastStatusItem != null && lastStatusItem.RightAlignment == true)
                {
                    _items.Add(new XEP_StatusBarBasicItem() { Type = XEP_StatusBarBasicItemType.eSeparator });
                }
                _items.Add(item);
            }
            else
            {
                XEP_StatusBarBasicItem firstRightStatusItem = _items.FirstOrDefault(t => t.RightAlignment == true);
                if (firstRightStatusItem == null)
                {
                    if (0 < _items.Count)
                    {
                        _items.Add(new XEP_StatusBarBasicItem() { Type = XEP_StatusBarBasicItemType.eSeparator });
                    }
                    _items.Add(item);
                }
                else
                {
                    // Example: adding L2 to [L1, R1] first inserts a separator at index 1, then
                    // inserts L2 before R1, giving [L1, sep, L2, R1]. When R1 is at index 0, no
                    // separator is added.
                    if (0 < _items.IndexOf(firstRightStatusItem))
                    {
                        _items.Insert(_items.IndexOf(firstRightStatusItem), new XEP_StatusBarBasicItem() { Type = XEP_StatusBarBasicItemType.eSeparator });
                    }
                    _items.Insert(_items.IndexOf(firstRightStatusItem), item);
                }
            }
        }
        /// <summary>
        /// Remove status bar item
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Remove(XEP_StatusBarBasicItem item)
        {
            if (_items.Contains(item) == false)
            {
                return false;
            }
            int indexOfItem = _items.IndexOf(item);
            // Example: removing L2 from [L1, sep, L2, R1] also removes the separator before it,
            // leaving [L1, R1].
            if (0 < indexOfItem && _items[indexOfItem - 1].Type == XEP_StatusBarBasicItemType.eSeparator)
            {
                _items.Remove(_items[indexOfItem - 1]);
            }
            return _items.Remove(item);
        }

        /// <summary>
        /// status bar items
        /// </summary>
        public ObservableCollection<XEP_StatusBarBasicItem> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
                NotifyPropertyChanged("Items");
            }
        }

        #endregion
    }
}

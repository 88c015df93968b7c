/*
 * Tree node that owns child items and controls how expansion spreads through them. A plain expand
 * opens only this node. A collapse, or an expand made during ExpandAll, passes the new state down
 * to each child, and children that are DirectoryItems pass it on again.
 */
using Telerik.Windows.Data;

namespace XEP_NewProject.Model
{
    /// <summary>
    /// Item v adresari
    /// </summary>
    public class DirectoryItem : Item
    {
        public DirectoryItem()
        {
            Items = new RadObservableCollection<Item>();
        }

        /// <summary>
        /// Subitemy
        /// </summary>
        public RadObservableCollection<Item> Items { get; set; }

        /// <summary>
        ///     Rozexpadovani
        /// </summary>
        public override bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                // The static DisableExpanding freezes every node at once, so neither the state nor
                // the notification changes.
                if(DisableExpanding)
                {
                    return;
                }
                _isExpanded = value;
                NotifyPropertyChanged("IsExpanded");
                // Stopping here keeps a normal expand to one level. Collapse always falls through,
                // so collapsing a node closes its whole subtree.
                if (!_expadnAllSubItems && _isExpanded)
                {
                    return;
                }
                foreach (Item item in Items)
                {
                    item.IsExpanded = _isExpanded;
                }
            }
        }

        /// <summary>
        /// Rozexpaduje vse.
        /// </summary>
        public override void ExpandAll()
        {
            // The static flag is shared by every item, so the whole subtree cascades the expand.
            // It must be reset afterwards, or later single-node expands would cascade too.
            _expadnAllSubItems = true;
            IsExpanded = true;
            _expadnAllSubItems = false;
        }
        /// <summary>
        /// Zavre vse.
        /// </summary>
        public override void ColapseAll()
        {
            IsExpanded = false;
        }
    }
}

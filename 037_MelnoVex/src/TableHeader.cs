/*
 * Ordered list of header cell items. Table writes them as the symbol row and, when any item has
 * unit text, as a unit row.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class TableHeader
    {
        public TableHeader()
        {
            Items = new List<TableCellItemBase>();
        }

        public List<TableCellItemBase> Items { get; }

        public void Add(TableCellItemBase headerItem)
        {
            Items.Add(headerItem);
        }
    }
}

/*
 * Holds the ordered cells of one table row, which Table reads by index when it writes the body.
 */
using System.Collections.Generic;

namespace MelnoVex
{
    public class TableRow
    {
        private readonly List<TableCellItemBase> _row = new List<TableCellItemBase>();

        public TableRow()
        {
        }

        /// <summary>
        /// Keeps the given list itself. A null list makes Add, Cell and Count throw.
        /// </summary>
        public TableRow(List<TableCellItemBase> row)
        {
            _row = row;
        }

        public void Add(TableCellItemBase cellItem)
        {
            _row.Add(cellItem);
        }

        /// <summary>
        /// Throws for an index outside 0 to Count - 1.
        /// </summary>
        public TableCellItemBase Cell(int index)
        {
            return _row[index];
        }

        public int Count => _row.Count;
    }
}

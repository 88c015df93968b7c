/*
 * Holds the ordered rows of a table body; Table renders nothing when this list is empty.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace MelnoVex
{
    public class TableBody 
    {
        public List<TableRow> Rows { get; } = new List<TableRow>();

        public void AddRow(TableRow row)
        {
            this.Rows.Add(row);
        }
    }
}

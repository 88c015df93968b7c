/*
 * Saves and restores the column widths of a RadTreeListView as one text value. Widths are written
 * with Telerik's GridViewLengthConverter in invariant form, each followed by a space. Restoring
 * splits that text and applies the widths to columns by position. Both directions do nothing when
 * ListView is null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace XEP_NewProject.Model
{
    public class ListViewPersist
    {
        /// <summary>
        /// List view
        /// </summary>
        public RadTreeListView ListView { get; set; }

        /// <summary>
        /// Column value - sirka
        /// </summary>
        private class ColumnValue
        {
            /// <summary>
            /// Holds one parsed width between splitting the saved text and assigning it to a
            /// column.
            /// </summary>
            public GridViewLength Width { get; set; }
        }

        /// <summary>
        /// Get list view value
        /// </summary>
        /// <returns></returns>
        public string GetListViewValue()
        {
            // Without a list view, the saved value is empty, and SetListViewValue ignores an empty
            // value on restore.
            if(ListView == null)
            {
                return string.Empty;
            }
            string value = string.Empty;
            GridViewLengthConverter lenConv = new GridViewLengthConverter();
            foreach (GridViewColumn c in ListView.Columns)
            {                
                // For three columns this yields three tokens, each followed by a space, so the
                // text always ends with a trailing space.
                value += lenConv.ConvertToInvariantString(c.Width);
                value += " ";
            }
            return value;
        }

        /// <summary>
        /// set list view
        /// </summary>
        public void SetListViewValue(string gridValue)
        {
            if (ListView == null || string.IsNullOrEmpty(gridValue))
            {
                return;
            }
            List<ColumnValue> columValues = GetColumnValue(gridValue);
            int counter = 0;
            // Widths are matched to columns by index. Extra saved values beyond the column count
            // are skipped, and columns without a saved value keep their current width.
            foreach (ColumnValue cv in columValues)
            {
                if(counter >= ListView.Columns.Count)
                {
                    continue;
                }
                ListView.Columns[counter].Width = cv.Width;
                ++counter;
            }
        }

        /// <summary>
        /// Konvertuje string s hodnotami column widt
        /// </summary>
        /// <param name="gridValue">string widt</param>
        private List<ColumnValue> GetColumnValue(string gridValue)
        {
            List<ColumnValue> columValues = new List<ColumnValue>();

            // RemoveEmptyEntries drops the empty piece left by the trailing space and any doubled
            // spaces.
            string[] splited = gridValue.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < splited.Length; ++i)
            {
                ColumnValue cv = new ColumnValue();

                TypeConverter converter = new GridViewLengthConverter();
                // Parsing uses the invariant culture, matching the invariant form GetListViewValue
                // writes.
                cv.Width = (GridViewLength)converter.ConvertFromInvariantString(splited[i]);
                columValues.Add(cv);
            }
            return columValues;
        }
    }
}

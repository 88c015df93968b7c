/*
 * Records a grid's sorted column and direction at construction so that Restore can reapply that
 * sort later; it does nothing if no column was sorted.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System;

namespace CalcEditor
{
	internal struct TColSort
	{

		private DataGridViewColumn Col;

		private ListSortDirection Dir;

		private DataGridView DG;


		public TColSort(DataGridView _DG)
		{
			DG = _DG;
			Col = DG.SortedColumn;
			Dir = (DG.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
		}

		public void Restore()
		{
			if (Col != null)
			{
				DG.Sort(Col, Dir);
			}
		}
	}

}

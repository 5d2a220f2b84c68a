/*
 * Orders ListView rows by the text of one subitem column, column 0 by default, using
 * culture-sensitive string comparison of both items.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace IXTEREN.WareHouse.Common
{

	public class ListViewItemComparer : IComparer 
	{
		private int col;
		public ListViewItemComparer() 
		{
			col = 0;
		}
		public ListViewItemComparer(int column) 
		{
			col = column;
		}
		public int Compare(object x, object y) 
		{
			return String.Compare(((ListViewItem)x).SubItems[col].Text,
				((ListViewItem)y).SubItems[col].Text);
		}

	}
}

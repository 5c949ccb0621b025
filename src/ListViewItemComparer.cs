using System.Collections;
using System.Windows.Forms;

namespace GDM
{
    /// <summary>
    /// Orders list view rows by the text of one column, ascending.
    /// </summary>
    public class ListViewItemComparerStd : IComparer
    {
        private int col;

        public ListViewItemComparerStd(int column)
        {
            col = column;
        }

        public int Compare(object x, object y)
        {
            return string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
        }
    }

    /// <summary>
    /// Orders list view rows by the text of one column, descending.
    /// </summary>
    public class ListViewItemComparerRev : IComparer
    {
        private int col;

        public ListViewItemComparerRev(int column)
        {
            col = column;
        }

        public int Compare(object x, object y)
        {
            return string.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
        }
    }
}

/*
 * A details-view list with full-row selection and grid lines whose rows carry their data object in
 * Tag; rows are added as placeholders with AddEmptyRow and read back as a typed list with ToList.
 */
using ChartForms.RealChartEx;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChartForms
{
    public class MyListView : ListViewNF
    {
        public ListViewItem LastFocusedItem;
        public MyListView()
            : base()
        {
            this.View = System.Windows.Forms.View.Details;
            this.FullRowSelect = true;
            this.GridLines = true;
            this.LastFocusedItem = null;
        }
        public ListViewItem AddEmptyRow(object tag)
        {
            ListViewItem new_item = new ListViewItem();
            new_item.Tag = tag;
            // Runs Columns.Count - 1 times because the item's own text fills the first column:
            // with 4 columns it gets 3 "-" subitems.
            for (int i = 0; i < this.Columns.Count - 1; i++)
                new_item.SubItems.Add("-");
            this.Items.Add(new_item);
            return new_item;
        }
        public List<T> ToList<T>()
        {
            List<T> list = new List<T>();
            foreach (ListViewItem item in this.Items)
                list.Add((T)item.Tag);
            return list;
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Stores the first selected item when the left button goes down, or null if none is
            // selected, before the base handler runs.
            if (e.Button == MouseButtons.Left)
            {
                if (SelectedItems.Count > 0)
                    LastFocusedItem = SelectedItems[0];
                else
                    LastFocusedItem = null;
            }
            base.OnMouseDown(e);
        }
    }
}

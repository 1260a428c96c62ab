using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace cb
{
    public class GridSortHelper
    {
        // sorts the list bound to the grid by the clicked column: ascending on even clicks, descending on odd
        public static void ejs(DataGridView grid, DataGridViewCellMouseEventArgs e, int clickCount)
        {
            IList list = grid.DataSource as IList;
            if (list == null || list.Count < 2 || e.ColumnIndex < 0) return;
            DataGridViewColumn column = grid.Columns[e.ColumnIndex];
            PropertyDescriptor prop = TypeDescriptor.GetProperties(list[0])[column.DataPropertyName];
            if (prop == null) return;
            bool ascending = clickCount % 2 == 0;
            List<object> items = ascending
                ? list.Cast<object>().OrderBy(x => prop.GetValue(x)).ToList()
                : list.Cast<object>().OrderByDescending(x => prop.GetValue(x)).ToList();
            for (int i = 0; i < items.Count; i++) list[i] = items[i];
            ((CurrencyManager)grid.BindingContext[list]).Refresh();
            column.HeaderCell.SortGlyphDirection = ascending ? SortOrder.Ascending : SortOrder.Descending;
        }
    }
}

using System.Linq;
using System.Windows.Forms;

namespace AlnoZa.Controls
{
    // The track list: its first column numbers the rows.
    public class SkinListView : ListView
    {
        // Renumbers the rows, then redraws the list.
        public override void Refresh()
        {
            Refresh(true);
        }

        // The rows are made anew as they are renumbered: under Mono the cells of a cloned row
        // still belong to the row it was cloned from, and are drawn in that row's place.
        public void Refresh(bool renumber)
        {
            for (int i = 0; renumber && i < Items.Count; i++)
            {
                ListViewItem item = Items[i];
                string[] texts = item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(cell => cell.Text).ToArray();
                texts[0] = (i + 1).ToString();
                bool selected = item.Selected;
                Items[i] = new ListViewItem(texts) { Name = item.Name, Tag = item.Tag };
                Items[i].Selected = selected;
            }
            base.Refresh();
        }
    }
}

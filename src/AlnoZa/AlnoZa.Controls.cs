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

        public void Refresh(bool renumber)
        {
            if (renumber)
                for (int i = 0; i < Items.Count; i++)
                    Items[i].Text = (i + 1).ToString();
            base.Refresh();
        }
    }
}

using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace AlnoZa.Resources
{
    // The program's texts (AlnoZa.Resources.resx, German in AlnoZa.Resources.de.resx) and images.
    public static class CommonData
    {
        public static readonly ResourceManager ResourceManager = new ResourceManager(typeof(CommonData));

        // Blank placeholder pictures for the command images.
        public static readonly Image Play = new Bitmap(16, 16);
        public static readonly Image Stop = new Bitmap(16, 16);
        public static readonly Image Progress = new Bitmap(16, 16);

        public static string OpenInExternalPlayer { get { return GetString("OpenInExternalPlayer"); } }
        public static string FilesNotOpened { get { return GetString("FilesNotOpened"); } }
        public static string Warning { get { return GetString("Warning"); } }
        public static string Continue { get { return GetString("Continue"); } }
        public static string Information { get { return GetString("Information"); } }
        public static string Error { get { return GetString("Error"); } }
        public static string NotEnoughSpace { get { return GetString("NotEnoughSpace"); } }

        public static string GetString(string name)
        {
            return string.IsNullOrEmpty(name) ? null : ResourceManager.GetString(name);
        }

        // Sets the text of the control, its children, tool strip items, context menu and columns
        // from the string named by each one's Name, where there is one.
        public static void ApplyTexts(Control control)
        {
            string text = GetString(control.Name);
            if (text != null)
                control.Text = text;
            ToolStrip toolStrip = control as ToolStrip;
            if (toolStrip != null)
                ApplyTexts(toolStrip.Items);
            if (control.ContextMenuStrip != null)
                ApplyTexts(control.ContextMenuStrip.Items);
            ListView listView = control as ListView;
            if (listView != null)
                foreach (ColumnHeader column in listView.Columns)
                    column.Text = GetString(column.Name) ?? column.Text;
            foreach (Control child in control.Controls)
                ApplyTexts(child);
        }

        private static void ApplyTexts(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = GetString(item.Name) ?? item.Text;
                ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
                if (dropDownItem != null)
                    ApplyTexts(dropDownItem.DropDownItems);
            }
        }
    }
}

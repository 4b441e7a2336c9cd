// Stand-in for ObjectListView (namespace BrightIdeasSoftware, not served here): a plain details
// ListView whose rows show, in each column, the value of the row object's property named by the
// column's AspectName. Designer settings with no bearing here are kept as plain properties.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public object CellPadding { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject) { RowObject = rowObject; }
        public object RowObject { get; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { None, Submenu }

        public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();
        public bool HeaderWordWrap { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public int RowHeight { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }
        // Hides ListView.VirtualMode: the rows are plain items here.
        public new bool VirtualMode { get; set; }

        public OLVListItem SelectedItem => SelectedItems.Count > 0 ? (OLVListItem)SelectedItems[0] : null;

        public void BeginInit() { }
        public void EndInit() { }

        public void AddObjects(ICollection modelObjects)
        {
            foreach (object modelObject in modelObjects)
                AddObject(modelObject);
        }

        public void AddObject(object modelObject)
        {
            Items.Add(new OLVListItem(modelObject));
            RefreshObject(modelObject);
        }

        public void RefreshObject(object modelObject)
        {
            foreach (OLVListItem item in Items)
            {
                if (item.RowObject != modelObject)
                    continue;
                item.SubItems.Clear();
                for (int i = 0; i < Columns.Count; i++)
                {
                    string aspect = ((OLVColumn)Columns[i]).AspectName;
                    string text = modelObject.GetType().GetProperty(aspect)?.GetValue(modelObject)?.ToString() ?? "";
                    if (i == 0)
                        item.Text = text;
                    else
                        item.SubItems.Add(text);
                }
            }
        }

        public int GetItemCount() => Items.Count;
    }

    public class FastObjectListView : ObjectListView { }
}

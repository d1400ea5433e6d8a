// Stand-in for Paravit's ObjectListView (not served by any registry here): a list view of plain
// objects. SetObjects fills one row per object; each column's AspectGetter gives its cell text
// and an ImageGetter gives the row's image. Settings that only the designer sets are plain
// properties.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Paravit
{
    /// <summary>
    /// SetObjects builds each row from the columns' delegates alone. A column without an
    /// AspectGetter gives an empty cell, and the row's image is the last integer that any
    /// ImageGetter returns.
    /// </summary>
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate object ImageGetterDelegate(object rowObject);

    public class OLVColumn : ColumnHeader
    {
        /// <summary>
        /// Never read. Real ObjectListView reads the named property by reflection when no
        /// AspectGetter is set, but here such a column stays blank.
        /// </summary>
        public string AspectName { get; set; }
        public AspectGetterDelegate AspectGetter { get; set; }
        public ImageGetterDelegate ImageGetter { get; set; }
        public int ButtonMaxWidth { get; set; }
        public bool HeaderCheckBox { get; set; }
        public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }
        public int MaximumWidth { get; set; }
        public string HeaderImageKey { get; set; }
        public string ImageAspectName { get; set; }
        public string ToolTipText { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour
        {
            Submenu
        }

        public ObjectListView()
        {
            this.AllColumns = new List<OLVColumn>();
        }

        public List<OLVColumn> AllColumns { get; private set; }
        public Color AlternateRowBackColor { get; set; }
        public bool CellEditTabChangesRows { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public int RowHeight { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public Color UnfocusedSelectedBackColor { get; set; }
        public Color UnfocusedSelectedForeColor { get; set; }
        public bool UseSubItemCheckBoxes { get; set; }
        public new bool VirtualMode { get; set; }

        public object SelectedObject
        {
            get { return this.SelectedItems.Count > 0 ? this.SelectedItems[0].Tag : null; }
            set
            {
                foreach (ListViewItem item in this.Items)
                {
                    item.Selected = item.Tag == value;
                }
            }
        }

        public void SetObjects(IEnumerable objects)
        {
            this.BeginUpdate();
            this.Items.Clear();
            if (objects != null)
            {
                foreach (object rowObject in objects)
                {
                    ListViewItem item = new ListViewItem();
                    item.Tag = rowObject;
                    for (int i = 0; i < this.Columns.Count; i++)
                    {
                        OLVColumn column = this.Columns[i] as OLVColumn;
                        object aspect = column != null && column.AspectGetter != null ? column.AspectGetter(rowObject) : null;
                        string text = aspect == null ? "" : aspect.ToString();
                        if (i == 0)
                        {
                            item.Text = text;
                        }
                        else
                        {
                            item.SubItems.Add(text);
                        }
                        // Only an int result is used, and it sets the whole row's ImageIndex. Real
                        // ObjectListView also takes a string image key.
                        object image = column != null && column.ImageGetter != null ? column.ImageGetter(rowObject) : null;
                        if (image is int)
                        {
                            item.ImageIndex = (int)image;
                        }
                    }
                    this.Items.Add(item);
                }
            }
            this.EndUpdate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class FastObjectListView : ObjectListView
    {
    }
}

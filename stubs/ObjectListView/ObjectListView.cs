// Stand-in for ObjectListView (namespace `BrightIdeasSoftware`),
// which is not served. A plain WinForms ListView in details view whose rows are model objects: each OLVColumn shows
// the row object's property named by its AspectName, the check box of a row follows the property named by
// CheckedAspectName, and a column's ImageGetter chooses the image shown in its cell. Only what the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    #region Delegates

    /// <summary>
    /// Gives the image of a cell for a row object: an int (index in SmallImageList, -1 for none) or a string (key).
    /// </summary>
    public delegate object ImageGetterDelegate(object rowObject);

    #endregion

    #region ObjectListView

    public class ObjectListView : ListView, ISupportInitialize
    {
        #region Nested Types

        public enum ColumnSelectBehaviour
        {
            None,
            InlineMenu,
            Submenu
        }

        #endregion

        #region Fields

        private List<OLVColumn> _allColumns = new List<OLVColumn>();
        private ArrayList _objects = new ArrayList();
        private string _checkedAspectName;
        private bool _cellEditUseWholeCell;
        private bool _headerUsesThemes;
        private bool _headerWordWrap;
        private Color _highlightBackgroundColor = Color.Empty;
        private Color _highlightForegroundColor = Color.Empty;
        private bool _includeColumnHeadersInCopy;
        private int _rowHeight = -1;
        private ColumnSelectBehaviour _selectColumnsOnRightClickBehaviour = ColumnSelectBehaviour.InlineMenu;
        private bool _showImagesOnSubItems;
        private bool _useSubItemCheckBoxes;
        private bool _virtualMode;
        private bool _updatingChecks;

        #endregion

        #region Constructor

        public ObjectListView()
        {
            this.View = View.Details;
            this.FullRowSelect = true;
            this.HideSelection = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every column of the list, shown or not.
        /// </summary>
        [Browsable(false)]
        public List<OLVColumn> AllColumns
        {
            get { return _allColumns; }
        }

        /// <summary>
        /// Name of the row object's bool property that the row's check box shows and sets.
        /// </summary>
        public string CheckedAspectName
        {
            get { return _checkedAspectName; }
            set { _checkedAspectName = value; }
        }

        /// <summary>
        /// CellEditUseWholeCell through UseSubItemCheckBoxes are only stored: nothing in this stub
        /// reads them. In ObjectListView they change cell editing, header drawing, highlight
        /// colours, row height, copying, the header's column menu, images and check boxes in cells.
        /// </summary>
        public bool CellEditUseWholeCell
        {
            get { return _cellEditUseWholeCell; }
            set { _cellEditUseWholeCell = value; }
        }

        public bool HeaderUsesThemes
        {
            get { return _headerUsesThemes; }
            set { _headerUsesThemes = value; }
        }

        public bool HeaderWordWrap
        {
            get { return _headerWordWrap; }
            set { _headerWordWrap = value; }
        }

        public Color HighlightBackgroundColor
        {
            get { return _highlightBackgroundColor; }
            set { _highlightBackgroundColor = value; }
        }

        public Color HighlightForegroundColor
        {
            get { return _highlightForegroundColor; }
            set { _highlightForegroundColor = value; }
        }

        public bool IncludeColumnHeadersInCopy
        {
            get { return _includeColumnHeadersInCopy; }
            set { _includeColumnHeadersInCopy = value; }
        }

        public int RowHeight
        {
            get { return _rowHeight; }
            set { _rowHeight = value; }
        }

        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour
        {
            get { return _selectColumnsOnRightClickBehaviour; }
            set { _selectColumnsOnRightClickBehaviour = value; }
        }

        public bool ShowImagesOnSubItems
        {
            get { return _showImagesOnSubItems; }
            set { _showImagesOnSubItems = value; }
        }

        public bool UseSubItemCheckBoxes
        {
            get { return _useSubItemCheckBoxes; }
            set { _useSubItemCheckBoxes = value; }
        }

        /// <summary>
        /// Kept for the designers; the rows are always real items here, so the ListView's own virtual mode stays off.
        /// </summary>
        public new bool VirtualMode
        {
            get { return _virtualMode; }
            set { _virtualMode = value; }
        }

        /// <summary>
        /// The row objects, in list order.
        /// </summary>
        [Browsable(false)]
        public IEnumerable Objects
        {
            get { return ArrayList.ReadOnly(_objects); }
        }

        [Browsable(false)]
        public OLVListItem SelectedItem
        {
            get
            {
                if (this.SelectedIndices.Count == 0)
                {
                    return null;
                }
                return (OLVListItem)this.Items[this.SelectedIndices[0]];
            }
            set
            {
                this.SelectedItems.Clear();
                if (value != null && value.ListView == this)
                {
                    value.Selected = true;
                    value.Focused = true;
                }
            }
        }

        [Browsable(false)]
        public int SelectedIndex
        {
            get
            {
                return this.SelectedIndices.Count == 0 ? -1 : this.SelectedIndices[0];
            }
            set
            {
                this.SelectedItems.Clear();
                if (value >= 0 && value < this.Items.Count)
                {
                    this.Items[value].Selected = true;
                    this.Items[value].Focused = true;
                }
            }
        }

        [Browsable(false)]
        public object SelectedObject
        {
            get
            {
                OLVListItem item = this.SelectedItem;
                return item == null ? null : item.RowObject;
            }
            set
            {
                this.SelectedItem = this.ItemOf(value);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Copies a collection of row objects into an ArrayList.
        /// </summary>
        public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
        {
            // alwaysCreate is ignored and a new list is always built. ObjectListView can hand back
            // the given ArrayList itself when alwaysCreate is false.
            ArrayList result = new ArrayList();
            if (collection != null)
            {
                foreach (object x in collection)
                {
                    result.Add(x);
                }
            }
            return result;
        }

        public void AddObject(object modelObject)
        {
            if (modelObject == null)
            {
                return;
            }
            this.AddObjects(new object[] { modelObject });
        }

        public void AddObjects(ICollection modelObjects)
        {
            if (modelObjects == null)
            {
                return;
            }
            if (!this.OwnerDraw && this.HasSubItemImages())
            {
                // Images in cells other than the first are drawn by the list itself.
                this.OwnerDraw = true;
            }
            this.BeginUpdate();
            try
            {
                foreach (object modelObject in modelObjects)
                {
                    if (modelObject == null)
                    {
                        continue;
                    }
                    _objects.Add(modelObject);
                    OLVListItem item = new OLVListItem(modelObject);
                    this.FillItem(item);
                    _updatingChecks = true;
                    try
                    {
                        this.Items.Add(item);
                    }
                    finally
                    {
                        _updatingChecks = false;
                    }
                }
            }
            finally
            {
                this.EndUpdate();
            }
            this.ResizeFreeSpaceFillingColumns();
        }

        public void ClearObjects()
        {
            _objects.Clear();
            this.Items.Clear();
        }

        /// <summary>
        /// Shows again the values of a row object that has changed.
        /// </summary>
        public void RefreshObject(object modelObject)
        {
            OLVListItem item = this.ItemOf(modelObject);
            if (item == null)
            {
                return;
            }
            this.BeginUpdate();
            try
            {
                this.FillItem(item);
            }
            finally
            {
                this.EndUpdate();
            }
        }

        public void UncheckObjects(IEnumerable modelObjects)
        {
            if (modelObjects == null)
            {
                return;
            }
            foreach (object modelObject in modelObjects)
            {
                OLVListItem item = this.ItemOf(modelObject);
                if (item != null && item.Checked)
                {
                    item.Checked = false;
                }
            }
        }

        #endregion

        #region ISupportInitialize

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Reads the value of a property (or field) of a row object by its name.
        /// </summary>
        internal static object GetAspect(object rowObject, string aspectName)
        {
            // Only a single public property or field name is looked up here. ObjectListView also
            // accepts dotted paths and method names as aspects, which give null in this stub.
            if (rowObject == null || string.IsNullOrEmpty(aspectName))
            {
                return null;
            }
            Type type = rowObject.GetType();
            PropertyInfo property = type.GetProperty(aspectName, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanRead)
            {
                return property.GetValue(rowObject, null);
            }
            FieldInfo field = type.GetField(aspectName, BindingFlags.Public | BindingFlags.Instance);
            if (field != null)
            {
                return field.GetValue(rowObject);
            }
            return null;
        }

        #endregion

        #region Private Methods

        private OLVListItem ItemOf(object modelObject)
        {
            if (modelObject == null)
            {
                return null;
            }
            foreach (OLVListItem item in this.Items)
            {
                if (Equals(item.RowObject, modelObject))
                {
                    return item;
                }
            }
            return null;
        }

        private bool HasSubItemImages()
        {
            for (int i = 1; i < this.Columns.Count; i++)
            {
                OLVColumn column = this.Columns[i] as OLVColumn;
                if (column != null && column.ImageGetter != null)
                {
                    return true;
                }
            }
            return false;
        }

        private void FillItem(OLVListItem item)
        {
            object rowObject = item.RowObject;
            int columnCount = Math.Max(1, this.Columns.Count);
            while (item.SubItems.Count < columnCount)
            {
                item.SubItems.Add(string.Empty);
            }
            for (int i = 0; i < this.Columns.Count; i++)
            {
                OLVColumn column = this.Columns[i] as OLVColumn;
                string text = column == null ? string.Empty : column.GetStringValue(rowObject);
                if (i == 0)
                {
                    item.Text = text;
                }
                else
                {
                    item.SubItems[i].Text = text;
                }
            }
            OLVColumn firstColumn = this.Columns.Count > 0 ? this.Columns[0] as OLVColumn : null;
            if (firstColumn != null && firstColumn.ImageGetter != null)
            {
                object image = firstColumn.ImageGetter(rowObject);
                if (image is string)
                {
                    item.ImageKey = (string)image;
                }
                else if (image is int)
                {
                    item.ImageIndex = (int)image;
                }
            }
            if (!string.IsNullOrEmpty(_checkedAspectName))
            {
                object value = GetAspect(rowObject, _checkedAspectName);
                bool isChecked = value is bool && (bool)value;
                if (item.Checked != isChecked)
                {
                    _updatingChecks = true;
                    try
                    {
                        item.Checked = isChecked;
                    }
                    finally
                    {
                        _updatingChecks = false;
                    }
                }
            }
        }

        private void PutCheckedAspect(OLVListItem item)
        {
            if (string.IsNullOrEmpty(_checkedAspectName) || item.RowObject == null)
            {
                return;
            }
            PropertyInfo property = item.RowObject.GetType().GetProperty(_checkedAspectName, BindingFlags.Public | BindingFlags.Instance);
            if (property != null && property.CanWrite && property.PropertyType == typeof(bool))
            {
                property.SetValue(item.RowObject, item.Checked, null);
            }
        }

        private void ResizeFreeSpaceFillingColumns()
        {
            if (this.View != View.Details || this.Columns.Count == 0)
            {
                return;
            }
            int freeSpace = this.ClientSize.Width;
            if (this.Items.Count > 0 && this.IsHandleCreated && this.GetItemRect(this.Items.Count - 1).Bottom > this.ClientSize.Height)
            {
                // the rows need the vertical scroll bar, which takes its width from the columns
                freeSpace -= SystemInformation.VerticalScrollBarWidth;
            }
            List<OLVColumn> fillers = new List<OLVColumn>();
            foreach (ColumnHeader header in this.Columns)
            {
                OLVColumn column = header as OLVColumn;
                if (column != null && column.FillsFreeSpace)
                {
                    fillers.Add(column);
                }
                else
                {
                    freeSpace -= header.Width;
                }
            }
            if (fillers.Count == 0)
            {
                return;
            }
            int width = Math.Max(30, freeSpace / fillers.Count);
            foreach (OLVColumn column in fillers)
            {
                if (column.Width != width)
                {
                    column.Width = width;
                }
            }
        }

        private Image GetImage(object image)
        {
            if (this.SmallImageList == null || image == null)
            {
                return null;
            }
            if (image is string)
            {
                string key = (string)image;
                return this.SmallImageList.Images.ContainsKey(key) ? this.SmallImageList.Images[key] : null;
            }
            if (image is int)
            {
                int index = (int)image;
                return index >= 0 && index < this.SmallImageList.Images.Count ? this.SmallImageList.Images[index] : null;
            }
            // Any other kind of value, an Image included, gives no image here. ObjectListView's
            // ImageGetter may also return an Image to draw directly.
            return null;
        }

        #endregion

        #region Overrides

        protected override void OnItemChecked(ItemCheckedEventArgs e)
        {
            OLVListItem item = e.Item as OLVListItem;
            if (item != null)
            {
                this.PutCheckedAspect(item);
            }
            if (_updatingChecks)
            {
                return;
            }
            base.OnItemChecked(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.ResizeFreeSpaceFillingColumns();
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            e.DrawDefault = this.View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            OLVColumn column = e.Header as OLVColumn;
            OLVListItem item = e.Item as OLVListItem;
            if (column == null || item == null || (e.ColumnIndex == 0 && this.CheckBoxes))
            {
                e.DrawDefault = true;
                base.OnDrawSubItem(e);
                return;
            }
            bool selected = item.Selected && (this.Focused || !this.HideSelection);
            // Selected cells always use the system highlight colours here, even when
            // HighlightBackgroundColor or HighlightForegroundColor is set, unlike ObjectListView,
            // which uses those colours for selected rows.
            Color back = selected ? SystemColors.Highlight : item.BackColor;
            Color fore = selected ? SystemColors.HighlightText : item.ForeColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }
            Rectangle textBounds = e.Bounds;
            Image image = column.ImageGetter == null ? null : this.GetImage(column.ImageGetter(item.RowObject));
            if (image != null)
            {
                int size = Math.Min(image.Height, e.Bounds.Height);
                e.Graphics.DrawImage(image, e.Bounds.X + 2, e.Bounds.Y + (e.Bounds.Height - size) / 2, size, size);
                textBounds = new Rectangle(e.Bounds.X + size + 4, e.Bounds.Y, Math.Max(0, e.Bounds.Width - size - 4), e.Bounds.Height);
            }
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, this.Font, textBounds, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
            base.OnDrawSubItem(e);
        }

        #endregion
    }

    #endregion

    #region FastObjectListView

    /// <summary>
    /// The fast (virtual) list of ObjectListView; here the same list as ObjectListView.
    /// </summary>
    public class FastObjectListView : ObjectListView
    {
    }

    #endregion
}

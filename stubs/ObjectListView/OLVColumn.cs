// Stand-in for ObjectListView's column (`BrightIdeasSoftware.OLVColumn`): a ListView column that shows the row object's
// property named by AspectName and, through ImageGetter, an image per cell. Only what the program calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    #region OLVColumn

    public class OLVColumn : ColumnHeader
    {
        #region Fields

        private string _aspectName;
        private ImageGetterDelegate _imageGetter;
        private int _buttonMaxWidth = -1;
        private bool _groupable = true;
        private bool _headerCheckBoxUpdatesRowCheckBoxes = true;
        private Color _headerForeColor = Color.Empty;
        private bool _fillsFreeSpace;

        #endregion

        #region Properties

        /// <summary>
        /// Name of the row object's property this column shows.
        /// </summary>
        public string AspectName
        {
            get { return _aspectName; }
            set { _aspectName = value; }
        }

        /// <summary>
        /// Gives the image of this column's cell for a row object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ImageGetterDelegate ImageGetter
        {
            get { return _imageGetter; }
            set { _imageGetter = value; }
        }

        public int ButtonMaxWidth
        {
            get { return _buttonMaxWidth; }
            set { _buttonMaxWidth = value; }
        }

        public bool Groupable
        {
            get { return _groupable; }
            set { _groupable = value; }
        }

        public bool HeaderCheckBoxUpdatesRowCheckBoxes
        {
            get { return _headerCheckBoxUpdatesRowCheckBoxes; }
            set { _headerCheckBoxUpdatesRowCheckBoxes = value; }
        }

        public Color HeaderForeColor
        {
            get { return _headerForeColor; }
            set { _headerForeColor = value; }
        }

        /// <summary>
        /// Whether this column takes the width left over by the other columns.
        /// </summary>
        public bool FillsFreeSpace
        {
            get { return _fillsFreeSpace; }
            set { _fillsFreeSpace = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The text this column shows for a row object.
        /// </summary>
        internal string GetStringValue(object rowObject)
        {
            try
            {
                object value = ObjectListView.GetAspect(rowObject, _aspectName);
                return value == null ? string.Empty : value.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        #endregion
    }

    #endregion
}

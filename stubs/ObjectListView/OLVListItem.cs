// Stand-in for ObjectListView's row (`BrightIdeasSoftware.OLVListItem`): a ListViewItem that carries its row object.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    #region OLVListItem

    public class OLVListItem : ListViewItem
    {
        #region Fields

        private object _rowObject;

        #endregion

        #region Constructor

        public OLVListItem(object rowObject)
        {
            _rowObject = rowObject;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The model object this row shows.
        /// </summary>
        public object RowObject
        {
            get { return _rowObject; }
            set { _rowObject = value; }
        }

        #endregion
    }

    #endregion
}

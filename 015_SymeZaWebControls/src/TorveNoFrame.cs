using System.Web.UI;

namespace SymeZa.WebControls
{
    /// <summary>
    /// One frame of a TorveNo: the container its item template is instantiated in, with the data
    /// item it shows.
    /// </summary>
    public class TorveNoFrame : Control, INamingContainer
    {
        private object _dataItem;
        private int _itemIndex;

        public TorveNoFrame(int itemIndex, object dataItem)
        {
            _itemIndex = itemIndex;
            _dataItem = dataItem;
        }

        public object DataItem
        {
            get { return _dataItem; }
        }

        public int ItemIndex
        {
            get { return _itemIndex; }
        }
    }
}

/*
 * Event data carrying one TorveNoFrame, fixed at construction and exposed read-only through Item.
 */
using System;

namespace SymeZa.WebControls
{
    public class TorveNoClickEventArgs : EventArgs
    {
        private TorveNoFrame _item;

        public TorveNoClickEventArgs(TorveNoFrame _item)
        {
            this._item = _item;
        }

        public TorveNoFrame Item
        {
            get { return _item; }
        }
    }
}

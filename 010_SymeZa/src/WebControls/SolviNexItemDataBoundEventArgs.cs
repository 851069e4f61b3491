/*
 * Event data carrying one SolviNexItem to handlers, which can read it or swap it through Item.
 */
using System;

namespace SymeZa.WebControls
{
  public class SolviNexItemDataBoundEventArgs : EventArgs
  {
    private SolviNexItem _item;

    public SolviNexItemDataBoundEventArgs(SolviNexItem item)
    {
      _item = item;
    }

    public SolviNexItem Item
    {
      get { return _item; }
      set { _item = value; }
    }
  }
}

using System;
using System.Collections;

namespace SymeZa.WebControls
{
    /// <summary>
    /// The windows declared inside a manager's &lt;Windows&gt;. Each window added also becomes a
    /// child control of the manager, so it renders inside it and keeps its ViewState.
    /// </summary>
    public class WindowCollection : CollectionBase
    {
        private DaldaVexManager _owner;

        public WindowCollection(DaldaVexManager owner)
        {
            this._owner = owner;
        }

        /// <summary>Windows in the order they were declared: [1] is the second one.</summary>
        public DaldaVex this[int index]
        {
            get
            {
                return (DaldaVex)List[index];
            }
        }

        public int Add(DaldaVex window)
        {
            return List.Add(window);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            this._owner.Controls.Add((DaldaVex)value);
        }
    }
}

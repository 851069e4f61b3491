using System;
using System.Collections;
using System.Text;

namespace SymeZa.WebControls
{
    /// <summary>A keyboard shortcut for a manager client command, e.g. ("MinimizeAll", "CTRL+F2").</summary>
    public class WindowShortcut
    {
        private string _command;
        private string _keys;

        public WindowShortcut(string command, string keys)
        {
            this._command = command;
            this._keys = keys;
        }

        /// <summary>The shortcut as a script array: ["MinimizeAll","CTRL+F2"].</summary>
        public override string ToString()
        {
            return String.Format("[\"{0}\",\"{1}\"]", this._command, this._keys);
        }
    }

    /// <summary>The manager's shortcuts; ToString gives the script array sent to the client.</summary>
    public class WindowShortcutCollection
    {
        private ArrayList _shortcuts = new ArrayList();

        public void Add(WindowShortcut shortcut)
        {
            this._shortcuts.Add(shortcut);
        }

        /// <summary>An array of the shortcuts' arrays: [["FocusNextWindow","CTRL+TAB"],...], or [] when empty.</summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("[");
            for (int i = 0; i < this._shortcuts.Count; i++)
            {
                if (i > 0)
                    sb.Append(",");
                sb.Append(this._shortcuts[i].ToString());
            }
            return sb.Append("]").ToString();
        }
    }
}

/*
 * Defines a bit-flag set of window actions, whose Default of 127 sums all seven flags, and the two
 * places a minimized window can go.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SymeZa.WebControls
{
    [Flags]
    [Serializable]
    public enum DaldaVexBehaviorFlags
    {
        None = 0,
        Resize = 1,
        Minimize = 2,
        Close = 4,
        Pin = 8,
        Maximize = 16,
        Move = 32,
        Reload = 64,
        Default = 127
    }
    public enum DaldaVexMinimizeModes 
    {
        SameLocation = 1,
        MinimizeZone = 2,
        Default = 1
    }
}

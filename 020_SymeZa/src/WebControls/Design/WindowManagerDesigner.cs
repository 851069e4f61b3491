using System;
using System.Text;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Design
{
    /// <summary>
    /// Design-time designer of DaldaVexManager (named by its Designer attribute). The manager's
    /// windows open only in the browser, so the design surface shows a placeholder with the
    /// manager and the IDs of its windows.
    /// </summary>
    public class WindowManagerDesigner : ControlDesigner
    {
        public override string GetDesignTimeHtml()
        {
            StringBuilder windows = new StringBuilder("Windows:");
            foreach (DaldaVex window in ((DaldaVexManager)Component).Windows)
            {
                windows.Append(' ').Append(window.ID);
            }
            return CreatePlaceHolderDesignTimeHtml(windows.ToString());
        }
    }
}

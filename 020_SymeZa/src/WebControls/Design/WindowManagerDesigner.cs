using System;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Design
{
    /// <summary>Design-time designer of DaldaVexManager (named by its Designer attribute).</summary>
    public class WindowManagerDesigner : ControlDesigner
    {
    }
}

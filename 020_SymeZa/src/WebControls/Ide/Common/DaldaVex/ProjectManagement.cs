/*
 * Design-time helpers that reach the active project through DteServices. A factory picks the
 * constructor according to which arguments are present, and two static methods read the project's
 * folder and its virtual URL.
 */
using System;
using System.ComponentModel.Design;
using System.Resources;

using System.Security.Permissions;
using System.Security;

using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;


namespace SymeZa.WebControls.Ide.Common.DaldaVex {
  /// <summary>
  /// This class performs various project related operations to provide the design-time 
  /// features of the window control.
  /// 
  /// </summary>
  internal class ProjectManagement
  {
    private DteServices _Services;
    public DteServices Services
    {
      get { return this._Services; }
    }
    
    private ProjectManagement(IServiceProvider provider)
    {
      this._Services = new DteServices(provider);
    }
    
    private ProjectManagement(ControlDesigner designer, IServiceProvider provider)
    {
      this._Services = new DteServices(designer, provider);
    }
    
    /// <summary>
    /// A null provider always gives null. With a provider, a null designer selects the
    /// provider-only constructor and a non-null one selects the constructor taking both.
    /// </summary>
    internal static ProjectManagement GetProjectManagementInstance(ControlDesigner designer, IServiceProvider provider)
    {
      if (designer == null && provider != null)
        return new ProjectManagement(provider);
      else if (designer != null && provider != null)
        return new ProjectManagement(designer, provider);
      else
        return null;
    }
    
    internal static string GetProjectFolder(IServiceProvider provider)
    {
      DteServices s = new DteServices(provider);
      return s.GetActiveProjectFullPath();
    }
    
    /// <summary>
    /// Project properties are loaded first, then "URL" is tried and, if it fails or is null,
    /// "BrowseURL"; errors from either lookup are swallowed. The result is empty when neither
    /// property is found, and null when the found value is not a string.
    /// </summary>
    internal static string GetProjectVirtualFolder(IServiceProvider provider)
    {
      DteServices s = new DteServices(provider);
      s.GetActiveProjectProperties();
      object url = null;
      
      try 
      {
        url = s.GetProjectPropertyByName("URL");
      }
      catch (Exception) { }
      
      if (url == null)
      {
        try 
        {
          url = s.GetProjectPropertyByName("BrowseURL");
        }
        catch (Exception) { }
      }
      
      if (url != null)
        return s.GetProjectPropertyValue(url) as string;
        
      return string.Empty;
    }
  }
}

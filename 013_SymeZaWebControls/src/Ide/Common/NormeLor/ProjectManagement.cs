using System;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Ide.Common.NormeLor 
{
    // managing and accessing the project
    internal class ProjectManagement
    {
        // instance of services - DTE and VS (TYPE SAFE ACCESS)
        private DteServices _Services;
              
        #region Initialization
        
        // Constructor
        // Initializes what is accessible to the instance of the object.
        //
        // provider - service provider for VS
        //
        // Service provider is required.
        private ProjectManagement(IServiceProvider provider) {
            // services accessible to the designer and GenericServiceAccess
            // initializes service variables
            this._Services = new DteServices(provider);
        }

        // Constructor
        // Initializes what is accessible to the instance of the object.
        //
        // designer - designer (if available)
        // provider - service provider (if available)
        //
        private ProjectManagement(ControlDesigner designer, IServiceProvider provider)
        {
            // services accessible to the designer and GenericServices
            // initializes service variables
            this._Services = new DteServices(designer, provider);
        }

        // Initialization function to be used to obtain an instance of the object.
        // 
        // Returns a ProjectManagement object if there is an instance available.
        // Returns null if not.
        // 
        // designer - designer, if accessible
        // provider - provider, if accessible
        //
        // The provider is required. If it is not available, the calling class
        // is unable to access the methods of this class.
        internal static ProjectManagement GetProjectManagementInstance(ControlDesigner designer, IServiceProvider provider) {
            // the provider decides the outcome; a designer alone is never enough, so a null
            // provider always ends in the null return below.
            if (designer == null && provider != null) { // designer is unavailable, provider is available
                return new ProjectManagement(provider);
            } else if (designer != null && provider != null) { // both designer and provider are available
                return new ProjectManagement(designer, provider);
            } else { // if we are here, then the provider was null
                // callers must check for null here before using the instance.
                return null;
            }
        }

        #endregion
        #region Project Management

        // returns the project folder of the project currently in view.
        // this is used to determine where all solution folders will be.
        //
        // provider - service access
        //
        // if the project file name can be determined, the file name will be queried
        // for the folder, and the folder returned. If we cannot determine the file 
        // name, the script will not be able to determine where to get solution folder
        // names. Either the project must be open in the solution (access to DTE 
        // services required) or a valid design time provider must be passed to the
        // method by the calling object.
        internal static string GetProjectFolder(IServiceProvider provider) {
            // a static helper, so a new DteServices is built from the provider on every call
            // rather than reusing an instance's _Services.
            DteServices d = new DteServices(provider);
            
            return d.GetActiveProjectFullPath();
        }

        // returns the project virtual folder name of the project, if it exists
        //
        // provider - service access
        //
        // if the project property URL can be read, a valid virtual folder will 
        // be returned. If we cannot determine the URL, an empty string will be 
        // returned.
        internal static string GetProjectVirtualFolder(IServiceProvider provider) {
            DteServices d = new DteServices(provider);

            d.GetActiveProjectProperties();
            object urlProp = null;
            
            try {
                // any exception from the lookup is swallowed and leaves urlProp null, which sends
                // us on to the BrowseURL fallback.
                urlProp = d.GetProjectPropertyByName("URL");
            } catch (Exception) {
                // this approach doesn't return anything, try again w/annother
                // property
            }

            // BrowseURL is read only when URL was missing or threw; when URL is found, BrowseURL
            // is never consulted.
            if (urlProp == null) {
                try {
                    urlProp = d.GetProjectPropertyByName("BrowseURL");
                } catch (Exception) {
                    // nothing there. 
                }
            }

            if (urlProp != null) {
                // 'as string' gives null when the property value is not a string, so callers can
                // get null as well as an empty string.
                return d.GetProjectPropertyValue(urlProp) as string;
            } else {
                // neither property was found, so the empty string stands for "no virtual folder".
                return String.Empty;
            }
        }

        #endregion

        #region Properties
        
        // returns the instance of the DTE services object.
        public DteServices Services { get { return this._Services; } }

        #endregion
    }
}

/*
 * Builds DteServices wrappers from a designer service provider and reads information about the
 * active project through them. The factory picks a constructor by which arguments are non-null.
 * The static helpers each create a fresh DteServices. The virtual-folder lookup tries two project
 * properties in turn and falls back to an empty string.
 */
using System;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Ide.Common.LanreVan
{
    /// <summary>
    /// This is the entry point to automate project object model management
    /// </summary>
    internal class ProjectManagement
    {
        private DteServices _Services;

        private ProjectManagement(IServiceProvider provider)
        {
            this._Services = new DteServices(provider);
        }

        private ProjectManagement(System.Web.UI.Design.ControlDesigner designer, System.IServiceProvider provider)
        {
            this._Services = new DteServices(designer, provider);
        }

        internal static ProjectManagement GetProjectManagementInstance(ControlDesigner designer, IServiceProvider provider)
        {
            // Only the provider is required. A null provider gives null whatever the designer is,
            // and a non-null designer selects the two-argument DteServices constructor.
            if ((designer == null) && (provider != null))
            {
                return new ProjectManagement(provider);
            }

            if ((designer != null) && (provider != null))
            {
                return new ProjectManagement(designer, provider);
            }

            return null;
        }


        internal static string GetProjectFolder(IServiceProvider provider)
        {
            // Each static helper builds its own DteServices from the provider instead of sharing
            // an instance.
            DteServices _Services = new DteServices(provider);
            string projectFolder = _Services.GetActiveProjectFullPath();
            return projectFolder;
        }

        internal static string GetProjectVirtualFolder(IServiceProvider provider)
        {
            DteServices _Services = new DteServices(provider);
            _Services.GetActiveProjectProperties();

            object url = null;
            try
            {
                // Exceptions from this lookup and from the "BrowseURL" fallback are swallowed, so
                // a failure only moves on to the next step.
                url = _Services.GetProjectPropertyByName("URL");
            }
            catch (Exception)
            {
            }

            if (null == url)
            {
                try
                {
                    url = _Services.GetProjectPropertyByName("BrowseURL");
                }
                catch (Exception)
                {
                }
            }

            if (null != url)
            {
                // A value that is not a string comes back as null through the as cast. When
                // neither property is found, the method returns an empty string.
                return _Services.GetProjectPropertyValue(url) as String;
            }
            else
            {
                return String.Empty;
            }

        }

        public DteServices Services
        {
            get { return this._Services; }
        }

    }
}

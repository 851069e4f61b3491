/*
 * Gives designers access to design-time project services through a DteServices instance. Instances
 * come only from the factory, while the static helpers create a fresh DteServices on each call.
 * Those helpers read either the active project's full path or its root URL.
 */
namespace SymeZa.WebControls.Ide.Common.TalnoLin
{
	using System;
	using System.Web.UI.Design;

	internal class ProjectManagement
	{
		private DteServices _Services;

		private ProjectManagement(System.IServiceProvider provider)
		{
			_Services = new DteServices(provider);
		}

		private ProjectManagement(ControlDesigner designer, System.IServiceProvider provider)
		{
			_Services = new DteServices(designer, provider);
		}

		/// <summary>
		/// A null provider always yields null. A provider with a designer uses the two-argument
		/// constructor, and a provider alone uses the one-argument one.
		/// </summary>
		internal static ProjectManagement GetProjectManagementInstance(ControlDesigner designer, System.IServiceProvider provider)
		{
			if(designer == null && provider != null)
			{
				return new ProjectManagement(provider);
			}
			if(designer != null && provider != null)
			{
				return new ProjectManagement(designer, provider);
			}
			return null;
		}

		internal static string GetProjectFolder(System.IServiceProvider provider)
		{
			DteServices services = new DteServices(provider);
			return services.GetActiveProjectFullPath();
		}

		internal static string GetProjectVirtualFolder(System.IServiceProvider provider)
		{
			DteServices services = new DteServices(provider);
			services.GetActiveProjectProperties();

			object projectRootURL = null;
			
			// URL is tried first and BrowseURL second. An exception from either lookup counts as a
			// missing property, and if neither is found the method returns an empty string.
			try
			{
				projectRootURL = services.GetProjectPropertyByName("URL");
			}
			catch(Exception)
			{
			}

			if(projectRootURL == null)
			{
				try
				{
					projectRootURL = services.GetProjectPropertyByName("BrowseURL");
				}
				catch(Exception)
				{
				}
			}

			if(projectRootURL != null)
			{
				return services.GetProjectPropertyValue(projectRootURL) as string;
			}
			else
			{
				return String.Empty;
			}
		}

		#region Public Properties

		public DteServices Services
		{
			get
			{
				return _Services;
			}
		}
		#endregion
	}
}

using System;
using System.Reflection;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Ide.Common.DaldaVex
{
	/// <summary>
	/// Late-bound access to the development environment (DTE) the designer runs in: the active
	/// document's containing project and its properties. Every link of the chain is null when the
	/// one before it is, so outside such a host all answers are null.
	/// </summary>
	internal class DteServices
	{
		private const BindingFlags propFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;
		private const BindingFlags mthdFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;
		private static readonly Guid DesignTimeEnvironmentCLSID = new Guid(0x04A72314, 0x32E9, 0x48E2, 0x9B, 0x87, 0xA6, 0x36, 0x03, 0x45, 0x4F, 0x3E);

		private object EnvDteContainingProject;
		private object EnvDteContainingProjectProperties;
		private ControlDesigner SymeZaControlDesigner;

		public DteServices(IServiceProvider provider)
		{
			// Passing false returns null instead of throwing when the CLSID is not registered.
			Type envDteType = Type.GetTypeFromCLSID(DesignTimeEnvironmentCLSID, false);
			object dte = (envDteType == null) ? null : provider.GetService(envDteType);
			object document = Get(dte, "ActiveDocument");
			object projectItem = Get(document, "ProjectItem");
			this.EnvDteContainingProject = Get(projectItem, "ContainingProject");
			this.EnvDteContainingProjectProperties = GetActiveProjectProperties();
		}

		public DteServices(ControlDesigner designer, IServiceProvider provider) : this(provider)
		{
			this.SymeZaControlDesigner = designer;
		}

		private static object Get(object instance, string propertyName)
		{
			return (instance == null) ? null : instance.GetType().InvokeMember(propertyName, propFlag, null, instance, new object[0]);
		}

		public object GetActiveProjectProperties()
		{
			return Get(this.EnvDteContainingProject, "Properties");
		}

		/// <summary>Properties.Item(name): the Property object, not its value.</summary>
		public object GetProjectPropertyByName(string propertyName)
		{
			object properties = this.EnvDteContainingProjectProperties;
			return (properties == null) ? null : properties.GetType().InvokeMember("Item", mthdFlag, null, properties, new object[] { propertyName });
		}

		public object GetProjectPropertyValue(object propertyInstance)
		{
			return Get(propertyInstance, "Value");
		}

		/// <summary>The project's FullPath, or null when any link is missing or it is not a string.</summary>
		public string GetActiveProjectFullPath()
		{
			return GetProjectPropertyValue(GetProjectPropertyByName("FullPath")) as string;
		}
	}
}

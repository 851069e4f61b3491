using System;
using System.Reflection;
using System.Web.UI.Design;

namespace SymeZa.WebControls.Ide.Common.TalnoLin
{
	/// <summary>
	/// Late-bound access to the development environment's DTE, for ProjectManagement: the active
	/// document's containing project and its properties (as 013's DteServices reads them). Each
	/// link of the chain is null when the one before it is.
	/// </summary>
	internal class DteServices
	{
		private const BindingFlags propFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty;
		private const BindingFlags mthdFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod;

		private static readonly Guid DesignTimeEnvironmentCLSID = new Guid(0x04A72314, 0x32E9, 0x48E2, 0x9B, 0x87, 0xA6, 0x36, 0x03, 0x45, 0x4F, 0x3E);

		private object EnvDteContainingProjectProperties;
		private object EnvDteContainingProjectPath;
		private ControlDesigner SymeZaControlDesigner;

		public DteServices(IServiceProvider provider)
		{
			// Passing false gives null instead of throwing when the CLSID is not registered.
			Type envDteType = Type.GetTypeFromCLSID(DesignTimeEnvironmentCLSID, false);
			object envDte = (envDteType != null) ? provider.GetService(envDteType) : null;
			object document = Get(envDte, "ActiveDocument");
			object projectItem = Get(document, "ProjectItem");
			object project = Get(projectItem, "ContainingProject");
			EnvDteContainingProjectProperties = Get(project, "Properties");
			EnvDteContainingProjectPath = GetProjectPropertyByName("FullPath");
		}

		public DteServices(ControlDesigner designer, IServiceProvider provider) : this(provider)
		{
			SymeZaControlDesigner = designer;
		}

		private static object Get(object instance, string property)
		{
			return (instance != null) ? instance.GetType().InvokeMember(property, propFlag, null, instance, new object[0]) : null;
		}

		public object GetActiveProjectProperties()
		{
			return EnvDteContainingProjectProperties;
		}

		public object GetProjectPropertyByName(string propertyName)
		{
			object value = null;
			if (EnvDteContainingProjectProperties != null)
			{
				value = EnvDteContainingProjectProperties.GetType().InvokeMember("Item", mthdFlag, null, EnvDteContainingProjectProperties, new object[]{propertyName});
			}
			return value;
		}

		public object GetProjectPropertyValue(object propertyInstance)
		{
			return Get(propertyInstance, "Value");
		}

		public string GetActiveProjectFullPath()
		{
			return Get(EnvDteContainingProjectPath, "Value") as string;
		}
	}
}

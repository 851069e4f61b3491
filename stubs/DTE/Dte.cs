// Stand-in for Visual Studio's DTE automation object (the development environment a designer runs
// in), as the library's DteServices reads it late-bound: DTE.ActiveDocument.ProjectItem
// .ContainingProject, the project's FullName, and its Properties, whose Item(name) gives a Property
// with a Value ("FullPath", "URL", ...); a name the project lacks throws, as in the environment.
// It holds one open document of one web project.
using System;
using System.Collections.Generic;

namespace EnvDTE
{
	public class DTE
	{
		private Document activeDocument;

		/// <param name="projectFile">the project's file (its FullName)</param>
		/// <param name="properties">the project's properties by name, e.g. FullPath (its folder) and URL</param>
		public DTE(string projectFile, IDictionary<string, object> properties)
		{
			activeDocument = new Document(new ProjectItem(new Project(projectFile, new Properties(properties))));
		}

		public Document ActiveDocument
		{
			get { return activeDocument; }
		}
	}

	public class Document
	{
		private ProjectItem projectItem;

		internal Document(ProjectItem projectItem)
		{
			this.projectItem = projectItem;
		}

		public ProjectItem ProjectItem
		{
			get { return projectItem; }
		}
	}

	public class ProjectItem
	{
		private Project containingProject;

		internal ProjectItem(Project containingProject)
		{
			this.containingProject = containingProject;
		}

		public Project ContainingProject
		{
			get { return containingProject; }
		}
	}

	public class Project
	{
		private string fullName;
		private Properties properties;

		internal Project(string fullName, Properties properties)
		{
			this.fullName = fullName;
			this.properties = properties;
		}

		public string FullName
		{
			get { return fullName; }
		}

		public Properties Properties
		{
			get { return properties; }
		}
	}

	public class Properties
	{
		private IDictionary<string, object> values;

		internal Properties(IDictionary<string, object> values)
		{
			this.values = values;
		}

		public Property Item(object index)
		{
			string name = (string)index;
			if (!values.ContainsKey(name))
			{
				throw new ArgumentException("The project has no property " + name + ".");
			}
			return new Property(values[name]);
		}
	}

	public class Property
	{
		private object value;

		internal Property(object value)
		{
			this.value = value;
		}

		public object Value
		{
			get { return value; }
		}
	}
}

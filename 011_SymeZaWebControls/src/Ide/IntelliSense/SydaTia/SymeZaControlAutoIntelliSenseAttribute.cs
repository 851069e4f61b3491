/*
 * Defines an attribute, allowed once per class, that stores a namespace string given to its
 * constructor and returns it through a read-only property.
 */
using System;

namespace SymeZa.WebControls.Ide.IntelliSense.SydaTia
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
	internal class SymeZaControlAutoIntelliSenseAttribute : Attribute
	{
		public SymeZaControlAutoIntelliSenseAttribute(string intellisenseNamespace)
		{
			_ControlSpecifficNamespace = intellisenseNamespace;
		}

		public string ControlSpecifficNamespace
		{
			get { return _ControlSpecifficNamespace; }
		}

		/// <summary>
		/// The empty-string initializer is always overwritten by the constructor, so passing null
		/// leaves the property null.
		/// </summary>
		private string _ControlSpecifficNamespace = string.Empty;
	}
}

/*
 * Defines an attribute, allowed once per class, that carries a namespace string for
 * control-specific IntelliSense; the value is fixed when the attribute is constructed.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using System.Web.UI.WebControls;
using System.Web;


/*****************************************
 *  WEB CONTROL SPECIFFIC INTELLI SENSE  *
 *****************************************/

namespace SymeZa.WebControls.Ide.IntelliSense.JaltaTor
{
	#region Attributes
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    class SymeZaControlAutoIntelliSenseAttribute : Attribute
	{
		private string _ControlSpecifficNamespace = string.Empty;		

		public SymeZaControlAutoIntelliSenseAttribute(string intellisenseNamespace)
		{
			// The argument is stored as given, so passing null makes ControlSpecifficNamespace
			// return null instead of the empty default.
			_ControlSpecifficNamespace = intellisenseNamespace;
		}

		public string ControlSpecifficNamespace
		{
			get{ return _ControlSpecifficNamespace; }
		}				
	}	
	#endregion	
}

/*
 * Holds a module's settings: name, docking zone, dockable, visible and enabled flags, control
 * page, and a list of parameters. FromXml fills a Module from a "module" element's attributes and
 * its "parameter" children. The XML writer produces that same element shape back, while the
 * JavaScript writer produces a positional array that the client side reads by index.
 */
using System;
using System.Xml;
using SymeZa.WebControls.EditorControls;
using SymeZa.WebControls.SydaTiaUtils;

namespace SymeZa.WebControls.SydaTiaUtils
{
	public class Module
	{
		#region Members
		public Module()
		{
		}

		public Module(string name, string controlPage)
		{
			_name = name;
			_controlPage = controlPage;
		}

		public Module(string name)
			: this(name, string.Empty)
		{
		}

		/// <summary>
		/// Writes attributes only when they differ from the defaults. For example, with docking
		/// zone empty, dockable, visible and enabled all true, and no control page, only "name" is
		/// written. A false flag is written as "False", which bool.Parse reads back.
		/// </summary>
		internal void WriteTo(XmlWriter writer)
		{
			writer.WriteStartElement("module");
			writer.WriteAttributeString("name", Name);
			if (string.Empty != DockingZoneId)
				writer.WriteAttributeString("dockingZone", DockingZoneId);
			if (!IsDockable)
				writer.WriteAttributeString("dockable", IsDockable.ToString());
			if (!IsVisible)
				writer.WriteAttributeString("visible", IsVisible.ToString());
			if (!IsEnabled)
				writer.WriteAttributeString("enabled", IsEnabled.ToString());
			if (string.Empty != ControlPage)
				writer.WriteAttributeString("controlPage", ControlPage);
			// Each parameter writes its own child element inside this module element, before the
			// element is closed.
			for (int i = 0; i < Parameters.Count; i++)
			{
				Parameters[i].WriteTo(writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Array order is name, docking zone, dockable, visible, fixed control page, then the
		/// parameter array. IsEnabled is not part of it. The flags are written as lowercase
		/// JavaScript literals.
		/// </summary>
		internal void WriteTo(JavaScriptWriter writer)
		{
			writer.Write("['{0}','{1}',{2},{3},'{4}',", Name, DockingZoneId, 
				IsDockable ? "true" : "false", IsVisible ? "true": "false",
				Utility.FixPath(ControlPage));
			Parameters.WriteTo(writer);
			writer.Write("]");
		}

		/// <summary>
		/// Attribute names are lowercased before matching, so "dockingZone" and "DOCKINGZONE" both
		/// set DockingZoneId. Unknown attributes are ignored.
		/// </summary>
		internal static Module FromXml(XmlNode node)
		{
			Module meta = new Module();
			for (int i = 0; i < node.Attributes.Count; i++)
			{
				XmlAttribute attrib = node.Attributes[i];
				switch (attrib.Name.ToLower()) 
				{
					case "name":
						meta.Name = attrib.Value;
						break;
					case "dockingzone" :
						meta.DockingZoneId = attrib.Value;
						break;
					// An unparsable value falls back to true, the field's default.
					case "enabled":
						try 
						{
							meta.IsEnabled = bool.Parse(attrib.Value);
						} 
						catch( Exception ) 
						{
							meta.IsEnabled = true;
						}
						break;
					case "visible" :
						try 
						{
							meta.IsVisible = bool.Parse(attrib.Value);
						} 
						catch( Exception ) 
						{
							meta.IsVisible = true;
						}
						break;
					// Unlike the field default of true, an unparsable "dockable" value sets false.
					// An absent attribute leaves it true.
					case "dockable":
						try 
						{
							meta.IsDockable = bool.Parse(attrib.Value);
						} 
						catch( Exception ) 
						{
							meta.IsDockable = false;
						}
						break;
					case "controlpage":
						meta.ControlPage = attrib.Value;
						break;
					default :
						break;
				}
			}
			// Only direct "parameter" children of this node are selected, and they are added in
			// document order.
			XmlNodeList subnodes = node.SelectNodes("parameter");
			for (int i=0; i < subnodes.Count; i++)
			{
				meta.Parameters.Add(Parameter.FromXml(subnodes[i]));
			}
			return meta;
		}

		#endregion

		#region Properties
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		private string _name = string.Empty;

		public ParameterCollection Parameters
		{
			get
			{
				return _parameters;
			}
		}

		private ParameterCollection _parameters = new ParameterCollection();

		public bool IsDockable
		{
			get
			{
				return _isDockable;
			}
			set
			{
				_isDockable = value;
			}
		}

		public string DockingZoneId
		{
			get
			{
				return _dockingZoneId;
			}
			set
			{
				_dockingZoneId = value;
			}
		}

		private string _dockingZoneId = string.Empty;

		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				_isEnabled = value;
			}
		}

		private bool _isEnabled = true;

		public bool IsVisible
		{
			get
			{
				return _isVisible;
			}
			set
			{
				_isVisible = value;
			}
		}

		private bool _isVisible = true;
		private bool _isDockable = true;

		public string ControlPage
		{
			get
			{
				return _controlPage;
			}
			set
			{
				_controlPage = value;
			}
		}

		private string _controlPage = string.Empty;

		#endregion
	}
}

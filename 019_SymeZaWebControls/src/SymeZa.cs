/*
 * Provides runtime pieces for the tree control: a typed node collection that attaches each added
 * node to its owning node or tree, a helper that reads project path and URL through DteServices,
 * plain context menu data classes, and the arguments passed with node events. Nodes go into a
 * RadTreeNodeCollection through Add or Insert, which call EnsureChildNode on the owner before
 * storing them, while the CollectionBase hooks reject anything that is not a RadTreeNode.
 * ProjectManagement is created only through its factory, which chooses a constructor according to
 * which arguments are non-null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Windows.Forms;

using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Web.UI.Design;
using Microsoft.CSharp;

namespace SymeZa.WebControls
{
	#region CollectionBase Container RadTreeNodeCollection
	/// <summary>
	/// A strongly typed list of RadTreeNode
	/// </summary>
	public class RadTreeNodeCollection : CollectionBase
	{
		/// <summary>
		/// Owner of the nodes; it must be a RadTreeNode or JaltaTor, but that is only checked when
		/// Add or Insert runs, not here.
		/// </summary>
		private object parent;//the owner of this collection

		/// <summary>
		/// Initializes an instance of RadTreeNode collection that holds an object as parent
		/// </summary>
		/// <param name="_parent">The owner of the nodes</param>
		public RadTreeNodeCollection(object _parent)
		{
			parent= _parent;
		}
		
		/// <summary>
		/// Default indexer
		/// </summary>
		public RadTreeNode this[int index]
		{
			get { return ((RadTreeNode)List[index]); }
			// Setting a node by index does not call EnsureChildNode; only the OnValidate and OnSet
			// type checks run.
			set { List[index] = value; }
		}

		/// <summary>
		/// Adds a RadTreeNode to the collection
		/// </summary>
		public int Add(RadTreeNode value)
		{
			// Null is rejected before the owner is consulted. The owner type check also runs
			// before List.Add, so a bad owner leaves the list unchanged.
			if (value != null)
			{
				if (parent is RadTreeNode)
				{
					((RadTreeNode)parent).EnsureChildNode(value);
				}
				else
				if (parent is JaltaTor)
				{
					((JaltaTor)parent).EnsureChildNode(value);
				}
				else
				{
					throw new Exception("Only RadTreeNode and JaltaTor instances allowed for RadTreeNodeCollection.Parent.");
				}

				// List.Add runs OnValidate and OnInsert and then returns the zero-based position,
				// for example 0 for the first node.
				int index= List.Add(value);
				return index;
			}
			else
			{
				throw new System.ArgumentException("Cannot add nodes that are null (Nothing). Node needs to be instantiated first.");
			}						
		}
		/// <summary>
		/// Gets the index of an exising RadTreeNode element
		/// </summary>
		public int IndexOf(RadTreeNode value)
		{
			return List.IndexOf(value);
		}
		
		/// <summary>
		/// Inserts a RadTreeNode
		/// </summary>
		public void Insert(int index, RadTreeNode value)
		{
			// Unlike Add, this method does not reject null up front, so a null value reaches
			// EnsureChildNode before the list's own validation.
			if (parent is RadTreeNode)
			{
				((RadTreeNode)parent).EnsureChildNode(value);
			}
			else
			if (parent is JaltaTor)
			{
				((JaltaTor)parent).EnsureChildNode(value);
			}
			else
			{
				throw new Exception("Only RadTreeNode and JaltaTor instances allowed for RadTreeNodeCollection.Parent.");
			}

			// Throws ArgumentOutOfRangeException when index is below 0 or above Count, but
			// EnsureChildNode has already run by that point.
			List.Insert(index, value);
		}

		/// <summary>
		/// Removes a RadTreeNode
		/// </summary>
		public void Remove(RadTreeNode value)
		{
			// Removing a node that is not in the list throws ArgumentException from
			// CollectionBase.
			List.Remove(value);			
		}

		/// <summary>
		/// Sorts RadTreeNode objects
		/// </summary>
		public void Sort()
		{
			// Sorting works directly on InnerList, so no hooks run. With two or more nodes, each
			// must implement IComparable, or ArrayList.Sort throws InvalidOperationException.
			InnerList.Sort();
		}

		/// <summary>
		/// Returns if the node is contained in the collection
		/// </summary>
		public bool Contains(RadTreeNode value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Automatically called before inserting
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			if (!(value is RadTreeNode))
			{
				throw new ArgumentException("value must be of type RadTreeNode.");
			}			
		}
		
		/// <summary>
		/// Automatically called before removing
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			if (!(value is RadTreeNode))
			{
				throw new ArgumentException("value must be of type RadTreeNode.");
			}			
		}
		
		/// <summary>
		/// Automatically called before setting
		/// </summary>
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if (!(newValue is RadTreeNode))
			{
				throw new ArgumentException("value must be of type RadTreeNode.");
			}			
		}

		/// <summary>
		/// Automatically called before validating
		/// </summary>
		protected override void OnValidate(object value)
		{
			// CollectionBase calls this for Add, Insert, Remove and the indexer setter, before the
			// more specific hooks, so null is rejected here as well.
			if (!(value is RadTreeNode))
			{
				throw new ArgumentException("value must be of type RadTreeNode.");
			}			
		}
	}
	#endregion	
}

namespace SymeZa.WebControls.Ide.Common.JaltaTor
{
	#region ProjectManagement
	internal class ProjectManagement
	{
		private DteServices  _Services;

		private ProjectManagement(IServiceProvider provider)
		{
			_Services  = new DteServices(provider);
		}

		private ProjectManagement(ControlDesigner designer, IServiceProvider provider)
		{
			_Services = new DteServices(designer, provider);
		}

		/// <summary>
		/// With designer null, the instance wraps provider alone; with both arguments present, it
		/// wraps both. Whenever provider is null, the result is null.
		/// </summary>
		internal static ProjectManagement GetProjectManagementInstance(ControlDesigner designer, IServiceProvider provider)
		{
			if(designer == null && provider != null)
			{
				return new ProjectManagement(provider);
			}
			else
				if(designer != null && provider != null)
				{
					return new ProjectManagement(designer, provider);
				}
				else
					return null;
		}

		/// <summary>
		/// Each call builds a new DteServices from provider and returns the active project's full
		/// path.
		/// </summary>
		internal static string GetProjectFolder(IServiceProvider provider)
		{
			DteServices services = new DteServices (provider);
			return services.GetActiveProjectFullPath();
		}

		/// <summary>
		/// Tries the URL property first and falls back to BrowseURL when URL is missing or its
		/// lookup throws. It returns empty when neither is found, and null when the value found is
		/// not a string.
		/// </summary>
		internal static string GetProjectVirtualFolder(IServiceProvider provider)
		{
			DteServices services = new DteServices (provider);
			services.GetActiveProjectProperties();

			object property = null;
			try
			{
				property = services.GetProjectPropertyByName("URL");
			}
			catch(Exception){}

			if(property == null)
			{
				try
				{
					property = services.GetProjectPropertyByName("BrowseURL");
				}
				catch(Exception){}					
			}							

			if(property != null)
			{
				return services.GetProjectPropertyValue(property) as string;
			}

			return string.Empty;
		}			

		public DteServices Services
		{
			get 
			{
				return _Services; 
			}
		}
	}
	#endregion
}

namespace SymeZa.WebControls.JaltaTorContextMenu
{
	#region ContextMenuItem
	/// <summary>
	/// Plain data for one context menu entry. Text, Image and ID return empty instead of null, even
	/// after being set to null.
	/// </summary>
	public class ContextMenuItem
	{		
		private bool        _postBack;
		private string      _text = string.Empty;
		private string      _image = string.Empty;
		private string      _id = string.Empty;
		private string      _onClientClick = string.Empty;

		public ContextMenuItem()
		{
		}

		public ContextMenuItem(string text)
		{
			Text = text;
		}

		public string Text
		{
			get
			{
				if(this._text == null)
				{
					return string.Empty;
				}
				else
				{
					return this._text; 
				}
			}
			set
			{
				this._text = value; 
			}
		}

		public string Image
		{
			get 
			{
				if(this._image == null)
				{
					return string.Empty;
				}
				else
				{
					return this._image;
				}
			}
			set 
			{
				this._image = value; 
			}
		}		

		public bool PostBack
		{
			get 
			{
				return this._postBack;
			}
			set 
			{
				this._postBack = value; 
			}
		}

		public string ID
		{
			get 
			{
				if(this._id == null)
				{
					return string.Empty;
				}
				else
				{
                    return this._id; 	
				}
			}

			set 
			{
				this._id = value;
			}								
		}	
	}
	#endregion

	#region ContextMenu
	public class ContextMenu
	{
		private int			_width;
		private string		_name = string.Empty;			

		/// <summary>
		/// Items is an untyped ArrayList, so nothing limits its entries to ContextMenuItem.
		/// </summary>
		public ArrayList	Items = new ArrayList();

		public ContextMenu()
		{
		}		

		public string Name
		{
			get
			{
				if(this._name == null)
				{
					return string.Empty;
				}
				else
				{
					return this._name; 
				}
			}
			set
			{
				this._name = value; 
			}
		}			

		public int Width
		{
			get 
			{
				return this._width;
			}
			set 
			{
				this._width = value; 
			}
		}
	}
	#endregion
}

namespace SymeZa.WebControls
{
	#region EventArgsClasses
	/// <summary>
	/// Carries the nodes and values for tree node events. The parameterless constructor leaves
	/// every node field null and HtmlElementID empty.
	/// </summary>
	public class RadTreeNodeEventArgs : EventArgs 
	{
		public RadTreeNode NodeClicked;
		public RadTreeNode SourceDragNode;
		public RadTreeNode DestDragNode;
		public RadTreeNode NodeBound;
		public RadTreeNode NodeCreated;
		public RadTreeNode NodeEdited;
		public RadTreeNode NodeChecked;
		public string      NewText;
		public string      ContextMenuItemText;
		public string      ContextMenuItemID;
		public string		HtmlElementID = string.Empty;
		public DataRow		NodeBoundDataRow;

	    public RadTreeNodeEventArgs() : base () 
	    {
	    }
	    
	    /// <summary>
	    /// Only NodeClicked is set here; the other node fields stay null.
	    /// </summary>
	    public RadTreeNodeEventArgs(RadTreeNode node) : base() 
		{
			NodeClicked = node;		    
		}	    

	}
	#endregion
}
